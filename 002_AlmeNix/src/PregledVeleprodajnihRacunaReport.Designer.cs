namespace AlmeNix
{
    partial class PregledVeleprodajnihRacunaReport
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PregledVeleprodajnihRacunaReport));
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.VELEPRODAJNIBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.almeNixBazaDataSetVeleprodajniRacuni = new AlmeNix.AlmeNixBazaDataSetVeleprodajniRacuni();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.vELEPRODAJNITableAdapter = new AlmeNix.AlmeNixBazaDataSetVeleprodajniRacuniTableAdapters.VELEPRODAJNITableAdapter();
            ((System.ComponentModel.ISupportInitialize)(this.VELEPRODAJNIBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.almeNixBazaDataSetVeleprodajniRacuni)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // VELEPRODAJNIBindingSource
            // 
            this.VELEPRODAJNIBindingSource.DataMember = "VELEPRODAJNI";
            this.VELEPRODAJNIBindingSource.DataSource = this.almeNixBazaDataSetVeleprodajniRacuni;
            // 
            // almeNixBazaDataSetVeleprodajniRacuni
            // 
            this.almeNixBazaDataSetVeleprodajniRacuni.DataSetName = "AlmeNixBazaDataSetVeleprodajniRacuni";
            this.almeNixBazaDataSetVeleprodajniRacuni.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer1
            // 
            resources.ApplyResources(this.reportViewer1, "reportViewer1");
            reportDataSource1.Name = "VP";
            reportDataSource1.Value = this.VELEPRODAJNIBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Ispisi.PregledVeleprodajnihRacuna.rdlc";
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.ServerReport.BearerToken = null;
            // 
            // vELEPRODAJNITableAdapter
            // 
            this.vELEPRODAJNITableAdapter.ClearBeforeFill = true;
            // 
            // PregledVeleprodajnihRacunaReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.reportViewer1);
            this.KeyPreview = true;
            this.Name = "PregledVeleprodajnihRacunaReport";
            this.Load += new System.EventHandler(this.FormTerenskiDodatakReport_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormTerenskiDodatakReport_KeyDown);
            this.Controls.SetChildIndex(this.reportViewer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.VELEPRODAJNIBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.almeNixBazaDataSetVeleprodajniRacuni)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource VELEPRODAJNIBindingSource;
        private AlmeNixBazaDataSetVeleprodajniRacuni almeNixBazaDataSetVeleprodajniRacuni;
        private AlmeNixBazaDataSetVeleprodajniRacuniTableAdapters.VELEPRODAJNITableAdapter vELEPRODAJNITableAdapter;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
    }
}
