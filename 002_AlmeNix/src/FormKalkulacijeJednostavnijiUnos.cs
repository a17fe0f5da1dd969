/*
 * Drives a WinForms screen for stock documents: a header table of documents filtered by year and
 * kind (vrsta), with their item rows in a grid. Load resolves the year, fills the lookup tables
 * and the header table, then moves to the last document. Each change of the id text box reloads
 * the sync status, locks or unlocks controls, loads the items and recomputes the totals. Row
 * helpers derive one price cell from others. upisiNoveCijene and
 * dodajNaSkladistePopraviStanjePrimke write prices and stock; when useCommands is set they append
 * SQL strings to the shared commands list, and the stock posting uses the warehouse chosen in
 * izabranoSkladiste.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using AlmeNix.Pretporez;
using AlmeNix.Properties;
using System.Linq;

namespace AlmeNix
{
    public partial class FormKalkulacijeJednostavnijiUnos : FormParent
    {
        /// <summary>
        /// Load sets up buttons and column lists, resolves godina, fills the data, positions on the
        /// last document and applies saved column visibility. loading is set to false only as the
        /// final step, after every fill and the column setup are done.
        /// </summary>
        private void FormKalkulacije_Load(object sender, EventArgs e)
        {
            // Admin-only extras; the mass label is also shown, and given its caption, when
            // DEFAULT_SKLADISTE is 0 or 1.
            if (Posrednik.adminUlogiran)
            {
                if ((vrsta == Konstante.primkaVrstaPrimka || vrsta == Konstante.primkaVrstaPrimkaPocetnoStanje || vrsta == Konstante.primkaVrstaPrimkaKomisija))
                {
                    toolStripButtonPreuzmiMedjuskladisnicu.Visible = true;
                }
                if (vrsta == Konstante.primkaVrstaMedjuskladisnica)
                {
                    toolStripButtonPosaljiMedjuskladisnicu.Visible = true;
                }
                if (PodaciOTvrtci.DEFAULT_SKLADISTE == 0 || PodaciOTvrtci.DEFAULT_SKLADISTE == 1)
                {
                    labelUkupnaMasa.Visible = true;
                    labelUkupnaMasa.Text = "Ukupna masa(kg): ";
                }
            }
            // For every user, the Primka, PrimkaPocetnoStanje and PrimkaKomisija kinds get the
            // take-over button, and Medjuskladisnica gets the send button.
            if ((vrsta == Konstante.primkaVrstaPrimka || vrsta == Konstante.primkaVrstaPrimkaPocetnoStanje || vrsta == Konstante.primkaVrstaPrimkaKomisija))
            {
                toolStripButtonPreuzmiMedjuskladisnicu.Visible = true;
            }
            if (vrsta == Konstante.primkaVrstaMedjuskladisnica)
            {
                toolStripButtonPosaljiMedjuskladisnicu.Visible = true;
            }

            // These columns are never hidden; the checklist loop near the end of Load skips them,
            // so they never appear in the checklist.
            stupciKojiSeNeMoguSakriti.Add("ID_KALKULACIJE");
            stupciKojiSeNeMoguSakriti.Add("ID");
            stupciKojiSeNeMoguSakriti.Add("JEDINICNA_MJERA");
            stupciKojiSeNeMoguSakriti.Add("KOLICINA");

            // Grid columns registered in the list of columns whose cells must hold numbers.
            stupciKojiMorajuSadrzavatiBrojeveValidacija.Add("KOLICINA");
            stupciKojiMorajuSadrzavatiBrojeveValidacija.Add("NABAVNA_JEDINICNO_BEZ_ZAVISNIH");
            stupciKojiMorajuSadrzavatiBrojeveValidacija.Add("NABAVNA_UK_BEZ_RABATA_BEZ_ZAVISNIH");
            stupciKojiMorajuSadrzavatiBrojeveValidacija.Add("NABAVNA_JED_BEZ_RABATA");
            stupciKojiMorajuSadrzavatiBrojeveValidacija.Add("NABAVNA_UK_BEZ_RABATA");
            stupciKojiMorajuSadrzavatiBrojeveValidacija.Add("RABAT");
            stupciKojiMorajuSadrzavatiBrojeveValidacija.Add("NABAVNA_JED_PORABAT");
            stupciKojiMorajuSadrzavatiBrojeveValidacija.Add("NABAVNA_JED_PORABAT");
            stupciKojiMorajuSadrzavatiBrojeveValidacija.Add("PORABAT");
            stupciKojiMorajuSadrzavatiBrojeveValidacija.Add("NABAVNA_JEDINICNO");
            stupciKojiMorajuSadrzavatiBrojeveValidacija.Add("NABAVNA_UKUPNO");
            stupciKojiMorajuSadrzavatiBrojeveValidacija.Add("MARZA");
            stupciKojiMorajuSadrzavatiBrojeveValidacija.Add("BP_JEDINICNO");
            stupciKojiMorajuSadrzavatiBrojeveValidacija.Add("BP_UKUPNO");
            stupciKojiMorajuSadrzavatiBrojeveValidacija.Add("PDV");
            stupciKojiMorajuSadrzavatiBrojeveValidacija.Add("PRODAJNA_JEDINICNO");
            stupciKojiMorajuSadrzavatiBrojeveValidacija.Add("PRODAJNA_UKUPNO");
            stupciKojiMorajuSadrzavatiBrojeveValidacija.Add("STOPA_PDVA");

            // Only the six purchase price columns go into zaObracunTecaja; margin, retail and VAT
            // columns are not added.
            zaObracunTecaja.Add("NABAVNA_JEDINICNO_BEZ_ZAVISNIH");
            zaObracunTecaja.Add("NABAVNA_UK_BEZ_RABATA_BEZ_ZAVISNIH");
            zaObracunTecaja.Add("NABAVNA_JED_BEZ_RABATA");
            zaObracunTecaja.Add("NABAVNA_UK_BEZ_RABATA");
            zaObracunTecaja.Add("NABAVNA_JEDINICNO");
            zaObracunTecaja.Add("NABAVNA_UKUPNO");

            // The checkbox is shown only when PodaciOTvrtci.ugostiteljstvo is set.
            if (PodaciOTvrtci.ugostiteljstvo)
            {
                checkBoxPreracunavajIzTegliU_KG.Visible = true;
            }
            else
            {
                checkBoxPreracunavajIzTegliU_KG.Visible = false;
            }
            // god == -1 means no year was passed in, so the user is asked, with the current year
            // prefilled. On cancel, BeginInvoke defers Close until after Load, so the rest of Load
            // still runs with godina unchanged.
            if (god == -1)
            {
                FormUnosPodatka f = new FormUnosPodatka(Konstante.GetTranslation("Year") + ": ", DateTime.Now.Year.ToString(), false, false);

                if (f.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // Text that is not a whole number, such as "abc" or an empty entry, throws
                        // here. The user is then warned and the form is disposed.
                        godina = Convert.ToInt32(f.podatak);
                    }
                    catch (Exception)
                    {
                        Konstante.porukaUpozorenja(Konstante.GetTranslation("InaccurateValuesInSomeFields"));
                        // Load stops once the form is disposed, so the steps below do not run.
                        this.Dispose();
                        return;
                    }
                }
                else
                {
                    this.BeginInvoke(new System.Windows.Forms.MethodInvoker(Close));
                }
            }
            else
            {
                godina = god;
            }
            // Lookup tables for the warehouses, the suppliers and three separate employee datasets
            // are filled before the header rows are read.
            this.sKLADISTETableAdapter1.Fill(this.almeNixBazaDataSetSkladiste.SKLADISTE);
            this.sKLADISTETableAdapter.Fill(this.almeNixBazaDataSet.SKLADISTE);
            this.dOBAVLJACITableAdapter.Fill(this.almeNixBazaDataSet.DOBAVLJACI);
            this.zAPOSLENITableAdapter2.Fill(this.almeNixBazaDataSet4.ZAPOSLENI);
            this.zAPOSLENITableAdapter1.Fill(this.almeNixBazaDataSet3.ZAPOSLENI);
            this.zAPOSLENITableAdapter.Fill(this.almeNixBazaDataSet2.ZAPOSLENI);

            // Clearing first means only rows from this query remain. The query gets the year,
            // vrsta, vrsta with Konstante.SINKRONIZIRANO appended, and idKalkulacijeForEdit cast
            // to int.
            this.almeNixBazaDataSet.PRIMKA_KALKULACIJA.Clear();
            pRIMKA_KALKULACIJATableAdapter.Fill(almeNixBazaDataSet.PRIMKA_KALKULACIJA, godina, vrsta, vrsta + Konstante.SINKRONIZIRANO, (int)idKalkulacijeForEdit);
            // Clicking MoveLast positions the form on the newest document of the period, which
            // OnLoaded then reports to the user.
            pRIMKA_KALKULACIJABindingNavigator.MoveLastItem.PerformClick();
            startLogging();

            // With samoDodavanjeNovih set, all four navigation buttons are hidden, so only the
            // other navigator items such as add stay visible.
            if (samoDodavanjeNovih)
            {
                bindingNavigatorMoveFirstItem.Visible = false;
                bindingNavigatorMoveLastItem.Visible = false;
                bindingNavigatorMoveNextItem.Visible = false;
                bindingNavigatorMovePreviousItem.Visible = false;
            }

            // For each hideable column, visibility comes from the saved list for
            // PRIMKA_KALKULACIJE_DETALJI, and the checklist item is checked to match. Checklist
            // order therefore follows grid column order, without the fixed columns.
            checkedListBoxPrikazaniStupci.Items.Clear();
            List<string> prikazaniStupci = DataManager.vratiVidljiveStupce("PRIMKA_KALKULACIJE_DETALJI");
            foreach (DataGridViewColumn col in pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns)
            {
                if (!stupciKojiSeNeMoguSakriti.Contains(col.Name))
                {
                    col.Visible = prikazaniStupci.Contains(col.Name);
                    checkedListBoxPrikazaniStupci.Items.Add(col.HeaderText, col.Visible);
                }
            }
            // Two admin-only buttons.
            if (Posrednik.adminUlogiran)
            {
                buttonSveSaStanjaSkladista.Visible = true;
                buttonIzvozObjekataUXMLzaIntrastat.Visible = true;
            }
            loading = false;
        }

        /// <summary>
        /// Subscribing after base.OnLoad makes OnLoaded run at the first idle moment after Load has
        /// finished, once the form is up.
        /// </summary>
        protected override void OnLoad(EventArgs args)
        {
            base.OnLoad(args);
            Application.Idle += OnLoaded;
        }

        /// <summary>
        /// It unsubscribes at once, so these warnings appear only on the first idle. For kinds
        /// other than Primka, PocetnoStanje, Komisija and Proizvodnja, the user is told to enter
        /// negative quantities, and the labels switch to partner and dispatch wording, chosen by
        /// jezikHrvatski.
        /// </summary>
        private void OnLoaded(object sender, EventArgs args)
        {
            Application.Idle -= OnLoaded;
            // A non-empty id box means the header fill found a document; otherwise the user is
            // told to add one.
            if (iD_KALKULACIJETextBox.Text != string.Empty)
            {
                string porukica = string.Format(Konstante.GetTranslation("TheLastDocumentTypeFromTheSelectedPeriodIsDisplayed"), vrsta, vrsta);
                Konstante.porukaUpozorenja(porukica);
            }
            else
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("ThereAreNoCreatedDocumentsInTheSelectedPeriod") + "  " + Konstante.GetTranslation("DocumentOfType") + " " + vrsta + " "
                                                                                                           + Konstante.GetTranslation("PressTheAddNewDocumentButton"));
            }
            if (vrsta != Konstante.primkaVrstaPrimka && vrsta != Konstante.primkaVrstaPrimkaPocetnoStanje && vrsta != Konstante.primkaVrstaPrimkaKomisija && vrsta != Konstante.primkaVrstaProizvodnja)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("EnterTheNegativeValuesInOrderToExitTheGoodsFromTheWarehouse"));
                labelDobavljacPartner.Text = "PARTNER:";
                labelPrimio.Text = PodaciOTvrtci.jezikHrvatski ? "ODPREMIO:" : "ODPREMIL:";
                labelDatumPrijema.Text = PodaciOTvrtci.jezikHrvatski ? "DATUM OTPREME:" : "DATUM ODPREME:";

            }
        }

        /// <summary>
        /// A new document starts as not synced, and add and backward navigation are disabled. The
        /// header is prefilled with the next id, the year, the next ordinal for this year and kind,
        /// and vrsta as its name. Setting the id text fires iD_KALKULACIJETextBox_TextChanged for
        /// the new id.
        /// </summary>
        private void bindingNavigatorAddNewItem_Click(object sender, EventArgs e)
        {
            primkaSinhroniziranaSaSkladistem = false;
            bindingNavigatorAddNewItem.Enabled = false;
            bindingNavigatorMoveFirstItem.Enabled = false;
            bindingNavigatorMovePreviousItem.Enabled = false;

            iD_KALKULACIJETextBox.Text = pm.vratiSljedeciId().ToString();
            nABAVNI_PDV_0CheckBox.Checked = nabavniPDV_0;

            gODINATextBox.Text = godina.ToString();

            bROJTextBox.Text = pm.vratiSljedeciRedniBrojPrimkeUTekucojGodini(godina, vrsta).ToString();
            nAZIVTextBox.Text = vrsta;

            // The delivery note date defaults to one day earlier; opening on the 10th at 14:00
            // gives the 9th at 14:00.
            dATUM_DOSTAVNICEDateTimePicker.Value = System.DateTime.Now.AddDays(-1);

            dATUM_PRIJEMADateTimePicker.Value = System.DateTime.Now;

            brojPovratnihNaknada = 0;
        }

        /// <summary>
        /// Reads the sync status for idKalkulacije and locks the grid, navigator and groupBox1 when
        /// it is synced. Each later block only switches controls on or overrides earlier settings,
        /// so the order matters: the admin block wins over the sync lock, and the sort mode is
        /// applied last.
        /// </summary>
        private void omoguciIliNeomoguciPoljaOvisnoOStatusuSinhronizacije()
        {
            primkaSinhroniziranaSaSkladistem = prma.primkaJeSinhronizirana(idKalkulacije);

            bindingNavigator1.Enabled = !primkaSinhroniziranaSaSkladistem;
            foreach (DataGridViewColumn col in pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns)
            {
                col.ReadOnly = primkaSinhroniziranaSaSkladistem;
            }
            // The label count column stays editable even on a synced document, so labels can still
            // be set for printing.
            pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns["BROJ_ETIKETA_ZA_ISPISATI"].ReadOnly = false;

            foreach (var item in groupBox1.Controls)
            {
                ((Control)item).Enabled = !primkaSinhroniziranaSaSkladistem;
            }
            // The explicit list after this step re-enables the print buttons, the note field, the
            // employee combos and both warehouse combos whatever the sync state.
            toolStripButton2.Enabled = !primkaSinhroniziranaSaSkladistem;
            dOSTAVNICA_BROJTextBox.Enabled = true;
            pRIMKA_KALKULACIJABindingNavigator.Enabled = true;
            buttonReport.Enabled = true;
            buttonIspisEtiketa.Enabled = true;
            buttonIspisSaZavisnim.Enabled = true;
            buttonEtikete1.Enabled = true;
            buttonEtikete2.Enabled = true;
            buttonEtikete3.Enabled = true;
            button3.Enabled = true;
            nAPOMENATextBox.Enabled = true;
            comboBoxPrimio.Enabled = true;
            comboBoxKalkulirao.Enabled = true;
            comboBoxOdobrio.Enabled = true;
            u_sKLADISTEComboBox.Enabled = true;
            sa_sKLADISTEComboBox1.Enabled = true;
            // A stored target warehouse locks its combo. If it is empty, inbound kinds default to
            // DEFAULT_SKLADISTE; for example, 3 fills the box with "3", selects 3 and sets
            // izabranoSkladiste to 3.
            if (u_SKLADISTETextBox.Text != string.Empty)
            {
                u_sKLADISTEComboBox.Enabled = false;
            }
            else
            {
                if (vrsta == Konstante.primkaVrstaPrimka || vrsta == Konstante.primkaVrstaPrimkaPocetnoStanje || vrsta == Konstante.primkaVrstaPrimkaKomisija || vrsta == Konstante.primkaVrstaProizvodnja)
                {
                    u_SKLADISTETextBox.Text = PodaciOTvrtci.DEFAULT_SKLADISTE.ToString();
                    u_sKLADISTEComboBox.SelectedValue = PodaciOTvrtci.DEFAULT_SKLADISTE;
                    izabranoSkladiste = Convert.ToInt32(u_SKLADISTETextBox.Text); // initto selected warehouse on opening!
                }
            }

            // For the remaining kinds, an empty source warehouse is defaulted to DEFAULT_SKLADISTE
            // in the same way.
            if (sA_SKLADISTATextBox.Text != string.Empty)
            {
                sa_sKLADISTEComboBox1.Enabled = false;
            }
            else
            {

                if (vrsta == Konstante.primkaVrstaPrimka || vrsta == Konstante.primkaVrstaPrimkaPocetnoStanje || vrsta == Konstante.primkaVrstaPrimkaKomisija || vrsta == Konstante.primkaVrstaProizvodnja)
                {
                }
                else
                {
                    sA_SKLADISTATextBox.Text = PodaciOTvrtci.DEFAULT_SKLADISTE.ToString();
                    sa_sKLADISTEComboBox1.SelectedValue = PodaciOTvrtci.DEFAULT_SKLADISTE;
                    izabranoSkladiste = Convert.ToInt32(sA_SKLADISTATextBox.Text); // initto selected warehouse on opening!
                }
            }
            // izabranoSkladiste is the warehouse whose stock dodajNaSkladistePopraviStanjePrimke
            // changes: the target for inbound kinds and the source for the rest. A box with
            // non-numeric text makes Convert.ToInt32 throw here.
            if (vrsta == Konstante.primkaVrstaPrimka || vrsta == Konstante.primkaVrstaPrimkaPocetnoStanje || vrsta == Konstante.primkaVrstaPrimkaKomisija || vrsta == Konstante.primkaVrstaProizvodnja) //ide stanje na skladiste
            {
                izabranoSkladiste = Convert.ToInt32(u_SKLADISTETextBox.Text);
            }
            else //ide stanje sa skladista
            {
                izabranoSkladiste = Convert.ToInt32(sA_SKLADISTATextBox.Text);
            }

            // In the Belri/Lor shop setup, an unsynced document keeps both warehouse combos
            // editable.
            if (PodaciOTvrtci.BelriLorProdavaonica() && !primkaSinhroniziranaSaSkladistem) //samo ako primka nije sinhronizirana
            {
                u_sKLADISTEComboBox.Enabled = true;
                sa_sKLADISTEComboBox1.Enabled = true;
            }
            // On an unsynced document, the warehouse on the other side from izabranoSkladiste is
            // always editable: the source for inbound kinds, the target for the rest.
            if (!primkaSinhroniziranaSaSkladistem)
            {
                if (vrsta == Konstante.primkaVrstaPrimka || vrsta == Konstante.primkaVrstaPrimkaPocetnoStanje || vrsta == Konstante.primkaVrstaPrimkaKomisija || vrsta == Konstante.primkaVrstaProizvodnja)
                {
                    sa_sKLADISTEComboBox1.Enabled = true;
                }
                else
                {
                    u_sKLADISTEComboBox.Enabled = true;
                }
            }
            // In the Jalretor shop setup, toolStripButton2 stays enabled even on synced documents.
            if (PodaciOTvrtci.JalretorProdavaonica())
            {
                toolStripButton2.Enabled = true;
            }

            // Admins get both combos; dozvoliPromjenuCiljnogSkladista unlocks only the target
            // combo. The second admin block then unlocks the navigator, the grid, every column and
            // groupBox1, whatever the sync state.
            if (Posrednik.adminUlogiran)
            {
                u_sKLADISTEComboBox.Enabled = true;
                sa_sKLADISTEComboBox1.Enabled = true;
            }

            if (dozvoliPromjenuCiljnogSkladista)
            {
                u_sKLADISTEComboBox.Enabled = true;
            }
            if (Posrednik.adminUlogiran)
            {
                bindingNavigator1.Enabled = true;
                toolStripButton2.Enabled = true;
                pRIMKA_KALKULACIJE_DETALJIDataGridView.ReadOnly = false;
                foreach (DataGridViewColumn col in pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns)
                {
                    col.ReadOnly = false;
                }
                foreach (var item in groupBox1.Controls)
                {
                    ((Control)item).Enabled = true;
                }
            }

            toolStripButtonPretporez.Enabled = true;

            // Synced documents allow sorting by column header; editable ones are NotSortable, so
            // clicking a header does not reorder rows while they are being edited.
            if (primkaSinhroniziranaSaSkladistem)
            {
                foreach (DataGridViewColumn col in pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns)
                {
                    col.SortMode = DataGridViewColumnSortMode.Automatic;
                }
            }
            else
            {
                foreach (DataGridViewColumn col in pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns)
                {
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
        }

        /// <summary>
        /// Runs on every change of the id text, from navigation or from add. The previous id is
        /// kept in stariIdKalkulacije; empty text leaves idKalkulacije unchanged, and the rest
        /// still runs for it. Totals are recomputed only after the items are loaded.
        /// </summary>
        private void iD_KALKULACIJETextBox_TextChanged(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            stariIdKalkulacije = idKalkulacije;
            if (!string.IsNullOrEmpty(iD_KALKULACIJETextBox.Text))
            {
                // Non-numeric text makes Convert.ToInt64 throw.
                idKalkulacije = Convert.ToInt64(iD_KALKULACIJETextBox.Text);
            }
            omoguciIliNeomoguciPoljaOvisnoOStatusuSinhronizacije();


            this.loadDetalji();

            // For each of the three employee fields, a stored id selects its combo entry. An empty
            // field gets Posrednik.defaultZaposleni.Id in both the combo and the text box, so a
            // new document is prefilled.
            if (pRIMIOTextBox.Text != string.Empty)
            {
                comboBoxPrimio.SelectedValue = pRIMIOTextBox.Text;
            }
            else
            {
                comboBoxPrimio.SelectedValue = Posrednik.defaultZaposleni.Id;
                pRIMIOTextBox.Text = Posrednik.defaultZaposleni.Id.ToString();
            }
            if (kALKULIRAOTextBox.Text != string.Empty)
            {
                comboBoxKalkulirao.SelectedValue = kALKULIRAOTextBox.Text;
            }
            else
            {
                comboBoxKalkulirao.SelectedValue = Posrednik.defaultZaposleni.Id;
                kALKULIRAOTextBox.Text = Posrednik.defaultZaposleni.Id.ToString();
            }
            if (oDOBRIOTextBox.Text != string.Empty)
            {
                comboBoxOdobrio.SelectedValue = oDOBRIOTextBox.Text;
            }
            else
            {
                comboBoxOdobrio.SelectedValue = Posrednik.defaultZaposleni.Id;
                oDOBRIOTextBox.Text = Posrednik.defaultZaposleni.Id.ToString();
            }

            // An empty supplier, or one that cannot convert to long (for example "x"), falls back
            // to supplier 1 in both the combo and the text box.
            if (dOBAVLJAČTextBox.Text != string.Empty)
            {
                try
                {
                    comboBoxDobavljaci.SelectedValue = Convert.ToInt64(dOBAVLJAČTextBox.Text);
                }
                catch (Exception)
                {
                    comboBoxDobavljaci.SelectedValue = 1;
                    dOBAVLJAČTextBox.Text = "1";
                }
            }
            else
            {
                comboBoxDobavljaci.SelectedValue = 1;
                dOBAVLJAČTextBox.Text = "1";
            }
            izracunajUkupneCijene();
            izracunajUkupnuMasuZaIntrastat();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// For each grid row with a usable material id, it records the purchase price, checks for a
        /// change in retail price, and updates norm prices and the net retail price. The progress
        /// window advances once per row and sits 60 px above its default spot. The norm-price
        /// commands and those from the final unosCijene call, which always gets true, are added to
        /// commands whatever useCommands is. If any norm price changed, the user is told at the end
        /// to restart.
        /// </summary>
        private void upisiNoveCijene()
        {
            bool novaNabavnaCijenaJePromjenila = false;
            FormPorukaCekanja cekaj = new FormPorukaCekanja();
            cekaj.velicinaKoraka(1);
            cekaj.poruka(Konstante.GetTranslation("MessageProcessInProgressPleaseWait"));
            cekaj.maksimalniPeriod(pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows.Count);
            cekaj.Location = new System.Drawing.Point(cekaj.Location.X, cekaj.Location.Y - 60);

            cekaj.Show();
            ZapisnikOPromjeniCijeneManager zpc = new ZapisnikOPromjeniCijeneManager();
            for (int i = 0; i < pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows.Count; i++)
            {
                cekaj.napraviKorak();
                DataGridViewRow row = pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows[i];

                // A null id, such as in the grid's empty new row, is skipped before ToString; "-1"
                // and empty ids are skipped too.
                if (row.Cells["ID_MATERIJALA"].Value == null)
                {
                    continue;
                }
                string id_materijala = row.Cells["ID_MATERIJALA"].Value.ToString();
                if (id_materijala == "-1" || id_materijala == string.Empty)
                { continue; }

                double nabavnaJedinicna = Convert.ToDouble(row.Cells["NABAVNA_JEDINICNO"].Value); //nabavna J_CIJENA iz primke

                //upisivanje u tablicu CIJENE_MATERIJALA
                double kolicina = Convert.ToDouble(row.Cells["KOLICINA"].Value);
                if (useCommands)
                {
                    string[] comandsToAdd = cjenikMaterijala.unosNabavneCijeneCijene(id_materijala, dATUM_PRIJEMADateTimePicker.Value, nabavnaJedinicna, kolicina, ssm, true);
                    foreach (string command in comandsToAdd)
                    {
                        if (!string.IsNullOrEmpty(command))
                        {
                            commands.Add(command);
                        }
                    }
                }
                else
                {
                    cjenikMaterijala.unosNabavneCijeneCijene(id_materijala, dATUM_PRIJEMADateTimePicker.Value, nabavnaJedinicna, kolicina, ssm, false);
                }

                double bpJedinicno = Convert.ToDouble(row.Cells["BP_JEDINICNO"].Value);
                // Stock is counted in DEFAULT_SKLADISTE, not in izabranoSkladiste. Only with
                // non-zero stock is the rounded net price compared with the current one.
                double stanje = ssm.vratiBrojStanjaSkladista(row.Cells["ID_MATERIJALA"].Value.ToString(), PodaciOTvrtci.DEFAULT_SKLADISTE, false);
                if (stanje != 0)
                {
                    double trenutnaCijena = cjenikMaterijala.vratiCijenuBezPdva(id_materijala);
                    // stanje postoji i ako cijene nisu iste provjera ovdje
                    if (Konstante.zaokruzi(bpJedinicno) != Konstante.zaokruzi(trenutnaCijena))
                    {
                        if (PodaciOTvrtci.vodiZapisnikeOPromjeniCijena)
                        {
                            if (!PodaciOTvrtci.ugostiteljstvo || normativiManager.provjeriDaLiJeMaterijalPodTrgovackimNormativom(id_materijala))
                            {
                                //upis u zapisnik o promjeni cijena ako ide u obzir po stanju i promjenama cijena

                                Materijal m = materijaliManager.vratiMaterijalKaoObjekt(id_materijala, false);
                                string[] commandsForKP = null;
                                if (useCommands)
                                {
                                    // The new gross price is net plus VAT: a net price of 10 at a
                                    // rate of 25 gives 10 + 10*25/100 = 12.5. In the command path,
                                    // the id and ordinal of the record are then copied from zpc
                                    // into currentKPId and currentKPRedniBroj.
                                    zpc.unosZapisnika(m, m.CijenaSPDV, bpJedinicno + bpJedinicno * m.StupanjPDV / 100, out commandsForKP, Convert.ToInt64(iD_KALKULACIJETextBox.Text), true);
                                    foreach (string command in commandsForKP)
                                    {
                                        if (!string.IsNullOrEmpty(command))
                                        {
                                            commands.Add(command);
                                        }
                                    }
                                    currentKPId = zpc.currentId;
                                    currentKPRedniBroj = zpc.currentRedniBroj;
                                }
                                else
                                {
                                    zpc.unosZapisnika(m, m.CijenaSPDV, bpJedinicno + bpJedinicno * m.StupanjPDV / 100, out commandsForKP, Convert.ToInt64(iD_KALKULACIJETextBox.Text), false);
                                }

                                if (PodaciOTvrtci.ugostiteljstvo)
                                {
                                    // Norm price = gross price, plus one per-unit packaging fee
                                    // for the receipt date when the material has
                                    // NaknadaZaAmbalazu; with the numbers above, that is 12.5 +
                                    // fee.
                                    commands.Add(normativiManager.azurirajCijenuNormativaCommand(id_materijala, bpJedinicno + bpJedinicno * m.StupanjPDV / 100 + (m.NaknadaZaAmbalazu ? Konstante.povratnaNaknadaPojedinacno(dATUM_PRIJEMADateTimePicker.Value) : 0)));
                                    novaNabavnaCijenaJePromjenila = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With zero stock no change record is written. For catering, a material under
                    // a trade norm still gets its norm price updated, but no restart warning is
                    // raised.
                    if (PodaciOTvrtci.vodiZapisnikeOPromjeniCijena && PodaciOTvrtci.ugostiteljstvo && normativiManager.provjeriDaLiJeMaterijalPodTrgovackimNormativom(id_materijala))
                    {
                        Materijal m = materijaliManager.vratiMaterijalKaoObjekt(id_materijala, false);
                        commands.Add(normativiManager.azurirajCijenuNormativaCommand(id_materijala, bpJedinicno + bpJedinicno * m.StupanjPDV / 100 + (m.NaknadaZaAmbalazu ? Konstante.povratnaNaknadaPojedinacno(dATUM_PRIJEMADateTimePicker.Value) : 0)));
                    }
                }
                // samo BPJedinicno se upisuje u CIJENE_MATERIJALA
                string[] commands1 = null;
                cjenikMaterijala.unosCijene(row.Cells["ID_MATERIJALA"].Value.ToString(), dATUM_PRIJEMADateTimePicker.Value, bpJedinicno, out commands1, true);
                foreach (string command in commands1)
                {
                    if (!string.IsNullOrEmpty(command))
                    {
                        commands.Add(command);
                    }
                }
            }
            cekaj.Dispose();

            if (novaNabavnaCijenaJePromjenila)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("YouHaveChangedThePriceOfAMerchandiseToRefreshThePricesOnTheButtonsRestartTheProgram"));
            }
        }

        /// <summary>
        /// Adds each detail row's KOLICINA to izabranoSkladiste through ssm, stepping the progress
        /// window once per row. With useCommands, a material id seen for the first time keeps the
        /// command returned by ssm. A repeated id gets an UPDATE that adds its quantity to
        /// BROJ_KOMADA instead, with the decimal comma turned into a point and single quotes in the
        /// id doubled. For example, rows of A with 2 and then 3 give ssm's command for 2 and then
        /// an update adding 3.
        /// </summary>
        private void dodajNaSkladistePopraviStanjePrimke()
        {
            FormPorukaCekanja cekaj = new FormPorukaCekanja();
            cekaj.velicinaKoraka(1);
            cekaj.poruka(Konstante.GetTranslation("MessageProcessInProgressPleaseWait"));
            cekaj.maksimalniPeriod(almeNixBazaDataSet.PRIMKA_KALKULACIJE_DETALJI.Rows.Count);
            cekaj.Show();
            //prolazenje po svima stavkama primke u DataSetu i unosenje u stanje skladista svaki materijal posebno

            string idMaterijala;
            double kolicina;
            HashSet<string> dodaniIdMaterijalaUSkladiste = new HashSet<string>();
            // DataTable.Rows still holds rows marked Deleted until the changes are accepted, so
            // the loop meets them, and reading their fields throws.
            for (int i = 0; i < almeNixBazaDataSet.PRIMKA_KALKULACIJE_DETALJI.Rows.Count; i++)
            {
                cekaj.napraviKorak();
                // A row deleted on the form is skipped. Any other row whose id or quantity cannot
                // be read or converted stops the synchronization, and the caller reports it.
                try
                {
                    idMaterijala = almeNixBazaDataSet.PRIMKA_KALKULACIJE_DETALJI.Rows[i]["ID_MATERIJALA"].ToString();
                    kolicina = Convert.ToDouble(almeNixBazaDataSet.PRIMKA_KALKULACIJE_DETALJI.Rows[i]["KOLICINA"].ToString());
                    string command0 = this.ssm.dodajIliOduzmiStanjeSkladista(idMaterijala, izabranoSkladiste, kolicina, useCommands);
                    //sync = 0 kad se nesto update-a
                    if (useCommands)
                    {
                        if (dodaniIdMaterijalaUSkladiste.Contains(idMaterijala))
                        {
                            command0 = @"update STANJE_SKLADISTA set SYNC_WITH_SERVER=0,  BROJ_KOMADA = BROJ_KOMADA + " + kolicina.ToString().Replace(',', '.') + @" where SIFRA = '" + idMaterijala.Replace("'", "''") + "' and SKLADISTE = " + izabranoSkladiste;
                        }

                        if (!string.IsNullOrEmpty(command0))
                        {
                            commands.Add(command0);
                        }
                    }
                    // The id is recorded only after its row was handled without error.
                    dodaniIdMaterijalaUSkladiste.Add(idMaterijala);
                }
                catch (Exception)
                {
                    if (almeNixBazaDataSet.PRIMKA_KALKULACIJE_DETALJI.Rows[i].RowState != System.Data.DataRowState.Deleted)
                        throw;
                }
            }
            cekaj.Dispose();
        }

        /// <summary>
        /// BP_JEDINICNO = NABAVNA_JEDINICNO × (1 + MARZA/100); 80 with a margin of 25 gives 100.
        /// Nothing changes unless both values are non-null.
        /// </summary>
        private void izracunajBruttoProdajnuPojedinacno(System.Windows.Forms.DataGridViewRow row)
        {
            if (row.Cells["MARZA"] != null && row.Cells["NABAVNA_JEDINICNO"] != null && row.Cells["MARZA"].Value != null && row.Cells["NABAVNA_JEDINICNO"].Value != null)
            {
                row.Cells["BP_JEDINICNO"].Value = Convert.ToDouble(row.Cells["NABAVNA_JEDINICNO"].Value) + Convert.ToDouble(row.Cells["NABAVNA_JEDINICNO"].Value) * (Convert.ToDouble(row.Cells["MARZA"].Value) / 100);
            }
        }

        /// <summary>
        /// The inverse of the margin formula: MARZA = (BP_JEDINICNO / NABAVNA_JEDINICNO − 1) × 100,
        /// so 100 over 80 gives 25. A zero purchase price with a positive BP gives +∞, stored as
        /// Double.MaxValue; a negative BP stores Double.MinValue; 0/0 gives NaN, stored as 0.
        /// </summary>
        private void izracunajMarzu(System.Windows.Forms.DataGridViewRow row)
        {
            if (row.Cells["BP_JEDINICNO"] != null && row.Cells["NABAVNA_JEDINICNO"] != null && row.Cells["BP_JEDINICNO"].Value != null && row.Cells["NABAVNA_JEDINICNO"].Value != null)
            {
                Double novaVrijednost = (Convert.ToDouble(row.Cells["BP_JEDINICNO"].Value) / Convert.ToDouble(row.Cells["NABAVNA_JEDINICNO"].Value) - 1) * 100;
                if (Double.IsInfinity(novaVrijednost))
                {
                    if (Double.IsPositiveInfinity(novaVrijednost))
                    {
                        row.Cells["MARZA"].Value = Double.MaxValue;
                    }
                    else
                    {
                        row.Cells["MARZA"].Value = Double.MinValue;
                    }
                }
                else if (Double.IsNaN(novaVrijednost))
                {
                    row.Cells["MARZA"].Value = 0;
                }
                else
                {
                    row.Cells["MARZA"].Value = novaVrijednost;
                }
            }
        }

        /// <summary>
        /// Despite its name, this derives NABAVNA_JEDINICNO = NABAVNA_UKUPNO / KOLICINA; 150 over 3
        /// gives 50. A zero quantity stores Double.MaxValue or Double.MinValue by the sign of the
        /// total, and 0/0 stores 0.
        /// </summary>
        private void izracunajNabavnuUkupno(System.Windows.Forms.DataGridViewRow row)
        {
            if (row.Cells["KOLICINA"] != null && row.Cells["NABAVNA_UKUPNO"] != null && row.Cells["KOLICINA"].Value != null && row.Cells["NABAVNA_UKUPNO"].Value != null)
            {
                Double novaVrijednost = Convert.ToDouble(row.Cells["NABAVNA_UKUPNO"].Value) / Convert.ToDouble(row.Cells["KOLICINA"].Value);
                if (Double.IsNaN(novaVrijednost))
                {
                    row.Cells["NABAVNA_JEDINICNO"].Value = 0;
                }
                else if (Double.IsInfinity(novaVrijednost))
                {
                    if (Double.IsPositiveInfinity(novaVrijednost))
                    {
                        row.Cells["NABAVNA_JEDINICNO"].Value = Double.MaxValue;
                    }
                    else
                    {
                        row.Cells["NABAVNA_JEDINICNO"].Value = Double.MinValue;
                    }
                }
                else
                {
                    row.Cells["NABAVNA_JEDINICNO"].Value = novaVrijednost;
                }
            }
        }

        /// <summary>
        /// BP_UKUPNO = BP_JEDINICNO × KOLICINA; 12.5 × 4 gives 50.
        /// </summary>
        private void izracunajBruttoProdajnuUkupno(System.Windows.Forms.DataGridViewRow row)
        {
            if (row.Cells["KOLICINA"] != null && row.Cells["BP_JEDINICNO"] != null && row.Cells["KOLICINA"].Value != null && row.Cells["BP_JEDINICNO"].Value != null)
            {
                row.Cells["BP_UKUPNO"].Value = Convert.ToDouble(row.Cells["BP_JEDINICNO"].Value) * Convert.ToDouble(row.Cells["KOLICINA"].Value);
            }
        }

        /// <summary>
        /// Backs the net price out of the gross PRODAJNA_JEDINICNO: one per-unit packaging fee for
        /// the receipt date is subtracted when the material carries it, then the result is divided
        /// by 1 plus the VAT rate. The guard checks KOLICINA and BP_JEDINICNO, not
        /// PRODAJNA_JEDINICNO, and a null object converts to 0 here.
        /// </summary>
        private void izracunajBruttoProdajnuPojedinacnoIzProdajnePojedinacneSPdvom(System.Windows.Forms.DataGridViewRow row)
        {
            if (row.Cells["KOLICINA"] != null && row.Cells["BP_JEDINICNO"] != null && row.Cells["KOLICINA"].Value != null && row.Cells["BP_JEDINICNO"].Value != null)
            {
                m = materijaliManager.vratiMaterijalKaoObjekt(row.Cells["ID_MATERIJALA"].Value.ToString(), false);
                double porez = m.StupanjPDV / 100;
                if (m.NaknadaZaAmbalazu)
                {
                    row.Cells["BP_JEDINICNO"].Value = (Convert.ToDouble(row.Cells["PRODAJNA_JEDINICNO"].Value) - Konstante.povratnaNaknadaPojedinacno(dATUM_PRIJEMADateTimePicker.Value)) / (porez + 1);
                }
                else
                {
                    row.Cells["BP_JEDINICNO"].Value = (Convert.ToDouble(row.Cells["PRODAJNA_JEDINICNO"].Value) / (porez + 1));
                }
            }
        }

        /// <summary>
        /// The helper totals run first; profit is then read from the retail and purchase total
        /// boxes, and text that cannot convert leaves it at 0. The packaging fee count is the sum
        /// of KOLICINA over rows whose material has a fee; rows of 6 and 4 give 10, times the
        /// per-unit fee for the receipt date.
        /// </summary>
        private void izracunajUkupneCijene()
        {
            izracunajSveukupno();
            izracunajUkupnoProdajna();
            izracunajProdajniPdv();
            double ukupnaNabavnaBezNaknadeIPDV = izracunajUkupnoNabavna();

            Porezi porezi;
            double ukPdv = izracunajNabavniPdv(out porezi);

            double zarada = 0;
            try
            {
                zarada = Konstante.zaokruzi(Convert.ToDouble(uKUPNO_PRODAJNATextBox.Text) - Convert.ToDouble(uKUPNO_NABAVNATextBox.Text));
            }
            catch (Exception) { }

            zARADATextBox.Text = zarada.ToString();

            //tu je racunaj skupno nabavno sa nabavnim pdvom
            textBoxSvekupnoNabavna.Text = Konstante.vratiStringSDvijeDecimale(ukupnaNabavnaBezNaknadeIPDV + ukPdv, false);

            //izracunavanje da li ima naknada za ambalazu
            brojPovratnihNaknada = 0;
            for (int i = 0; i < pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows.Count; i++)
            {
                DataGridViewRow row = pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows[i];

                // Rows without a material id are skipped, and a null quantity converts to 0.
                if (row.Cells["ID_MATERIJALA"].Value != null && materijaliManager.provjeriNaknadu(row.Cells["ID_MATERIJALA"].Value.ToString()))
                {
                    brojPovratnihNaknada = brojPovratnihNaknada + Convert.ToDouble(row.Cells["KOLICINA"].Value);
                }
            }
            double ukupnaNaknadaAmbalaze = brojPovratnihNaknada * Konstante.povratnaNaknadaPojedinacno(dATUM_PRIJEMADateTimePicker.Value);

            // With no fee-bearing items, the box shows a plain "0" instead of a two-decimal
            // string.
            if (brojPovratnihNaknada != 0)
            {
                oSTALOTextBox.Text = Konstante.vratiStringSDvijeDecimale(ukupnaNaknadaAmbalaze, false);
            }
            else
            {
                oSTALOTextBox.Text = "0";
            }
            textBoxNabavnaSNaknadom.Text = Konstante.vratiStringSDvijeDecimale(ukupnaNabavnaBezNaknadeIPDV + ukupnaNaknadaAmbalaze, false);
            textBoxNabavniPDVSNaknadom.Text = Konstante.vratiStringSDvijeDecimale(ukPdv, false);
            textBoxNabavnaSveukupnoSPDViSNaknadom.Text = Konstante.vratiStringSDvijeDecimale(ukupnaNabavnaBezNaknadeIPDV + ukPdv + ukupnaNaknadaAmbalaze, false);

            // The input VAT entry is written only for unsynced documents, so reloading a synced
            // one leaves its stored entry alone. The amount passed is purchase + VAT + packaging
            // fees, together with the fee total and the per-rate breakdown from
            // izracunajNabavniPdv.
            if (!primkaSinhroniziranaSaSkladistem)
            {
                PretporezManager prepM = new PretporezManager();
                prepM.unosPretporez(idKalkulacije, (decimal)(ukupnaNabavnaBezNaknadeIPDV + ukPdv + ukupnaNaknadaAmbalaze), (decimal)ukupnaNaknadaAmbalaze, porezi);
            }
        }
    }
}
