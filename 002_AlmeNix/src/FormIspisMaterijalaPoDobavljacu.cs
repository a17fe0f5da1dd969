/*
 * A window that shows a local report of incoming stock by supplier for one material identifier
 * over a date range. The constructor stores the identifier and adjusted dates and picks the report
 * resource. The Load handler then fills the bound data table, sets the report parameters and
 * renders the report at full-page zoom.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace AlmeNix
{
    public class FormIspisMaterijalaPoDobavljacu : FormParent
    {
        private IContainer components = null;
        private DateTime datumOd;
        private DateTime datumDo;
        private ReportViewer reportViewer1;
        private BindingSource ULAZ_ARTIKALA_PO_DOBAVLJACUBindingSource;
        private AlmeNixBazaDataSet_Ispisi AlmeNixBazaDataSet_Ispisi;
        private AlmeNixBazaDataSet_IspisiTableAdapters.ULAZ_ARTIKALA_PO_DOBAVLJACUTableAdapter ULAZ_ARTIKALA_PO_DOBAVLJACUTableAdapter;

        private string materiijalId = null;

        public FormIspisMaterijalaPoDobavljacu(string materiijalId, DateTime datumOd, DateTime datumDo)
        {
            // Both dates pass through Konstante helpers before being stored, and Load hands them
            // to Fill as the range.
            this.datumOd = Konstante.vratiDatumPocetakDana(datumOd);
            this.datumDo = Konstante.vratiDatumKrajDana(datumDo);
            this.materiijalId = materiijalId;

            InitializeComponent();
            labelHeader.Text = this.Text;

            // This must follow InitializeComponent, which assigns the default report resource and
            // would otherwise replace this choice.
            if (PodaciOTvrtci.jezikSlovenski)
            {
                this.reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Materijali.ReportMaterijaliPoDobavljacu-SI.rdlc";
            }

        }
        private void FormIspisZapisnikaOPromijeniCijene_Load(object sender, EventArgs e)
        {
            reportViewer1.LocalReport.EnableExternalImages = true;
            // Rows reach the report through the binding source wrapped as "DataSet1".
            // ClearBeforeFill empties the table before each fill.
            this.ULAZ_ARTIKALA_PO_DOBAVLJACUTableAdapter.Fill(this.AlmeNixBazaDataSet_Ispisi.ULAZ_ARTIKALA_PO_DOBAVLJACU, this.materiijalId, this.datumOd, this.datumDo);

            this.reportViewer1.LocalReport.SetParameters(new ReportParameter[] { Konstante.imageFileLogo, Konstante.imageFilePodaciIspis });

            reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);
            reportViewer1.ZoomMode = ZoomMode.FullPage;
            reportViewer1.RefreshReport();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIspisMaterijalaPoDobavljacu));
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource2 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.ULAZ_ARTIKALA_PO_DOBAVLJACUBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.AlmeNixBazaDataSet_Ispisi = new AlmeNix.AlmeNixBazaDataSet_Ispisi();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.ULAZ_ARTIKALA_PO_DOBAVLJACUTableAdapter = new AlmeNix.AlmeNixBazaDataSet_IspisiTableAdapters.ULAZ_ARTIKALA_PO_DOBAVLJACUTableAdapter();
            ((System.ComponentModel.ISupportInitialize)(this.ULAZ_ARTIKALA_PO_DOBAVLJACUBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlmeNixBazaDataSet_Ispisi)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // ULAZ_ARTIKALA_PO_DOBAVLJACUBindingSource
            // 
            this.ULAZ_ARTIKALA_PO_DOBAVLJACUBindingSource.DataMember = "ULAZ_ARTIKALA_PO_DOBAVLJACU";
            this.ULAZ_ARTIKALA_PO_DOBAVLJACUBindingSource.DataSource = this.AlmeNixBazaDataSet_Ispisi;
            // 
            // AlmeNixBazaDataSet_Ispisi
            // 
            this.AlmeNixBazaDataSet_Ispisi.DataSetName = "AlmeNixBazaDataSet_Ispisi";
            this.AlmeNixBazaDataSet_Ispisi.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer1
            // 
            resources.ApplyResources(this.reportViewer1, "reportViewer1");
            reportDataSource2.Name = "DataSet1";
            reportDataSource2.Value = this.ULAZ_ARTIKALA_PO_DOBAVLJACUBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource2);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Materijali.ReportMaterijaliPoDobavljacu.rdlc";
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.ServerReport.BearerToken = null;
            // 
            // ULAZ_ARTIKALA_PO_DOBAVLJACUTableAdapter
            // 
            this.ULAZ_ARTIKALA_PO_DOBAVLJACUTableAdapter.ClearBeforeFill = true;
            // 
            // FormIspisMaterijalaPoDobavljacu
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.reportViewer1);
            this.Name = "FormIspisMaterijalaPoDobavljacu";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormIspisZapisnikaOPromijeniCijene_Load);
            this.Controls.SetChildIndex(this.reportViewer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ULAZ_ARTIKALA_PO_DOBAVLJACUBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlmeNixBazaDataSet_Ispisi)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
