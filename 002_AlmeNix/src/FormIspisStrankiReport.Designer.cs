namespace AlmeNix {
  partial class FormIspisStrankiReport {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIspisStrankiReport));
      Microsoft.Reporting.WinForms.ReportDataSource reportDataSource = new Microsoft.Reporting.WinForms.ReportDataSource();
      this.FIZICKABindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.AlmeNixBazaDataSet_Ispisi = new AlmeNixBazaDataSet_Ispisi();
      this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
      this.FIZICKATableAdapter = new AlmeNix.AlmeNixBazaDataSet_IspisiTableAdapters.FIZICKATableAdapter();
      ((System.ComponentModel.ISupportInitialize)(this.FIZICKABindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.AlmeNixBazaDataSet_Ispisi)).BeginInit();
      this.SuspendLayout();
      // 
      // labelHeader
      // 
      resources.ApplyResources(this.labelHeader, "labelHeader");
      // 
      // FIZICKABindingSource
      // 
      this.FIZICKABindingSource.DataMember = "FIZICKA";
      this.FIZICKABindingSource.DataSource = this.AlmeNixBazaDataSet_Ispisi;
      // 
      // AlmeNixBazaDataSet_Ispisi
      // 
      this.AlmeNixBazaDataSet_Ispisi.DataSetName = "AlmeNixBazaDataSet_Ispisi";
      this.AlmeNixBazaDataSet_Ispisi.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
      // 
      // reportViewer1
      // 
      resources.ApplyResources(this.reportViewer1, "reportViewer1");
      reportDataSource.Name = "DataSet_fizicka";
      reportDataSource.Value = this.FIZICKABindingSource;
      this.reportViewer1.LocalReport.DataSources.Add(reportDataSource);
      this.reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Stranke.ReportIspisStranki.rdlc";
      this.reportViewer1.Name = "reportViewer1";
      this.reportViewer1.ServerReport.BearerToken = null;
      // 
      // FIZICKATableAdapter
      // 
      this.FIZICKATableAdapter.ClearBeforeFill = true;
      // 
      // FormIspisStrankiReport
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.reportViewer1);
      this.KeyPreview = true;
      this.Name = "FormIspisStrankiReport";
      this.Load += new System.EventHandler(this.FormTerenskiDodatakReport_Load);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormTerenskiDodatakReport_KeyDown);
      this.Controls.SetChildIndex(this.reportViewer1, 0);
      ((System.ComponentModel.ISupportInitialize)(this.FIZICKABindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.AlmeNixBazaDataSet_Ispisi)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
    private AlmeNixBazaDataSet_Ispisi AlmeNixBazaDataSet_Ispisi;
    private System.Windows.Forms.BindingSource FIZICKABindingSource;
    private AlmeNixBazaDataSet_IspisiTableAdapters.FIZICKATableAdapter FIZICKATableAdapter;
  }
}
