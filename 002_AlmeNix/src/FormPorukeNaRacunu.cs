/*
 * Keeps the list of receipt messages. The grid is loaded from PORUKE_NA_RACUNU in ID order, and
 * selecting a row copies its text into the text box. The add, save and delete buttons pass that
 * text or the selected ID to porukeManager. After each change, osvjezi reloads the grid and
 * rereads the messages through PostavkeIPodaciMan, so the screen and the program's copy both
 * follow every write made here. The selected grid row alone decides which message save and delete
 * act on.
 */
using System;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// The messages printed on small receipts (PORUKE_NA_RACUNU): list, add, change and delete them
    /// through PorukeNaRacunuManager.
    /// </summary>
    public partial class FormPorukeNaRacunu : FormParent
    {
        private PorukeNaRacunuManager porukeManager = new PorukeNaRacunuManager();

        public FormPorukeNaRacunu()
        {
            InitializeComponent();
            labelHeader.Text = Text;
        }

        private void FormPorukeNaRacunu_Load(object sender, EventArgs e)
        {
            osvjezi();
        }

        /// <summary>Shows the messages and brings the program's copy (PodaciOTvrtci.porukeNaRacunu) up to date for the next receipts.</summary>
        private void osvjezi()
        {
            dataGridViewPoruke.DataSource = DataManager.ExecuteQuery(Konstante.connString, "SELECT ID, PORUKA FROM PORUKE_NA_RACUNU ORDER BY ID", "PORUKE_NA_RACUNU");
            new PostavkeIPodaciMan().procitajPorukeNaRacunu();
        }

        private long izabranaPoruka()
        {
            DataGridViewRow red = dataGridViewPoruke.CurrentRow;
            // Returns -1 when there is no current row, and callers stop before touching the
            // database in that case.
            return red != null && red.Index >= 0 ? Vrijednost.uLong(red.Cells["ColumnID"].Value) : -1;
        }

        private void dataGridViewPoruke_SelectionChanged(object sender, EventArgs e)
        {
            DataGridViewRow red = dataGridViewPoruke.CurrentRow;
            // With no current row the text box is cleared, so it never keeps text from a row that
            // is gone.
            textBoxPoruka.Text = red != null && red.Index >= 0 ? Vrijednost.uString(red.Cells["ColumnPoruka"].Value) : "";
        }

        private void buttonDodaj_Click(object sender, EventArgs e)
        {
            // Text of only spaces counts as empty, and the same trimmed text is what gets stored.
            if (textBoxPoruka.Text.Trim() == string.Empty)
            {
                Konstante.porukaPoljeNeSmijeBitiPrazno("Tekst poruke");
                return;
            }
            // Adding ignores the selected row, so text copied from an existing message is stored
            // as a new message.
            porukeManager.unos(textBoxPoruka.Text.Trim());
            osvjezi();
        }

        private void buttonSpremi_Click(object sender, EventArgs e)
        {
            long id = izabranaPoruka();
            if (id == -1)
            {
                Konstante.porukaIzTabeleIzaberiteStavkuKojuZeliteMijenjati();
                return;
            }
            // Overwrites the selected message with whatever the text box holds now, including
            // edits typed after selecting the row.
            porukeManager.izmjenaPoruke(id, textBoxPoruka.Text.Trim());
            osvjezi();
        }

        private void buttonBrisi_Click(object sender, EventArgs e)
        {
            long id = izabranaPoruka();
            if (id == -1)
            {
                Konstante.porukaIzTabeleIzaberiteStavkuKojuZeliteIzbrisati();
                return;
            }
            porukeManager.izbisiPoruku(id);
            osvjezi();
        }
    }
}
