/*
 * Shows a printable cash-journal report for a chosen date range. The constructor stores the range
 * and, when the Slovenian language flag is set, swaps in the Slovenian report definition. On Load
 * the company header fields, the date range and an opening balance are passed as report
 * parameters, the journal rows are loaded for whole days, and the report is rendered. F8 opens the
 * print dialog and Esc disposes the form.
 */
using System;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using AlmeNix.AlmeNixBazaDataSetUgostiteljstvoPrometTableAdapters;

namespace AlmeNix
{
    public partial class FormIspisBlajanickogDnevnika : FormParent
    {
        /// <summary>
        /// These defaults are always overwritten by the constructor before Load reads them.
        /// </summary>
        DateTime datumDo = DateTime.Now;
        DateTime datumOd = DateTime.Now;


        public FormIspisBlajanickogDnevnika(DateTime datumOd, DateTime datumDo)
        {
            this.datumOd = datumOd;
            this.datumDo = datumDo;
            InitializeComponent();
            // labelHeader comes from FormParent and gets its resources in InitializeComponent, so
            // this copy of the form title must follow that call.
            labelHeader.Text = this.Text;
            if (PodaciOTvrtci.jezikSlovenski)
            {
                // This must run after InitializeComponent, which sets the default report
                // definition and would otherwise replace this choice.
                this.reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Blagajna.ReportIspisBlagajnickogDnevnika-SI.rdlc";
            }

        }

        private void FormIspisRacunaReport_Load(object sender, EventArgs e)
        {
            this.reportViewer1.LocalReport.EnableExternalImages = true;
            ReportParameter param1 = new ReportParameter("reklamaStranka", PodaciOTvrtci.ReklamaStranka.Trim());
            ReportParameter param2 = new ReportParameter("reklamaSoftware", PodaciOTvrtci.Reklama.Trim());
            ReportParameter param3 = new ReportParameter("naziv", PodaciOTvrtci.Naziv.Trim() + " " + PodaciOTvrtci.NazivDodatno.Trim());
            ReportParameter param4 = new ReportParameter("adresa", PodaciOTvrtci.AdresaIKucniBrojIDodatak.Trim() + ", " + PodaciOTvrtci.Posta + " " + PodaciOTvrtci.Grad);
            ReportParameter param5 = new ReportParameter("OIB", PodaciOTvrtci.OIB.Trim());
            ReportParameter param6 = new ReportParameter("ziroRacun", PodaciOTvrtci.ZiroRacun.Trim());
            ReportParameter param7 = new ReportParameter("telefoni", PodaciOTvrtci.Tel.Trim() + " " + PodaciOTvrtci.Fax.Trim() + " " + PodaciOTvrtci.Mob.Trim() + " " + PodaciOTvrtci.Mob2.Trim());
            ReportParameter param8 = new ReportParameter("emailWWW", PodaciOTvrtci.WWW.Trim() + " " + PodaciOTvrtci.Email.Trim());
            ReportParameter param9 = new ReportParameter("pogonNaziv", PodaciOTvrtci.Pogon.Trim());
            ReportParameter param10 = new ReportParameter("pogonAdresa", PodaciOTvrtci.AdresaPogon.Trim());
            ReportParameter param11 = new ReportParameter("datumOd", datumOd.ToShortDateString());
            ReportParameter param12 = new ReportParameter("datumDo", datumDo.ToShortDateString());

            // The opening balance covers everything up to the day before the range starts: for
            // datumOd on the 10th it is the balance through the 9th.
            double prethodnaBilanca = new BlagajnaManager().vratiBilancuDo(datumOd.AddDays(-1));
            // When Konstante's day-level check of datumOd against Common.Constants.od2023 holds,
            // the balance goes through the fixed-rate euro conversion, rounded to two decimals.
            if (Konstante.provjeraDatumaAkoJeIstiDanNeGledeNaSat(datumOd, Common.Constants.od2023))
            {
                prethodnaBilanca = Common.Constants.vratiIznosUeurPoFiksnomTecajuNaDvijeDecimale(prethodnaBilanca);
            }
            // The currency label is picked from datumOd, so it matches the conversion step above.
            ReportParameter param13 = new ReportParameter("prethodnaBilanca", Konstante.vratiStringSDvijeDecimale(prethodnaBilanca, true) + " " +
                 Common.Constants.vratiValutuPoDatumu(datumOd, false));


            this.reportViewer1.LocalReport.SetParameters(param1);
            this.reportViewer1.LocalReport.SetParameters(param2);
            this.reportViewer1.LocalReport.SetParameters(param3);
            this.reportViewer1.LocalReport.SetParameters(param4);
            this.reportViewer1.LocalReport.SetParameters(param5);
            this.reportViewer1.LocalReport.SetParameters(param6);
            this.reportViewer1.LocalReport.SetParameters(param7);
            this.reportViewer1.LocalReport.SetParameters(param8);
            this.reportViewer1.LocalReport.SetParameters(param9);
            this.reportViewer1.LocalReport.SetParameters(param10);
            this.reportViewer1.LocalReport.SetParameters(param11);
            this.reportViewer1.LocalReport.SetParameters(param12);
            this.reportViewer1.LocalReport.SetParameters(param13);
            // The logo parameter is prebuilt in Konstante; EnableExternalImages above lets the
            // report load it.
            this.reportViewer1.LocalReport.SetParameters(Konstante.imageFileLogo);
            // The bounds widen to the start of datumOd's day and the end of datumDo's day, so both
            // end days are included whatever their time of day. ClearBeforeFill drops any earlier
            // rows.
            this.BLAGAJNICKI_DNEVNIKTableAdapter.Fill(this.AlmeNixBazaDataSetUgostiteljstvoPromet.BLAGAJNICKI_DNEVNIK, Konstante.vratiDatumPocetakDana(datumOd), Konstante.vratiDatumKrajDana(datumDo));

            this.reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);
            this.reportViewer1.ZoomMode = ZoomMode.PageWidth;
            // Rendering comes last so the report sees every parameter and the filled table.
            this.reportViewer1.RefreshReport();
        }

        private void FormIspisRacunaReport_KeyDown(object sender, KeyEventArgs e)
        {
            if (Konstante.F8pritisnut(e))
            {
                reportViewer1.PrintDialog();
            }
            else if (Konstante.ESCKeyDown(e))
            {
                Dispose();
            }
        }
    }
}
