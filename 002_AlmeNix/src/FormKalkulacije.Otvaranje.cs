/*
 * Enters and posts documents of one kind (vrsta) for one year. The constructor binds the header
 * controls through KalkulacijeZaglavlje. Load asks for the year when none is given, fills the
 * lookup tables and the documents, and moves to the last one. The change of the id box, raised
 * when the navigator moves, loads that document's lines and totals, and the add button fills the
 * header of a new document. Save recalculates and stores the header, books the inventory entry and
 * marks the document synced. idKalkulacije and primkaSinhroniziranaSaSkladistem are shared between
 * these steps.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Standardni unos primke-kalkulacije: stanje dokumenta, konstruktor, učitavanje, novi dokument i
    /// usklađivanje (disketa) koje knjiži cijene, stanje skladišta i knjigu popisa.
    /// </summary>
    public partial class FormKalkulacije
    {
        /// <summary>
        /// vrsta is the title and the NAZIV of an unsynced document. A synced document's NAZIV is
        /// vrsta plus Konstante.SINKRONIZIRANO.
        /// </summary>
        private string vrsta;
        /// <summary>
        /// This starts as the current year and is replaced in Load by god or by the entered year.
        /// </summary>
        private int godina = DateTime.Now.Year;
        /// <summary>
        /// The value -1 makes Load ask for the year.
        /// </summary>
        private int god;
        /// <summary>
        /// This stays -1 until a document is shown, and save does nothing while it is negative.
        /// </summary>
        private long idKalkulacije = -1;
        private Materijal m;
        /// <summary>
        /// It decides whether save asks for confirmation. It is false for a new document and read
        /// from PrimkaManager for a loaded one.
        /// </summary>
        private bool primkaSinhroniziranaSaSkladistem;
        /// <summary>
        /// This is read from the incoming or the outgoing warehouse box, depending on the document
        /// kind.
        /// </summary>
        private int izabranoSkladiste = PodaciOTvrtci.DEFAULT_SKLADISTE;
        private double brojPovratnihNaknada;
        /// <summary>
        /// This is the amount that save books into the inventory book, after
        /// izracunajUkupneCijene() has run.
        /// </summary>
        private double sveukupnoProdajniSPDV_om;
        private bool upisivanjeNovih;
        /// <summary>
        /// It is cleared after a document loads and after a successful save.
        /// </summary>
        private bool dodaneIliIzmjenjeneNekeStavke;
        private int pozicija = 1;
        private readonly List<string> zaObracunTecaja = new List<string> { "NABAVNA_JED_BEZ_RABATA", "NABAVNA_UK_BEZ_RABATA", "NABAVNA_JEDINICNO_BEZ_ZAVISNIH", "NABAVNA_UKUPNO_BEZ_ZAVISNIH", "NABAVNA_JEDINICNO", "NABAVNA_UKUPNO" };
        /// <summary>
        /// These are the detail columns whose cells must hold numbers; errorCell is the message for
        /// a cell that does not.
        /// </summary>
        private readonly List<string> stupciKojiMorajuSadrzavatiBrojeveValidacija = new List<string> { "KOL", "NABAVNA_JED_BEZ_RABATA", "NABAVNA_UK_BEZ_RABATA", "RABAT",
            "NABAVNA_JEDINICNO_BEZ_ZAVISNIH", "NABAVNA_UKUPNO_BEZ_ZAVISNIH", "ZAVISNI_TROSKOVI", "NABAVNA_JEDINICNO", "NABAVNA_UKUPNO", "MARZA", "BP_JEDINICNO", "BP_UKUPNO",
            "PDV", "PRODAJNA_JEDINICNO", "PRODAJNA_UKUPNO", "STOPA_PDVA", "BROJ_ETIKETA_ZA_ISPISATI" };

        // Oznaka greške ćelije s neispravnim brojem i automatsko spremanje (interval u sekundama).
        private Point cellInError = new Point(-2, -2);
        private ToolTip errorTooltip;
        private readonly string errorCell = Konstante.GetTranslation("MessageInCurrentFieldYouMustEnterNumber");
        private System.Timers.Timer myTimer;
        /// <summary>
        /// The flag is volatile because System.Timers.Timer raises Elapsed on a thread-pool thread.
        /// </summary>
        private volatile bool timerElapsed;
        private const int interval = 300;

        private FormMaterijali formMaterijali;
        private FormMaterijali formMaterijaliPoSifri;
        private readonly MaterijaliManager materijaliManager = new MaterijaliManager();
        private readonly StanjeSkladistaManager ssm = new StanjeSkladistaManager();
        private readonly CjenikMaterijalaManager cjenikMaterijala = new CjenikMaterijalaManager();
        private readonly KnjigaPopisaManager knjigaPopisaManager = new KnjigaPopisaManager();
        private readonly NormativiManager normativiManager = new NormativiManager();
        private readonly RadoviManager radoviManager = new RadoviManager();
        private readonly PrimkaManager pm = new PrimkaManager();

        /// <param name="vrsta">vrsta dokumenta (Konstante.primkaVrsta...)</param>
        /// <param name="god">godina dokumenata; -1 pita korisnika</param>
        public FormKalkulacije(string vrsta, int god = -1)
        {
            this.vrsta = vrsta;
            this.god = god;
            InitializeComponent();
            labelHeader.Text = vrsta;
            Text = vrsta;
            formMaterijali = new FormMaterijali();
            // Brisanje dokumenta vodi bindingNavigatorDeleteItem_Click (s potvrdom i vraćanjem stanja), ne navigator sam.
            pRIMKA_KALKULACIJABindingNavigator.DeleteItem = null;
            // The lambda lets the header helper read the current idKalkulacije each time, not the
            // -1 it held at construction.
            KalkulacijeZaglavlje.povezi(this, groupBox1, bindingNavigatorAddNewItem, bindingNavigatorAddNewItem1, pRIMKA_KALKULACIJE_DETALJIBindingSource, pRIMKA_KALKULACIJE_DETALJIDataGridView,
                () => idKalkulacije);
            // Each combo box is paired with the text box that holds the chosen id.
            KalkulacijeZaglavlje.poveziIzbor(Tuple.Create(comboBoxDobavljaci, dOBAVLJAČTextBox), Tuple.Create(comboBoxPrimio, pRIMIOTextBox),
                Tuple.Create(comboBoxKalkulirao, kALKULIRAOTextBox), Tuple.Create(comboBoxOdobrio, oDOBRIOTextBox),
                Tuple.Create(u_sKLADISTEComboBox, u_SKLADISTETextBox), Tuple.Create(sa_sKLADISTEComboBox1, sA_SKLADISTATextBox));
        }

        private void FormKalkulacije_Load(object sender, EventArgs e)
        {
            checkBoxPreracunavajIzTegliU_KG.Visible = PodaciOTvrtci.ugostiteljstvo;
            // A cancel or an entry outside 1000–9999 closes the window; for example, "25" fails.
            // The warning shows only when OK was pressed with bad input.
            if (god == -1)
            {
                FormUnosPodatka f = new FormUnosPodatka(Konstante.GetTranslation("Year") + ": ", DateTime.Now.Year.ToString(), false, false);
                if (f.ShowDialog() != DialogResult.OK || !int.TryParse(f.podatak, out godina) || godina < 1000 || godina > 9999)
                {
                    if (f.DialogResult == DialogResult.OK)
                        Konstante.porukaUpozorenja(Konstante.GetTranslation("TheYearMustBeA4DigitNumber"));
                    // Close is queued with BeginInvoke, so it runs after Load has returned.
                    BeginInvoke(new MethodInvoker(Close));
                    return;
                }
            }
            else
            {
                godina = god;
            }
            // Novi dokument dobiva zadano skladište, pa polja skladišta nikad nisu prazna.
            almeNixBazaDataSet.PRIMKA_KALKULACIJA.Columns["U_SKLADISTE"].DefaultValue = PodaciOTvrtci.DEFAULT_SKLADISTE;
            almeNixBazaDataSet.PRIMKA_KALKULACIJA.Columns["SA_SKLADISTA"].DefaultValue = PodaciOTvrtci.DEFAULT_SKLADISTE;
            sKLADISTETableAdapter1.Fill(almeNixBazaDataSetSkladiste.SKLADISTE);
            sKLADISTETableAdapter.Fill(almeNixBazaDataSet.SKLADISTE);
            dOBAVLJACITableAdapter.Fill(almeNixBazaDataSet.DOBAVLJACI);
            mATERIJALITableAdapter.Fill(almeNixBazaDataSet.MATERIJALI);
            zAPOSLENITableAdapter2.Fill(almeNixBazaDataSet4.ZAPOSLENI);
            zAPOSLENITableAdapter1.Fill(almeNixBazaDataSet3.ZAPOSLENI);
            zAPOSLENITableAdapter.Fill(almeNixBazaDataSet2.ZAPOSLENI);
            // Both names of the kind are passed, so the year's synced and unsynced documents are
            // both listed.
            pRIMKA_KALKULACIJATableAdapter.Fill(almeNixBazaDataSet.PRIMKA_KALKULACIJA, godina, vrsta, vrsta + Konstante.SINKRONIZIRANO, -1);
            // Showing the last document changes the id box, and that change loads its lines.
            pRIMKA_KALKULACIJABindingSource.MoveLast();
            startLogging();
        }

        /// <summary>
        /// Novi dokument: sljedeći id, redni broj vrste u godini, današnji datumi i zadani zaposleni.
        /// </summary>
        private void bindingNavigatorAddNewItem_Click(object sender, EventArgs e)
        {
            // A new document counts as unsynced, so its first save asks for confirmation.
            primkaSinhroniziranaSaSkladistem = false;
            iD_KALKULACIJETextBox.Text = pm.vratiSljedeciId().ToString();
            gODINATextBox.Text = godina.ToString();
            bROJTextBox.Text = pm.vratiSljedeciRedniBrojPrimkeUTekucojGodini(godina, vrsta).ToString();
            nAZIVTextBox.Text = vrsta;
            dATUM_DOSTAVNICEDateTimePicker.Value = DateTime.Now.AddDays(-1);
            // The day keeps today's month and day in the chosen year, limited to that month's
            // length. For example, day 29 in a February of 28 days gives 28.
            dATUM_PRIJEMADateTimePicker.Value = new DateTime(godina, DateTime.Now.Month, Math.Min(DateTime.Now.Day, DateTime.DaysInMonth(godina, DateTime.Now.Month)));
            brojPovratnihNaknada = 0;
        }

        /// <summary>
        /// Drugi dokument na navigatoru: učitavaju se njegove stavke, skladište i zaposleni, i računaju ukupni iznosi.
        /// </summary>
        private void iD_KALKULACIJETextBox_TextChanged(object sender, EventArgs e)
        {
            // The box is empty when the navigator has no document, so there is nothing to load.
            if (string.IsNullOrEmpty(iD_KALKULACIJETextBox.Text))
                return;
            Cursor = Cursors.WaitCursor;
            idKalkulacije = Convert.ToInt64(iD_KALKULACIJETextBox.Text);
            primkaSinhroniziranaSaSkladistem = pm.primkaJeSinhronizirana(idKalkulacije);
            // Incoming kinds (receipt, opening state, commission) use the destination warehouse
            // and other kinds use the source warehouse. An empty box falls back to the default
            // warehouse.
            bool ulaz = vrsta == Konstante.primkaVrstaPrimka || vrsta == Konstante.primkaVrstaPrimkaPocetnoStanje || vrsta == Konstante.primkaVrstaPrimkaKomisija;
            TextBox skladiste = ulaz ? u_SKLADISTETextBox : sA_SKLADISTATextBox;
            if (skladiste.Text == string.Empty)
                skladiste.Text = PodaciOTvrtci.DEFAULT_SKLADISTE.ToString();
            izabranoSkladiste = Convert.ToInt32(skladiste.Text);
            loadDetalji();
            // Empty employee fields get the default employee when one is set, and an empty
            // supplier becomes "1".
            foreach (TextBox t in new[] { pRIMIOTextBox, kALKULIRAOTextBox, oDOBRIOTextBox })
            {
                if (t.Text == string.Empty && Posrednik.defaultZaposleni != null)
                    t.Text = Posrednik.defaultZaposleni.Id.ToString();
            }
            if (dOBAVLJAČTextBox.Text == string.Empty)
                dOBAVLJAČTextBox.Text = "1";
            izracunajUkupneCijene();
            // The flag is reset after loading, so the values just loaded do not count as changes.
            dodaneIliIzmjenjeneNekeStavke = false;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Disketa: sprema zaglavlje, upisuje cijene i stanje skladišta sa stavkama (kod već usklađene primke
        /// samo razliku), zaduženje knjige popisa po prodajnoj vrijednosti i označava primku usklađenom.
        /// </summary>
        private void pRIMKA_KALKULACIJABindingNavigatorSaveItem_Click(object sender, EventArgs e)
        {
            if (idKalkulacije < 0)
                return;
            // Only an unsynced document asks for confirmation, and cancelling stores nothing. A
            // synced one saves again without asking.
            if (!primkaSinhroniziranaSaSkladistem && Konstante.porukaUpozorenjaYes_No(
                    Konstante.GetTranslation("SynchronizationCanOnlyBeDoneOnceWithThatAllInventoryChangesWillBecomeCurrent"), true, "DA", "NE") != DialogResult.OK)
                return;
            Cursor = Cursors.WaitCursor;
            try
            {
                // Totals are recalculated first, so the amount booked below matches the current
                // lines.
                izracunajUkupneCijene();
                toolStripButton1_Click(sender, e);
                // The suffix marks the document synced, and the Fill in Load still lists it under
                // that name.
                nAZIVTextBox.Text = vrsta + Konstante.SINKRONIZIRANO;
                // Validate and EndEdit push pending control edits into the dataset row before
                // Update writes it.
                Validate();
                KalkulacijeZaglavlje.zapisi(groupBox1);
                pRIMKA_KALKULACIJABindingSource.EndEdit();
                pRIMKA_KALKULACIJATableAdapter.Update(almeNixBazaDataSet.PRIMKA_KALKULACIJA);
                // The book entry is described by number, year and kind, and its amount is the
                // selling total with VAT.
                knjigaPopisaManager.upisiIliIzmjeniZaduzenje_Primke(dATUM_PRIJEMADateTimePicker.Value,
                    knjigaPopisaManager.vratiOpisKnjizenjaPrimka(Convert.ToInt32(bROJTextBox.Text), Convert.ToInt32(gODINATextBox.Text), vrsta), sveukupnoProdajniSPDV_om);
                primkaSinhroniziranaSaSkladistem = true;
                dodaneIliIzmjenjeneNekeStavke = false;
                Konstante.porukaUpozorenja(Konstante.GetTranslation("SuccessfullyStored"));
            }
            catch (Exception ex)
            {
                // On failure the error is logged with the document id and shown, and both flags
                // keep their earlier values.
                Konstante.loggerAlmeNix.Error("FormKalkulacije usklađivanje primke " + idKalkulacije, ex);
                Konstante.porukaUpozorenja(Konstante.GetTranslation("ThereWasAnErrorWhileSavingTheReceipt") + " " + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
    }
}
