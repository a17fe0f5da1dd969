/*
 * A modal picker that searches the KPD_SIFRARNIK table and returns one code. The search button,
 * the prefix radio buttons, the full-code checkbox, the area combo, and the two text boxes (once
 * they hold at least minBrojSlova characters) all call pretrazi. It rebuilds one SELECT from the
 * current state of every filter and binds the result to the grid. Choosing by button, Enter or
 * double-click goes through buttonIzbor_Click, which stores SIFRA in kpdSifra and closes with OK
 * only for 8-character codes. VratiNaziv is a static name lookup usable without opening the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace AlmeNix.eRacunB2G
{
    public partial class FormKpdSifrarnik : FormParent
    {
        /// <summary>
        /// Shorter text in either box skips the search, so deleting below this length leaves the
        /// previous results shown.
        /// </summary>
        private int minBrojSlova = 3;

        /// <summary>
        /// Read by callers after DialogResult.OK; it is assigned before the length check, so a
        /// rejected pick also leaves its code here.
        /// </summary>
        public string kpdSifra;

        public FormKpdSifrarnik()
        {
            InitializeComponent();

            // Index 0 means no area filter; for the others pretrazi uses only the first character,
            // so each entry must begin with its area letter.
            comboBoxPodručja.Items.AddRange(new object[] { "SVA",
                "A PROIZVODI POLJOPRIVREDE, ŠUMARSTVA I RIBARSTVA",
                "B PROIZVODI RUDARSTVA I VAĐENJA",
                "C PROIZVODI PRERAÐIVAČKE INDUSTRIJE",
                "D OPSKRBA ELEKTRIČNOM ENERGIJOM, PLINOM, PAROM I KLIMATIZACIJA",
                "E OPSKRBA VODOM; USLUGE UKLANJANJA OTPADNIH VODA, G OSPODARENJA OTPADOM I SANACIJE OKOLIŠA",
                "F GRAĐEVINE I GRAĐEVINSKI RADOVI",
                "G USLUGE TRGOVINE NA VELIKO I NA MALO",
                "H USLUGE PRIJEVOZA I SKLADIŠTENJA",
                "I USLUGE SMJEŠTAJA TE PRIPREME I USLUŽIVANJA HRANE",
                "J IZDAVAČKE USLUGE, USLUGE EMITIRANJA TE PROIZVODNJE I DISTRIBUCIJE SADRŽAJA",
                "K TELEKOMUNIKACIJE, RAČUNALNO PROGRAMIRANJE, SAVJETOVANJE I OSTALE INFORMACIJSKE USLUGE",
                "L FINANCIJSKE USLUGE I USLUGE OSIGURANJA",
                "M USLUGE POVEZANE S POSLOVANJEM NEKRETNINAMA",
                "N STRUČNE, ZNANSTVENE I TEHNIČKE USLUGE",
                "O ADMINISTRATIVNE I POMOĆNE USLUGE",
                "P USLUGE JAVNE UPRAVE I OBRANE; USLUGE OBVEZNOG SOCIJALNOG OSIGURANJA",
                "Q USLUGE OBRAZOVANJA",
                "R USLUGE ZDRAVSTVENE ZAŠTITE I SOCIJALNE SKRBI",
                "S UMJETNIČKE, SPORTSKE I REKREACIJSKE USLUGE",
                "T OSTALE USLUGE",
                "U USLUGE KUĆANSTAVA KAO POSLODAVACA; USLUGE KUĆANSTAVA KOJA PROIZVODE RAZLIČITU ROBU I OBAVLJAJU RAZLIČITE USLUGE ZA VLASTITE POTREBE",
                "V USLUGE IZVANTERITORIJALNIH ORGANIZACIJA I TIJELA"                
            });

            // The SelectedIndexChanged handler is already wired by InitializeComponent, so this
            // runs a first search with empty text boxes.
            comboBoxPodručja.SelectedIndex = 0;

            userControlButtonChoose1.buttonChoose.Click += buttonIzbor_Click;
        }

        private void buttonIzbor_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentRow != null && dataGridView1.CurrentRow.Index != -1)
            {
                // The cell is bound to the SIFRA column of the last query.
                kpdSifra = dataGridView1.CurrentRow.Cells["ColumnKpdSifra"].Value.ToString();
                // Shorter, higher-level codes only get a warning and the dialog stays open.
                if (kpdSifra.Length != 8)
                {
                    Konstante.porukaUpozorenja("Ne možete izabrati kategoriju koja nema 6 znamenki (razred ili nadkategoriju)");
                    return;
                }                
            }            
            else
            {
                // With no current row the dialog stays open and does not return OK.
                return;
            }
            // On a modally shown form this also closes it.
            DialogResult = DialogResult.OK;            
        }

        private void buttonEracunPretragaRegistraJavnihNarucitelja_Click(object sender, EventArgs e)
        {
            pretrazi();
        }


        private void textBoxKpdSifra_TextChanged(object sender, EventArgs e)
        {
            if (textBoxKpdSifra.Text.Length < minBrojSlova)
            {
                return;
            }
            pretrazi();
        }

        private void textBoxKpdNaziv_TextChanged(object sender, EventArgs e)
        {
            if (textBoxKpdNaziv.Text.Length < minBrojSlova)
            {
                return;
            }
            pretrazi();
        }

        private void pretrazi()
        {
            // Whole-word mode prepends %, so both patterns match anywhere, e.g. "rib" gives
            // '%rib%' instead of 'rib%'.
            string prijeSloga = radioButtonPoCijelojRijeci.Checked ? "%" : "";
            string samoPuneSifre = checkBoxSamoPuneSifre.Checked ? " AND LEN(SIFRA) = 8 " : "";
            string podrucja = "";
            if (comboBoxPodručja.SelectedIndex > 0)
            {
                // CHARINDEX(...) = 1 requires SIFRA_POTPUNA to start with the area letter, e.g.
                // 'C' for the "C PROIZVODI…" entry.
                podrucja = " AND   CHARINDEX(" + Konstante.vratiStringZaBazu(((string)comboBoxPodručja.SelectedItem).Substring(0, 1)) + ", SIFRA_POTPUNA) = 1 ";
            }

            this.Cursor = Cursors.WaitCursor;
            // Empty text boxes give '%' or '%%', matching any non-null value, so each filter is
            // optional; the aliases match the grid columns' DataPropertyName values.
            string upit = "select SIFRA AS SIFRA, " +
                "NAZIV_HR AS NAZIV_HR, " +
                "NAZIV_EN AS NAZIV_EN, " +
                "BROJ_RAZINE AS BROJ_RAZINE, " +
                "SIFRA_POTPUNA AS SIFRA_POTPUNA " +
                "from KPD_SIFRARNIK WHERE " +
                " SIFRA LIKE " + Konstante.vratiStringZaBazu(prijeSloga + textBoxKpdSifra.Text + "%") +
                " AND NAZIV_HR LIKE " + Konstante.vratiStringZaBazu(prijeSloga + textBoxKpdNaziv.Text + "%") + samoPuneSifre + podrucja;

            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, upit, "KPD_SIFRARNIK");
            dataGridView1.DataSource = dt;
            this.Cursor = Cursors.Default;
        }

        public static string VratiNaziv(string kpdSifra)
        {
            // Returns without querying the database.
            if (string.IsNullOrEmpty(kpdSifra)) return "";
            string upit = "select  NAZIV_HR from KPD_SIFRARNIK" +
                " WHERE SIFRA = " + Konstante.vratiStringZaBazu(kpdSifra);
                        
            return DataManager.SelectString(upit);            
        }

        /// <summary>
        /// Both radio buttons share groupBox5, so switching either way raises this handler and
        /// reruns the search.
        /// </summary>
        private void radioPoPocetkuRijeci_CheckedChanged(object sender, EventArgs e)
        {
            pretrazi();
        }

        private void checkBoxSamoPuneSifre_CheckedChanged(object sender, EventArgs e)
        {
            pretrazi();
        }

        private void comboBoxPodručja_SelectedIndexChanged(object sender, EventArgs e)
        {
            pretrazi();
        }

        private void FormKpdSifrarnik_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter makes the same choice as the button.
            if (Konstante.enterKeyDown(e))
            {
                buttonIzbor_Click(sender, e);
            }
            else if (Konstante.ESCKeyDown(e))
            {
                // ESC closes without setting DialogResult.
                Dispose();
            }
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Uses the grid's CurrentRow, not e.RowIndex.
            buttonIzbor_Click(sender, e);
        }

        private void FormKpdSifrarnik_Load(object sender, EventArgs e)
        {
            // This raises CheckedChanged and reruns the search with the 8-character filter.
            checkBoxSamoPuneSifre.Checked = true;
            checkBoxSamoPuneSifre.CheckState = CheckState.Checked;
            // Already set by the designer, so no event fires here.
            radioButtonPoCijelojRijeci.Checked = true;
            ActiveControl = textBoxKpdNaziv;
            textBoxKpdNaziv.Focus();
        }
    }
}
