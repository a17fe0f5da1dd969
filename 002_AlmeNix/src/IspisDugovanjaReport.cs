/*
 * Shows the record chosen by idDuga as a local RDLC report in a form. InitializeComponent binds
 * two BindingSources over one typed dataset to the report's data sources. The Load handler then
 * fills both tables for that id, sets the report parameters and renders.
 */
namespace AlmeNix
{
    using Microsoft.Reporting.WinForms;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class IspisDugovanjaReport : FormParent
    {
        private BindingSource DUGBindingSource;
        private AlmeNix.AlmeNixBazaDataSet_DugoviTableAdapters.DUGTableAdapter DUGTableAdapter;
        private BindingSource DUGOVI_POSTAVKEBindingSource;
        private AlmeNix.AlmeNixBazaDataSet_DugoviTableAdapters.DUGOVI_POSTAVKETableAdapter DUGOVI_POSTAVKETableAdapter;
		private IContainer components = null;
        private int idDuga = -1;
        private AlmeNixBazaDataSet_Dugovi AlmeNixBazaDataSet_Dugovi;
        private ReportViewer reportViewer1;

        public IspisDugovanjaReport(int idDuga)
        {
            // Stored before InitializeComponent so that the Load handler, which runs later, fills
            // with the caller's id rather than -1.
            this.idDuga = idDuga;
            this.InitializeComponent();
            // This must run after InitializeComponent, because ApplyResources sets the form's Text
            // there.
            base.labelHeader.Text = this.Text;
        }

        private void FormTerenskiDodatakReport_KeyDown(object sender, KeyEventArgs e)
        {
            if (Konstante.ESCKeyDown(e))
            {
                base.Dispose();
            }
            else if (Konstante.F8pritisnut(e))
            {
                this.reportViewer1.PrintDialog();
            }
        }

        private void FormTerenskiDodatakReport_Load(object sender, EventArgs e)
        {
            // The report can load images from outside its embedded resources only if this is set
            // before RefreshReport.
            this.reportViewer1.LocalReport.EnableExternalImages = true;
            // Both fills use the same id. ClearBeforeFill means reloading replaces rows instead of
            // appending them.
            this.DUGTableAdapter.Fill(this.AlmeNixBazaDataSet_Dugovi.DUG, this.idDuga);
            this.DUGOVI_POSTAVKETableAdapter.Fill(this.AlmeNixBazaDataSet_Dugovi.DUGOVI_POSTAVKE, new int?(this.idDuga));
            this.reportViewer1.LocalReport.SetParameters(new ReportParameter[] { Konstante.imageFileLogo, Konstante.imageFilePodaciIspis });
            this.reportViewer1.ZoomMode = ZoomMode.PageWidth;
            this.reportViewer1.RefreshReport();
            this.Cursor = Cursors.Default;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlmeNix.IspisDugovanjaReport));
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource2 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.DUGOVI_POSTAVKEBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.AlmeNixBazaDataSet_Dugovi = new AlmeNix.AlmeNixBazaDataSet_Dugovi();
            this.DUGBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.DUGOVI_POSTAVKETableAdapter = new AlmeNix.AlmeNixBazaDataSet_DugoviTableAdapters.DUGOVI_POSTAVKETableAdapter();
            this.DUGTableAdapter = new AlmeNix.AlmeNixBazaDataSet_DugoviTableAdapters.DUGTableAdapter();
            ((System.ComponentModel.ISupportInitialize)(this.DUGOVI_POSTAVKEBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlmeNixBazaDataSet_Dugovi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DUGBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // DUGOVI_POSTAVKEBindingSource
            // 
            this.DUGOVI_POSTAVKEBindingSource.DataMember = "DUGOVI_POSTAVKE";
            this.DUGOVI_POSTAVKEBindingSource.DataSource = this.AlmeNixBazaDataSet_Dugovi;
            // 
            // AlmeNixBazaDataSet_Dugovi
            // 
            this.AlmeNixBazaDataSet_Dugovi.DataSetName = "AlmeNixBazaDataSet_Dugovi";
            this.AlmeNixBazaDataSet_Dugovi.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // DUGBindingSource
            // 
            this.DUGBindingSource.DataMember = "DUG";
            this.DUGBindingSource.DataSource = this.AlmeNixBazaDataSet_Dugovi;
            // 
            // reportViewer1
            // 
            resources.ApplyResources(this.reportViewer1, "reportViewer1");
            reportDataSource1.Name = "AlmeNixBazaDataSet_Dugovi_DUGOVI_POSTAVKE";
            reportDataSource1.Value = this.DUGOVI_POSTAVKEBindingSource;
            reportDataSource2.Name = "AlmeNixBazaDataSet_Dugovi_DUG";
            reportDataSource2.Value = this.DUGBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource2);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Dugovanja.DugovanjaPojedinacno.rdlc";
            this.reportViewer1.Name = "reportViewer1";
            // 
            // DUGOVI_POSTAVKETableAdapter
            // 
            this.DUGOVI_POSTAVKETableAdapter.ClearBeforeFill = true;
            // 
            // DUGTableAdapter
            // 
            this.DUGTableAdapter.ClearBeforeFill = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.reportViewer1);
            this.KeyPreview = true;
            this.Name = "IspisDugovanjaReport";
            this.Load += new System.EventHandler(this.FormTerenskiDodatakReport_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormTerenskiDodatakReport_KeyDown);
            this.Controls.SetChildIndex(this.reportViewer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.DUGOVI_POSTAVKEBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlmeNixBazaDataSet_Dugovi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DUGBindingSource)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
