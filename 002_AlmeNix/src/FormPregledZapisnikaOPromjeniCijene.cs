/*
 * Lists the price-change logs. osvjezi loads all logs into zapisnici, and filtriraj narrows them
 * in memory through the DataView row filter by year and search text, so typing in either box
 * filters without a new query. Print and delete act on the selected grid row. Delete first books a
 * reversal of the log's amount in the inventory book when that amount is not zero, then removes
 * the log and reloads. Renumbering runs in the manager for the entered year.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Pojedinačni pregled zapisnika o promjeni cijene: zapisnici godine (pretraga po šifri i opisu),
    /// ispis izabranog zapisnika i brisanje sa stornom u knjizi popisa. Administrator može iznova
    /// poredati redne brojeve godine po datumu.
    /// </summary>
    public class FormPregledZapisnikaOPromjeniCijene : FormParent
    {
        private readonly ZapisnikOPromjeniCijeneManager zapisnikManager = new ZapisnikOPromjeniCijeneManager();
        /// <summary>
        /// The full table of logs; it stays null until the first load, and filtriraj returns early
        /// until then.
        /// </summary>
        private DataTable zapisnici;

        public FormPregledZapisnikaOPromjeniCijene()
        {
            InitializeComponent();
            labelHeader.Text = Text;
            textBoxGodina.Text = DateTime.Now.Year.ToString();
            // Only a logged-in administrator sees the renumbering button.
            buttonPoredaj.Visible = Posrednik.adminUlogiran;
            userControlButtonPrint1.buttonPrint.Click += new EventHandler(buttonIspis_Click);
            userControlButtonDelete1.buttonDelete.Click += new EventHandler(buttonBrisanje_Click);
        }

        private int godina
        {
            // Empty or non-numeric text falls back to the current year, while a partial entry such
            // as 202 parses and filters on the year 202.
            get { int g; return int.TryParse(textBoxGodina.Text, out g) ? g : DateTime.Now.Year; }
        }

        private void osvjezi()
        {
            zapisnici = zapisnikManager.VratiZapisnike();
            GridPomocnik.prikazi(dataGridViewZapisnici, zapisnici, "REDNI_BROJ=Br.", "DATUM=Datum", "MATERIJAL_ID=Šifra", "KOLICINA=Količina",
                "STARA_CIJENA=Stara cijena", "NOVA_CIJENA=Nova cijena", "SVOTA_ZA_ZADUZENJE=Zaduženje", "RAZLIKA_PDV_A=Razlika PDV-a", "OPIS=Opis");
            GridPomocnik.siroko(dataGridViewZapisnici, "OPIS", 400);
            filtriraj();
        }

        private void filtriraj()
        {
            if (zapisnici == null)
                return;
            // Quotes are doubled for the filter's string literal, and [, % and * are wrapped in
            // brackets so LIKE treats them as plain characters, e.g. 50% becomes 50[%].
            string trazi = textBoxTrazi.Text.Trim().Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("*", "[*]");
            // Dates go in MM/dd/yyyy with the invariant culture, the form DataView expressions
            // read between # signs. For 2024 the filter is DATUM >= #01/01/2024# AND DATUM <
            // #01/01/2025#, which also keeps times later on 31 December.
            zapisnici.DefaultView.RowFilter = "DATUM >= #" + new DateTime(godina, 1, 1).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# AND DATUM < #" + new DateTime(godina + 1, 1, 1).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#"
                + (trazi == "" ? "" : " AND (MATERIJAL_ID LIKE '%" + trazi + "%' OR OPIS LIKE '%" + trazi + "%')");
            zapisnici.DefaultView.Sort = "REDNI_BROJ";
        }

        private void buttonIspis_Click(object sender, EventArgs e)
        {
            object id = GridPomocnik.odabrano(dataGridViewZapisnici, "ZAPISNIK_ID");
            if (id == null)
                Konstante.porukaUpozorenja(Konstante.GetTranslation("YouHaveNotSelectedTheLog"));
            else
                new FormIspisZapisnikaOPromijeniCijene(Convert.ToInt64(id)).Show();
        }

        /// <summary>Briše zapisnik i njegovo zaduženje knjige popisa stornira (iznos s istim opisom umanji za svotu zapisnika).</summary>
        private void buttonBrisanje_Click(object sender, EventArgs e)
        {
            object id = GridPomocnik.odabrano(dataGridViewZapisnici, "ZAPISNIK_ID");
            if (id == null)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("YouHaveNotSelectedTheLog"));
                return;
            }
            if (Konstante.porukaZeliteLiuistinuIzbrisatiIzabranuStavku() != DialogResult.OK)
                return;
            // Values are read from the selected row before the log is deleted, because osvjezi
            // then reloads the grid.
            double svota = Vrijednost.uDouble(GridPomocnik.odabrano(dataGridViewZapisnici, "SVOTA_ZA_ZADUZENJE"));
            DateTime datum = Vrijednost.uDatum(GridPomocnik.odabrano(dataGridViewZapisnici, "DATUM"));
            int redniBroj = (int)Vrijednost.uLong(GridPomocnik.odabrano(dataGridViewZapisnici, "REDNI_BROJ"));
            // A log with a zero amount books nothing in the inventory book.
            if (svota != 0)
            {
                KnjigaPopisaManager knjigaPopisaManager = new KnjigaPopisaManager();
                long kpId, kpRedniBroj;
                // The reversal is dated now rather than on the log's date, with the amount negated
                // and a description built from the log's ordinal number and year.
                knjigaPopisaManager.upisiIliIzmjeniStorno(DateTime.Now, knjigaPopisaManager.vratiOpisStornoPromijenaCijene(redniBroj, datum.Year), -svota, out kpId, out kpRedniBroj);
            }
            // The log is removed only after the reversal has been booked.
            zapisnikManager.izbrisiZapisnik(Convert.ToInt64(id));
            Konstante.porukaBrisanjeUspjesno();
            osvjezi();
        }

        private void buttonPoredaj_Click(object sender, EventArgs e)
        {
            if (Konstante.porukaZeliteLiNastaviti() != DialogResult.OK)
                return;
            // Renumbers the year shown in the text box, or the current year if the text does not
            // parse.
            zapisnikManager.poredajRedneBrojeveZaGodinu(godina);
            osvjezi();
        }

        #region Designer
        private Label labelGodina, labelTrazi;
        private TextBox textBoxGodina, textBoxTrazi;
        private DataGridView dataGridViewZapisnici;
        private Button buttonPoredaj;
        private UserControlButtonPrint userControlButtonPrint1;
        private UserControlButtonDelete userControlButtonDelete1;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.labelGodina = new Label { Text = "Godina:", Location = new Point(12, 45), Size = new Size(50, 20) };
            this.textBoxGodina = new TextBox { Name = "textBoxGodina", Location = new Point(65, 42), Size = new Size(60, 20), MaxLength = 4, TabIndex = 0 };
            this.textBoxGodina.TextChanged += new EventHandler((s, e) => filtriraj());
            this.labelTrazi = new Label { Text = "Traži (šifra, opis):", Location = new Point(145, 45), Size = new Size(110, 20) };
            this.textBoxTrazi = new TextBox { Name = "textBoxTrazi", Location = new Point(258, 42), Size = new Size(220, 20), TabIndex = 1 };
            this.textBoxTrazi.TextChanged += new EventHandler((s, e) => filtriraj());
            this.textBoxTrazi.Click += new EventHandler(this.textBox_Click);
            this.textBoxGodina.Click += new EventHandler(this.textBox_Click);
            this.dataGridViewZapisnici = GridPomocnik.novi("dataGridViewZapisnici", 2);
            this.dataGridViewZapisnici.Location = new Point(12, 72);
            this.dataGridViewZapisnici.Size = new Size(976, 460);
            this.buttonPoredaj = new Button { Name = "buttonPoredaj", Text = "POREDAJ REDNE BROJEVE", Location = new Point(12, 545), Size = new Size(180, 45), TabIndex = 3, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            this.buttonPoredaj.Click += new EventHandler(this.buttonPoredaj_Click);
            this.userControlButtonDelete1 = new UserControlButtonDelete { Name = "userControlButtonDelete1", Location = new Point(800, 545), TabIndex = 4, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.userControlButtonPrint1 = new UserControlButtonPrint { Name = "userControlButtonPrint1", Location = new Point(898, 545), TabIndex = 5, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.ClientSize = new Size(1000, 600);
            this.Controls.AddRange(new Control[] { this.labelGodina, this.textBoxGodina, this.labelTrazi, this.textBoxTrazi, this.dataGridViewZapisnici,
                this.buttonPoredaj, this.userControlButtonDelete1, this.userControlButtonPrint1 });
            this.Name = "FormPregledZapisnikaOPromjeniCijene";
            this.Text = "ZAPISNICI O PROMJENI CIJENE";
            this.Load += new EventHandler((s, e) => osvjezi());
            this.ResumeLayout(false);
        }
        #endregion
    }
}
