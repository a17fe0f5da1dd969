/*
 * Shows an embedded local report of wholesale invoices for a date range, bound through the "VP"
 * data source to the VELEPRODAJNI table. Load sets the date and image parameters, fills the table
 * and renders. ESC closes the form and F8 opens the print dialog.
 */
using System;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace AlmeNix
{
    public partial class PregledVeleprodajnihRacunaReport : FormParent
    {
        private DateTime datumOd;
        private DateTime datumDo;

        public PregledVeleprodajnihRacunaReport(DateTime datumOd, DateTime datumDo)
        {
            // Bounds are stored unchanged, so both the parameters and the fill use exactly the
            // caller's values.
            this.datumOd = datumOd;
            this.datumDo = datumDo;

            InitializeComponent();

            labelHeader.Text = this.Text;
          }

        private void FormTerenskiDodatakReport_Load(object sender, EventArgs e)
        {
            try
            {
                reportViewer1.LocalReport.EnableExternalImages = true;

   
                Microsoft.Reporting.WinForms.ReportParameter rp10 = new ReportParameter("datumOd", datumOd.ToShortDateString());
                Microsoft.Reporting.WinForms.ReportParameter rp11 = new ReportParameter("datumDo", datumDo.ToShortDateString());
                reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter[] { rp10, rp11, Konstante.imageFileLogo, Konstante.imageFilePodaciIspis });

                vELEPRODAJNITableAdapter.Fill(almeNixBazaDataSetVeleprodajniRacuni.VELEPRODAJNI, datumOd, datumDo);

                reportViewer1.ZoomMode = ZoomMode.Percent;
                reportViewer1.RefreshReport();
            }
            catch (Exception ex)
            {
                // Any failure in parameters, fill or rendering lands here: the message is shown to
                // the user and RefreshReport is skipped.
                Konstante.porukaUpozorenjaVelika(ex.Message, false, false, "", false);
            }
         }

        private void FormTerenskiDodatakReport_KeyDown(object sender, KeyEventArgs e)
        {
            if (Konstante.ESCKeyDown(e))
            {
                // KeyPreview, set in the designer, lets ESC and F8 reach this handler even while
                // the viewer has focus.
                Dispose();
            }
            else if (Konstante.F8pritisnut(e))
            {
                reportViewer1.PrintDialog();
            }
        }
    }
}
