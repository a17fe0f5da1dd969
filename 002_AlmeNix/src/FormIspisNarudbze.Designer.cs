namespace AlmeNix {
    partial class FormIspisNarudbze {
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private System.Windows.Forms.BindingSource DataTable_NarudzbaBindingSource;
        private AlmeNix.AlmeNixBazaDataSet_Narudzbe AlmeNixBazaDataSet_Narudzbe;
        private AlmeNix.AlmeNixBazaDataSet_NarudzbeTableAdapters.DataTable_Narudzba_TableAdapter DataTable_Narudzba_TableAdapter;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose ( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose ( disposing );
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager ( typeof ( FormIspisNarudbze ) );
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.DataTable_NarudzbaBindingSource = new System.Windows.Forms.BindingSource ( this.components );
            this.AlmeNixBazaDataSet_Narudzbe = new AlmeNix.AlmeNixBazaDataSet_Narudzbe();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.DataTable_Narudzba_TableAdapter = new AlmeNix.AlmeNixBazaDataSet_NarudzbeTableAdapters.DataTable_Narudzba_TableAdapter();
            ( ( System.ComponentModel.ISupportInitialize ) ( this.DataTable_NarudzbaBindingSource ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize ) ( this.AlmeNixBazaDataSet_Narudzbe ) ).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources ( this.labelHeader,"labelHeader" );
            // 
            // DataTable_NarudzbaBindingSource
            // 
            this.DataTable_NarudzbaBindingSource.DataMember = "DataTable_Narudzba";
            this.DataTable_NarudzbaBindingSource.DataSource = this.AlmeNixBazaDataSet_Narudzbe;
            // 
            // AlmeNixBazaDataSet_Narudzbe
            // 
            this.AlmeNixBazaDataSet_Narudzbe.DataSetName = "AlmeNixBazaDataSet_Narudzbe";
            this.AlmeNixBazaDataSet_Narudzbe.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer1
            // 
            resources.ApplyResources ( this.reportViewer1,"reportViewer1" );
            reportDataSource1.Name = "AlmeNixBazaDataSet_Narudzbe_DataTable_Narudzba";
            reportDataSource1.Value = this.DataTable_NarudzbaBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add ( reportDataSource1 );
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Materijali.ReportIspisNarudzbe.rdlc";
            this.reportViewer1.Name = "reportViewer1";
            // 
            // DataTable_Narudzba_TableAdapter
            // 
            this.DataTable_Narudzba_TableAdapter.ClearBeforeFill = true;
            // 
            // FormIspisNarudbze
            // 
            resources.ApplyResources ( this,"$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add ( this.reportViewer1 );
            this.Name = "FormIspisNarudbze";
            this.TopMost = true;
            this.Load += new System.EventHandler ( this.FormIspisZapisnikaOPromijeniCijene_Load );
            this.Controls.SetChildIndex ( this.reportViewer1,0 );
            ( ( System.ComponentModel.ISupportInitialize ) ( this.DataTable_NarudzbaBindingSource ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize ) ( this.AlmeNixBazaDataSet_Narudzbe ) ).EndInit();
            this.ResumeLayout ( false );
        }
    }
}
