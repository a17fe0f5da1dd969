namespace AlmeNix
{
    partial class PregledPrometaPoOsobljuReport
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

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PregledPrometaPoOsobljuReport));
			Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
			this.PROMET_PO_ZAPOSLENIMABindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.AlmeNixBazaDataSet12 = new AlmeNixBazaDataSet12();
			this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
			this.PROMET_PO_ZAPOSLENIMATableAdapter = new AlmeNix.AlmeNixBazaDataSet12TableAdapters.PROMET_PO_ZAPOSLENIMATableAdapter();
			((System.ComponentModel.ISupportInitialize)(this.PROMET_PO_ZAPOSLENIMABindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AlmeNixBazaDataSet12)).BeginInit();
			this.SuspendLayout();
			// 
			// labelHeader
			// 
			resources.ApplyResources(this.labelHeader, "labelHeader");
			// 
			// PROMET_PO_ZAPOSLENIMABindingSource
			// 
			this.PROMET_PO_ZAPOSLENIMABindingSource.DataMember = "PROMET_PO_ZAPOSLENIMA";
			this.PROMET_PO_ZAPOSLENIMABindingSource.DataSource = this.AlmeNixBazaDataSet12;
			// 
			// AlmeNixBazaDataSet12
			// 
			this.AlmeNixBazaDataSet12.DataSetName = "AlmeNixBazaDataSet12";
			this.AlmeNixBazaDataSet12.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// reportViewer1
			// 
			resources.ApplyResources(this.reportViewer1, "reportViewer1");
			reportDataSource1.Name = "AlmeNixBazaDataSet12_PROMET_PO_ZAPOSLENIMA";
			reportDataSource1.Value = this.PROMET_PO_ZAPOSLENIMABindingSource;
			this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
			this.reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Ispisi.PregledPoZaposlenima.rdlc";
			this.reportViewer1.Name = "reportViewer1";
			// 
			// PROMET_PO_ZAPOSLENIMATableAdapter
			// 
            this.PROMET_PO_ZAPOSLENIMATableAdapter.ClearBeforeFill = true;
            // 
            // PregledPrometaPoOsobljuReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.reportViewer1);
            this.KeyPreview = true;
            this.Name = "PregledPrometaPoOsobljuReport";
			this.Load += new System.EventHandler(this.FormTerenskiDodatakReport_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormTerenskiDodatakReport_KeyDown);
			this.Controls.SetChildIndex(this.reportViewer1, 0);
			((System.ComponentModel.ISupportInitialize)(this.PROMET_PO_ZAPOSLENIMABindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AlmeNixBazaDataSet12)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

        private System.Windows.Forms.BindingSource PROMET_PO_ZAPOSLENIMABindingSource;
        private AlmeNix.AlmeNixBazaDataSet12TableAdapters.PROMET_PO_ZAPOSLENIMATableAdapter PROMET_PO_ZAPOSLENIMATableAdapter;
		private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
		private AlmeNixBazaDataSet12 AlmeNixBazaDataSet12;
	}
}
