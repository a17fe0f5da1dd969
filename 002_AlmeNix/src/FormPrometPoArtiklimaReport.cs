/*
 * Shows a ReportViewer with an embedded local report of per-article turnover over a date range.
 * The constructor stores the range. Load then passes company details, the range and a logo
 * parameter to the report. It fills the dataset table that the designer bound to the report data
 * source "PROMET" and renders. KeyDown closes the form on ESC and opens printing on F8.
 */
using System;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace AlmeNix
{
    public partial class FormPrometPoArtiklimaReport : FormParent
    {
        /// <summary>
        /// Range bounds, set once in the constructor and read by Load both for the displayed
        /// parameters and for the query.
        /// </summary>
        private DateTime datumOd;
        private DateTime datumDo;

        public FormPrometPoArtiklimaReport(DateTime datumOd, DateTime datumDo)
        {
            // Both bounds pass through the Konstante day helpers here, so the report header and
            // the fill receive the same adjusted values.
            this.datumOd = Konstante.vratiDatumPocetakDana(datumOd);
            this.datumDo = Konstante.vratiDatumKrajDana(datumDo);

            InitializeComponent();

            // Runs after InitializeComponent because the form's Text is applied from resources
            // there; the header label copies it.
            labelHeader.Text = this.Text;
        }

        private void FormTerenskiDodatakReport_Load(object sender, EventArgs e)
        {
            reportViewer1.LocalReport.EnableExternalImages = true;
        
       
            // Each parameter name must match one declared in the embedded RDLC, or SetParameters
            // throws.
            Microsoft.Reporting.WinForms.ReportParameter rp1 = new ReportParameter("naziv", PodaciOTvrtci.Naziv.Trim() + " " + PodaciOTvrtci.NazivDodatno.Trim());
            Microsoft.Reporting.WinForms.ReportParameter rp2 = new ReportParameter("adresa", PodaciOTvrtci.AdresaIKucniBrojIDodatak.Trim() + ", " + PodaciOTvrtci.Posta + " " + PodaciOTvrtci.Grad);
            Microsoft.Reporting.WinForms.ReportParameter rp4 = new ReportParameter("ziroRacun", PodaciOTvrtci.ZiroRacun.Trim());
            Microsoft.Reporting.WinForms.ReportParameter rp5 = new ReportParameter("telefoni", PodaciOTvrtci.Tel.Trim() + " " + PodaciOTvrtci.Fax.Trim() + " " + PodaciOTvrtci.Mob.Trim() + " " + PodaciOTvrtci.Mob2.Trim());
            Microsoft.Reporting.WinForms.ReportParameter rp6 = new ReportParameter("emailWWW", PodaciOTvrtci.WWW.Trim() + " " + PodaciOTvrtci.Email.Trim());
            Microsoft.Reporting.WinForms.ReportParameter rp7 = new ReportParameter("pogonNaziv", PodaciOTvrtci.Pogon);
            Microsoft.Reporting.WinForms.ReportParameter rp8 = new ReportParameter("pogonAdresa", PodaciOTvrtci.AdresaPogon.Trim());
            Microsoft.Reporting.WinForms.ReportParameter rp9 = new ReportParameter("OIB", PodaciOTvrtci.OIB.Trim());

            Microsoft.Reporting.WinForms.ReportParameter rp10 = new ReportParameter("datumOd", datumOd.ToShortDateString());
            Microsoft.Reporting.WinForms.ReportParameter rp11 = new ReportParameter("datumDo", datumDo.ToShortDateString());
            reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter[] { rp1, rp2, rp4, rp5, rp6, rp7, rp8, rp9, rp10, rp11, Konstante.imageFileLogo });

            try
            {
                // Fills the table behind the "PROMET" data source; with ClearBeforeFill set in the
                // designer, earlier rows are cleared first.
                this.PROMET_PO_ARTIKLIMA_TableAdapter.Fill(this.almeNixBazaDataSet_Ispisi.PROMET_PO_ARTIKLIMA, datumOd, datumDo);
            }
            catch (Exception ex)
            {
                // A failed query is only logged, so the viewer still renders below.
                Konstante.loggerAlmeNix.Error("FormPrometPoArtiklima.Load", ex);
            }
            reportViewer1.ZoomMode = ZoomMode.Percent;
            reportViewer1.RefreshReport();
        }

        private void FormTerenskiDodatakReport_KeyDown(object sender, KeyEventArgs e)
        {
            if (Konstante.ESCKeyDown(e))
            {
                this.Dispose();
            }
            else if (Konstante.F8pritisnut(e))
            {
                reportViewer1.PrintDialog();
            }
        }
    }
}
