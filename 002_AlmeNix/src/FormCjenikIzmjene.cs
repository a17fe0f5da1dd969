/*
 * Manages price-list changes for one year: listing them, creating a new one, adding articles with
 * a new gross price or a percentage discount, printing, and carrying a change out. Typing a year
 * reloads the change grid. Changing the selection reloads the item grid through osvjeziStavke,
 * which fills the shared table almeNixBazaDataSet_Ispisi.CJENIK_IZMJENE_POSTAVKE. Carrying out a
 * change walks the rows loaded in that table, so it acts on what the item grid last loaded for the
 * selected change. Adding, carrying out and deleting first call provedena, which stops them for a
 * change that is already carried out or can no longer be found.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Izmjene cjenika (CJENIK_IZMJENE i stavke CJENIK_IZMJENE_POSTAVKE): izmjene godine, nova izmjena,
    /// dodavanje artikala s novom cijenom s PDV-om ili popustom u postocima, ispis i provedba izmjene
    /// (nove cijene u cjenik, razlike na stanju u zapisnik o promjeni cijene i knjigu popisa).
    /// </summary>
    public class FormCjenikIzmjene : FormParent
    {
        /// <summary>
        /// A single manager instance is used by every handler and is also handed to the print form.
        /// </summary>
        private readonly CjenikIzmjeneManager cjenikIzmjeneManager = new CjenikIzmjeneManager();
        /// <summary>
        /// Its CJENIK_IZMJENE_POSTAVKE table is both the item grid's source and the row set that
        /// buttonProvedi_Click writes into the price list.
        /// </summary>
        private readonly AlmeNixBazaDataSet_Ispisi almeNixBazaDataSet_Ispisi = new AlmeNixBazaDataSet_Ispisi();

        public FormCjenikIzmjene()
        {
            InitializeComponent();
            labelHeader.Text = Text;
            // InitializeComponent has already wired TextChanged, so this assignment loads the
            // change grid here, and the Load handler loads it again.
            textBoxGodina.Text = DateTime.Now.Year.ToString();
            userControlButtonAdd1.buttonAdd.Click += new EventHandler(buttonNova_Click);
            userControlButtonDelete1.buttonDelete.Click += new EventHandler(buttonBrisanje_Click);
            userControlButtonPrint1.buttonPrint.Click += new EventHandler(buttonIspis_Click);
        }

        private string odabranaIzmjena
        {
            // Null when GridPomocnik.odabrano yields nothing, and every handler treats that as no
            // change selected.
            get { object id = GridPomocnik.odabrano(dataGridViewIzmjene, "ID"); return id == null ? null : id.ToString(); }
        }

        private void osvjeziIzmjene()
        {
            int godina;
            // Text that does not parse as a year from 1 to 9999, such as "abcd", leaves both grids
            // as they were.
            if (!int.TryParse(textBoxGodina.Text, out godina) || godina < 1 || godina > 9999)
                return;
            GridPomocnik.prikazi(dataGridViewIzmjene, cjenikIzmjeneManager.VratiCjenikIzmjene(godina), "REDNI_BROJ=Br.", "DATUM_OD=Datum", "NAZIV=Naziv",
                "PRISUSTVOVALI=Napomena", "ZAVRSEN=Provedena");
            // Reloads the items as well, keeping the item grid in step with the freshly loaded
            // list of changes.
            osvjeziStavke();
        }

        private void osvjeziStavke()
        {
            Tablica stavke = almeNixBazaDataSet_Ispisi.CJENIK_IZMJENE_POSTAVKE;
            // Loads the selected change's items into the shared table; buttonProvedi_Click later
            // reads these same rows.
            new AlmeNixBazaDataSet_IspisiTableAdapters.CJENIK_IZMJENE_POSTAVKETableAdapter().Fill(stavke, odabranaIzmjena ?? "");
            GridPomocnik.prikazi(dataGridViewStavke, stavke, "MATERIJAL_ID=Šifra", "NAZIV=Naziv", "JEDINICA_MJERE=JM", "KOLICINA=Količina na stanju",
                "CIJENA_PRODAJNA_MP=Stara cijena s PDV-om", "CIJENA_PRODAJNA_NOVA_MP=Nova cijena s PDV-om", "POPUST=Popust %");
            GridPomocnik.siroko(dataGridViewStavke, "NAZIV", 250);
        }

        private bool provedena(string id)
        {
            CjenikIzmjene ci = cjenikIzmjeneManager.vratiCjenikIzmjenu(id);
            if (ci != null && ci.Zavrsen)
                Konstante.porukaUpozorenja("Izmjena cjenika je provedena i ne može se mijenjati.");
            // Returns true both for a carried-out change (after the warning) and for an ID that is
            // not found (silently), so callers stop in either case.
            return ci == null || ci.Zavrsen;
        }

        private void buttonNova_Click(object sender, EventArgs e)
        {
            FormUnosPodatka f = new FormUnosPodatka("Naziv izmjene cjenika:", "Izmjena cjenika", false, false);
            if (f.ShowDialog() != DialogResult.OK)
                return;
            // The ID and the yearly ordinal are taken from the manager at insert time; the start
            // and end dates are both set to now.
            cjenikIzmjeneManager.unosCjenikIzmjene(new CjenikIzmjene
            {
                Id = cjenikIzmjeneManager.vratiSljedeciID(),
                RedniBroj = cjenikIzmjeneManager.vratiSljedeciRedniBrojCjenikIzmjeneUTekucojGodini(),
                datumOd = DateTime.Now,
                datumDo = DateTime.Now,
                Naziv = f.podatak,
                zaposleniId = Posrednik.defaultZaposleni.Id
            });
            // Switches back to the current year, where the new change belongs. The explicit reload
            // below also covers the case where the year text did not change and TextChanged did
            // not fire.
            textBoxGodina.Text = DateTime.Now.Year.ToString();
            osvjeziIzmjene();
        }

        /// <summary>
        /// Artikl izmjene: upis "12,50" je nova cijena s PDV-om, "10%" popust na trenutnu cijenu.
        /// Količina je trenutno stanje skladišta.
        /// </summary>
        private void buttonDodajArtikl_Click(object sender, EventArgs e)
        {
            string id = odabranaIzmjena;
            if (id == null)
            {
                Konstante.porukaIzTabeleIzaberiteStavkuKojuZeliteMijenjati();
                return;
            }
            if (provedena(id))
                return;
            FormMaterijali formMaterijali = new FormMaterijali();
            if (formMaterijali.ShowDialog() != DialogResult.OK || Posrednik.materijal == null)
                return;
            // The article picked in FormMaterijali is reloaded as a full record, because its VAT
            // rate is needed below.
            Materijal m = new MaterijaliManager().vratiMaterijalKaoObjekt(Posrednik.materijal.MaterijalID, false);
            double staraVP = new CjenikMaterijalaManager().vratiCijenuBezPdva(m.MaterijalID);
            // The old gross price is the current net price with VAT, rounded. It serves both as
            // the prompt's default and as the base for a discount.
            double staraMP = Konstante.zaokruzi(MaterijaliManager.saPdvom(staraVP, m.StupanjPDV));
            FormUnosPodatka f = new FormUnosPodatka(m.MaterijalOpis + " (" + Konstante.vratiStringSDvijeDecimale(staraMP, false) + "): nova cijena s PDV-om ili popust (npr. 10%)",
                Konstante.vratiStringSDvijeDecimale(staraMP, false), false, false);
            if (f.ShowDialog() != DialogResult.OK)
                return;
            // A trailing % marks a discount. Dots become commas, so "12.50" and "12,50" parse the
            // same way in a culture that uses a comma as the decimal separator.
            bool jePopust = f.podatak.EndsWith("%");
            double upis;
            // Negative input is rejected, and so is a discount above 100. A 100% discount is
            // accepted and gives a new price of 0.
            if (!double.TryParse(f.podatak.TrimEnd('%', ' ').Replace('.', ','), out upis) || upis < 0 || (jePopust && upis > 100))
            {
                Konstante.porukaKriviFormatUpisa();
                return;
            }
            // Example with an old price of 12.50: "10%" gives 12.50 × 0.9 = 11.25, while "11.00"
            // gives 11.00 directly.
            double novaMP = Konstante.zaokruzi(jePopust ? staraMP * (1 - upis / 100) : upis);
            // Quantity is the stock of the default warehouse at the moment the article is added,
            // not when the change is carried out.
            cjenikIzmjeneManager.unosCjenikIzmjenePostavke(new CjenikIzmjenaPostavka
            {
                CjenikIzmjenaId = id,
                MaterijalId = m.MaterijalID,
                kolicina = new StanjeSkladistaManager().vratiBrojStanjaSkladista(m.MaterijalID, PodaciOTvrtci.DEFAULT_SKLADISTE),
                CijenaProdajnaVP = staraVP,
                CijenaProdajnaMP = staraMP,
                CijenaProdajnaNovaMP = novaMP,
                CijenaProdajnaNovaVP = novaMP / (1 + m.StupanjPDV / 100),
                Popust = jePopust ? upis : 0,
                PDVstopa = m.StupanjPDV
            });
            osvjeziStavke();
        }

        /// <summary>Nove cijene stavki postaju cijene cjenika od danas; izmjena se označi provedenom.</summary>
        private void buttonProvedi_Click(object sender, EventArgs e)
        {
            string id = odabranaIzmjena;
            // Checks run in order: no selection returns silently, a carried-out change warns, and
            // only then is the user asked to confirm.
            if (id == null || provedena(id) || Konstante.porukaZeliteLiNastaviti() != DialogResult.OK)
                return;
            CjenikMaterijalaManager cjenikManager = new CjenikMaterijalaManager();
            ZapisnikOPromjeniCijeneManager zapisnikManager = new ZapisnikOPromjeniCijeneManager();
            string[] naredbe;
            // These are the rows last loaded for the selected change by osvjeziStavke.
            foreach (DataRow r in almeNixBazaDataSet_Ispisi.CJENIK_IZMJENE_POSTAVKE.Rows)
            {
                Materijal m = new MaterijaliManager().vratiMaterijalKaoObjekt(r["MATERIJAL_ID"].ToString(), false);
                // Articles that can no longer be found are skipped without any message.
                if (m == null)
                    continue;
                // The old gross price is recomputed from the current price list rather than taken
                // from the value stored when the article was added.
                double staraMP = Konstante.zaokruzi(MaterijaliManager.saPdvom(cjenikManager.vratiCijenuBezPdva(m.MaterijalID), m.StupanjPDV));
                double novaMP = Vrijednost.uDouble(r["CIJENA_PRODAJNA_NOVA_MP"]);
                // The stored net price becomes the article's price, dated now. The returned ID
                // links the log entry to this price.
                long cjenikId = cjenikManager.unosCijene(m.MaterijalID, DateTime.Now, Vrijednost.uDouble(r["CIJENA_PRODAJNA_NOVA_VP"]), out naredbe);
                // A log entry is written only when logs are kept and the rounded old price differs
                // from the new one; stock is not checked here.
                if (PodaciOTvrtci.vodiZapisnikeOPromjeniCijena && staraMP != novaMP)
                    zapisnikManager.unosZapisnika(m, staraMP, novaMP, out naredbe, cjenikId: cjenikId);
            }
            // provedena has already confirmed that this change exists, so ci is used without a
            // null check.
            CjenikIzmjene ci = cjenikIzmjeneManager.vratiCjenikIzmjenu(id);
            ci.datumDo = DateTime.Now;
            cjenikIzmjeneManager.izmjenaCjenikIzmjena(ci);
            cjenikIzmjeneManager.cjenikIzmjenaSinhronizirana(id, false);
            Konstante.porukaUpozorenja(Konstante.GetTranslation("SuccessfullyMadeLogOfPriceChangeRestartTheProgramSoTheButtonsCanPickUpNewPrices"));
            osvjeziIzmjene();
        }

        private void buttonBrisanje_Click(object sender, EventArgs e)
        {
            string id = odabranaIzmjena;
            if (id == null)
                Konstante.porukaIzTabeleIzaberiteStavkuKojuZeliteIzbrisati();
            else if (!provedena(id) && Konstante.porukaZeliteLiuistinuIzbrisatiIzabranuStavku() == DialogResult.OK)
            {
                cjenikIzmjeneManager.izbrisiCjenikIzmjena(id);
                osvjeziIzmjene();
            }
        }

        private void buttonIspis_Click(object sender, EventArgs e)
        {
            if (odabranaIzmjena == null)
                Konstante.porukaIzTabeleIzaberiteStavkuKojuZeliteIspisati();
            else
                new FormIspisCjenikIzmjene(odabranaIzmjena, cjenikIzmjeneManager).Show();
        }

        #region Designer
        private Label labelGodina;
        private TextBox textBoxGodina;
        private DataGridView dataGridViewIzmjene, dataGridViewStavke;
        private Button buttonDodajArtikl, buttonProvedi;
        private UserControlButtonAdd userControlButtonAdd1;
        private UserControlButtonDelete userControlButtonDelete1;
        private UserControlButtonPrint userControlButtonPrint1;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.labelGodina = new Label { Text = "Godina:", Location = new Point(12, 45), Size = new Size(50, 20) };
            this.textBoxGodina = new TextBox { Name = "textBoxGodina", Location = new Point(65, 42), Size = new Size(60, 20), MaxLength = 4, TabIndex = 0 };
            this.textBoxGodina.TextChanged += new EventHandler((s, e) => osvjeziIzmjene());
            this.textBoxGodina.Click += new EventHandler(this.textBox_Click);
            this.dataGridViewIzmjene = GridPomocnik.novi("dataGridViewIzmjene", 1);
            this.dataGridViewIzmjene.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridViewIzmjene.Location = new Point(12, 70);
            this.dataGridViewIzmjene.Size = new Size(876, 180);
            this.dataGridViewIzmjene.SelectionChanged += new EventHandler((s, e) => osvjeziStavke());
            this.dataGridViewStavke = GridPomocnik.novi("dataGridViewStavke", 2);
            this.dataGridViewStavke.Location = new Point(12, 258);
            this.dataGridViewStavke.Size = new Size(876, 270);
            AnchorStyles dolje = AnchorStyles.Bottom | AnchorStyles.Left;
            this.userControlButtonAdd1 = new UserControlButtonAdd { Name = "userControlButtonAdd1", Location = new Point(12, 540), TabIndex = 3, Anchor = dolje };
            this.buttonDodajArtikl = new Button { Name = "buttonDodajArtikl", Text = "DODAJ ARTIKL", Location = new Point(110, 540), Size = new Size(130, 45), TabIndex = 4, Anchor = dolje };
            this.buttonDodajArtikl.Click += new EventHandler(this.buttonDodajArtikl_Click);
            this.buttonProvedi = new Button { Name = "buttonProvedi", Text = "PROVEDI IZMJENU", Location = new Point(246, 540), Size = new Size(150, 45), TabIndex = 5, Anchor = dolje };
            this.buttonProvedi.Click += new EventHandler(this.buttonProvedi_Click);
            this.userControlButtonDelete1 = new UserControlButtonDelete { Name = "userControlButtonDelete1", Location = new Point(700, 540), TabIndex = 6, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.userControlButtonPrint1 = new UserControlButtonPrint { Name = "userControlButtonPrint1", Location = new Point(798, 540), TabIndex = 7, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.ClientSize = new Size(900, 600);
            this.Controls.AddRange(new Control[] { this.labelGodina, this.textBoxGodina, this.dataGridViewIzmjene, this.dataGridViewStavke, this.userControlButtonAdd1,
                this.buttonDodajArtikl, this.buttonProvedi, this.userControlButtonDelete1, this.userControlButtonPrint1 });
            this.Name = "FormCjenikIzmjene";
            this.Text = "IZMJENE CJENIKA";
            this.Load += new EventHandler((s, e) => osvjeziIzmjene());
            this.ResumeLayout(false);
        }
        #endregion
    }
}
