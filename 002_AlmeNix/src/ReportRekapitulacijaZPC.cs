/*
 * Shows an embedded local report recapitulating price-change records for a date range, bound
 * through the "DataSet_zapisnik_rekapitulacija" data source. Load fills the table first, then sets
 * parameters and renders. ESC closes the form and F8 prints.
 */
using System;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace AlmeNix
{
    public partial class ReportRekapitulacijaZPC : FormParent
    {
        private DateTime datumOd;
        private DateTime datumDo;

        public ReportRekapitulacijaZPC(DateTime datumOd, DateTime datumDo)
        {
            // Bounds are kept as given, and Load adjusts them only for the query, so the displayed
            // dates are the caller's originals.
            this.datumOd = datumOd;
            this.datumDo = datumDo;

            InitializeComponent();

            labelHeader.Text = this.Text;
          }

        private void FormTerenskiDodatakReport_Load(object sender, EventArgs e)
        {
            try
            {
                // An exception here is caught and dropped, so parameters are still set and the
                // report renders with whatever rows the table holds.
                this.ZAPISNIK_O_PROMJENI_CIJENETableAdapter.Fill(this.almeNixBazaDataSet_Ispisi.ZAPISNIK_O_PROMJENI_CIJENE, Konstante.vratiDatumPocetakDana(datumOd), Konstante.vratiDatumKrajDana(datumDo));
            }
            catch (Exception ex) { string s = ex.Message; }

            reportViewer1.LocalReport.EnableExternalImages = true;
            
            Microsoft.Reporting.WinForms.ReportParameter parameterDatumOd = new ReportParameter("datumOd", datumOd.ToShortDateString());
            Microsoft.Reporting.WinForms.ReportParameter parameterDatumDo = new ReportParameter("datumDo", datumDo.ToShortDateString());
            // The two image parameters come from Konstante and, like both date names, must be
            // declared in the RDLC.
            reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter[] { parameterDatumOd, parameterDatumDo, Konstante.imageFileLogo, Konstante.imageFilePodaciIspis });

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
