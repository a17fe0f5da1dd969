/*
 * Loads an inventory header and its detail rows into a typed DataTable that is bound to the grid,
 * and lets the user add articles singly or all from stock. In the grid only the actual quantity
 * can be edited. After each change, izracunajStavku recomputes a row's differences and zbrojevi
 * refreshes the totals label. The izmijenjeno flag tracks unsaved edits; printing and closing save
 * through spremi when it is set. Saving deletes the stored inventory and reinserts the header and
 * every row. Finishing saves, marks the inventory synchronized and rebuilds warehouse stock.
 * inventura.Zavrsen blocks the add, remove and save paths through mozeMijenjati, and it also makes
 * the grid read-only.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Unos i izmjena inventure: zaglavlje (datum, naziv, prisutni) i stavke s prijašnjim stanjem
    /// skladišta, zatečenim stvarnim stanjem i razlikama po nabavnim i prodajnim (s PDV-om) cijenama.
    /// Artikli se dodaju pojedinačno ili svi sa stanja. Spremanje upisuje inventuru iznova; završetak
    /// (samo jednom) označi inventuru završenom i složi stanje skladišta iz nje.
    /// </summary>
    public class FormInventuraSifrantNovi : FormParent
    {
        private readonly InventuraManager inventuraManager = new InventuraManager();
        private readonly CjenikMaterijalaManager cjenikManager = new CjenikMaterijalaManager();
        private readonly StanjeSkladistaManager stanjeSkladistaManager = new StanjeSkladistaManager();
        private readonly AlmeNixBazaDataSet9 almeNixBazaDataSet9 = new AlmeNixBazaDataSet9();
        private readonly Inventura inventura;
        private bool izmijenjeno;

        public FormInventuraSifrantNovi(long inventuraId)
        {
            InitializeComponent();
            labelHeader.Text = Text;
            // If the lookup returns null, an in-memory header is created with the given id, the
            // current date and a default name; RedniBroj keeps its default value.
            inventura = inventuraManager.vratiInventuru(inventuraId) ?? new Inventura { Id = inventuraId, datum = DateTime.Now, Naziv = "Inventura" };
            labelBroj.Text = "Inventura br. " + inventura.RedniBroj + "/" + inventura.datum.Year + (inventura.Zavrsen ? "   (završena)" : "");
            dateTimePickerDatum.Value = inventura.datum;
            textBoxNaziv.Text = inventura.Naziv;
            textBoxPrisustvovali.Text = inventura.Prisustvovali;
            // Rows are loaded into the same data set table that stavke returns, before Load binds
            // the grid to it.
            new AlmeNixBazaDataSet9TableAdapters.InventuraDetaljiTableAdapter().Fill(stavke, (int)inventuraId);
            // The save button discards spremi's boolean result; spremi shows its own messages.
            userControlButtonSave1.buttonOK.Click += new EventHandler((s, e) => spremi());
            userControlButtonPrint1.buttonPrint.Click += new EventHandler(buttonIspis_Click);
        }

        private Tablica stavke
        {
            get { return almeNixBazaDataSet9.InventuraDetalji; }
        }

        private void FormInventuraSifrantNovi_Load(object sender, EventArgs e)
        {
            GridPomocnik.prikazi(dataGridViewStavke, stavke, "MATERIJAL_ID=Šifra", "NAZIV=Naziv", "JEDINICA_MJERE=JM", "PRIJASNJE_STANJE=Prijašnje stanje",
                "ZATECENO_STVARNO_STANJE=" + Konstante.GetTranslation("ActualQuantity"), "RAZLIKA=Razlika", "CIJENA_NABAVNA_VP=Nabavna cijena",
                "CIJENA_PRODAJNA_VP=Prodajna bez PDV-a", "PDV_STOPA=PDV %", "RAZLIKA_NABAVNE_CIJENE=Razlika nabavno", "RAZLIKA_PRODAJNE_CIJENE=Razlika prodajno s PDV-om");
            GridPomocnik.siroko(dataGridViewStavke, "NAZIV", 250);
            // A finished inventory locks the whole grid. Otherwise every column except actual
            // quantity is read-only, so prices, previous stock and differences change only through
            // code.
            dataGridViewStavke.ReadOnly = inventura.Zavrsen;
            foreach (DataGridViewColumn c in dataGridViewStavke.Columns)
                c.ReadOnly = c.Name != "ZATECENO_STVARNO_STANJE";
            // This is reset after binding so that filling the table does not count as an unsaved
            // change.
            izmijenjeno = false;
            zbrojevi();
        }

        /// <summary>Razlika količina i vrijednosti stavke: nabavna bez PDV-a, prodajna s PDV-om.</summary>
        private static void izracunajStavku(DataRow r)
        {
            // The difference is actual minus previous quantity. Example: previous 10, actual 7 and
            // cost 2.50 give a quantity difference of -3 and a cost difference of -7.50. The value
            // differences use the unrounded quantity difference.
            double razlika = Vrijednost.uDouble(r["ZATECENO_STVARNO_STANJE"]) - Vrijednost.uDouble(r["PRIJASNJE_STANJE"]);
            r["RAZLIKA"] = Konstante.zaokruzi(razlika, Konstante.BROJ_DECIMALA_KOLICINA);
            r["RAZLIKA_NABAVNE_CIJENE"] = Konstante.zaokruzi(razlika * Vrijednost.uDouble(r["CIJENA_NABAVNA_VP"]));
            // The sale-side difference multiplies by the price converted with
            // MaterijaliManager.saPdvom from the net price and the row's VAT rate.
            r["RAZLIKA_PRODAJNE_CIJENE"] = Konstante.zaokruzi(razlika * MaterijaliManager.saPdvom(Vrijednost.uDouble(r["CIJENA_PRODAJNA_VP"]), Vrijednost.uDouble(r["PDV_STOPA"])));
        }

        private void zbrojevi()
        {
            // The totals add up the values already stored in each row and do not recompute them,
            // so rows must pass through izracunajStavku first.
            labelZbroj.Text = "Stavki: " + stavke.Rows.Count + "     Razlika nabavno: " + Konstante.vratiStringSDvijeDecimale(stavke.Rows.Cast<DataRow>().Sum(r => Vrijednost.uDouble(r["RAZLIKA_NABAVNE_CIJENE"])), true)
                + "     Razlika prodajno s PDV-om: " + Konstante.vratiStringSDvijeDecimale(stavke.Rows.Cast<DataRow>().Sum(r => Vrijednost.uDouble(r["RAZLIKA_PRODAJNE_CIJENE"])), true);
        }

        /// <summary>
        /// Shows the warning and returns false for a finished inventory; every editing path calls
        /// this first.
        /// </summary>
        private bool mozeMijenjati()
        {
            if (inventura.Zavrsen)
                Konstante.porukaUpozorenja("Inventura je završena i ne može se mijenjati.");
            return !inventura.Zavrsen;
        }

        /// <summary>Dodaje artikl s prijašnjim stanjem skladišta i trenutnim cijenama; postojeću stavku samo izabere.</summary>
        private DataRow dodajStavku(string materijalId, double prijasnjeStanje, double zateceno)
        {
            // Duplicates are detected by article code. An existing row is returned unchanged, so
            // "all from stock" does not overwrite counts already entered.
            DataRow postojeca = stavke.Rows.Cast<DataRow>().FirstOrDefault(r => r["MATERIJAL_ID"].ToString() == materijalId);
            if (postojeca != null)
                return postojeca;
            Materijal m = new MaterijaliManager().vratiMaterijalKaoObjekt(materijalId, false);
            // An unknown article returns null. buttonDodaj then finds no grid row to focus, and
            // buttonSviSaStanja ignores the result.
            if (m == null)
                return null;
            DataRow r = stavke.NewRow();
            r["INVENTURA_ID"] = (int)inventura.Id;
            // The next ordinal is max + 1, not count + 1, so gaps left by removals do not create
            // duplicates. Example: rows 1, 2 and 4 give 5.
            r["REDNI_BROJ"] = stavke.Rows.Count == 0 ? 1 : stavke.Rows.Cast<DataRow>().Max(x => (int)Vrijednost.uLong(x["REDNI_BROJ"])) + 1;
            r["MATERIJAL_ID"] = m.MaterijalID;
            r["NAZIV"] = m.MaterijalOpis;
            r["JEDINICA_MJERE"] = m.JedinicaMjere;
            r["PRIJASNJE_STANJE"] = prijasnjeStanje;
            r["ZATECENO_STVARNO_STANJE"] = zateceno;
            // Prices are taken when the article is added and stored in the row; spremi writes
            // these stored prices and does not refresh them.
            r["CIJENA_NABAVNA_VP"] = cjenikManager.vratiTrenutnuNabavnuCijenu(m.MaterijalID);
            r["CIJENA_PRODAJNA_VP"] = cjenikManager.vratiCijenuBezPdva(m.MaterijalID);
            r["PDV_STOPA"] = m.StupanjPDV;
            izracunajStavku(r);
            stavke.Rows.Add(r);
            izmijenjeno = true;
            return r;
        }

        private void buttonDodaj_Click(object sender, EventArgs e)
        {
            if (!mozeMijenjati())
                return;
            FormMaterijali formMaterijali = new FormMaterijali();
            // Posrednik.materijal carries the picker's selection; a null value after OK adds
            // nothing.
            if (formMaterijali.ShowDialog() != DialogResult.OK || Posrednik.materijal == null)
                return;
            string id = Posrednik.materijal.MaterijalID;
            // Previous stock comes from the default warehouse, and actual quantity starts at 0 for
            // the user to type in.
            DataRow r = dodajStavku(id, stanjeSkladistaManager.vratiBrojStanjaSkladista(id, PodaciOTvrtci.DEFAULT_SKLADISTE, false), 0);
            zbrojevi();
            // Finds the grid row bound to the new or existing data row and focuses its actual
            // quantity cell, so the count can be typed straight away.
            foreach (DataGridViewRow red in dataGridViewStavke.Rows)
                if (((DataRowView)red.DataBoundItem).Row == r)
                    dataGridViewStavke.CurrentCell = red.Cells["ZATECENO_STVARNO_STANJE"];
        }

        /// <summary>Dodaje sve artikle s količinom na skladištu; zatečeno stanje počinje od prijašnjeg.</summary>
        private void buttonSviSaStanja_Click(object sender, EventArgs e)
        {
            if (!mozeMijenjati())
                return;
            // The wait cursor is restored in finally, even if a manager call throws.
            Cursor = Cursors.WaitCursor;
            try
            {
                // Actual quantity starts equal to previous stock, so rows the user never touches
                // show zero difference.
                foreach (StanjeSkladista s in stanjeSkladistaManager.vratiStanjaSkladistaRazlicitaOdNule())
                    dodajStavku(s.Sifra, s.BrojKomada, s.BrojKomada);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            zbrojevi();
        }

        private void buttonUkloni_Click(object sender, EventArgs e)
        {
            if (!mozeMijenjati())
                return;
            if (dataGridViewStavke.CurrentRow == null)
            {
                Konstante.porukaIzTabeleIzaberiteStavkuKojuZeliteIzbrisati();
                return;
            }
            ((DataRowView)dataGridViewStavke.CurrentRow.DataBoundItem).Row.Delete();
            // AcceptChanges removes the deleted row from the table. Otherwise the row would stay
            // in a Deleted state, and reading its fields in zbrojevi or spremi would throw.
            stavke.AcceptChanges();
            izmijenjeno = true;
            zbrojevi();
        }

        /// <summary>Upisuje inventuru iznova: zaglavlje s istim id-jem i brojem te sve stavke.</summary>
        private bool spremi()
        {
            if (!mozeMijenjati())
                return false;
            // Commits a cell still being edited so the value the user typed is included in the
            // save.
            dataGridViewStavke.EndEdit();
            inventura.datum = dateTimePickerDatum.Value;
            inventura.Naziv = textBoxNaziv.Text.Trim();
            inventura.Prisustvovali = textBoxPrisustvovali.Text.Trim();
            inventura.zaposleniId = Posrednik.defaultZaposleni.Id;
            // The stored inventory is deleted and the header reinserted with the same Id before
            // the rows are written. Rows removed in the grid therefore disappear from the database
            // as well.
            inventuraManager.izbrisiInventuru((int)inventura.Id);
            inventuraManager.unosInventure(inventura);
            foreach (DataRow r in stavke.Rows)
            {
                // Recomputed before writing so the stored differences always match the saved
                // quantities.
                izracunajStavku(r);
                inventuraManager.unosInventurePostavke(new InventuraPostavka
                {
                    InventuraId = inventura.Id,
                    RedniBroj = Vrijednost.uLong(r["REDNI_BROJ"]),
                    MaterijalId = r["MATERIJAL_ID"].ToString(),
                    PrijasnjeStanje = Vrijednost.uDouble(r["PRIJASNJE_STANJE"]),
                    ZatecenoStvarnoStanje = Vrijednost.uDouble(r["ZATECENO_STVARNO_STANJE"]),
                    RazlikaNabavneCijene = Vrijednost.uDouble(r["RAZLIKA_NABAVNE_CIJENE"]),
                    RazlikaProdajneCijene = Vrijednost.uDouble(r["RAZLIKA_PRODAJNE_CIJENE"]),
                    CijenaNabavnaVP = Vrijednost.uDouble(r["CIJENA_NABAVNA_VP"]),
                    CijenaProdajnaVP = Vrijednost.uDouble(r["CIJENA_PRODAJNA_VP"]),
                    PDVstopa = Vrijednost.uDouble(r["PDV_STOPA"])
                });
            }
            izmijenjeno = false;
            Konstante.porukaUnosUspjesan();
            return true;
        }

        /// <summary>
        /// Završava inventuru (samo jednom): sprema je, označi završenom i složi stanje skladišta,
        /// kojemu su popisane količine početak. Artikli sa stanja koji nisu popisani se brišu sa
        /// skladišta ili im se stanje postavi na 0, kako korisnik izabere.
        /// </summary>
        private void buttonZavrsi_Click(object sender, EventArgs e)
        {
            // A second finish is refused, because stock has already been rebuilt from this
            // inventory.
            if (inventura.Zavrsen)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("YouCanOnlySynchronizeYourWarehouseOnce"));
                return;
            }
            if (Konstante.porukaUpozorenjaYes_No(Konstante.GetTranslation("SynchronizationCanOnlyBeDoneOnceWithThatAllInventoryChangesWillBecomeCurrent")) != DialogResult.OK)
                return;
            // The unlisted codes are computed from the current table before saving. They are
            // nonzero stock items whose code appears in no row.
            HashSet<string> popisani = new HashSet<string>(stavke.Rows.Cast<DataRow>().Select(r => r["MATERIJAL_ID"].ToString()));
            List<string> nepopisani = stanjeSkladistaManager.vratiStanjaSkladistaRazlicitaOdNule().Select(s => s.Sifra).Where(s => !popisani.Contains(s)).ToList();
            // The zero-or-delete question is asked only when unlisted items exist; otherwise the
            // && operator short-circuits and ostaviSNulom is false.
            bool ostaviSNulom = nepopisani.Count > 0 && Konstante.porukaUpozorenjaYes_No(Konstante.GetTranslation(
                "WouldYouLikeToSetTheStatusOfItemsThatYouDidNotAddToTheInventoryAt0AndLeaveThemStoredInTheInventory")) == DialogResult.OK;
            // If spremi fails, which happens only for a finished inventory, the method stops
            // before anything is synchronized.
            if (!spremi())
                return;
            Cursor = Cursors.WaitCursor;
            try
            {
                // The inventory is marked synchronized in the database, then in memory, and stock
                // is rebuilt for the year of the inventory date in the default warehouse.
                inventuraManager.inventuraSinhronizirana((int)inventura.Id);
                inventura.Zavrsen = true;
                stanjeSkladistaManager.sloziStanjeSkladistaPremaRacunimaiPrimkamaInventuramaiOtpisima(inventura.datum.Year, PodaciOTvrtci.DEFAULT_SKLADISTE);
                // Runs after the rebuild and calls dodajIliOduzmiStanjeSkladista with quantity 0
                // for each unlisted code, only when the user chose to keep those items.
                if (ostaviSNulom)
                    foreach (string sifra in nepopisani)
                        stanjeSkladistaManager.dodajIliOduzmiStanjeSkladista(sifra, PodaciOTvrtci.DEFAULT_SKLADISTE, 0, false);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            // The grid is locked in place without reloading the form, matching what Load does for
            // an already finished inventory.
            dataGridViewStavke.ReadOnly = true;
            labelBroj.Text += "   (završena)";
            Konstante.porukaUpozorenja(Konstante.GetTranslation("MessageReconstructionSuccessfull"));
        }

        private void buttonIspis_Click(object sender, EventArgs e)
        {
            // Saves first only when there are unsaved edits; a failed save cancels printing.
            if (izmijenjeno && !spremi())
                return;
            // The print form receives the id and this form's manager and opens non-modally.
            new FormIspisInventure(inventura.Id, inventuraManager).Show();
        }

        private void FormInventuraSifrantNovi_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Offers to save only when there are unsaved edits on an unfinished inventory. Closing
            // always proceeds, because e.Cancel is never set.
            if (izmijenjeno && !inventura.Zavrsen
                && Konstante.porukaUpozorenjaYes_No(Konstante.GetTranslation("TheInventoryIsNotStoredInTheDatabaseDoYouWantToSaveInventoryNow")) == DialogResult.OK)
                spremi();
        }

        private void dataGridViewStavke_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Rows not backed by a DataRowView are skipped. EndEdit commits the edited cell to the
            // DataRow before the differences are recomputed from it.
            DataRowView red = dataGridViewStavke.Rows[e.RowIndex].DataBoundItem as DataRowView;
            if (red == null)
                return;
            red.EndEdit();
            izracunajStavku(red.Row);
            izmijenjeno = true;
            zbrojevi();
        }

        #region Designer
        private Label labelBroj, labelDatum, labelNaziv, labelPrisustvovali, labelZbroj;
        private DateTimePicker dateTimePickerDatum;
        private TextBox textBoxNaziv, textBoxPrisustvovali;
        private DataGridView dataGridViewStavke;
        private Button buttonDodaj, buttonSviSaStanja, buttonUkloni, buttonZavrsi;
        private UserControlButtonSave userControlButtonSave1;
        private UserControlButtonPrint userControlButtonPrint1;

        /// <summary>
        /// Builds the controls in code. The grid's ReadOnly set here is narrowed per column in
        /// Load, and Load and FormClosing are hooked at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.labelBroj = new Label { Name = "labelBroj", Location = new Point(12, 42), Size = new Size(300, 20), Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold) };
            this.labelDatum = new Label { Text = "Datum:", Location = new Point(320, 45), Size = new Size(50, 20) };
            this.dateTimePickerDatum = new DateTimePicker { Name = "dateTimePickerDatum", Format = DateTimePickerFormat.Short, Location = new Point(372, 42), Size = new Size(110, 20), TabIndex = 0 };
            this.labelNaziv = new Label { Text = "Naziv:", Location = new Point(12, 73), Size = new Size(50, 20) };
            this.textBoxNaziv = new TextBox { Name = "textBoxNaziv", Location = new Point(65, 70), Size = new Size(300, 20), MaxLength = 255, TabIndex = 1 };
            this.labelPrisustvovali = new Label { Text = "Prisustvovali:", Location = new Point(380, 73), Size = new Size(80, 20) };
            this.textBoxPrisustvovali = new TextBox { Name = "textBoxPrisustvovali", Location = new Point(462, 70), Size = new Size(426, 20), MaxLength = 255, TabIndex = 2 };
            this.textBoxNaziv.Click += new EventHandler(this.textBox_Click);
            this.textBoxPrisustvovali.Click += new EventHandler(this.textBox_Click);
            this.dataGridViewStavke = GridPomocnik.novi("dataGridViewStavke", 3);
            this.dataGridViewStavke.ReadOnly = false;
            this.dataGridViewStavke.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dataGridViewStavke.Location = new Point(12, 100);
            this.dataGridViewStavke.Size = new Size(976, 420);
            this.dataGridViewStavke.CellEndEdit += new DataGridViewCellEventHandler(this.dataGridViewStavke_CellEndEdit);
            this.labelZbroj = new Label { Name = "labelZbroj", Location = new Point(12, 527), Size = new Size(976, 20), Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold) };
            AnchorStyles dolje = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonDodaj = new Button { Name = "buttonDodaj", Text = "DODAJ ARTIKL", Location = new Point(12, 553), Size = new Size(130, 45), TabIndex = 4, Anchor = dolje };
            this.buttonDodaj.Click += new EventHandler(this.buttonDodaj_Click);
            this.buttonSviSaStanja = new Button { Name = "buttonSviSaStanja", Text = "SVI ARTIKLI SA STANJA", Location = new Point(148, 553), Size = new Size(160, 45), TabIndex = 5, Anchor = dolje };
            this.buttonSviSaStanja.Click += new EventHandler(this.buttonSviSaStanja_Click);
            this.buttonUkloni = new Button { Name = "buttonUkloni", Text = "UKLONI STAVKU", Location = new Point(314, 553), Size = new Size(130, 45), TabIndex = 6, Anchor = dolje };
            this.buttonUkloni.Click += new EventHandler(this.buttonUkloni_Click);
            this.buttonZavrsi = new Button { Name = "buttonZavrsi", Text = "ZAVRŠI I USKLADI SKLADIŠTE", Location = new Point(560, 553), Size = new Size(230, 45), TabIndex = 7, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.buttonZavrsi.Click += new EventHandler(this.buttonZavrsi_Click);
            this.userControlButtonSave1 = new UserControlButtonSave { Name = "userControlButtonSave1", Location = new Point(800, 553), TabIndex = 8, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.userControlButtonPrint1 = new UserControlButtonPrint { Name = "userControlButtonPrint1", Location = new Point(898, 553), TabIndex = 9, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.ClientSize = new Size(1000, 610);
            this.Controls.AddRange(new Control[] { this.labelBroj, this.labelDatum, this.dateTimePickerDatum, this.labelNaziv, this.textBoxNaziv, this.labelPrisustvovali,
                this.textBoxPrisustvovali, this.dataGridViewStavke, this.labelZbroj, this.buttonDodaj, this.buttonSviSaStanja, this.buttonUkloni, this.buttonZavrsi,
                this.userControlButtonSave1, this.userControlButtonPrint1 });
            this.Name = "FormInventuraSifrantNovi";
            this.Text = "INVENTURA";
            this.Load += new EventHandler(this.FormInventuraSifrantNovi_Load);
            this.FormClosing += new FormClosingEventHandler(this.FormInventuraSifrantNovi_FormClosing);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
