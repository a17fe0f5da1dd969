namespace AlmeNix
{
    partial class FormKEUBReport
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormKEUBReport));
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource3 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource4 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.ODS_KEUB_PROIZVODNJA_POTROSNJABindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ODS_KEUB_ULAZBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.ODS_KEUB_PROIZVODNJA_POTROSNJABindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ODS_KEUB_ULAZBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // ODS_KEUB_PROIZVODNJA_POTROSNJABindingSource
            // 
            this.ODS_KEUB_PROIZVODNJA_POTROSNJABindingSource.DataSource = typeof(AlmeNix.Ugostiteljstvo.ODS.ODS_KEUB_PROIZVODNJA_POTROSNJA);
            // 
            // ODS_KEUB_ULAZBindingSource
            // 
            this.ODS_KEUB_ULAZBindingSource.DataSource = typeof(AlmeNix.Ugostiteljstvo.ODS.ODS_KEUB_ULAZ);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // reportViewer1
            // 
            resources.ApplyResources(this.reportViewer1, "reportViewer1");
            reportDataSource3.Name = "DataSet_KEUB";
            reportDataSource3.Value = this.ODS_KEUB_PROIZVODNJA_POTROSNJABindingSource;
            reportDataSource4.Name = "KEUB_ULAZ";
            reportDataSource4.Value = this.ODS_KEUB_ULAZBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource3);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource4);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Ugostiteljstvo.ReporKEUB.rdlc";
            this.reportViewer1.Name = "reportViewer1";
            // 
            // FormKEUBReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.reportViewer1);
            this.Controls.Add(this.label1);
            this.KeyPreview = true;
            this.Name = "FormKEUBReport";
            this.Load += new System.EventHandler(this.FormUtrosakMaterijalaReport_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormUtrosakMaterijalaReport_KeyDown);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.reportViewer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ODS_KEUB_PROIZVODNJA_POTROSNJABindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ODS_KEUB_ULAZBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.BindingSource ODS_KEUB_PROIZVODNJA_POTROSNJABindingSource;
        private System.Windows.Forms.Label label1;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private System.Windows.Forms.BindingSource ODS_KEUB_ULAZBindingSource;



    }
}
