/*
 * Shows the article price list filtered by date range, code and name, with options for current
 * prices only or anchored prices. It also lets the user set a new gross price or run
 * price-levelling jobs. osvjezi reloads the grid from CjenikMaterijalaManager.vratiCjenike on
 * search, on load and after each change. A new price is entered with VAT and stored without VAT
 * from today. A price-change log entry is written only when logs are kept and the article has
 * nonzero stock in the default warehouse. The three levelling buttons pass their manager call to
 * nivelacija, which runs it only for an administrator who confirms.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Cjenik artikala: aktualne cijene ili povijest cijena u razdoblju (ili sidrene cijene), po šifri
    /// i nazivu; nova prodajna cijena izabranog artikla (sa zapisnikom o promjeni cijene kad je artikl
    /// na stanju i zapisnici se vode) i nivelacija cijena iz primki za administratora.
    /// </summary>
    public class FormCjenikMaterijala : FormParent
    {
        /// <summary>
        /// One manager serves the search, the price lookups, the new-price insert and the levelling
        /// calls.
        /// </summary>
        private readonly CjenikMaterijalaManager cjenikManager = new CjenikMaterijalaManager();

        public FormCjenikMaterijala()
        {
            InitializeComponent();
            labelHeader.Text = Text;
            // The range starts at the year 2000 so that the first search covers the price history
            // up to today.
            dateTimePickerOd.Value = new DateTime(2000, 1, 1);
            dateTimePickerDo.Value = DateTime.Now;
        }

        private void osvjezi()
        {
            // Widening the dates to the start and end of day includes entries made during the last
            // selected day.
            DataTable dt = cjenikManager.vratiCjenike(Konstante.vratiDatumPocetakDana(dateTimePickerOd.Value), Konstante.vratiDatumKrajDana(dateTimePickerDo.Value),
                textBoxSifra.Text.Trim(), textBoxNaziv.Text.Trim(), checkBoxAktualni.Checked, checkBoxSidrene.Checked);
            GridPomocnik.prikazi(dataGridViewCjenik, dt, "MATERIJAL_ID=Šifra", "MATERIJAL=Naziv", "JEDINICAMJERE=JM", "DATUM=Datum", "CIJENA=Cijena bez PDV-a",
                "STUPANJPDV=PDV %", "CIJENASPDV=Cijena s PDV-om");
            GridPomocnik.siroko(dataGridViewCjenik, "MATERIJAL", 300);
            labelBroj.Text = "Cijena: " + dt.Rows.Count;
        }

        /// <summary>
        /// Nova cijena s PDV-om za izabrani artikl, od danas. Razlika na stanju skladišta ide u
        /// zapisnik o promjeni cijene i knjigu popisa.
        /// </summary>
        private void buttonNovaCijena_Click(object sender, EventArgs e)
        {
            object id = GridPomocnik.odabrano(dataGridViewCjenik, "MATERIJAL_ID");
            if (id == null)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("MessagePleaseSelectMaterialFirst"));
                return;
            }
            Materijal m = new MaterijaliManager().vratiMaterijalKaoObjekt(id.ToString(), false);
            if (m == null)
                return;
            // The rounded old gross price is both the dialog's default and the value the new price
            // is compared against.
            double staraSPDV = Konstante.zaokruzi(MaterijaliManager.saPdvom(cjenikManager.vratiCijenuBezPdva(m.MaterijalID), m.StupanjPDV));
            FormUnosPodatka f = new FormUnosPodatka(Konstante.GetTranslation("NewPrice") + " (s PDV-om) - " + m.MaterijalOpis + ":",
                Konstante.vratiStringSDvijeDecimale(staraSPDV, false), false, false);
            double novaSPDV;
            if (f.ShowDialog() != DialogResult.OK)
                return;
            if (!double.TryParse(f.podatak.Replace('.', ','), out novaSPDV) || novaSPDV < 0)
            {
                Konstante.porukaKriviFormatUpisa();
                return;
            }
            novaSPDV = Konstante.zaokruzi(novaSPDV);
            // Both prices are rounded the same way, so an input that rounds to the old price saves
            // nothing and shows no message.
            if (novaSPDV == staraSPDV)
                return;
            string[] naredbe;
            // The net price is the gross price divided by 1 + rate/100. For example, 12.50 at 25%
            // becomes 10.00.
            long cjenikId = cjenikManager.unosCijene(m.MaterijalID, DateTime.Now, novaSPDV / (1 + m.StupanjPDV / 100), out naredbe);
            // No log entry is written when logs are not kept or when the default warehouse shows
            // zero stock.
            if (PodaciOTvrtci.vodiZapisnikeOPromjeniCijena && new StanjeSkladistaManager().vratiBrojStanjaSkladista(m.MaterijalID, PodaciOTvrtci.DEFAULT_SKLADISTE) != 0)
                new ZapisnikOPromjeniCijeneManager().unosZapisnika(m, staraSPDV, novaSPDV, out naredbe, cjenikId: cjenikId);
            Konstante.porukaIzmjenaUspjesna();
            osvjezi();
        }

        /// <summary>
        /// Shared guard for the three levelling buttons: it rejects non-administrators, shows a
        /// notice, asks for confirmation, then runs the action and reloads the grid.
        /// </summary>
        private void nivelacija(Action akcija)
        {
            if (!Posrednik.adminUlogiran)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("LevelingCanBeOnlyDoneByUsersWithAdministratorPrivileges"));
                return;
            }
            Konstante.porukaUpozorenja(Konstante.GetTranslation("NoticePricesLevelling"));
            if (Konstante.porukaZeliteLiNastaviti() != DialogResult.OK)
                return;
            akcija();
            osvjezi();
        }

        #region Designer
        private Label labelOd, labelDo, labelSifra, labelNaziv, labelBroj;
        private DateTimePicker dateTimePickerOd, dateTimePickerDo;
        private TextBox textBoxSifra, textBoxNaziv;
        private CheckBox checkBoxAktualni, checkBoxSidrene;
        private Button buttonTrazi, buttonNovaCijena, buttonIzPrimki, buttonIzPrimkiIZapisnika, buttonRekreiraj;
        private DataGridView dataGridViewCjenik;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.labelOd = new Label { Text = "Od:", Location = new Point(12, 45), Size = new Size(30, 20) };
            this.dateTimePickerOd = new DateTimePicker { Name = "dateTimePickerOd", Format = DateTimePickerFormat.Short, Location = new Point(45, 42), Size = new Size(105, 20), TabIndex = 0 };
            this.labelDo = new Label { Text = "Do:", Location = new Point(160, 45), Size = new Size(30, 20) };
            this.dateTimePickerDo = new DateTimePicker { Name = "dateTimePickerDo", Format = DateTimePickerFormat.Short, Location = new Point(192, 42), Size = new Size(105, 20), TabIndex = 1 };
            this.labelSifra = new Label { Text = "Šifra:", Location = new Point(310, 45), Size = new Size(40, 20) };
            this.textBoxSifra = new TextBox { Name = "textBoxSifra", Location = new Point(352, 42), Size = new Size(110, 20), TabIndex = 2 };
            this.labelNaziv = new Label { Text = "Naziv:", Location = new Point(475, 45), Size = new Size(45, 20) };
            this.textBoxNaziv = new TextBox { Name = "textBoxNaziv", Location = new Point(522, 42), Size = new Size(200, 20), TabIndex = 3 };
            this.textBoxSifra.Click += new EventHandler(this.textBox_Click);
            this.textBoxNaziv.Click += new EventHandler(this.textBox_Click);
            this.checkBoxAktualni = new CheckBox { Name = "checkBoxAktualni", Text = "Samo aktualni cjenik", Checked = true, Location = new Point(12, 70), Size = new Size(160, 20), TabIndex = 4 };
            this.checkBoxSidrene = new CheckBox { Name = "checkBoxSidrene", Text = "Sidrene cijene", Location = new Point(180, 70), Size = new Size(140, 20), TabIndex = 5 };
            this.buttonTrazi = new Button { Name = "buttonTrazi", Text = "TRAŽI", Location = new Point(740, 39), Size = new Size(100, 27), TabIndex = 6 };
            this.buttonTrazi.Click += new EventHandler((s, e) => osvjezi());
            this.dataGridViewCjenik = GridPomocnik.novi("dataGridViewCjenik", 7);
            this.dataGridViewCjenik.Location = new Point(12, 96);
            this.dataGridViewCjenik.Size = new Size(976, 440);
            this.labelBroj = new Label { Name = "labelBroj", Location = new Point(12, 540), Size = new Size(200, 20), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            AnchorStyles dolje = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonNovaCijena = new Button { Name = "buttonNovaCijena", Text = "NOVA CIJENA", Location = new Point(12, 563), Size = new Size(140, 45), TabIndex = 8, Anchor = dolje };
            this.buttonNovaCijena.Click += new EventHandler(this.buttonNovaCijena_Click);
            this.buttonIzPrimki = new Button { Name = "buttonIzPrimki", Text = "CIJENE IZ ZADNJIH PRIMKI", Location = new Point(500, 563), Size = new Size(160, 45), TabIndex = 9, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.buttonIzPrimki.Click += new EventHandler((s, e) => nivelacija(() => cjenikManager.potraziIUpisiZadnjeProdajneCijeneIzPrimkiUObaCjenika(new MaterijaliManager())));
            this.buttonIzPrimkiIZapisnika = new Button { Name = "buttonIzPrimkiIZapisnika", Text = "CIJENE IZ PRIMKI I ZAPISNIKA", Location = new Point(666, 563), Size = new Size(160, 45), TabIndex = 10, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.buttonIzPrimkiIZapisnika.Click += new EventHandler((s, e) => nivelacija(() => cjenikManager.potraziIUpisiZadnjeProdajneCijeneIzPrimkiIliZapisnikaUObaCjenika(new MaterijaliManager())));
            this.buttonRekreiraj = new Button { Name = "buttonRekreiraj", Text = "REKREIRAJ IZLAZNE CIJENE", Location = new Point(832, 563), Size = new Size(156, 45), TabIndex = 11, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.buttonRekreiraj.Click += new EventHandler((s, e) => nivelacija(cjenikManager.rekreirajIzlazneCijene));
            this.ClientSize = new Size(1000, 620);
            this.Controls.AddRange(new Control[] { this.labelOd, this.dateTimePickerOd, this.labelDo, this.dateTimePickerDo, this.labelSifra, this.textBoxSifra,
                this.labelNaziv, this.textBoxNaziv, this.checkBoxAktualni, this.checkBoxSidrene, this.buttonTrazi, this.dataGridViewCjenik, this.labelBroj,
                this.buttonNovaCijena, this.buttonIzPrimki, this.buttonIzPrimkiIZapisnika, this.buttonRekreiraj });
            this.Name = "FormCjenikMaterijala";
            this.Text = "CJENIK ARTIKALA";
            this.Load += new EventHandler((s, e) => osvjezi());
            this.ResumeLayout(false);
        }
        #endregion
    }
}
