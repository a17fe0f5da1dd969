namespace AlmeNix
{
    partial class FormIspisZapisnikaOPromijeniCijene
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIspisZapisnikaOPromijeniCijene));
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.zAPISNIKOPROMJENICIJENE1BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.almeNixBazaDataSet9 = new AlmeNix.AlmeNixBazaDataSet9();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.zAPISNIK_O_PROMJENI_CIJENE1TableAdapter = new AlmeNix.AlmeNixBazaDataSet9TableAdapters.ZAPISNIK_O_PROMJENI_CIJENE1TableAdapter();
            ((System.ComponentModel.ISupportInitialize)(this.zAPISNIKOPROMJENICIJENE1BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.almeNixBazaDataSet9)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // zAPISNIKOPROMJENICIJENE1BindingSource
            // 
            this.zAPISNIKOPROMJENICIJENE1BindingSource.DataMember = "ZAPISNIK_O_PROMJENI_CIJENE1";
            this.zAPISNIKOPROMJENICIJENE1BindingSource.DataSource = this.almeNixBazaDataSet9;
            // 
            // almeNixBazaDataSet9
            // 
            this.almeNixBazaDataSet9.DataSetName = "AlmeNixBazaDataSet9";
            this.almeNixBazaDataSet9.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer1
            // 
            resources.ApplyResources(this.reportViewer1, "reportViewer1");
            reportDataSource1.Name = "AlmeNixBazaDataSet9_ZAPISNIK_O_PROMJENI_CIJENE1";
            reportDataSource1.Value = this.zAPISNIKOPROMJENICIJENE1BindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Kalkulacije.ReportIspisZapisnikaOPromijeniCijene.rdlc";
            this.reportViewer1.Name = "reportViewer1";
            // 
            // zAPISNIK_O_PROMJENI_CIJENE1TableAdapter
            // 
            this.zAPISNIK_O_PROMJENI_CIJENE1TableAdapter.ClearBeforeFill = true;
            // 
            // FormIspisZapisnikaOPromijeniCijene
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.reportViewer1);
            this.Name = "FormIspisZapisnikaOPromijeniCijene";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormIspisZapisnikaOPromijeniCijene_Load);
            this.Controls.SetChildIndex(this.reportViewer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.zAPISNIKOPROMJENICIJENE1BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.almeNixBazaDataSet9)).EndInit();
            this.ResumeLayout(false);
        }

        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private System.Windows.Forms.BindingSource zAPISNIKOPROMJENICIJENE1BindingSource;
        private AlmeNixBazaDataSet9 almeNixBazaDataSet9;
        private AlmeNix.AlmeNixBazaDataSet9TableAdapters.ZAPISNIK_O_PROMJENI_CIJENE1TableAdapter zAPISNIK_O_PROMJENI_CIJENE1TableAdapter;
    }
}
