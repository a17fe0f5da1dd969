namespace AlmeNix
{
    partial class FormIspisInternogAkta
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIspisInternogAkta));
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.DOBAVLJACIBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.AlmeNixBazaDataSet_Ispisi = new AlmeNix.AlmeNixBazaDataSet_Ispisi();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.DOBAVLJACITableAdapter = new AlmeNix.AlmeNixBazaDataSet_IspisiTableAdapters.DOBAVLJACITableAdapter();
            ((System.ComponentModel.ISupportInitialize)(this.DOBAVLJACIBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlmeNixBazaDataSet_Ispisi)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // DOBAVLJACIBindingSource
            // 
            this.DOBAVLJACIBindingSource.DataMember = "DOBAVLJACI";
            this.DOBAVLJACIBindingSource.DataSource = this.AlmeNixBazaDataSet_Ispisi;
            // 
            // AlmeNixBazaDataSet_Ispisi
            // 
            this.AlmeNixBazaDataSet_Ispisi.DataSetName = "AlmeNixBazaDataSet_Ispisi";
            this.AlmeNixBazaDataSet_Ispisi.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer1
            // 
            resources.ApplyResources(this.reportViewer1, "reportViewer1");
            reportDataSource1.Name = "DataSet1";
            reportDataSource1.Value = this.DOBAVLJACIBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Fiskalizacija.ReportInterniAkt.rdlc";
            this.reportViewer1.Name = "reportViewer1";
            // 
            // DOBAVLJACITableAdapter
            // 
            this.DOBAVLJACITableAdapter.ClearBeforeFill = true;
            // 
            // FormIspisInternogAkta
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.reportViewer1);
            this.KeyPreview = true;
            this.Name = "FormIspisInternogAkta";
            this.Load += new System.EventHandler(this.FormIspisRacunaReport_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormIspisRacunaReport_KeyDown);
            this.Controls.SetChildIndex(this.reportViewer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.DOBAVLJACIBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlmeNixBazaDataSet_Ispisi)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private System.Windows.Forms.BindingSource DOBAVLJACIBindingSource;
        private AlmeNixBazaDataSet_Ispisi AlmeNixBazaDataSet_Ispisi;
        private AlmeNixBazaDataSet_IspisiTableAdapters.DOBAVLJACITableAdapter DOBAVLJACITableAdapter;
    }
}
