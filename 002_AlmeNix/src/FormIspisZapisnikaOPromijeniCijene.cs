/*
 * Shows one price-change record as a report: the constructor keeps the record id, and on Load the
 * adapter fills the dataset table bound to the viewer before parameters are set and the report is
 * rendered.
 */
using System;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
namespace AlmeNix
{
    public partial class FormIspisZapisnikaOPromijeniCijene : FormParent
    {
        private long zapisnikId;

        public FormIspisZapisnikaOPromijeniCijene(long zapId)
        {
            zapisnikId = zapId;
            InitializeComponent();
            // Must follow InitializeComponent, which sets the form's title from resources.
            labelHeader.Text = this.Text;
        }

        private void FormIspisZapisnikaOPromijeniCijene_Load(object sender, EventArgs e)
        {
            reportViewer1.LocalReport.EnableExternalImages = true;
            // The long id is narrowed to int for the fill query.
            zAPISNIK_O_PROMJENI_CIJENE1TableAdapter.Fill(this.almeNixBazaDataSet9.ZAPISNIK_O_PROMJENI_CIJENE1, (int)zapisnikId);
            this.reportViewer1.LocalReport.SetParameters(new ReportParameter[] { Konstante.imageFileLogo, Konstante.imageFilePodaciIspis });
            this.reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);
            this.reportViewer1.ZoomMode = ZoomMode.PageWidth;
            this.reportViewer1.RefreshReport();
        }
    }
}
