/*
 * Shows the stock report for one warehouse in print layout. The constructor stores the warehouse
 * id before designer setup. On load, the form gets the count of items that carry a return fee and
 * the price totals from the stock manager, turns them into report parameters, fills the bound
 * table for that warehouse and refreshes the viewer.
 */
using System;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace AlmeNix
{
    public partial class FormIspisStanjaSkladista : FormParent
    {
        /// <summary>
        /// Replaced by the constructor argument before the load handler reads it.
        /// </summary>
        int skladId = 1;
        public FormIspisStanjaSkladista(int skladisteId)
        {
            skladId = skladisteId;
            InitializeComponent();
            // Runs after InitializeComponent, so Text already holds the resource-applied title.
            labelHeader.Text = this.Text;
        }

        private void FormIspisStanjaSkladista_Load(object sender, EventArgs e)
        {
            reportViewer1.LocalReport.EnableExternalImages = true;

            StanjeSkladistaManager stanjeSkladistaManager = new StanjeSkladistaManager();
            
            double brMatpn = stanjeSkladistaManager.VratiBrojMaterijalaSPovratnimNaknada(skladId);
            double[] stanje = stanjeSkladistaManager.VratiUkupnoStanjeSkladistaNabavneIProdajneCijene(skladId);

            String povrat = "";
            // With a count of zero, the fee line stays empty.
            if (brMatpn != 0)
            {
                // The line reads count x fee = product; for example, a count of 3 and a fee of
                // 0.10 give 0.30.
                povrat = Konstante.vratiStringSDvijeDecimale(brMatpn, false)
                    + " x " + Konstante.vratiStringSDvijeDecimale(Konstante.povratnaNaknadaPojedinacno(DateTime.Now), false)
                    + " = " + Konstante.vratiStringSDvijeDecimale(brMatpn * Konstante.povratnaNaknadaPojedinacno(DateTime.Now), false);
            }
            ReportParameter param0 = new ReportParameter("povratnaNaknada", povrat);
            ReportParameter param2 = new ReportParameter("OznakaRacuna", PodaciOTvrtci.OznakaRacuna);
            ReportParameter param3 = new ReportParameter("BrojSkladista", skladId.ToString() + ":" + new SkladisteManager().VratiNazivSkladista(skladId));
            // The grand total adds the fee product to the third stock total; for example, 500 +
            // 0.30 = 500.30.
            ReportParameter param4 = new ReportParameter("sveukupno", Konstante.vratiStringSDvijeDecimale(stanje[2] + brMatpn * Konstante.povratnaNaknadaPojedinacno(DateTime.Now),true));

            this.reportViewer1.LocalReport.SetParameters(new ReportParameter[] { param0, param4, Konstante.imageFileLogo, Konstante.imageFilePodaciIspis, param2, param3 });

            // Loads only this warehouse's rows; ClearBeforeFill drops any rows already there.
            this.StanjeSkladistaICijeneTableAdapter.FillData(this.AlmeNixBazaDataSet8.StanjeSkladistaICijene, skladId);

            this.reportViewer1.SetDisplayMode(Microsoft.Reporting.WinForms.DisplayMode.PrintLayout);
            this.reportViewer1.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.FullPage;
            this.reportViewer1.RefreshReport();
        }
    }
}
