namespace AlmeNix
{
    partial class FormIspisStanjaSkladista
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIspisStanjaSkladista));
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.StanjeSkladistaICijeneBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.AlmeNixBazaDataSet8 = new AlmeNix.AlmeNixBazaDataSet8();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.StanjeSkladistaICijeneTableAdapter = new AlmeNix.AlmeNixBazaDataSet8TableAdapters.StanjeSkladistaICijeneTableAdapter();
            ((System.ComponentModel.ISupportInitialize)(this.StanjeSkladistaICijeneBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlmeNixBazaDataSet8)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // StanjeSkladistaICijeneBindingSource
            // 
            this.StanjeSkladistaICijeneBindingSource.DataMember = "StanjeSkladistaICijene";
            this.StanjeSkladistaICijeneBindingSource.DataSource = this.AlmeNixBazaDataSet8;
            // 
            // AlmeNixBazaDataSet8
            // 
            this.AlmeNixBazaDataSet8.DataSetName = "AlmeNixBazaDataSet8";
            this.AlmeNixBazaDataSet8.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer1
            // 
            resources.ApplyResources(this.reportViewer1, "reportViewer1");
            reportDataSource1.Name = "AlmeNixBazaDataSet8_StanjeSkladistaICijene";
            reportDataSource1.Value = this.StanjeSkladistaICijeneBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.DisplayName = "Stanje skladišta";
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.StanjeSkladista.ReportIspisStanjaSkladistaICijena.rdlc";
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.ServerReport.BearerToken = null;
            // 
            // StanjeSkladistaICijeneTableAdapter
            // 
            this.StanjeSkladistaICijeneTableAdapter.ClearBeforeFill = true;
            // 
            // FormIspisStanjaSkladista
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.reportViewer1);
            this.Name = "FormIspisStanjaSkladista";
            this.Load += new System.EventHandler(this.FormIspisStanjaSkladista_Load);
            this.Controls.SetChildIndex(this.reportViewer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.StanjeSkladistaICijeneBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlmeNixBazaDataSet8)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private System.Windows.Forms.BindingSource StanjeSkladistaICijeneBindingSource;
        private AlmeNixBazaDataSet8 AlmeNixBazaDataSet8;
        private AlmeNixBazaDataSet8TableAdapters.StanjeSkladistaICijeneTableAdapter StanjeSkladistaICijeneTableAdapter;
    }
}
