/*
 * Shows stock per warehouse from a typed dataset table. Choosing a warehouse fills the table
 * again, while the search box and checkbox only re-filter what is already filled. The ucitavanje
 * flag holds off refreshes until Load has bound the warehouse list and selected the default, so
 * the first fill happens once. The price variant is the same window built through the protected
 * constructor with saCijenama true, which adds price columns and value totals. Rebuilding asks for
 * confirmation first, runs for the current year and the shown warehouse, then refills.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Stanje skladišta: artikli izabranog skladišta s količinom (i cijenama u prozoru s nabavnim i
    /// prodajnim cijenama), pretraživanje po šifri i nazivu, slaganje stanja iznova iz dokumenata
    /// tekuće godine i ispis stanja.
    /// </summary>
    public class FormStanjeSkladista : FormParent
    {
        private readonly bool saCijenama;
        private readonly StanjeSkladistaManager stanjeSkladistaManager = new StanjeSkladistaManager();
        private readonly AlmeNixBazaDataSet8 almeNixBazaDataSet8 = new AlmeNixBazaDataSet8();
        private readonly AlmeNixBazaDataSet8TableAdapters.StanjeSkladistaICijeneTableAdapter stanjeSkladistaICijeneTableAdapter = new AlmeNixBazaDataSet8TableAdapters.StanjeSkladistaICijeneTableAdapter();
        /// <summary>
        /// True until Load finishes, because binding the combo's DataSource can raise
        /// SelectedIndexChanged, which would otherwise fill the grid for whichever item comes
        /// first.
        /// </summary>
        private bool ucitavanje = true;

        public FormStanjeSkladista()
            : this(false)
        {
        }

        protected FormStanjeSkladista(bool saCijenama)
        {
            this.saCijenama = saCijenama;
            InitializeComponent();
            if (saCijenama)
                Text = "STANJE SKLADIŠTA - NABAVNE I PRODAJNE CIJENE";
            // The header repeats the title after it may have been switched to the price variant.
            labelHeader.Text = Text;
            userControlButtonPrint1.buttonPrint.Click += new EventHandler(buttonIspis_Click);
        }

        private int skladiste
        {
            // With no selection, the default warehouse is used.
            get { return comboBoxSkladiste.SelectedValue == null ? PodaciOTvrtci.DEFAULT_SKLADISTE : Convert.ToInt32(comboBoxSkladiste.SelectedValue); }
        }

        private void FormStanjeSkladista_Load(object sender, EventArgs e)
        {
            comboBoxSkladiste.DisplayMember = "IME";
            comboBoxSkladiste.ValueMember = "ID";
            comboBoxSkladiste.DataSource = new SkladisteManager().VratiSkladistaOrderByID();
            comboBoxSkladiste.SelectedValue = PodaciOTvrtci.DEFAULT_SKLADISTE;
            ucitavanje = false;
            osvjezi();
            ActiveControl = textBoxTrazi;
        }

        private void osvjezi()
        {
            if (ucitavanje)
                return;
            stanjeSkladistaICijeneTableAdapter.FillData(almeNixBazaDataSet8.StanjeSkladistaICijene, skladiste);
            if (saCijenama)
            {
                GridPomocnik.prikazi(dataGridViewStanje, almeNixBazaDataSet8.StanjeSkladistaICijene, "MATERIJAL_ID=Šifra", "NAZIV=Naziv", "JEDINICA_MJERE=JM",
                    "KOLICINA=Količina", "NABAVNA_CIJENA=Nabavna cijena", "NABAVNA_UKUPNO=Nabavno ukupno", "PRODAJNA_CIJENA=Prodajna bez PDV-a",
                    "STOPA_PDV=PDV %", "PRODAJNA_CIJENA_S_PDV=Prodajna s PDV-om", "PRODAJNA_UKUPNO=Prodajno ukupno");
                // The totals come from the manager, not the grid, so they cover the whole
                // warehouse whatever the search filter. Index 0 is the purchase value, 1 and 2 are
                // sales values without and with VAT, as the label shows.
                double[] ukupno = stanjeSkladistaManager.VratiUkupnoStanjeSkladistaNabavneIProdajneCijene(skladiste);
                labelUkupno.Text = "Nabavna vrijednost: " + Konstante.vratiStringSDvijeDecimale(ukupno[0], true) + "     Prodajna bez PDV-a: "
                    + Konstante.vratiStringSDvijeDecimale(ukupno[1], true) + "     Prodajna s PDV-om: " + Konstante.vratiStringSDvijeDecimale(ukupno[2], true);
            }
            else
            {
                GridPomocnik.prikazi(dataGridViewStanje, almeNixBazaDataSet8.StanjeSkladistaICijene, "MATERIJAL_ID=Šifra", "NAZIV=Naziv", "JEDINICA_MJERE=JM", "KOLICINA=Količina");
                labelUkupno.Text = string.Empty;
            }
            GridPomocnik.siroko(dataGridViewStanje, "NAZIV", 300);
            // Reapplied after every fill so the search text and checkbox keep narrowing the new
            // data.
            filtriraj();
        }

        private void filtriraj()
        {
            // Escaping for the RowFilter LIKE: quotes are doubled and [, % and * are wrapped in
            // brackets so they match literally, e.g. 10*20 becomes 10[*]20.
            string trazi = textBoxTrazi.Text.Trim().Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("*", "[*]");
            string filter = trazi == "" ? "" : "(MATERIJAL_ID LIKE '%" + trazi + "%' OR NAZIV LIKE '%" + trazi + "%')";
            if (checkBoxNijeNula.Checked)
                filter += (filter == "" ? "" : " AND ") + "KOLICINA <> 0";
            almeNixBazaDataSet8.StanjeSkladistaICijene.DefaultView.RowFilter = filter;
            // Counts the rows left after filtering.
            labelBroj.Text = "Artikala: " + almeNixBazaDataSet8.StanjeSkladistaICijene.DefaultView.Count;
        }

        private void buttonSlozi_Click(object sender, EventArgs e)
        {
            if (Konstante.porukaZeliteLiNastaviti() != DialogResult.OK)
                return;
            // The cursor goes back to default in finally even when the rebuild throws. The success
            // message and the refill are reached only when no exception occurs.
            Cursor = Cursors.WaitCursor;
            try
            {
                stanjeSkladistaManager.sloziStanjeSkladistaPremaRacunimaiPrimkamaInventuramaiOtpisima(DateTime.Now.Year, skladiste);
                Konstante.porukaUpozorenja(Konstante.GetTranslation("MessageReconstructionSuccessfull"));
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            osvjezi();
        }

        private void buttonIspis_Click(object sender, EventArgs e)
        {
            // The print window follows the checkbox but gets only the warehouse, not the search
            // text.
            if (checkBoxNijeNula.Checked)
                new FormIspisStanjaSkladistaKocinaNijeNula(skladiste).Show();
            else
                new FormIspisStanjaSkladista(skladiste).Show();
        }

        #region Designer
        private Label labelSkladiste, labelTrazi, labelBroj, labelUkupno;
        private ComboBox comboBoxSkladiste;
        private TextBox textBoxTrazi;
        private CheckBox checkBoxNijeNula;
        private DataGridView dataGridViewStanje;
        private Button buttonSlozi;
        private UserControlButtonPrint userControlButtonPrint1;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.labelSkladiste = new Label { Text = "Skladište:", Location = new Point(12, 45), Size = new Size(65, 20) };
            this.comboBoxSkladiste = new ComboBox { Name = "comboBoxSkladiste", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(80, 42), Size = new Size(200, 21), TabIndex = 0 };
            this.comboBoxSkladiste.SelectedIndexChanged += new EventHandler((s, e) => osvjezi());
            this.labelTrazi = new Label { Text = "Traži (šifra, naziv):", Location = new Point(300, 45), Size = new Size(110, 20) };
            this.textBoxTrazi = new TextBox { Name = "textBoxTrazi", Location = new Point(412, 42), Size = new Size(200, 20), TabIndex = 1 };
            this.textBoxTrazi.TextChanged += new EventHandler((s, e) => filtriraj());
            this.textBoxTrazi.Click += new EventHandler(this.textBox_Click);
            this.checkBoxNijeNula = new CheckBox { Name = "checkBoxNijeNula", Text = "Samo količina različita od nule", Location = new Point(630, 43), Size = new Size(220, 20), TabIndex = 2 };
            this.checkBoxNijeNula.CheckedChanged += new EventHandler((s, e) => filtriraj());
            this.dataGridViewStanje = GridPomocnik.novi("dataGridViewStanje", 3);
            this.dataGridViewStanje.Location = new Point(12, 72);
            this.dataGridViewStanje.Size = new Size(976, 500);
            this.labelBroj = new Label { Name = "labelBroj", Location = new Point(12, 580), Size = new Size(150, 20), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            this.labelUkupno = new Label { Name = "labelUkupno", Location = new Point(12, 602), Size = new Size(680, 40), Anchor = AnchorStyles.Bottom | AnchorStyles.Left, Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold) };
            this.buttonSlozi = new Button { Name = "buttonSlozi", Text = "SLOŽI STANJE IZ DOKUMENATA", Location = new Point(700, 590), Size = new Size(190, 45), TabIndex = 4, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.buttonSlozi.Click += new EventHandler(this.buttonSlozi_Click);
            this.userControlButtonPrint1 = new UserControlButtonPrint { Name = "userControlButtonPrint1", Location = new Point(898, 590), TabIndex = 5, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.ClientSize = new Size(1000, 650);
            this.Controls.AddRange(new Control[] { this.labelSkladiste, this.comboBoxSkladiste, this.labelTrazi, this.textBoxTrazi, this.checkBoxNijeNula,
                this.dataGridViewStanje, this.labelBroj, this.labelUkupno, this.buttonSlozi, this.userControlButtonPrint1 });
            this.Name = "FormStanjeSkladista";
            this.Text = "STANJE SKLADIŠTA";
            this.Load += new EventHandler(this.FormStanjeSkladista_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }

    /// <summary>Stanje skladišta s nabavnim i prodajnim cijenama i vrijednostima skladišta.</summary>
    public class FormStanjeSkladistaNabavnaProdajnaCijena : FormStanjeSkladista
    {
        public FormStanjeSkladistaNabavnaProdajnaCijena()
            : base(true)
        {
        }
    }
}
