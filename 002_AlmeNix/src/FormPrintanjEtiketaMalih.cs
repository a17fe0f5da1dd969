using System;
using System.Collections;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Pregled i ispis etiketa s cijenama za artikle (Materijal) s popisa: male naljepnice na listu od zadanog
    /// položaja, etikete za police 5 x 3,8 cm ili velike 105 x 57 mm.
    /// </summary>
    public partial class FormPrintanjEtiketaMalih : FormParent
    {
        /// <summary>Svaki ispis (i pregled) počinje od prve etikete, pa se raspored slaže iznova.</summary>
        private readonly Func<Func<PrintPageEventArgs, bool>> noviRaspored;
        private Func<PrintPageEventArgs, bool> ispisStranice;

        /// <summary>Male naljepnice (3,8 x 2,12 cm, s barkodom veće) od položaja odBroja na prvom listu.</summary>
        public FormPrintanjEtiketaMalih(int odBroja, ArrayList materijali, DateTime datum, bool ispisBarkoda)
            : this(() => new PrintanjeEtiketaCijena(odBroja, materijali, string.Empty, ispisBarkoda, datum).print)
        {
        }

        /// <param name="samoJednaEtiketaZaPolice">po jedna etiketa za policu za svaki artikl</param>
        /// <param name="etiketeZaPolice">etikete 5 x 3,8 cm</param>
        /// <param name="brojPrimke">broj/godina dokumenta na etiketi</param>
        /// <param name="etikete105x57">velike etikete 105 x 57 mm (ima prednost pred etiketeZaPolice)</param>
        public FormPrintanjEtiketaMalih(int odBroja, ArrayList materijali, bool samoJednaEtiketaZaPolice, bool etiketeZaPolice, string brojPrimke,
            DateTime datum, bool ispisBarkoda, bool etikete105x57)
            : this(() =>
            {
                if (etikete105x57)
                    return samoJednaEtiketaZaPolice ? new PrintanjeEtiketaCijena_N_76_105x57mm(materijali, true, brojPrimke, ispisBarkoda, datum).print
                        : (Func<PrintPageEventArgs, bool>)new PrintanjeEtiketaCijena_N_76_105x57mm(odBroja, materijali, ispisBarkoda, datum, brojPrimke).print;
                if (etiketeZaPolice)
                    return samoJednaEtiketaZaPolice ? new PrintanjeEtiketaCijena_5cm_x_3tocka8cm(materijali, true, brojPrimke, ispisBarkoda, datum).print
                        : (Func<PrintPageEventArgs, bool>)new PrintanjeEtiketaCijena_5cm_x_3tocka8cm(odBroja, materijali, ispisBarkoda, datum).print;
                return new PrintanjeEtiketaCijena(odBroja, materijali, brojPrimke, ispisBarkoda, datum).print;
            })
        {
        }

        private FormPrintanjEtiketaMalih(Func<Func<PrintPageEventArgs, bool>> noviRaspored)
        {
            this.noviRaspored = noviRaspored;
            InitializeComponent();
            labelHeader.Text = Text;
            printDocumentEtikete.BeginPrint += (s, e) => ispisStranice = this.noviRaspored();
            printDocumentEtikete.PrintPage += (s, e) => e.HasMorePages = ispisStranice(e);
            userControlButtonPrint1.buttonPrint.Click += new EventHandler(buttonPrint_Click);
            printPreviewControlEtikete.Document = printDocumentEtikete;
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            printDialogEtikete.Document = printDocumentEtikete;
            if (printDialogEtikete.ShowDialog() != DialogResult.OK)
                return;
            try
            {
                printDocumentEtikete.Print();
            }
            catch (Exception ex)
            {
                Konstante.loggerAlmeNix.Error("Ispis etiketa", ex);
                Konstante.porukaUpozorenja(ex.Message);
            }
        }
    }
}
