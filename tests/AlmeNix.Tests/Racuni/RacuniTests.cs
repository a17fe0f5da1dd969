/*
 * Each test makes a fresh database with Pripremi, which seeds goods, a service, prices, stock and
 * customers and switches fiscalisation on, and only then opens windows, because the windows read
 * Konstante.connString and PodaciOTvrtci. The windows are FormIzradaRacuna, FormRacuni and
 * FormDugovanja, driven through ProzoriRacuna's reflection helpers. Every test runs inside a using
 * block of ProzoriRacuna, so its timer answers the modal dialogs the handlers raise and records
 * their messages, and the windows the test opened are disposed at the end. Results are read back
 * from form fields and, through Broj, straight from the database.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AlmeNix;
using Xunit;
using static AlmeNix.Tests.ProzoriRacuna;

namespace AlmeNix.Tests
{
    /// <summary>
    /// Invoices as GlavniForm's "Izrada računa" and "Računi" make them: FormIzradaRacuna driven through its handlers
    /// (the licence check on the invoice date stays in force; nothing here stores a licence), FormRacuni, the A4
    /// report, the receipt printer, storno, fiscalisation through the CIS stand-in, price-change records, debts.
    /// </summary>
    [Collection("Baza")]
    public class RacuniTests : IClassFixture<CisCertifikat>
    {
        /// <summary>
        /// The fixture's certificate supplies the P12 path and password that Pripremi puts into the
        /// fiscal settings.
        /// </summary>
        private readonly CisCertifikat c;
        public RacuniTests(CisCertifikat c) { this.c = c; }

        /// <summary>
        /// The order matters: the connection string comes first, then the settings are read, then
        /// the overrides. The overrides come after the reads, so whatever the reads put into these
        /// PodaciOTvrtci fields is replaced for the test.
        /// </summary>
        private void Pripremi(string baza)
        {
            // Each test passes its own database name, so tests in the "Baza" collection don't see
            // each other's invoices or stock.
            Konstante.connString = TestBaza.Nova(baza, true);
            var pip = new PostavkeIPodaciMan();
            pip.procitajSvePodatke();
            pip.procitajSkrivenePodatke();
            Konstante.setLanguage();
            // Fiscalisation is on for every test, so the fixed OIB and the fixture's certificate
            // must be set before any invoice window opens.
            PodaciOTvrtci.FISKALIZACIJA = true;
            PodaciOTvrtci.jezikHrvatski = true;
            PodaciOTvrtci.jezikSlovenski = false;
            PodaciOTvrtci.FISKAL_OIB = "12345678903";
            PodaciOTvrtci.FISKAL_CERT_PATH = c.P12;
            PodaciOTvrtci.FISKAL_CERT_PASS = c.Lozinka;
            // The seed data holds goods A1 (VAT 25 %) and A2 (VAT 5 %) with 100 pieces each in
            // warehouse 1, and service 1 (VAT 25 %) at 20 from 2020. Customer 1 is a legal entity
            // with a name, customer 2 is a person with a name, and customer 3 has every name field
            // empty.
            Sql("INSERT INTO KATEGORIJA_MATERIJALA (KategorijaID, SifraKategorije, Kategorija) VALUES (1, 1, N'Roba')",
                "INSERT INTO KATEGORIJA_RADOVA (KategorijaID, Sifra, Kategorija) VALUES (1, 1, N'Usluge')",
                "INSERT INTO MATERIJALI (MaterijalID, Materijal, JedinicaMjere, KategorijaID, StupanjPDV, POREZNA_GRUPA_ID) VALUES (N'A1', N'Vijak M8', N'kom', 1, 25, -1)",
                "INSERT INTO MATERIJALI (MaterijalID, Materijal, JedinicaMjere, KategorijaID, StupanjPDV, POREZNA_GRUPA_ID) VALUES (N'A2', N'Knjiga', N'kom', 1, 5, -1)",
                "INSERT INTO RADOVI (RadoviID, Opis, KategorijaID, JedinicaMjere, StupanjPDV, POREZNA_GRUPA_ID) VALUES (1, N'Montaža', 1, N'h', 25, -1)",
                "INSERT INTO CJENIK_RADOVA (ID, RAD_ID, DATUM, CIJENA) VALUES (1, 1, '2020-01-01', 20)",
                "INSERT INTO PRIMKA_KALKULACIJA (ID_KALKULACIJE, GODINA, BROJ, DATUM_PRIJEMA, U_SKLADISTE) VALUES (1, " + DateTime.Today.Year + ", 1, '" + DateTime.Today.Year + "-01-01', 1)",
                "INSERT INTO PRIMKA_KALKULACIJE_DETALJI (ID_KALKULACIJE, ID_MATERIJALA, KOLICINA, ID) VALUES (1, N'A1', 100, N'1'), (1, N'A2', 100, N'2')",
                "INSERT INTO STANJE_SKLADISTA (SIFRA, BROJ_KOMADA, SKLADISTE) VALUES (N'A1', 100, 1), (N'A2', 100, 1)",
                "INSERT INTO FIZICKA (ID, IME, PREZIME, NAZIV, IME_PREZIME_NAZIV, POSTA, PRAVNA) VALUES (1, N'', N'', N'Kupac d.o.o.', N'Kupac d.o.o.', 1, 1)",
                "INSERT INTO FIZICKA (ID, IME, PREZIME, NAZIV, IME_PREZIME_NAZIV, POSTA, PRAVNA) VALUES (2, N'Ivo', N'Ivić', N'', N'Ivo Ivić', 1, 0)",
                "INSERT INTO FIZICKA (ID, IME, PREZIME, NAZIV, IME_PREZIME_NAZIV, POSTA, PRAVNA) VALUES (3, N'', N'', N'', N'', 1, 0)");
            string[] x;
            // These net prices from 2020 are the ones the worked totals below use: 10 for A1 and 8
            // for A2. The out array is not looked at.
            new CjenikMaterijalaManager().unosCijene("A1", new DateTime(2020, 1, 1), 10, out x);
            new CjenikMaterijalaManager().unosCijene("A2", new DateTime(2020, 1, 1), 8, out x);
        }

        /// <summary>
        /// The assertion fails the test when the whole batch changes no rows at all.
        /// </summary>
        private static void Sql(params string[] sql) => Assert.True(DataManager.ExecuteNonQuery(Konstante.connString, sql, false) > 0);
        /// <summary>
        /// Counts, ids and totals all come back as double. The storno id is cast back to long where
        /// it is used.
        /// </summary>
        private static double Broj(string sql) => DataManager.SelectDouble(sql);

        /// <summary>GlavniForm's "Izrada računa": the customer chosen, then the invoice window.</summary>
        private static FormIzradaRacuna NoviRacun(long strankaId)
        {
            // The customer goes through Posrednik.fizicka before the form is constructed, which is
            // how the invoice window receives it.
            Posrednik.fizicka = new StrankaManager().vratiFizicku(strankaId);
            var f = new FormIzradaRacuna();
            f.Show();
            // The half-second pump lets the window's load and first paint handlers finish before
            // fields are written.
            Pumpaj(500);
            return f;
        }

        /// <summary>
        /// An item is added the way a user adds it. The Enter keypress handler looks up the typed
        /// code, then the quantity is typed, the price only when one is given, then the discount
        /// (always, default "0"), and the add button is clicked. When no price is passed, the price
        /// field keeps whatever the lookup left in it.
        /// </summary>
        private static void DodajArtikl(FormIzradaRacuna f, string sifra, string kolicina, string popust = "0", string cijena = null)
        {
            Upisi(f, "textBoxIzaberiMaterijal", sifra);
            Zovi(f, "textBoxIzaberiMaterijal_KeyPress", Polje<TextBox>(f, "textBoxIzaberiMaterijal"), new KeyPressEventArgs('\r'));
            Upisi(f, "textBoxKolicinaMaterijala", kolicina);
            if (cijena != null) Upisi(f, "textBoxCijenaMaterijala", cijena);
            Upisi(f, "textBoxPopustMaterijal", popust);
            Klik(f, "buttonDodajMaterijal_Click");
        }

        /// <summary>Two items (one with a discount) and one service, added through the invoice window; its id.</summary>
        private static long RacunSDvaArtiklaIUslugom(FormIzradaRacuna f)
        {
            // Posrednik.rad must be set before izborRada is called with no arguments, the same
            // hand-off as for the customer.
            DodajArtikl(f, "A1", "3");
            DodajArtikl(f, "A2", "1", "10");
            Posrednik.rad = new RadoviManager().vratiRadKaoObjekt(1);
            Zovi(f, "izborRada");
            Upisi(f, "textBoxKolicinaRada", "2");
            Klik(f, "buttonDodajRad_Click");
            // The invoice id is read from the window's racunID field after the lines have been
            // added.
            return Polje<long>(f, "racunID");
        }

        /// <summary>
        /// The row is found by ColumnID and its Broj cell is made current, because the list's
        /// buttons act on the current row. Single throws when the id is missing from the grid, for
        /// example after a search that hides it.
        /// </summary>
        private static DataGridView Popis(FormRacuni l, long id)
        {
            var g = Polje<DataGridView>(l, "dataGridViewRacuni");
            g.CurrentCell = g.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt64(r.Cells["ColumnID"].Value) == id).Cells["ColumnBroj"];
            return g;
        }

        /// <summary>
        /// Worked totals: A1 gives 3 × 10 × 1.25 = 37.50 and A2 gives 8 × 0.90 × 1.05 = 7.56, so
        /// goods come to 45.06. The service gives 2 × 20 × 1.25 = 50.00, for an invoice of 95.06.
        /// </summary>
        [Fact]
        public void RacunSeIzradujeIspisujeIStornira()
        {
            Pripremi("AlmeNixTestRacun");
            using (var p = new ProzoriRacuna())
            {
                var f = NoviRacun(1);
                long id = RacunSDvaArtiklaIUslugom(f);
                // 3 x 10 + 25 %, 8 - 10 % + 5 %, 2 x 20 + 25 %
                Assert.Equal(new[] { "45,06", "50,00", "95,06" }, new[] { "textBoxUkupnaVrijednostMaterijala", "textBoxUkupnaVrijednostRadova", "textBoxUkupnaVrijednostRacuna" }.Select(t => Tekst(f, t)));
                // There are two goods lines; the service is in a separate grid.
                Assert.Equal(2, Polje<DataGridView>(f, "dataGridViewMaterijali").Rows.Count);
                // The window is closed and pumped before the invoice is read, so its closing
                // handlers have run first.
                f.Close();
                Pumpaj();
                Racun r = new RacunManager().vratiRacunKaoObjekt(id);
                Assert.Equal(95.06m, r.Ukupno);
                // The 5 % base is 7.20 with tax 0.36. The 25 % base is 30 + 40 = 70.00 with tax
                // 17.50.
                Assert.Equal(new[] { "5:7,20:0,36", "25:70,00:17,50" }, r.Porezi.Select(z => z.stopa + ":" + z.osnovica.ToString("0.00") + ":" + z.iznos.ToString("0.00")));
                // The stock of A1 is 100 − 3 = 97.
                Assert.Equal(97, Broj("SELECT BROJ_KOMADA FROM STANJE_SKLADISTA WHERE SIFRA = 'A1'"));

                // GlavniForm's "Računi": the list, searched by the customer
                var l = new FormRacuni();
                l.Show();
                Pumpaj();
                DataGridView g = Popis(l, id);
                // For customer 1 the list shows number 1 of the current year, VIRMAN as the
                // payment method and NE as paid.
                Assert.Equal(new object[] { "1/" + DateTime.Today.Year, "Kupac d.o.o.", 95.06, "VIRMAN", "NE" },
                    new[] { "ColumnBroj", "ColumnStranka", "ColumnUkupno", "ColumnNacinPlacanja", "ColumnPlaceno" }.Select(s => g.CurrentRow.Cells[s].Value));
                // A search with no match empties the grid. The lower-case "kupac" must bring the
                // row back, or the Popis call after it throws.
                Upisi(l, "textBoxTrazi", "nema takvog");
                Klik(l, "buttonTrazi_Click");
                Assert.Equal(0, g.Rows.Count);
                Upisi(l, "textBoxTrazi", "kupac");
                Klik(l, "buttonTrazi_Click");

                // A4 through the report stand-in, then the receipt printer
                Popis(l, id);
                Klik(l, "buttonIspis_Click");
                // The report window opened by the print click is found as the last open
                // FormIspisRacunaReport, and its viewer is rendered to PDF for a text check.
                var izvjestaj = Polje<Microsoft.Reporting.WinForms.ReportViewer>(Otvoreni<FormIspisRacunaReport>(), "reportViewer1");
                using (var pdf = UglyToad.PdfPig.PdfDocument.Open(izvjestaj.LocalReport.Render("PDF")))
                {
                    string tekst = string.Join("\n", pdf.GetPages().Select(s => s.Text));
                    foreach (string t in new[] { "Vijak M8", "Knjiga", "Montaža", "Kupac d.o.o.", "95,06", "17,50" })
                        Assert.Contains(t, tekst);
                }
                // a receipt message added in this session reaches the next receipt
                using (var poruke = new FormPorukeNaRacunu())
                {
                    Upisi(poruke, "textBoxPoruka", "Hvala na kupnji!");
                    Klik(poruke, "buttonDodaj_Click");
                }
                string prn = Path.Combine(ConfigurationManager.AppSettings["PrinterOutputFolder"], PodaciOTvrtci.IME_POS_PRINTERA + ".prn");
                // The printer file is deleted first, so the read below sees only this receipt,
                // decoded as code page 1250.
                File.Delete(prn);
                Klik(l, "buttonIspisPOS_Click");
                string ispis = File.ReadAllText(prn, Encoding.GetEncoding(1250));
                foreach (string t in new[] { "Vijak M8", "Montaža", "95,06", "17,50", "Hvala na kupnji!" })
                    Assert.Contains(t, ispis);

                // storno: the opposite invoice, the goods back in stock, only once
                p.Odgovor = poruka => DialogResult.OK;
                Popis(l, id);
                Klik(l, "buttonStorno_Click");
                // Storno adds the opposite invoice to the list, so it has 2 rows.
                Assert.Equal(2, g.Rows.Count);
                long storno = (long)Broj("SELECT STORNO_RACUN_ID FROM RACUNI_STORNIRANI WHERE RACUN_ID = " + id);
                // The storno invoice's total is −95.06, compared to 9 decimal places.
                Assert.Equal(-95.06, Broj("SELECT UKUPNO FROM RACUN WHERE ID = " + storno), 9);
                // The 3 pieces of A1 are back in stock: 97 + 3 = 100.
                Assert.Equal(100, Broj("SELECT BROJ_KOMADA FROM STANJE_SKLADISTA WHERE SIFRA = 'A1'"));
                // A second storno of the original and a storno of the storno are both refused.
                // Only the two refusal messages are expected, and the list stays at 2 rows.
                foreach (long ponovo in new[] { id, storno })
                {
                    Popis(l, ponovo);
                    Klik(l, "buttonStorno_Click");
                }
                Assert.Equal(new[] { "Izabrani račun je već storniran!", "Izabrani račun je storno drugog računa i ne može se stornirati!" },
                    p.Poruke.Where(t => t.StartsWith("Izabrani račun")));
                Assert.Equal(2, g.Rows.Count);
            }
        }

        /// <summary>
        /// Customer 3 has no name, so adding goods and adding the service are both refused with a
        /// message about the customer (Stranka), and no line is stored. The invoice row made when
        /// the window opened still exists. On closing, only the question about a zero-value invoice
        /// is answered OK, so the window is disposed and RACUN ends up empty.
        /// </summary>
        [Fact]
        public void KupacBezNazivaSeOdbijaAPrazanRacunSeBriseNaZatvaranju()
        {
            Pripremi("AlmeNixTestRacunBezKupca");
            using (var p = new ProzoriRacuna())
            {
                var f = NoviRacun(3);
                long id = Polje<long>(f, "racunID");
                DodajArtikl(f, "A1", "1");
                Posrednik.rad = new RadoviManager().vratiRadKaoObjekt(1);
                Zovi(f, "izborRada");
                Klik(f, "buttonDodajRad_Click");
                Assert.Equal(2, p.Poruke.Count(t => t.Contains("Stranka")));
                Assert.Equal(0, Broj("SELECT COUNT(*) FROM RACUN_POSTAVKA_MATERIJALI") + Broj("SELECT COUNT(*) FROM RACUN_POSTAVKA_RADOVI"));
                Assert.Equal(1, Broj("SELECT COUNT(*) FROM RACUN WHERE ID = " + id));
                // closing a zero invoice that holds the last number offers to delete it
                p.Odgovor = t => t.StartsWith("Izradili ste račun s ukupnom vrijednošću 0") ? DialogResult.OK : DialogResult.No;
                f.Close();
                Pumpaj();
                Assert.True(f.IsDisposed);
                Assert.Equal(0, Broj("SELECT COUNT(*) FROM RACUN"));
            }
        }

        /// <summary>
        /// Customer 2 is a person and the window defaults to cash. After fiscalisation the JIR must
        /// parse as a GUID and the ZKI must be 32 lowercase hex characters. Any later attempt to
        /// add goods or delete a service line is refused with a message, and the stored line counts
        /// don't change.
        /// </summary>
        [Fact]
        public void GotovinskiRacunSeFiskaliziraIZakljucava()
        {
            Pripremi("AlmeNixTestRacunFiskal");
            using (var p = new ProzoriRacuna())
            {
                var f = NoviRacun(2);
                Assert.Equal(Konstante.nacinaPlacanjaGotovina, Tekst(f, "comboBoxNacinPlacanja"));
                DodajArtikl(f, "A1", "1");
                Posrednik.rad = new RadoviManager().vratiRadKaoObjekt(1);
                Zovi(f, "izborRada");
                Upisi(f, "textBoxKolicinaRada", "1");
                Klik(f, "buttonDodajRad_Click");
                long id = Polje<long>(f, "racunID");
                Klik(f, "buttonFISKALIZIRAJ_Click");
                // the CIS stand-in checks the ZKI against the total (12,50), which is known only after napraviRacun
                Assert.Contains("Račun je uspješno fiskaliziran!", p.Poruke);
                Racun r = new RacunManager().vratiRacunKaoObjekt(id, false);
                Assert.True(r.racunFiskaliziran && Guid.TryParse(r.JIR, out _), r.JIR);
                Assert.Matches("^[0-9a-f]{32}$", r.ZKI);
                DodajArtikl(f, "A2", "1");
                Assert.Equal("Ne možete mijenjati fiskalizirani račun!", p.Poruke.Last());
                Assert.Equal(1, Broj("SELECT COUNT(*) FROM RACUN_POSTAVKA_MATERIJALI WHERE RACUN = " + id));
                // a service line stays on the fiscalized invoice too
                var radovi = Polje<DataGridView>(f, "dataGridViewRadovi");
                // The first visible cell is chosen because DataGridView throws when CurrentCell is
                // set to a cell in a hidden column.
                radovi.CurrentCell = radovi.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                Klik(f, "buttonBrisanjeRada_Click");
                Assert.Equal("Ne možete mijenjati fiskalizirani račun!", p.Poruke.Last());
                Assert.Equal(1, Broj("SELECT COUNT(*) FROM RACUN_POSTAVKA_RADOVI WHERE RACUN = " + id));
            }
        }

        /// <summary>
        /// Every question is confirmed, and every dialog without a message label gets its OK
        /// handler called, so the price-change record dialog is accepted. For 10 pieces going from
        /// 10 to 8 net at 25 % VAT, the gross difference is 10 × 2 × 1.25 = 25, recorded as −25
        /// with a VAT difference of −5. The line total is 10 × 8 × 1.25 = 100.
        /// </summary>
        [Fact]
        public void CijenaIzvanCjenikaTraziZapisnikIKnjigaPopisa()
        {
            Pripremi("AlmeNixTestRacunZapisnik");
            using (var p = new ProzoriRacuna())
            {
                p.Odgovor = t => DialogResult.OK;
                p.Dijalog = d => Zovi(d, "buttonOK_Click", null, EventArgs.Empty);
                var f = NoviRacun(1);
                // 10 pieces from 10,00 to 8,00 (without VAT), 25 % VAT
                DodajArtikl(f, "A1", "10", "0", "8");
                long id = Polje<long>(f, "racunID");
                Assert.Equal(-25, Broj("SELECT SVOTA_ZA_ZADUZENJE FROM ZAPISNIK_O_PROMJENI_CIJENE WHERE RACUN_ID = " + id));
                Assert.Equal(-5, Broj("SELECT RAZLIKA_PDV_A FROM ZAPISNIK_O_PROMJENI_CIJENE WHERE RACUN_ID = " + id));
                Assert.Equal(1, Broj("SELECT COUNT(*) FROM KNJIGA_POPISA WHERE ZADUZENJE = -25"));
                Assert.Equal(100, Broj("SELECT CIJENA_UKUPNO FROM RACUN_POSTAVKA_MATERIJALI WHERE RACUN = " + id));
            }
        }

        /// <summary>
        /// The debt is 3 × 10 × 1.25 = 37.50. The payment of 40 is refused because it exceeds that.
        /// After 20 is paid the invoice is still unpaid, and 17.5 closes the debt. So two payments
        /// are stored and PLACENO becomes 1.
        /// </summary>
        [Fact]
        public void DugIzRacunaPlacenDoKrajaOznacavaRacunPlacenim()
        {
            Pripremi("AlmeNixTestRacunDug");
            using (var p = new ProzoriRacuna())
            {
                var f = NoviRacun(1);
                DodajArtikl(f, "A1", "3");
                long id = Polje<long>(f, "racunID");
                Klik(f, "buttonDugovi_Click");
                var d = Otvoreni<FormDugovanja>();
                DataGridView dugovi = Polje<DataGridView>(d, "dataGridViewDugovi");
                Assert.Equal(37.5, (double)dugovi.CurrentRow.Cells["ColumnDugOstatak"].Value);
                foreach (string uplata in new[] { "40", "20", "17,5" })
                {
                    Upisi(d, "textBoxIznosUplate", uplata);
                    Klik(d, "buttonDodajUplatu_Click");
                    if (uplata == "20")
                        Assert.Equal(0, Broj("SELECT PLACENO FROM RACUN WHERE ID = " + id));
                }
                // The refusal stays the last recorded message, so neither accepted payment raised
                // a message dialog.
                Assert.Equal("Uplata je veća od ostatka duga (37,50)!", p.Poruke.Last());
                Assert.Equal(2, Polje<DataGridView>(d, "dataGridViewUplate").Rows.Count);
                Assert.Equal(1, Broj("SELECT PLACENO FROM RACUN WHERE ID = " + id));
            }
        }

        /// <summary>
        /// No licence is stored (empty AppFolder): the invoice date check ends the thread's windows
        /// (Application.ExitThread disposes them without their closing events) as soon as an opened invoice
        /// puts its stored date in the picker, so a stored invoice can't be reopened.
        /// </summary>
        [Fact]
        public void BezLicenceOtvaranjeRacunaZatvaraProzore()
        {
            Pripremi("AlmeNixTestRacunLicenca");
            // A new, empty folder under the temp path stands in for the application folder. It is
            // restored and deleted in finally, even when an assertion fails.
            string staraMapa = Konstante.appFolder, mapa = Path.Combine(Path.GetTempPath(), "racuni-licenca-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(mapa);
            Konstante.appFolder = mapa;
            try
            {
                using (var p = new ProzoriRacuna())
                {
                    var f = NoviRacun(1);
                    DodajArtikl(f, "A1", "3");
                    long id = Polje<long>(f, "racunID");
                    f.Close();
                    var l = new FormRacuni();
                    l.Show();
                    Pumpaj();
                    Popis(l, id);
                    string gdje = null;
                    // The stack trace at disposal shows which handler ended the windows.
                    l.Disposed += delegate { gdje = Environment.StackTrace; };
                    Klik(l, "buttonOtvori_Click");
                    Pumpaj(500);
                    Assert.True(l.IsDisposed);
                    Assert.Contains("dateTimePickerRacunDatum_ValueChanged", gdje);
                    Assert.Empty(Application.OpenForms.OfType<FormIzradaRacuna>());
                    // The invoice stays stored, and no licence file is written into the folder.
                    Assert.Equal(1, Broj("SELECT COUNT(*) FROM RACUN"));
                    Assert.False(File.Exists(Path.Combine(mapa, "licenca.txt")));
                }
            }
            finally
            {
                Konstante.appFolder = staraMapa;
                Directory.Delete(mapa, true);
            }
        }
    }
}
