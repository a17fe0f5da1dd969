/*
 * Saves the entry form's document, posts it to stock, and produces prints, labels and exchange
 * files from the same grid and dataset. A plain save pushes the header and then the items through
 * their table adapters. Synchronization first gathers the price, stock and inventory-book
 * statements into commands and runs them together. Only after that succeeds does it mark the
 * header name with Konstante.SINKRONIZIRANO and save. Reversal copies a stored document with
 * negated amounts. Transfer import and the stock fill add rows straight to the item DataTable with
 * upisivanjeNovih set. The Intrastat export writes one XML element for each item row whose item is
 * found.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace AlmeNix
{
    /// <summary>
    /// Jednostavniji unos primke: spremanje, usklađivanje sa skladištem, ispisi, etikete, storno,
    /// preuzimanje međuskladišnice i izvoz za Intrastat.
    /// </summary>
    public partial class FormKalkulacijeJednostavnijiUnos
    {
        #region Spremanje i usklađivanje
        private void spremiZaglavljeIStavke()
        {
            // Validate pushes the focused control's pending edit into its binding before the
            // sources end editing.
            Validate();
            // The header group is written before EndEdit, so its values are part of this update.
            KalkulacijeZaglavlje.zapisi(groupBox1);
            pRIMKA_KALKULACIJABindingSource.EndEdit();
            // The header is updated first, then the items that refer to it through ID_KALKULACIJE.
            pRIMKA_KALKULACIJATableAdapter.Update(almeNixBazaDataSet.PRIMKA_KALKULACIJA);
            pRIMKA_KALKULACIJE_DETALJIBindingSource.EndEdit();
            pRIMKA_KALKULACIJE_DETALJITableAdapter.Update(almeNixBazaDataSet.PRIMKA_KALKULACIJE_DETALJI);
        }

        /// <summary>Ulazni dokument mora imati skladište u koje se prima, izlazni skladište s kojeg se izdaje.</summary>
        private bool skladisteIzabrano()
        {
            // Incoming kinds check the receiving field and all others the source field; only
            // emptiness is tested.
            if (ulazniDokument ? u_SKLADISTETextBox.Text == string.Empty : sA_SKLADISTATextBox.Text == string.Empty)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation(ulazniDokument ? "BeforeSavingYouMustChooseTheValueToTheWarehouse" : "BeforeSavingYouMustChooseTheValueFromTheWarehouse"));
                return false;
            }
            return true;
        }

        /// <summary>Spremanje zaglavlja i stavki bez knjiženja skladišta, cjenika i knjige popisa.</summary>
        private void toolStripButtonSpremiPrimkubezslaganjaskladistaiUnosacijene_Click(object sender, EventArgs e)
        {
            // Does nothing without a document or a chosen warehouse.
            if (idKalkulacije < 0 || !skladisteIzabrano())
                return;
            Cursor = Cursors.WaitCursor;
            try
            {
                // Totals are recomputed first, so the header total fields are current when they
                // are saved.
                izracunajUkupneCijene();
                spremiZaglavljeIStavke();
                dodaneIliIzmjenjeneNekeStavke = false;
                // A null sender means the call came from code (the items save button, closing, or
                // syncing an already synchronized document), and it suppresses the success
                // message. Errors are still shown.
                if (sender != null)
                    Konstante.porukaUpozorenja(Konstante.GetTranslation("TheDocumentHasBeenSuccessfullyStoredWhenYouAreDoneTypingClickOnTheFloppyToSynchronizeTheWarehouse"));
            }
            catch (Exception ex)
            {
                Konstante.loggerAlmeNix.Error("Spremanje primke " + idKalkulacije, ex);
                Konstante.porukaUpozorenja(Konstante.GetTranslation("ThereWasAnErrorWhileSavingTheReceipt") + " " + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>Disketa na navigatoru stavki: sprema dokument bez usklađivanja.</summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            toolStripButtonSpremiPrimkubezslaganjaskladistaiUnosacijene_Click(null, e);
        }

        /// <summary>
        /// Usklađivanje (disketa na navigatoru dokumenata), jednom po dokumentu: nove cijene u cjenik i zapisnici o
        /// promjeni cijene, količine na skladište i zaduženje knjige popisa po prodajnoj vrijednosti idu u jednu
        /// transakciju; zatim se dokument sprema s oznakom usklađenosti i zaključava.
        /// </summary>
        private void pRIMKA_KALKULACIJABindingNavigatorSaveItem_Click(object sender, EventArgs e)
        {
            if (idKalkulacije < 0 || !skladisteIzabrano())
                return;
            // An already synchronized document is not posted again; it is only saved after the
            // notice.
            if (primkaSinhroniziranaSaSkladistem)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("TheDocumentHasAlreadyBeenSynchronizedWithTheWarehouseAndItIsPossibleTo") + " "
                    + Konstante.GetTranslation("SuccessfullyStored").ToLower());
                toolStripButtonSpremiPrimkubezslaganjaskladistaiUnosacijene_Click(null, e);
                return;
            }
            // Any answer other than OK cancels the synchronization.
            if (Konstante.porukaUpozorenjaYes_No(Konstante.GetTranslation("SynchronizationCanOnlyBeDoneOnceWithThatAllInventoryChangesWillBecomeCurrent"), true, "DA", "NE") != DialogResult.OK)
                return;
            Cursor = Cursors.WaitCursor;
            try
            {
                // Pending grid edits are committed and totals recomputed before any statement is
                // built from the grid.
                Validate();
                pRIMKA_KALKULACIJE_DETALJIBindingSource.EndEdit();
                izracunajUkupneCijene();
                // A new command list and a reset posting id ensure that nothing from an earlier
                // failed attempt is reused.
                commands = new List<string>();
                currentKPId = currentKPRedniBroj = -1;
                upisiNoveCijene();
                dodajNaSkladistePopraviStanjePrimke();
                string knjizenje;
                // The posting uses the document date, a description built from number, year and
                // kind, and the selling total without the new-entry row. It gets the next id and
                // ordinal after currentKPId when the earlier steps set one, and -1 otherwise. Its
                // statement comes back in knjizenje.
                knjigaPopisaManager.upisiIliIzmjeniZaduzenje_PrimkeCommand(dATUM_PRIJEMADateTimePicker.Value,
                    knjigaPopisaManager.vratiOpisKnjizenjaPrimka(Convert.ToInt32(bROJTextBox.Text), Convert.ToInt32(gODINATextBox.Text), vrsta),
                    zbroj("PRODAJNA_UKUPNO", true), out knjizenje, currentKPId != -1 ? currentKPId + 1 : -1, currentKPId != -1 ? currentKPRedniBroj + 1 : -1);
                commands.Add(knjizenje);
                // A negative result shows a message and returns before the name is marked and the
                // document saved, so the stored header does not carry the sync mark.
                if (DataManager.ExecuteNonQuery(Konstante.connString, commands.ToArray(), true) < 0)
                {
                    Konstante.porukaUpozorenja(Konstante.GetTranslation("TheDocumentIsNotStoredInTheDatabase"));
                    return;
                }
                // The suffix is set before saving, so the stored header carries the mark. The
                // reload in stornoDokumenta queries both vrsta and vrsta plus the suffix.
                nAZIVTextBox.Text = vrsta + Konstante.SINKRONIZIRANO;
                spremiZaglavljeIStavke();
                dodaneIliIzmjenjeneNekeStavke = false;
                omoguciIliNeomoguciPoljaOvisnoOStatusuSinhronizacije();
                Konstante.porukaUpozorenja(Konstante.GetTranslation("SuccessfullyStored"));
            }
            catch (Exception ex)
            {
                Konstante.loggerAlmeNix.Error("Usklađivanje primke " + idKalkulacije, ex);
                Konstante.porukaUpozorenja(Konstante.GetTranslation("ThereWasAnErrorWhileSavingTheReceipt") + " " + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void FormKalkulacije_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer is stopped first, so it stops raising the save flag.
            if (myTimer != null)
                myTimer.Stop();
            // The form asks only when items changed and the document is not synchronized. An OK
            // answer saves without a success message, and closing goes on either way.
            if (dodaneIliIzmjenjeneNekeStavke && !primkaSinhroniziranaSaSkladistem
                && Konstante.porukaUpozorenjaYes_No(Konstante.GetTranslation("YouHaveAddedItemsOnReceiptDoYouWantToSaveReceiptAndItems"), true, "DA", "NE") == DialogResult.OK)
            {
                toolStripButtonSpremiPrimkubezslaganjaskladistaiUnosacijene_Click(null, e);
            }
        }
        #endregion

        #region Ispisi i etikete
        private void buttonReport_Click(object sender, EventArgs e)
        {
            // Opens only for a stored document; the id is cast to int for the report form.
            if (idKalkulacije >= 0)
                new FormIspisKalkulacije((int)idKalkulacije, vrsta) { TopMost = true }.Show();
        }

        private void buttonIspisSaZavisnim_Click(object sender, EventArgs e)
        {
            if (idKalkulacije >= 0)
                new FormIspisKalkulacijeEUR((int)idKalkulacije, vrsta) { TopMost = true }.Show();
        }

        private void button3_Click_2(object sender, EventArgs e)
        {
            new IspisUgostiteljstvo().ispisPrimke(idKalkulacije, null);
        }

        /// <summary>Artikli stavki za etikete: svaki onoliko puta koliko kaže broj etiketa stavke, ili jednom.</summary>
        private ArrayList artikliZaEtikete(bool poBrojuEtiketa)
        {
            ArrayList lista = new ArrayList();
            foreach (DataGridViewRow r in pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows)
            {
                // Rows without an item code are skipped.
                if (r.IsNewRow || r.Cells["ID_MATERIJALA"].Value == null)
                    continue;
                int broj = 1;
                // When asked, the count comes from BROJ_ETIKETA_ZA_ISPISATI, so 3 adds the item
                // three times. Empty or non-integer text gives 1, and 0 or a negative number adds
                // none.
                if (poBrojuEtiketa && !int.TryParse(Convert.ToString(r.Cells["BROJ_ETIKETA_ZA_ISPISATI"].Value), out broj))
                    broj = 1;
                // An item that is not found adds nothing.
                Materijal mat = materijaliManager.vratiMaterijalKaoObjekt(r.Cells["ID_MATERIJALA"].Value.ToString(), true);
                for (int j = 0; mat != null && j < broj; j++)
                    lista.Add(mat);
            }
            return lista;
        }

        private void ispisEtiketaOdPozicije(bool ispisBarkoda)
        {
            FormBrojEtiketa fbe = new FormBrojEtiketa();
            if (fbe.ShowDialog() != DialogResult.OK)
                return;
            // The chosen starting position is kept in pozicija.
            pozicija = fbe.pozicija();
            new FormPrintanjEtiketaMalih(pozicija, artikliZaEtikete(true), dATUM_PRIJEMADateTimePicker.Value, ispisBarkoda) { TopMost = true }.Show();
        }

        private void buttonIspisEtiketa_Click(object sender, EventArgs e)
        {
            ispisEtiketaOdPozicije(false);
        }

        private void buttonEtikete1_Click(object sender, EventArgs e)
        {
            ispisEtiketaOdPozicije(true);
        }

        /// <summary>Etikete za police: jedna po artiklu, s brojem dokumenta.</summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // Shelf labels are printed once per item whatever the count, and carry the text
            // "number/year".
            new FormPrintanjEtiketaMalih(1, artikliZaEtikete(false), true, true, bROJTextBox.Text + "/" + gODINATextBox.Text, dATUM_PRIJEMADateTimePicker.Value, false, false) { TopMost = true }.Show();
        }
        #endregion

        #region Storno, međuskladišnica, stanje skladišta, Intrastat
        /// <summary>
        /// Storno: novi dokument iste vrste s istim stavkama i suprotnim predznakom količina i iznosa; korisnik ga
        /// provjerava i usklađuje kao svaki drugi.
        /// </summary>
        private void stornoDokumenta()
        {
            // With no document, or an answer other than OK, nothing happens.
            if (idKalkulacije < 0 || Konstante.porukaUpozorenjaYes_No(Konstante.GetTranslation("DoYouWantToReverseThisDocument"), true, "DA", "NE") != DialogResult.OK)
                return;
            Primka p = pm.vratiPrimkuMedjuSkladisnicu(idKalkulacije);
            // Built before broj and godina are overwritten, so the mark names the original
            // document, as in "Storno B/G".
            p.oznakaDostavnice = "Storno " + p.broj + "/" + p.godina;
            p.idKalkulacije = pm.vratiSljedeciId();
            p.naziv = vrsta;
            p.godina = godina;
            p.broj = (int)pm.vratiSljedeciRedniBrojPrimkeUTekucojGodini(godina, vrsta);
            p.datumPrijema = p.datumDostavnice = DateTime.Now;
            // Header amounts change sign, while unit prices, rates and margins keep theirs.
            p.nabavnaUkupno = -p.nabavnaUkupno; p.nabavnaPDV = -p.nabavnaPDV; p.prodajnaukupno = -p.prodajnaukupno;
            p.prodajnaPDV = -p.prodajnaPDV; p.zarada = -p.zarada; p.sveukupno = -p.sveukupno; p.ostaloPovNak = -p.ostaloPovNak;
            p.transport = -p.transport; p.spedicija = -p.spedicija; p.carina = -p.carina; p.zavisniOstalo = -p.zavisniOstalo;
            // Each item moves to the new id, and its quantity and totals change sign: 5 units with
            // a total of 10.00 become -5 and -10.00, while the unit price of 2.00 stays.
            foreach (PrimkaStavka ps in p.stavke)
            {
                ps.idKalkulacije = p.idKalkulacije;
                ps.kolicina = -ps.kolicina;
                ps.nabavnaUkupnoBezZavisnih = -ps.nabavnaUkupnoBezZavisnih;
                ps.zavisniTroskovi = -ps.zavisniTroskovi;
                ps.nabavnaUkupno = -ps.nabavnaUkupno;
                ps.brutoProdajnaUkupno = -ps.brutoProdajnaUkupno;
                ps.PDV = -ps.PDV;
                ps.maloProdajnaukupno = -ps.maloProdajnaukupno;
            }
            // int.MinValue from unosPrimke signals failure, and the method stops without a
            // message.
            if (pm.unosPrimke(p, "") == int.MinValue)
                return;
            // The list is reloaded so it includes the new document, then the binding moves to it.
            pRIMKA_KALKULACIJATableAdapter.Fill(almeNixBazaDataSet.PRIMKA_KALKULACIJA, godina, vrsta, vrsta + Konstante.SINKRONIZIRANO, (int)idKalkulacijeForEdit);
            pRIMKA_KALKULACIJABindingSource.Position = pRIMKA_KALKULACIJABindingSource.Find("ID_KALKULACIJE", (int)p.idKalkulacije);
            Konstante.porukaUpozorenja(Konstante.GetTranslation("ReverseOfDocumentWasSuccesfullyAddedCheckhTheWholeDocument"));
        }

        /// <summary>
        /// Preuzimanje međuskladišnice poslane s drugog skladišta (XML iz mape doc-exchange) u novi, još prazan
        /// dokument: stavke s pozitivnim količinama, artikli i kategorije koje baza nema upisuju se.
        /// </summary>
        private void toolStripButtonPreuzmiMedjuskladisnicu_Click(object sender, EventArgs e)
        {
            // Import needs a stored document that is not synchronized and has no items.
            if (idKalkulacije < 0)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("ToDownloadTransferNoteYouFirstNeedToEnterDataAboutIt"));
                return;
            }
            if (primkaSinhroniziranaSaSkladistem || pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows.Cast<DataGridViewRow>().Any(r => !r.IsNewRow))
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("TheReceiptMustNotBeSynchronizedAndTheTableOfItemsMustBeEmptyForImportingIntermediateFiles"));
                return;
            }
            FormIzborDatotekeUniverzalni f = new FormIzborDatotekeUniverzalni();
            // Opens in the doc-exchange folder under appFolder; a null appFolder gives a relative
            // doc-exchange path.
            f.setPath(Path.Combine(PodaciOTvrtci.appFolder ?? string.Empty, "doc-exchange"));
            if (f.ShowDialog() != DialogResult.OK)
                return;
            Primka p;
            try
            {
                // Reading or deserializing failures are logged and reported, and nothing in the
                // form changes.
                using (FileStream s = File.OpenRead(f.datotekaPath))
                    p = (Primka)new XmlSerializer(typeof(Primka)).Deserialize(s);
            }
            catch (Exception ex)
            {
                Konstante.loggerAlmeNix.Error("Preuzimanje međuskladišnice " + f.datotekaPath, ex);
                Konstante.porukaUpozorenja(Konstante.GetTranslation("TransferNoteCanNotBeImported"));
                return;
            }
            // Missing categories are inserted first, then missing items. Null lists count as
            // empty, and null entries are skipped.
            KategorijaMaterijalaManager kmm = new KategorijaMaterijalaManager();
            foreach (KategorijaMaterijala k in p.kategorijaMaterijala ?? new List<KategorijaMaterijala>())
                if (k != null && !kmm.kategorijaMaterijalaJeVecUBazi(k.KategorijaId))
                    kmm.unosKategorijeMaterijala(k);
            foreach (Materijal mat in p.materijali ?? new List<Materijal>())
                if (mat != null && !materijaliManager.materijalJeVecUBazi(mat.MaterijalID))
                    materijaliManager.unosMaterijala(mat);
            DataTable tablica = almeNixBazaDataSet.PRIMKA_KALKULACIJE_DETALJI;
            upisivanjeNovih = true;
            int rb = 1;
            // Each sent item becomes a row with a fresh GUID, this document's id and ordinals
            // counting from 1.
            foreach (PrimkaStavka ps in p.stavke ?? new List<PrimkaStavka>())
            {
                DataRow row = tablica.NewRow();
                row["ID"] = Guid.NewGuid().ToString();
                row["ID_KALKULACIJE"] = idKalkulacije;
                row["REDNI_BROJ"] = rb++;
                row["ID_MATERIJALA"] = ps.materijalId;
                row["NAZIV_ARTIKLA"] = ps.materijalNaziv;
                // Quantities and totals are taken as absolute values, so -4 becomes 4. Unit
                // prices, discounts, margin and rate are copied as sent.
                row["KOLICINA"] = Math.Abs(ps.kolicina);
                row["NABAVNA_JED_BEZ_RABATA"] = ps.nabavnaJedinicnoBezRabata;
                row["NABAVNA_UK_BEZ_RABATA"] = Math.Abs(ps.nabavnaUkupnoBezRabata);
                row["RABAT"] = ps.rabat;
                row["NABAVNA_JED_PORABAT"] = ps.nabavnaJedinicnoPorabat;
                row["NABAVNA_UK_PORABAT"] = Math.Abs(ps.nabavnaUkupnoPorabat);
                row["PORABAT"] = ps.porabat;
                row["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"] = ps.nabavnaJedinicnoBezZavisnih;
                row["NABAVNA_UKUPNO_BEZ_ZAVISNIH"] = Math.Abs(ps.nabavnaUkupnoBezZavisnih);
                row["ZAVISNI_TROSKOVI"] = Math.Abs(ps.zavisniTroskovi);
                row["NABAVNA_JEDINICNO"] = ps.nabavnaJedinicno;
                row["NABAVNA_UKUPNO"] = Math.Abs(ps.nabavnaUkupno);
                row["MARZA"] = ps.marza;
                row["BP_JEDINICNO"] = ps.brutoProdajnaJedinicno;
                row["BP_UKUPNO"] = Math.Abs(ps.brutoProdajnaUkupno);
                row["PDV"] = Math.Abs(ps.PDV);
                row["PRODAJNA_JEDINICNO"] = ps.maloProdajnajedinicno;
                row["PRODAJNA_UKUPNO"] = Math.Abs(ps.maloProdajnaukupno);
                row["STOPA_PDVA"] = ps.stopaPDV;
                row["JEDINICNA_MJERA"] = ps.jedMjere;
                tablica.Rows.Add(row);
            }
            upisivanjeNovih = false;
            // The delivery-note field gets the sender's kind without the sync suffix, followed by
            // its number/year.
            dOSTAVNICA_BROJTextBox.Text = p.naziv.Replace(Konstante.SINKRONIZIRANO, string.Empty) + " " + p.broj + "/" + p.godina;
            // The source warehouse comes from the file. The target is replaced only when the file
            // gives a positive one.
            sA_SKLADISTATextBox.Text = p.izSkladista.ToString();
            if (p.uSkladiste > 0)
                u_SKLADISTETextBox.Text = p.uSkladiste.ToString();
            // Marked as changed and totalled; the rows are still only in the dataset until saved
            // and synchronized.
            dodaneIliIzmjenjeneNekeStavke = true;
            izracunajUkupneCijene();
            Konstante.porukaUpozorenja(Konstante.GetTranslation("TransferNoteWasSuccesfullyImportedIntoReceipt") + " " + Konstante.GetTranslation("ThenSynchronize"));
        }

        /// <summary>
        /// Administrator: u dokument dodaje svaki artikl koji na izabranom skladištu ima stanje, s tom količinom
        /// (izlazni dokumenti s negativnom), trenutnom nabavnom i prodajnom cijenom.
        /// </summary>
        private void buttonSveSaStanjaSkladista_Click(object sender, EventArgs e)
        {
            if (idKalkulacije < 0 || primkaSinhroniziranaSaSkladistem)
                return;
            Cursor = Cursors.WaitCursor;
            DataTable tablica = almeNixBazaDataSet.PRIMKA_KALKULACIJE_DETALJI;
            // Ordinals continue after the rows already in the table.
            int rb = tablica.Rows.Count + 1;
            upisivanjeNovih = true;
            // Only items with nonzero stock in izabranoSkladiste are added; items not found are
            // skipped.
            foreach (StanjeSkladista s in ssm.vratiStanjaSkladistaRazlicitaOdNule().Where(s => s.SkladisteId == izabranoSkladiste))
            {
                Materijal mat = materijaliManager.vratiMaterijalKaoObjekt(s.Sifra, false);
                if (mat == null)
                    continue;
                // Incoming kinds keep the stock quantity and others negate it, so 7 pieces become
                // -7.
                double kolicina = ulazniDokument ? s.BrojKomada : -s.BrojKomada;
                double nabavna = cjenikMaterijala.vratiTrenutnuNabavnuCijenu(mat.MaterijalID);
                // The item's VAT percentage becomes a fraction: 25 becomes 0.25.
                double stopa = mat.StupanjPDV / 100;
                DataRow row = tablica.NewRow();
                row["ID"] = Guid.NewGuid().ToString();
                row["ID_KALKULACIJE"] = idKalkulacije;
                row["REDNI_BROJ"] = rb++;
                row["ID_MATERIJALA"] = mat.MaterijalID;
                row["NAZIV_ARTIKLA"] = mat.MaterijalOpis;
                row["KOLICINA"] = kolicina;
                // The current purchase price fills all four unit-price columns, with no discount
                // or dependent costs. Each total is that price times the quantity.
                row["NABAVNA_JED_BEZ_RABATA"] = row["NABAVNA_JED_PORABAT"] = row["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"] = row["NABAVNA_JEDINICNO"] = nabavna;
                row["NABAVNA_UK_BEZ_RABATA"] = row["NABAVNA_UK_PORABAT"] = row["NABAVNA_UKUPNO_BEZ_ZAVISNIH"] = row["NABAVNA_UKUPNO"] = nabavna * kolicina;
                // Margin in percent, from the price without VAT over the purchase price: 10 over 8
                // gives 25. A zero purchase price gives 0.
                row["MARZA"] = nabavna == 0 ? 0 : (mat.Cijena / nabavna - 1) * 100;
                row["BP_JEDINICNO"] = mat.Cijena;
                row["BP_UKUPNO"] = mat.Cijena * kolicina;
                // VAT is price times quantity times rate: 10 times 3 times 0.25 gives 7.5.
                row["PDV"] = mat.Cijena * kolicina * stopa;
                row["PRODAJNA_JEDINICNO"] = mat.CijenaSPDV;
                row["PRODAJNA_UKUPNO"] = mat.CijenaSPDV * kolicina;
                row["STOPA_PDVA"] = stopa;
                row["JEDINICNA_MJERA"] = mat.JedinicaMjere;
                tablica.Rows.Add(row);
            }
            upisivanjeNovih = false;
            dodaneIliIzmjenjeneNekeStavke = true;
            izracunajUkupneCijene();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Izvoz stavki dokumenta za Intrastat u XML (mapa intrastat u mapi programa): tarifna oznaka, naziv, zemlja
        /// podrijetla, količina, neto masa i nabavna vrijednost svake stavke.
        /// </summary>
        private void buttonIzvozObjekataUXMLzaIntrastat_Click(object sender, EventArgs e)
        {
            if (idKalkulacije < 0)
                return;
            XElement stavke = new XElement("Stavke");
            foreach (DataGridViewRow r in pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows)
            {
                // Rows without an item code, or whose item is not found, are left out of the file.
                if (r.IsNewRow || r.Cells["ID_MATERIJALA"].Value == null)
                    continue;
                Materijal mat = materijaliManager.vratiMaterijalKaoObjekt(r.Cells["ID_MATERIJALA"].Value.ToString(), false);
                if (mat == null)
                    continue;
                double kolicina = Convert.ToDouble(r.Cells["KOLICINA"].Value);
                // Net mass is the item mass times the quantity, rounded to three decimals; the
                // value is NABAVNA_UKUPNO rounded to two.
                stavke.Add(new XElement("Stavka",
                    new XElement("Sifra", mat.MaterijalID),
                    new XElement("TarifnaOznaka", mat.IntrastatSifra),
                    new XElement("Naziv", string.IsNullOrEmpty(mat.IntrastatNaziv) ? mat.MaterijalOpis : mat.IntrastatNaziv),
                    new XElement("ZemljaPodrijetla", mat.ZemljaPodrijetlaISO2),
                    new XElement("Kolicina", kolicina),
                    new XElement("JedinicaMjere", mat.JedinicaMjere),
                    new XElement("NetoMasaKg", Math.Round(mat.Masa * kolicina, 3)),
                    new XElement("Vrijednost", Math.Round(Convert.ToDouble(r.Cells["NABAVNA_UKUPNO"].Value), 2))));
            }
            // The document label drops the sync suffix, the date is written as yyyy-MM-dd, and the
            // partner is the supplier combo's text.
            XDocument dokument = new XDocument(new XElement("Intrastat",
                new XElement("Dokument", nAZIVTextBox.Text.Replace(Konstante.SINKRONIZIRANO, string.Empty) + " " + bROJTextBox.Text + "/" + gODINATextBox.Text),
                new XElement("Datum", dATUM_PRIJEMADateTimePicker.Value.ToString("yyyy-MM-dd")),
                new XElement("Partner", comboBoxDobavljaci.Text), stavke));
            string mapa = Path.Combine(PodaciOTvrtci.appFolder ?? string.Empty, "intrastat");
            // Creates the folder when it is missing and does nothing otherwise.
            Directory.CreateDirectory(mapa);
            // The file name is built from the year and number fields, so exporting the same
            // document again replaces the file.
            string datoteka = Path.Combine(mapa, "intrastat-" + gODINATextBox.Text + "-" + bROJTextBox.Text + ".xml");
            dokument.Save(datoteka);
            Konstante.porukaUpozorenja(Konstante.GetTranslation("ExportOfReceiptSucceeded") + " " + datoteka);
        }
        #endregion
    }
}
