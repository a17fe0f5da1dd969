/*
 * Shows the embedded PregledPrometaPoStrankama report for a date range. The constructor stores the
 * range; on load the form sets dates, company details and image parameters, fills
 * PROMET_PO_STRANKAMA for that range and refreshes the viewer. Esc closes the form and F8 opens
 * the print dialog.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data.SqlClient;
using System.Drawing.Imaging;

namespace AlmeNix
{
    public partial class PregledPrometaPoStrankamaReport : FormParent
    {
        private DateTime datumOd;
        private DateTime datumDo;

        public PregledPrometaPoStrankamaReport(DateTime datumOd, DateTime datumDo)
        {
            this.datumOd = datumOd;
            this.datumDo = datumDo;

            InitializeComponent();
            // Set after InitializeComponent, which applies the form's text from resources.
            labelHeader.Text = this.Text;
        }
        private void FormTerenskiDodatakReport_Load(object sender, EventArgs e)
        {
            try
            {
                // Set before RefreshReport so the report may show images from outside itself.
                this.reportViewer1.LocalReport.EnableExternalImages = true; 

                // The report receives the dates as short-date text in the current culture, while
                // Fill below uses the DateTime values.
                Microsoft.Reporting.WinForms.ReportParameter datumOdParameter = new Microsoft.Reporting.WinForms.ReportParameter("datumOd", datumOd.ToShortDateString());
                Microsoft.Reporting.WinForms.ReportParameter datumDoParameter = new Microsoft.Reporting.WinForms.ReportParameter("datumDo", datumDo.ToShortDateString());
                Microsoft.Reporting.WinForms.ReportParameter pd_naziv = new Microsoft.Reporting.WinForms.ReportParameter("naziv", PodaciOTvrtci.Naziv.Trim() + " " + PodaciOTvrtci.NazivDodatno.Trim());
                Microsoft.Reporting.WinForms.ReportParameter pd_adresa = new Microsoft.Reporting.WinForms.ReportParameter("adresa", PodaciOTvrtci.AdresaIKucniBrojIDodatak.Trim() + ", " + PodaciOTvrtci.Posta + " " + PodaciOTvrtci.Grad);
                Microsoft.Reporting.WinForms.ReportParameter pd_oib = new Microsoft.Reporting.WinForms.ReportParameter("oib", PodaciOTvrtci.FISKAL_OIB);

                this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter[] {
                     datumOdParameter, datumDoParameter, pd_naziv, pd_adresa, pd_oib, Konstante.imageFileLogo, Konstante.imageFilePodaciIspis});

                this.PROMET_PO_STRANKAMATableAdapter.Fill(this.AlmeNixBazaDataSet12.PROMET_PO_STRANKAMA, this.datumOd, this.datumDo);

                this.reportViewer1.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.PageWidth;
                this.reportViewer1.RefreshReport();
            }
            catch (Exception ex)
            {
                string poruka = ex.Message;
                MessageBox.Show(poruka, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


      



        private void FormTerenskiDodatakReport_KeyDown(object sender, KeyEventArgs e)
        {
            if (Konstante.ESCKeyDown(e))
            {
                this.Dispose();
            }
            else if (Konstante.F8pritisnut(e))
            {
                this.reportViewer1.PrintDialog();
            }
        }
    }
}
