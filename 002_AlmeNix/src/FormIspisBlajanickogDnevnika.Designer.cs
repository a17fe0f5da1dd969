namespace AlmeNix
{
    partial class FormIspisBlajanickogDnevnika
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIspisBlajanickogDnevnika));
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.BLAGAJNICKI_DNEVNIKBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.AlmeNixBazaDataSetUgostiteljstvoPromet = new AlmeNix.AlmeNixBazaDataSetUgostiteljstvoPromet();
            this.label1 = new System.Windows.Forms.Label();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.BLAGAJNICKI_DNEVNIKTableAdapter = new AlmeNix.AlmeNixBazaDataSetUgostiteljstvoPrometTableAdapters.BLAGAJNICKI_DNEVNIKTableAdapter();
            ((System.ComponentModel.ISupportInitialize)(this.BLAGAJNICKI_DNEVNIKBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlmeNixBazaDataSetUgostiteljstvoPromet)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // BLAGAJNICKI_DNEVNIKBindingSource
            // 
            this.BLAGAJNICKI_DNEVNIKBindingSource.DataMember = "BLAGAJNICKI_DNEVNIK";
            this.BLAGAJNICKI_DNEVNIKBindingSource.DataSource = this.AlmeNixBazaDataSetUgostiteljstvoPromet;
            // 
            // AlmeNixBazaDataSetUgostiteljstvoPromet
            // 
            this.AlmeNixBazaDataSetUgostiteljstvoPromet.DataSetName = "AlmeNixBazaDataSetUgostiteljstvoPromet";
            this.AlmeNixBazaDataSetUgostiteljstvoPromet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // reportViewer1
            // 
            resources.ApplyResources(this.reportViewer1, "reportViewer1");
            reportDataSource1.Name = "BlagajnickiDnevnik";
            reportDataSource1.Value = this.BLAGAJNICKI_DNEVNIKBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Blagajna.ReportIspisBlagajnickogDnevnika.rdlc";
            this.reportViewer1.Name = "reportViewer1";
            // 
            // BLAGAJNICKI_DNEVNIKTableAdapter
            // 
            this.BLAGAJNICKI_DNEVNIKTableAdapter.ClearBeforeFill = true;
            // 
            // FormIspisBlajanickogDnevnika
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.reportViewer1);
            this.KeyPreview = true;
            this.Name = "FormIspisBlajanickogDnevnika";
            this.Load += new System.EventHandler(this.FormIspisRacunaReport_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormIspisRacunaReport_KeyDown);
            this.Controls.SetChildIndex(this.reportViewer1, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.BLAGAJNICKI_DNEVNIKBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlmeNixBazaDataSetUgostiteljstvoPromet)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.BindingSource BLAGAJNICKI_DNEVNIKBindingSource;
        private AlmeNixBazaDataSetUgostiteljstvoPromet AlmeNixBazaDataSetUgostiteljstvoPromet;
        private AlmeNix.AlmeNixBazaDataSetUgostiteljstvoPrometTableAdapters.BLAGAJNICKI_DNEVNIKTableAdapter BLAGAJNICKI_DNEVNIKTableAdapter;
    }
}
