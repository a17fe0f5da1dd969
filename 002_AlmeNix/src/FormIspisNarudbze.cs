/*
 * Shows a printable order report for the default warehouse. The constructor picks the report
 * layout; Load optionally rebuilds stock, fills the order table bound to the report, passes date,
 * employee name and image parameters, then renders it.
 */
using System;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace AlmeNix {
    public partial class FormIspisNarudbze : FormParent {
        public FormIspisNarudbze () {
            InitializeComponent();
            this.labelHeader.Text = this.Text;
            // The designer assigns the default layout, so the Slovenian one must be set after
            // InitializeComponent to override it.
            if ( PodaciOTvrtci.jezikSlovenski ) {
                this.reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Materijali.ReportIspisNarudzbe-SI.rdlc";
            }
        }
        private void FormIspisZapisnikaOPromijeniCijene_Load ( object sender,EventArgs e ) {
            // Runs before Fill, so whatever stock data it builds for the current year is in place
            // when the order table is read.
            if ( PodaciOTvrtci.ugostiteljstvo ) {
                new StanjeSkladistaManager().sloziStanjeSkladistaPremaRacunimaiPrimkamaInventuramaiOtpisima ( DateTime.Now.Year,PodaciOTvrtci.DEFAULT_SKLADISTE );
            }
            this.DataTable_Narudzba_TableAdapter.Fill ( this.AlmeNixBazaDataSet_Narudzbe.DataTable_Narudzba,( short ) PodaciOTvrtci.DEFAULT_SKLADISTE );

            this.reportViewer1.LocalReport.EnableExternalImages = true;
            ReportParameter datum = new ReportParameter ( "datum",DateTime.Now.ToShortDateString() + "." );
            ReportParameter imePrezime = new ReportParameter ( "imePrezime",Posrednik.defaultZaposleni.Ime + " " + Posrednik.defaultZaposleni.Prezime );
            // Set after EnableExternalImages and before RefreshReport, so the rendered report uses
            // these values.
            this.reportViewer1.LocalReport.SetParameters ( new ReportParameter[] { datum,imePrezime,Konstante.imageFileLogo,Konstante.imageFilePodaciIspis } );
            this.reportViewer1.SetDisplayMode ( Microsoft.Reporting.WinForms.DisplayMode.PrintLayout );
            this.reportViewer1.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.PageWidth;
            this.reportViewer1.RefreshReport();
        }
    }
}
