/*
 * Shows a turnover-by-article report, without grouping by price, for a date range fixed in the
 * constructor, with no filter controls. On Load it sets the company header and date parameters,
 * fills the dataset table for the range through the table adapter, and refreshes the viewer. ESC
 * disposes the form and F8 opens the print dialog.
 */
using System;
using System.Windows.Forms;

namespace AlmeNix {
    public class FormPrometPoArtiklimaBezGrupiranjaPoCijenamaReport : FormParent {
        /// <summary>
        /// These are the normalized range bounds, used both as query arguments and as printed
        /// parameters.
        /// </summary>
        private DateTime datumOd;
        private DateTime datumDo;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private AlmeNixBazaDataSet_Ispisi AlmeNixBazaDataSet_Ispisi;
        private System.Windows.Forms.BindingSource PROMET_PO_ARTIKLIMA_BEZ_GRUPIRANJA_PO_CIJENAMABindingSource;
        private AlmeNix.AlmeNixBazaDataSet_IspisiTableAdapters.PROMET_PO_ARTIKLIMA_BEZ_GRUPIRANJA_PO_CIJENAMATableAdapter PROMET_PO_ARTIKLIMA_BEZ_GRUPIRANJA_PO_CIJENAMATableAdapter;
        private System.ComponentModel.IContainer components = null;

        public FormPrometPoArtiklimaBezGrupiranjaPoCijenamaReport(DateTime datumOd, DateTime datumDo) {
            // The constructor parameters share the fields' names, so the this. qualifier is what
            // makes these lines assign the fields. Without it they would only reassign the
            // arguments.
            this.datumOd = Konstante.vratiDatumPocetakDana(datumOd);
            this.datumDo = Konstante.vratiDatumKrajDana(datumDo);
            InitializeComponent();
            labelHeader.Text = Text;
        }

        /// <summary>
        /// Here the parameters are set before Fill, the reverse of the supplier/category report.
        /// Both only need to happen before RefreshReport, which renders whatever the table holds at
        /// that moment.
        /// </summary>
        private void FormTerenskiDodatakReport_Load(object sender, EventArgs e) {

            this.reportViewer1.LocalReport.EnableExternalImages = true;
            Microsoft.Reporting.WinForms.ReportParameter reportParameter1 = new Microsoft.Reporting.WinForms.ReportParameter("naziv", PodaciOTvrtci.Naziv.Trim() + " " + PodaciOTvrtci.NazivDodatno.Trim());
            Microsoft.Reporting.WinForms.ReportParameter reportParameter2 = new Microsoft.Reporting.WinForms.ReportParameter("adresa", PodaciOTvrtci.AdresaIKucniBrojIDodatak.Trim() + ", " + PodaciOTvrtci.Posta + " " + PodaciOTvrtci.Grad);
            Microsoft.Reporting.WinForms.ReportParameter reportParameter3 = new Microsoft.Reporting.WinForms.ReportParameter("ziroRacun", PodaciOTvrtci.ZiroRacun.Trim());
            Microsoft.Reporting.WinForms.ReportParameter reportParameter4 = new Microsoft.Reporting.WinForms.ReportParameter("telefoni", PodaciOTvrtci.Tel.Trim() + " " + PodaciOTvrtci.Fax.Trim() + " " + PodaciOTvrtci.Mob.Trim() + " " + PodaciOTvrtci.Mob2.Trim());
            Microsoft.Reporting.WinForms.ReportParameter reportParameter5 = new Microsoft.Reporting.WinForms.ReportParameter("emailWWW", PodaciOTvrtci.WWW.Trim() + " " + PodaciOTvrtci.Email.Trim());
            Microsoft.Reporting.WinForms.ReportParameter reportParameter6 = new Microsoft.Reporting.WinForms.ReportParameter("pogonNaziv", PodaciOTvrtci.Pogon);
            Microsoft.Reporting.WinForms.ReportParameter reportParameter7 = new Microsoft.Reporting.WinForms.ReportParameter("pogonAdresa", PodaciOTvrtci.AdresaPogon.Trim());
            Microsoft.Reporting.WinForms.ReportParameter reportParameter8 = new Microsoft.Reporting.WinForms.ReportParameter("OIB", PodaciOTvrtci.OIB.Trim());
            Microsoft.Reporting.WinForms.ReportParameter reportParameter9 = new Microsoft.Reporting.WinForms.ReportParameter("datumOd", this.datumOd.ToShortDateString());
            Microsoft.Reporting.WinForms.ReportParameter reportParameter10 = new Microsoft.Reporting.WinForms.ReportParameter("datumDo", this.datumDo.ToShortDateString());

            // Eleven entries: ten built above plus the shared logo parameter. The RDLC must
            // declare each of these names.
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter[11]
            {
                reportParameter1,
                reportParameter2,
                reportParameter3,
                reportParameter4,
                reportParameter5,
                reportParameter6,
                reportParameter7,
                reportParameter8,
                reportParameter9,
                reportParameter10,
                Konstante.imageFileLogo
            });

            // Only the two dates restrict this query. ClearBeforeFill, set in InitializeComponent,
            // empties the table before it loads.
            PROMET_PO_ARTIKLIMA_BEZ_GRUPIRANJA_PO_CIJENAMATableAdapter.Fill(this.AlmeNixBazaDataSet_Ispisi.PROMET_PO_ARTIKLIMA_BEZ_GRUPIRANJA_PO_CIJENAMA, new DateTime?(this.datumOd), new DateTime?(this.datumDo));
            // No SetDisplayMode call is made here, so the viewer keeps its default display mode
            // and only the zoom mode changes.
            this.reportViewer1.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.Percent;
            this.reportViewer1.RefreshReport();
        }

        /// <summary>
        /// The keys reach this handler first because KeyPreview is on. ESC disposes the form and F8
        /// opens the print dialog.
        /// </summary>
        private void FormTerenskiDodatakReport_KeyDown(object sender, KeyEventArgs e) {
            if (Konstante.ESCKeyDown(e))
                Dispose();
            else if (Konstante.F8pritisnut(e))
                this.reportViewer1.PrintDialog();
        }

        /// <summary>
        /// Disposes the designer container, which owns the binding source, before the base form is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Binds the dataset table through the binding source to the report data source "DataSet1",
        /// which must match the dataset name in the embedded RDLC. It also wires the Load and
        /// KeyDown handlers.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPrometPoArtiklimaBezGrupiranjaPoCijenamaReport));
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.PROMET_PO_ARTIKLIMA_BEZ_GRUPIRANJA_PO_CIJENAMABindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.AlmeNixBazaDataSet_Ispisi = new AlmeNixBazaDataSet_Ispisi();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.PROMET_PO_ARTIKLIMA_BEZ_GRUPIRANJA_PO_CIJENAMATableAdapter = new AlmeNix.AlmeNixBazaDataSet_IspisiTableAdapters.PROMET_PO_ARTIKLIMA_BEZ_GRUPIRANJA_PO_CIJENAMATableAdapter();
            ((System.ComponentModel.ISupportInitialize)(this.PROMET_PO_ARTIKLIMA_BEZ_GRUPIRANJA_PO_CIJENAMABindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlmeNixBazaDataSet_Ispisi)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.labelHeader, "labelHeader");
            this.PROMET_PO_ARTIKLIMA_BEZ_GRUPIRANJA_PO_CIJENAMABindingSource.DataMember = "PROMET_PO_ARTIKLIMA_BEZ_GRUPIRANJA_PO_CIJENAMA";
            this.PROMET_PO_ARTIKLIMA_BEZ_GRUPIRANJA_PO_CIJENAMABindingSource.DataSource = this.AlmeNixBazaDataSet_Ispisi;
            this.AlmeNixBazaDataSet_Ispisi.DataSetName = "AlmeNixBazaDataSet_Ispisi";
            this.AlmeNixBazaDataSet_Ispisi.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            resources.ApplyResources(this.reportViewer1, "reportViewer1");
            reportDataSource1.Name = "DataSet1";
            reportDataSource1.Value = this.PROMET_PO_ARTIKLIMA_BEZ_GRUPIRANJA_PO_CIJENAMABindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Ispisi.PrometPoArtiklimaBezGrupiranjaPoCijenamaReport.rdlc";
            this.reportViewer1.Name = "reportViewer1";
            this.PROMET_PO_ARTIKLIMA_BEZ_GRUPIRANJA_PO_CIJENAMATableAdapter.ClearBeforeFill = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.reportViewer1);
            this.KeyPreview = true;
            this.Name = "FormPrometPoArtiklimaBezGrupiranjaPoCijenamaReport";
            this.Load += new System.EventHandler(this.FormTerenskiDodatakReport_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormTerenskiDodatakReport_KeyDown);
            this.Controls.SetChildIndex(this.reportViewer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.PROMET_PO_ARTIKLIMA_BEZ_GRUPIRANJA_PO_CIJENAMABindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlmeNixBazaDataSet_Ispisi)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
