namespace AlmeNix
{
    partial class PregledPrometaPoStrankamaReport
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PregledPrometaPoStrankamaReport));
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.PROMET_PO_STRANKAMABindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.AlmeNixBazaDataSet12 = new AlmeNix.AlmeNixBazaDataSet12();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.PROMET_PO_STRANKAMATableAdapter = new AlmeNix.AlmeNixBazaDataSet12TableAdapters.PROMET_PO_STRANKAMATableAdapter();
            ((System.ComponentModel.ISupportInitialize)(this.PROMET_PO_STRANKAMABindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlmeNixBazaDataSet12)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // PROMET_PO_STRANKAMABindingSource
            // 
            this.PROMET_PO_STRANKAMABindingSource.DataMember = "PROMET_PO_STRANKAMA";
            this.PROMET_PO_STRANKAMABindingSource.DataSource = this.AlmeNixBazaDataSet12;
            // 
            // AlmeNixBazaDataSet12
            // 
            this.AlmeNixBazaDataSet12.DataSetName = "AlmeNixBazaDataSet12";
            this.AlmeNixBazaDataSet12.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer1
            // 
            resources.ApplyResources(this.reportViewer1, "reportViewer1");
            reportDataSource1.Name = "AlmeNixBazaDataSet12_PROMET_PO_STRANKAMA";
            reportDataSource1.Value = this.PROMET_PO_STRANKAMABindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Ispisi.PregledPrometaPoStrankama.rdlc";
            this.reportViewer1.Name = "reportViewer1";
            // 
            // PROMET_PO_STRANKAMATableAdapter
            // 
            this.PROMET_PO_STRANKAMATableAdapter.ClearBeforeFill = true;
            // 
            // PregledPrometaPoStrankamaReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.reportViewer1);
            this.KeyPreview = true;
            this.Name = "PregledPrometaPoStrankamaReport";
            this.Load += new System.EventHandler(this.FormTerenskiDodatakReport_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormTerenskiDodatakReport_KeyDown);
            this.Controls.SetChildIndex(this.reportViewer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.PROMET_PO_STRANKAMABindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlmeNixBazaDataSet12)).EndInit();
            this.ResumeLayout(false);
        }

        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private System.Windows.Forms.BindingSource PROMET_PO_STRANKAMABindingSource;
        private AlmeNixBazaDataSet12 AlmeNixBazaDataSet12;
        private AlmeNix.AlmeNixBazaDataSet12TableAdapters.PROMET_PO_STRANKAMATableAdapter PROMET_PO_STRANKAMATableAdapter;
    }
}
