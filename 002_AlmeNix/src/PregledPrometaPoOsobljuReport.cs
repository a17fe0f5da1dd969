/*
 * Fills a report viewer with the PROMET_PO_ZAPOSLENIMA rows for a date range given to the
 * constructor, passing the same range as report parameters, then renders it; ESC disposes the form
 * and F8 opens the print dialog.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace AlmeNix
{
    public partial class PregledPrometaPoOsobljuReport : FormParent
    {
        DateTime datumOd, datumDo;

		public PregledPrometaPoOsobljuReport(DateTime datumOd, DateTime datumDo)
		{
			this.datumOd = datumOd;
			this.datumDo = datumDo;
			InitializeComponent();
			// Runs after InitializeComponent, which applies the form's Text from resources.
			this.labelHeader.Text = this.Text;
		}

		private void FormTerenskiDodatakReport_Load(object sender, EventArgs e)
		{
            this.reportViewer1.LocalReport.EnableExternalImages = true;
			// The report receives the dates as current-culture short-date strings, while Fill gets
			// the full DateTime values.
			var parDatumOd = new ReportParameter("datumOd", datumOd.ToShortDateString());
			var parDatumDo = new ReportParameter("datumDo", datumDo.ToShortDateString());
			this.reportViewer1.LocalReport.SetParameters(new ReportParameter[] { parDatumOd, parDatumDo, Konstante.imageFileLogo, Konstante.imageFilePodaciIspis });
			this.PROMET_PO_ZAPOSLENIMATableAdapter.Fill(this.AlmeNixBazaDataSet12.PROMET_PO_ZAPOSLENIMA, datumOd, datumDo);
			this.reportViewer1.ZoomMode = ZoomMode.Percent;
			this.reportViewer1.RefreshReport();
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
