using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// On-screen preview of the invoice as PrintanjeRacuna draws it on paper (FormIzradaRacuna's
    /// "Pregled", F3), with printing from the preview. Every run through the document (the preview, a
    /// print) starts a new PrintanjeRacuna, which keeps its page state for one run only. Without an
    /// installed printer there is no paper size to draw on, and the window says so.
    /// </summary>
    public partial class FormPrintanjeRacuna : FormParent
    {
        private long racunID;
        private PrintanjeRacuna printanjeRacuna;

        public FormPrintanjeRacuna(long racunID)
        {
            this.racunID = racunID;
            InitializeComponent();
            labelHeader.Text = Text;
            if (printDocumentRacun.PrinterSettings.IsValid)
            {
                printPreviewControl1.Document = printDocumentRacun;
            }
            else
            {
                labelHeader.Text += " - nije instaliran nijedan pisač";
                userControlButtonPrint1.Enabled = false;
            }
        }

        private void printDocumentRacun_BeginPrint(object sender, PrintEventArgs e)
        {
            try
            {
                printanjeRacuna = new PrintanjeRacuna(racunID, printDocumentRacun, new RacunManager(), new RacunPostavkaMaterijaliManager(), new RacunPostavkaRadoviManager());
            }
            catch (InvalidPrinterException ex)
            {
                Konstante.loggerAlmeNix.Error("FormPrintanjeRacuna", ex);
                e.Cancel = true;
            }
        }

        private void printDocumentRacun_PrintPage(object sender, PrintPageEventArgs e)
        {
            e.HasMorePages = printanjeRacuna.print(e);
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            if (printDialogRacun.ShowDialog() == DialogResult.OK)
            {
                printDocumentRacun.Print();
            }
        }

        private void buttonPrethodna_Click(object sender, EventArgs e)
        {
            if (printPreviewControl1.StartPage > 0)
                printPreviewControl1.StartPage--;
        }

        private void buttonSljedeca_Click(object sender, EventArgs e)
        {
            printPreviewControl1.StartPage++;
        }

        private void FormPrintanjeRacuna_KeyDown(object sender, KeyEventArgs e)
        {
            if (Konstante.F8pritisnut(e))
                buttonPrint_Click(sender, e);
        }
    }
}
