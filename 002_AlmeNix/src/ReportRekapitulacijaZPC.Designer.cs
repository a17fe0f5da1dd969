namespace AlmeNix
{
    partial class ReportRekapitulacijaZPC
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportRekapitulacijaZPC));
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.ZAPISNIK_O_PROMJENI_CIJENEBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.almeNixBazaDataSet_Ispisi = new AlmeNix.AlmeNixBazaDataSet_Ispisi();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.ZAPISNIK_O_PROMJENI_CIJENETableAdapter = new AlmeNix.AlmeNixBazaDataSet_IspisiTableAdapters.ZAPISNIK_O_PROMJENI_CIJENETableAdapter();
            ((System.ComponentModel.ISupportInitialize)(this.ZAPISNIK_O_PROMJENI_CIJENEBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.almeNixBazaDataSet_Ispisi)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // ZAPISNIK_O_PROMJENI_CIJENEBindingSource
            // 
            this.ZAPISNIK_O_PROMJENI_CIJENEBindingSource.DataMember = "ZAPISNIK_O_PROMJENI_CIJENE";
            this.ZAPISNIK_O_PROMJENI_CIJENEBindingSource.DataSource = this.almeNixBazaDataSet_Ispisi;
            // 
            // almeNixBazaDataSet_Ispisi
            // 
            this.almeNixBazaDataSet_Ispisi.DataSetName = "AlmeNixBazaDataSet_Ispisi";
            this.almeNixBazaDataSet_Ispisi.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer1
            // 
            resources.ApplyResources(this.reportViewer1, "reportViewer1");
            reportDataSource1.Name = "DataSet_zapisnik_rekapitulacija";
            reportDataSource1.Value = this.ZAPISNIK_O_PROMJENI_CIJENEBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Ispisi.Report_rekapitulacija_ZPC.rdlc";
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.ServerReport.BearerToken = null;
            // 
            // ZAPISNIK_O_PROMJENI_CIJENETableAdapter
            // 
            this.ZAPISNIK_O_PROMJENI_CIJENETableAdapter.ClearBeforeFill = true;
            // 
            // ReportRekapitulacijaZPC
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.reportViewer1);
            this.KeyPreview = true;
            this.Name = "ReportRekapitulacijaZPC";
            this.Load += new System.EventHandler(this.FormTerenskiDodatakReport_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormTerenskiDodatakReport_KeyDown);
            this.Controls.SetChildIndex(this.reportViewer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ZAPISNIK_O_PROMJENI_CIJENEBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.almeNixBazaDataSet_Ispisi)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource ZAPISNIK_O_PROMJENI_CIJENEBindingSource;
        private AlmeNixBazaDataSet_Ispisi almeNixBazaDataSet_Ispisi;
        private AlmeNixBazaDataSet_IspisiTableAdapters.ZAPISNIK_O_PROMJENI_CIJENETableAdapter ZAPISNIK_O_PROMJENI_CIJENETableAdapter;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
    }
}
