/*
 * Checks warehouse stock, the item card, stocktaking, price-list changes and the report windows
 * against a fresh database for each test. Baza creates the database, reads the settings into the
 * static Konstante and PodaciOTvrtci, sets the shop flags and adds supplier 2. Postavi then adds
 * item M1, its price, a goods receipt of 10 pieces and a cash invoice of 3 pieces, so the expected
 * stock is 10 − 3 = 7. Each test drives the windows' private handlers and fields through the
 * statically imported ProzoriSkladista helpers (Zovi, Polje, Otvoren), with Odgovori collecting
 * the messages shown. It then checks the database with Broj and Stanje, or a report's data with
 * Izvjestaj, Zbroj and Parametar.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using AlmeNix;
using Microsoft.Reporting.WinForms;
using Xunit;
using static AlmeNix.Tests.ProzoriSkladista;

namespace AlmeNix.Tests
{
    /// <summary>
    /// Stock, item card, inventory and price-list change ([W]) and the report windows ([T]) on a database holding one goods
    /// receipt (10 x M1 at 1.50) and one cash invoice (3 x M1 at 2.00 + 25 % VAT).
    /// </summary>
    [Collection("Baza")]
    public class SkladisteTests
    {
        /// <summary>
        /// Re-read on every access. The documents, the card's date filter and the report ranges all
        /// use today, so they match each other.
        /// </summary>
        static DateTime danas => DateTime.Today;

        /// <summary>A fresh database read as the start reads it, for a shop (no hospitality, no fiscalisation), with a supplier.</summary>
        internal static void Baza(string baza)
        {
            // Each test passes its own database name. Everything after this line uses the
            // connection string stored in the static Konstante.connString.
            Konstante.connString = TestBaza.Nova(baza, true);
            // Reads the settings the way the start reads them. The flags below are set after these
            // reads, so the later calls see the test's values.
            var pip = new PostavkeIPodaciMan();
            pip.procitajSvePodatke();
            pip.procitajSkrivenePodatke();
            Konstante.setLanguage();
            // A chained assignment: it turns off both hospitality mode and fiscalisation.
            PodaciOTvrtci.ugostiteljstvo = PodaciOTvrtci.FISKALIZACIJA = false;
            // IzmjenaCjenikaPisaZapisnikORazlici expects a ZAPISNIK_O_PROMJENI_CIJENE row when a
            // price change is applied, so record keeping is switched on here.
            PodaciOTvrtci.vodiZapisnikeOPromjeniCijena = true;
            Posrednik.defaultZaposleni = new ZaposleniManager().vratiZaposlenog(1);
            // Supplier ID 2 is referenced by the receipt's DOBAVLJAČ column in Postavi.
            Izvrsi("INSERT INTO DOBAVLJACI (ID, NAZIV, VAT_ID, AKTIVNI) VALUES (2, 'Veletrgovina d.o.o.', '12345678901', 1)");
        }

        /// <summary>
        /// Builds the shared scenario on top of Baza: receipt of 10 pieces in, invoice of 3 pieces
        /// out, so the rebuilt stock is 7 and the sale price with VAT is 2.50.
        /// </summary>
        internal static void Postavi(string baza)
        {
            Baza(baza);
            // M1 carries a 25 % VAT rate. Later the invoice lines and the price-change figures
            // divide and multiply by 1.25 because of it.
            Assert.True(new MaterijaliManager().unosMaterijala(new Materijal { MaterijalID = "M1", MaterijalOpis = "Sok naranča 1l", JedinicaMjere = "kom", KategorijaID = 1, StupanjPDV = 25, KpdSifra = "11.07.19" }));
            // The price starts yesterday, so it is already in force on every date the tests use.
            // The out value is discarded.
            new CjenikMaterijalaManager().unosCijene("M1", danas.AddDays(-1), 2.0, out _);

            // NAZIV joins the receipt-kind constant with the synchronised marker. UKUPNO_NABAVNA
            // is 10 × 1.50 = 15, matching the detail row: quantity 10, unit 1.5, total 15, sale
            // price 2.5. The detail row stores VAT as the fraction 0.25, while the item itself
            // stores 25.
            Izvrsi("INSERT INTO PRIMKA_KALKULACIJA (ID_KALKULACIJE, GODINA, BROJ, NAZIV, DOBAVLJAČ, DATUM_PRIJEMA, UKUPNO_NABAVNA, U_SKLADISTE) VALUES (1, "
                + danas.Year + ", 1, '" + Konstante.primkaVrstaPrimka + Konstante.SINKRONIZIRANO + "', 2, " + Konstante.vratiDatumZaBazu(danas) + ", 15, " + PodaciOTvrtci.DEFAULT_SKLADISTE + ")",
                "INSERT INTO PRIMKA_KALKULACIJE_DETALJI (ID, ID_KALKULACIJE, REDNI_BROJ, ID_MATERIJALA, KOLICINA, NABAVNA_JEDINICNO, NABAVNA_UKUPNO, PRODAJNA_JEDINICNO, STOPA_PDVA) "
                + "VALUES ('d1', 1, 1, 'M1', 10, 1.5, 15, 2.5, 0.25)");
            // Invoice 1 sells 3 pieces for cash and is marked paid. A customer of −1 means none,
            // so R1_2 stays false.
            Assert.True(Racun(1, 3, Konstante.nacinaPlacanjaGotovina, true, -1));
        }

        /// <summary>An invoice of kolicina x M1 at 2.00 net (2.50 with VAT), stored as the invoice window stores it.</summary>
        internal static bool Racun(long redniBroj, double kolicina, string nacin, bool placeno, long stranka)
        {
            // The invoice header comes from the fiscalisation tests' builder. The fields set below
            // override payment, paid state and customer.
            Racun r = FiskalizacijaProgramaTests.NoviRacun(redniBroj, 0, "PP1");
            r.NacinPlacanja = nacin;
            r.Placeno = placeno;
            r.StrankaID = stranka;
            // Marked R1/R2 only when a real customer ID (above zero) is given.
            r.R1_2 = stranka > 0;
            // Amounts scale with the quantity: 3 pieces give 6.00 net and 7.50 with VAT, and 4
            // pieces give 8.00 and 10.00. These are the totals the report test adds up.
            var p = new RacunPostavkaMaterijal { MaterijalID = "M1", Kolicina = kolicina, CijenaPojedinacno = 2, CijenaUkupno = 2 * kolicina, CijenaSPDV = 2.5 * kolicina,
                CijenaUkupnoSPDViPopustom = 2.5 * kolicina, stopaPDV = 25 };
            // Returns the manager's own result, so callers can assert that the invoice was stored.
            return new RacunManager().unosRacuna(r, new[] { p }, new RacunPostavkaMaterijaliManager(), null, new RacunPostavkaRadoviManager());
        }

        /// <summary>
        /// Fails the test unless the returned count is above zero. For example, an UPDATE of
        /// STANJE_SKLADISTA when M1 has no stock row would stop the test here.
        /// </summary>
        static void Izvrsi(params string[] sql) => Assert.True(DataManager.ExecuteNonQuery(Konstante.connString, sql, false) > 0);
        static double Broj(string sql) => DataManager.SelectDouble(sql);
        /// <summary>
        /// Sums M1 over all stock rows, whatever the warehouse.
        /// </summary>
        static double Stanje() => Broj("SELECT SUM(BROJ_KOMADA) FROM STANJE_SKLADISTA WHERE SIFRA = 'M1'");

        [Fact]
        public void StanjeSeSlaziIzPrimkeIRacunaAKarticaIhPokazuje()
        {
            Postavi("AlmeNixTestSkladiste");
            // Stock is set to a wrong 99, so only a real rebuild from the documents can bring it
            // back to 7.
            Izvrsi("UPDATE STANJE_SKLADISTA SET BROJ_KOMADA = 99 WHERE SIFRA = 'M1'");
            using (var f = new FormStanjeSkladista())
            using (var o = new Odgovori())
            {
                f.Show();
                Pumpaj();
                // The rebuild is checked twice: in the database (Stanje) and in the grid the
                // window fills afterwards.
                Zovi(f, "buttonSlozi_Click");
                Assert.Equal(7, Stanje(), 6);
                var tablica = (DataTable)Polje<DataGridView>(f, "dataGridViewStanje").DataSource;
                Assert.Equal(7, Convert.ToDouble(tablica.Select("MATERIJAL_ID = 'M1'").Single()["KOLICINA"]), 6);
                // o.Sve holds the text of the messages shown while o is alive, so the success
                // message must have appeared.
                Assert.Contains(Konstante.GetTranslation("MessageReconstructionSuccessfull"), o.Sve);
            }

            using (var k = new FormKarticaArt())
            {
                k.Show();
                Zovi(k, "izaberiMaterijal", "M1");
                DataTable kartica = (DataTable)Polje<DataGridView>(k, "dataGridViewKartica").DataSource;
                // DataTable.Select expects date literals in #MM/dd/yyyy# form, whatever the
                // culture. Single fails if today has no row or more than one.
                DataRow dan = kartica.Select("DATUM = #" + danas.ToString("MM/dd/yyyy") + "#").Single();
                Assert.Equal(10, Convert.ToDouble(dan["ULAZ_ROBE"]), 6);
                Assert.Equal(3, Convert.ToDouble(dan["PRODANO"]), 6);
                // The card's last row carries the running balance: 10 in minus 3 sold gives 7.
                Assert.Equal(7, Convert.ToDouble(kartica.Rows[kartica.Rows.Count - 1]["STANJE"]), 6);
            }
        }

        [Fact]
        public void InventuraSeZavrsavaSamoJednom()
        {
            Postavi("AlmeNixTestInventura");
            // Stock is rebuilt first, so the stocktaking takes 7 as M1's previous state.
            new StanjeSkladistaManager().sloziStanjeSkladistaPremaRacunimaiPrimkamaInventuramaiOtpisima(danas.Year, PodaciOTvrtci.DEFAULT_SKLADISTE);
            using (var popis = new FormInventure())
            {
                popis.Show();
                // The entry button opens FormInventuraSifrantNovi as a separate window. Otvoren
                // finds it after the list window is disposed.
                Zovi(popis, "buttonUnos_Click");
            }
            FormInventuraSifrantNovi f = Otvoren<FormInventuraSifrantNovi>();
            // The inventory ID is read from the window's own object. It keys the INVENTURA_DETALJI
            // queries and the second opening below.
            long id = Polje<Inventura>(f, "inventura").Id;
            Zovi(f, "buttonSviSaStanja_Click");
            DataTable stavke = Polje<AlmeNixBazaDataSet9>(f, "almeNixBazaDataSet9").InventuraDetalji;
            // Only M1 has stock, so the first item row is M1's.
            Assert.Equal(7, Convert.ToDouble(stavke.Rows[0]["PRIJASNJE_STANJE"]), 6);
            // Counting 6 against the recorded 7 leaves a difference of −1.
            stavke.Rows[0]["ZATECENO_STVARNO_STANJE"] = 6.0;
            using (var o = new Odgovori())
            {
                Zovi(f, "buttonZavrsi_Click");
                Assert.Contains(Konstante.GetTranslation("SynchronizationCanOnlyBeDoneOnceWithThatAllInventoryChangesWillBecomeCurrent"), o.Sve);
            }
            f.Close();
            // Finishing writes the counted 6 to the stock.
            Assert.Equal(6, Stanje(), 6);
            Assert.Equal(-1, Broj("SELECT ZATECENO_STVARNO_STANJE - PRIJASNJE_STANJE FROM INVENTURA_DETALJI WHERE INVENTURA_ID = " + id), 6);
            // The difference is valued at the sale price with VAT: −1 × 2.50 = −2.50.
            Assert.Equal(-2.5, Broj("SELECT RAZLIKA_PRODAJNE_CIJENE FROM INVENTURA_DETALJI WHERE INVENTURA_ID = " + id), 6);

            // Opened again from the list, the finished inventory refuses a second finish and the stock stays.
            Izvrsi("UPDATE STANJE_SKLADISTA SET BROJ_KOMADA = 50 WHERE SIFRA = 'M1'");
            using (var ponovo = new FormInventuraSifrantNovi(id))
            using (var o = new Odgovori())
            {
                ponovo.Show();
                Zovi(ponovo, "buttonZavrsi_Click");
                // Each Poruke entry is split on ':' and '|' to isolate its message text. Exactly
                // one message, the refusal, must have been shown.
                Assert.Equal(new[] { Konstante.GetTranslation("YouCanOnlySynchronizeYourWarehouseOnce") }, o.Poruke.Select(p => p.Split(':')[1].Split('|')[0].Trim()));
            }
            Assert.Equal(50, Stanje(), 6);
        }

        [Fact]
        public void IzmjenaCjenikaPisaZapisnikORazlici()
        {
            Postavi("AlmeNixTestCjenikIzmjene");
            // The change ID comes from the manager, so the header and its item line below share
            // it.
            var cim = new CjenikIzmjeneManager();
            string id = cim.vratiSljedeciID();
            cim.unosCjenikIzmjene(new CjenikIzmjene { Id = id, RedniBroj = 1, datumOd = DateTime.Now, datumDo = DateTime.Now, Naziv = "Poskupljenje", zaposleniId = 1 });
            // Line for 7 pieces: old retail price 2.50, new 3.00. The new wholesale price 2.40 is
            // 3.00 / 1.25.
            cim.unosCjenikIzmjenePostavke(new CjenikIzmjenaPostavka { CjenikIzmjenaId = id, MaterijalId = "M1", kolicina = 7, CijenaProdajnaVP = 2, CijenaProdajnaMP = 2.5,
                CijenaProdajnaNovaMP = 3, CijenaProdajnaNovaVP = 2.4, PDVstopa = 25 });
            using (var f = new FormCjenikIzmjene())
            using (var o = new Odgovori())
            {
                f.Show();
                Pumpaj();
                Zovi(f, "buttonProvedi_Click");
                Assert.Contains(Konstante.GetTranslation("SuccessfullyMadeLogOfPriceChangeRestartTheProgramSoTheButtonsCanPickUpNewPrices"), o.Sve);
                // an applied change is not applied twice
                o.Poruke.Clear();
                Zovi(f, "buttonProvedi_Click");
                Assert.Contains("provedena", o.Sve);
            }
            // Single fails if the second click wrote another record.
            DataRow z = DataManager.ExecuteQuery(Konstante.connString, "SELECT * FROM ZAPISNIK_O_PROMJENI_CIJENE", "Z").Rows.Cast<DataRow>().Single();
            Assert.Equal(2.5, Convert.ToDouble(z["STARA_CIJENA"]), 6);
            Assert.Equal(3, Convert.ToDouble(z["NOVA_CIJENA"]), 6);
            // Amount to charge: 7 pieces × (3.00 − 2.50) = 3.50.
            Assert.Equal(7 * 0.5, Convert.ToDouble(z["SVOTA_ZA_ZADUZENJE"]), 6);
            // VAT contained in that gross amount: 3.50 / 1.25 × 0.25 = 0.70.
            Assert.Equal(7 * 0.5 / 1.25 * 0.25, Convert.ToDouble(z["RAZLIKA_PDV_A"]), 6);
            // The price list now returns the new net price of 2.40.
            Assert.Equal(2.4, new CjenikMaterijalaManager().vratiCijenuBezPdva("M1"), 6);
            Assert.True(cim.vratiCjenikIzmjenu(id).Zavrsen);
            // the record carries the price row it came with, so the recap of price-list changes lists it
            Assert.Contains(Konstante.GetTranslation("LinkToGaltaDexNewPriceListForTheSelectedItemWithADate"), z["OPIS"].ToString());
            // The recap of price-list changes shows the same 3.50, because the record carries the
            // link text checked above.
            using (var f = new ReportRekapitulacijaZPCsamoIzmjeneUCijeniku(danas, danas))
                Assert.Equal(7 * 0.5, Zbroj(Izvjestaj(f), "ZPC_CJENICI_BEZ_POPUSTA", "SVOTA_ZA_ZADUZENJE"), 6);
        }

        /// <summary>
        /// Shows the window so its report is filled, then returns the LocalReport of its
        /// reportViewer1.
        /// </summary>
        static LocalReport Izvjestaj(Form f)
        {
            f.Show();
            Pumpaj();
            return Polje<ReportViewer>(f, "reportViewer1").LocalReport;
        }

        static double Zbroj(LocalReport r, string izvor, string stupac)
        {
            // Single throws if the report has no data source of that name, or more than one.
            object v = r.DataSources.Single(d => d.Name == izvor).Value;
            // A source may be a DataTable or any other sequence, so both are turned into a
            // sequence of objects.
            var redovi = v is DataTable t ? t.Rows.Cast<object>() : ((System.Collections.IEnumerable)v).Cast<object>();
            // Each item is read as a DataRow, a DataRowView or an object with a property of that
            // name, and its value is converted to double. For example, the three KnjigaPrometa
            // rows' UKUPNO values add to 17.5.
            return redovi.Sum(x => Convert.ToDouble(x is DataRow d ? d[stupac] : x is DataRowView w ? w[stupac] : x.GetType().GetProperty(stupac).GetValue(x)));
        }

        static string Parametar(LocalReport r, string ime) =>
            Polje<List<ReportParameter>>(r, "parametri").Single(p => p.Name == ime).Values[0];

        [Fact]
        public void IzvjestajiDobivajuZbrojeveDokumenata()
        {
            Postavi("AlmeNixTestIzvjestaji");
            // Customer 5 is a legal entity, used by the unpaid transfer invoice below.
            Izvrsi("INSERT INTO FIZICKA (ID, IME_PREZIME_NAZIV, NAZIV, PRAVNA, OIB) VALUES (5, 'Kupac d.o.o.', 'Kupac d.o.o.', 1, '11111111119')");
            // Invoice 2: 4 pieces by transfer, unpaid, for customer 5, worth 10.00 with VAT.
            Assert.True(Racun(2, 4, Konstante.nacinaPlacanjaVIRMAN, false, 5));
            // The range ends one tick before tomorrow, so it covers the whole of today.
            DateTime od = danas, doDana = danas.AddDays(1).AddTicks(-1);

            using (var f = new FormKnjigaPrometa())
            {
                LocalReport r = Izvjestaj(f);
                // 7.50 cash from invoice 1 plus 10.00 transfer from invoice 2 gives 17.50.
                Assert.Equal(17.5, Zbroj(r, "KnjigaPrometa", "UKUPNO"), 6);
                Assert.Equal(7.5, Zbroj(r, "KnjigaPrometa", "GOTOVINA"), 6);
                Assert.Equal(10, Zbroj(r, "KnjigaPrometa", "VIRMAN"), 6);
                Assert.Equal(Konstante.vratiStringSDvijeDecimale(17.5, true), Parametar(r, "ukupno"));
            }
            using (var f = new FormDnevniPrometMaliRacuni(od, doDana))
            {
                LocalReport r = Izvjestaj(f);
                Assert.Equal(17.5, Zbroj(r, "PrometPoNacinuPlacanja", "IZNOS"), 6);
                // Net 6 + 8 = 14 and VAT 1.5 + 2 = 3.5 in the single 25 % group.
                Assert.Equal(14, Zbroj(r, "PrometPoPoreznimGrupama", "OSNOVICA"), 6);
                Assert.Equal(3.5, Zbroj(r, "PrometPoPoreznimGrupama", "IZNOS_PDV"), 6);
            }
            // sales by item: one row per unit price with VAT, whatever the quantity of each invoice
            using (var f = new FormPrometPoArtiklimaReport(od, doDana))
            {
                DataRowView m1 = ((System.Collections.IEnumerable)Izvjestaj(f).DataSources.Single().Value).Cast<DataRowView>().Single();
                // Both invoices sell at 2.50, so they merge into one row: quantity 3 + 4 = 7,
                // amount 17.50.
                Assert.Equal(new[] { 2.5, 7, 17.5 }, new[] { "CIJENA", "KOLICINA", "IZNOS" }.Select(s => Convert.ToDouble(m1[s])));
            }
            using (var f = new FormPlaceniNeplaceniRacuniReport(od, doDana, false))
            {
                // With false, the report lists only invoice 2, the unpaid one.
                DataTable neplaceni = (DataTable)Izvjestaj(f).DataSources.Single().Value;
                Assert.Equal("Kupac d.o.o.", neplaceni.Rows.Cast<DataRow>().Single()["STRANKA"]);
                Assert.Equal(10, Convert.ToDouble(neplaceni.Rows[0]["UKUPNO"]), 6);
            }

            // cash book: two entries typed into the window, then its print
            using (var b = new FormBlagajnickiDnevnik())
            {
                b.Show();
                // The income is typed with a decimal comma. An empty field stands for no amount on
                // that side.
                foreach (var (opis, primitak, izdatak) in new[] { ("Utržak", "7,50", ""), ("Uplata na račun", "", "5") })
                {
                    Polje<TextBox>(b, "textBoxOpis").Text = opis;
                    Polje<TextBox>(b, "textBoxPrimitak").Text = primitak;
                    Polje<TextBox>(b, "textBoxIzdatak").Text = izdatak;
                    Zovi(b, "buttonDodaj_Click");
                }
            }
            using (var f = new FormIspisBlajanickogDnevnika(od, doDana))
            {
                LocalReport r = Izvjestaj(f);
                Assert.Equal(7.5, Zbroj(r, "BlagajnickiDnevnik", "PRIMICI"), 6);
                Assert.Equal(5, Zbroj(r, "BlagajnickiDnevnik", "IZDACI"), 6);
                // Nothing was entered before today, so the opening balance is zero.
                Assert.StartsWith(Konstante.vratiStringSDvijeDecimale(0.0, true), Parametar(r, "prethodnaBilanca"));
            }
            // the next day opens with the day's balance and has no entries of its own
            using (var f = new FormIspisBlajanickogDnevnika(danas.AddDays(1), danas.AddDays(1)))
            {
                LocalReport r = Izvjestaj(f);
                // Tomorrow opens with today's 7.50 in minus 5 out, which is 2.50.
                Assert.StartsWith(Konstante.vratiStringSDvijeDecimale(2.5, true), Parametar(r, "prethodnaBilanca"));
                Assert.Equal(0, Zbroj(r, "BlagajnickiDnevnik", "PRIMICI"));
            }
            // the stock print counts the deposit items of its own warehouse only
            Izvrsi("UPDATE MATERIJALI SET PovratnaNaknada = 1 WHERE MaterijalID = 'M1'", "UPDATE STANJE_SKLADISTA SET BROJ_KOMADA = 3 WHERE SIFRA = 'M1'");
            using (var f = new FormIspisStanjaSkladista(PodaciOTvrtci.DEFAULT_SKLADISTE))
                Assert.StartsWith(Konstante.vratiStringSDvijeDecimale(3.0, false) + " x ", Parametar(Izvjestaj(f), "povratnaNaknada"));
            // A warehouse with no stock rows gives an empty deposit line.
            using (var f = new FormIspisStanjaSkladista(PodaciOTvrtci.DEFAULT_SKLADISTE + 1))
                Assert.Equal("", Parametar(Izvjestaj(f), "povratnaNaknada"));
        }
    }
}
