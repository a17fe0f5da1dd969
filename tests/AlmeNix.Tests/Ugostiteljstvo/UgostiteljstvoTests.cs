/*
 * Drives the hospitality managers against a database created fresh for each test. Each test first
 * calls Postavi, which points Konstante.connString at a new database built from the schema, loads
 * the settings, switches fiscalisation on with the fixture's certificate and seeds two materials,
 * stock of 10 of each, one product made from both, and a table. Only after that may the managers
 * be created, because they work on that connection string and on the static PodaciOTvrtci values.
 * The tests then check stock and fiscal codes, the printed bill, the e-invoice XML and the KEUB
 * totals.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using AlmeNix;
using AlmeNix.Ugostiteljstvo;
using Xunit;

namespace AlmeNix.Tests
{
    /// <summary>Hospitality: an order on a table becomes a fiscalised, printed bill; happy-hour prices; KEUB figures.</summary>
    [Collection("Baza")]
    public class UgostiteljstvoTests : IClassFixture<CisCertifikat>
    {
        /// <summary>
        /// Holds the certificate file (P12) and its password (Lozinka) that Postavi hands to the
        /// fiscal settings.
        /// </summary>
        private readonly CisCertifikat c;
        public UgostiteljstvoTests(CisCertifikat c) { this.c = c; }

        /// <summary>
        /// The connection string must be set before the settings are read, and the fiscal fields
        /// are assigned after both reads, so whatever the reads loaded into them is replaced. In
        /// the seed, product 1 takes 0.007 kg of M1 and 0.05 l of M2 per piece, which the stock
        /// assertions rely on.
        /// </summary>
        private void Postavi(string baza)
        {
            Konstante.connString = TestBaza.Nova(baza, true);
            var pip = new PostavkeIPodaciMan();
            pip.procitajSvePodatke();
            pip.procitajSkrivenePodatke();
            PodaciOTvrtci.FISKALIZACIJA = true;
            PodaciOTvrtci.jezikHrvatski = true;
            PodaciOTvrtci.jezikSlovenski = false;
            PodaciOTvrtci.FISKAL_OIB = "12345678903";
            PodaciOTvrtci.FISKAL_CERT_PATH = c.P12;
            PodaciOTvrtci.FISKAL_CERT_PASS = c.Lozinka;
            Izvrsi("INSERT INTO MATERIJALI (MaterijalID, Materijal, JedinicaMjere, KategorijaID, StupanjPDV, POREZNA_GRUPA_ID) VALUES ('M1', 'Kava u zrnu', 'kg', 1, 25, 1)",
                "INSERT INTO MATERIJALI (MaterijalID, Materijal, JedinicaMjere, KategorijaID, StupanjPDV, POREZNA_GRUPA_ID) VALUES ('M2', 'Mlijeko', 'l', 1, 25, 1)",
                "INSERT INTO STANJE_SKLADISTA (SIFRA, BROJ_KOMADA, SKLADISTE) VALUES ('M1', 10, 1)",
                "INSERT INTO STANJE_SKLADISTA (SIFRA, BROJ_KOMADA, SKLADISTE) VALUES ('M2', 10, 1)",
                "INSERT INTO NORMATIVI (ID, NAZIV, JEDINICA_MJERE, POREZNA_GRUPA_ID, PDV, PNP, AKTIVNI, CIJENA) VALUES (1, 'Kava s mlijekom', 'kom', 1, 25, 0, 1, 2)",
                "INSERT INTO SASTAVNICE (NORMATIV_ID, ID_MATERIJALA, KOLICINA, DATUM_PRIMJENE) VALUES (1, 'M1', 0.007, '2020-01-01')",
                "INSERT INTO SASTAVNICE (NORMATIV_ID, ID_MATERIJALA, KOLICINA, DATUM_PRIMJENE) VALUES (1, 'M2', 0.05, '2020-01-01')",
                "INSERT INTO STOLOVI (ID, NAZIV) VALUES (1, 'Stol 1')");
        }

        /// <summary>
        /// Runs all statements in one call and fails the test unless the returned count is
        /// positive.
        /// </summary>
        private static void Izvrsi(params string[] sql) => Assert.True(DataManager.ExecuteNonQuery(Konstante.connString, sql, false) > 0);
        /// <summary>
        /// Reads the stock of one material code from the first returned row, so a code with no
        /// stock row makes the read throw.
        /// </summary>
        private static double Stanje(string sifra) => Convert.ToDouble(DataManager.ExecuteQuery(Konstante.connString, "SELECT BROJ_KOMADA FROM STANJE_SKLADISTA WHERE SIFRA = '" + sifra + "'", "S").Rows[0][0]);

        [Fact]
        public void NarudzbaNaStoluPostajeFiskaliziraniIspisaniRacun()
        {
            Postavi("AlmeNixTestUgRacun");
            DateTime sad = DateTime.Now;
            // Drops the sub-second part of the time: Ticks % TicksPerSecond is the remainder below
            // one second, so 10:15:30.734 becomes 10:15:30.
            sad = sad.AddTicks(-(sad.Ticks % TimeSpan.TicksPerSecond));
            var nm = new NarudzbeUgostiteljstvoManager();
            var narudzba = new RacunUgostiteljstvo { ID = nm.vratiSljedeciRacunID(), redniBroj = nm.vratiSljedeciRedniBrojRacunaUDanu(sad), StrankaID = 1, ZaposleniID = 1,
                datum = sad, DatumDospijeca = sad, vrijeme = sad.TimeOfDay, NacinPlacanja = Konstante.nacinaPlacanjaGotovina, ukupno = 4, Napomena = "" };
            // One order line of 2 pieces of product 1 at 2.00 gives svota 4, which matches the
            // order's ukupno of 4.
            Assert.True(nm.unosNarudzbe(narudzba, new[] { new RacunUgostPostavkaNormativ { id = nm.vratiSljedeciRacunPostavkaID(), racunId = narudzba.ID,
                sifraNormativa = 1, cijena = 2, kolicina = 2, svota = 4, stopaPDV = 25 } }));
            Assert.True(nm.provjeriAkoJeStolOtvoren(1));

            // The bill takes the table's open items (as the POS window does) and closes the order with it.
            RacunUgostPostavkaNormativ[] postavke = nm.vratiPostavkeNarudzbe(1);
            // Each bill item carries the id of the order line it came from, and its VAT rate is
            // set to 25.
            foreach (RacunUgostPostavkaNormativ p in postavke) { p.idPostavkeNarudzbe = p.id.ToString(); p.stopaPDV = 25; }
            var rum = new RacunUgostiteljstvoManager();
            var ru = new RacunUgostiteljstvo { ID = rum.vratiSljedeciRacunID(), redniBroj = rum.vratiSljedeciRedniBrojRacunaUGodini(false, sad, Konstante.nacinaPlacanjaGotovina),
                StrankaID = -1, ZaposleniID = 1, datum = sad, DatumIspisa = sad, DatumDospijeca = sad, vrijeme = sad.TimeOfDay, NacinPlacanja = Konstante.nacinaPlacanjaGotovina,
                ukupno = postavke.Sum(p => p.svota), oznakaPoslovnogProstora = PodaciOTvrtci.FISKAL_OZNAKA_POSLOVNOG_PROSTORA(false),
                oznakaNaplatnogUredjaja = PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(false), OIB_operatera = "98765432106" };
            // Saving the bill with the result of narudzbaPlacena must close the table and take
            // stock by the bill of materials: M1 goes to 10 - 2 x 0.007 = 9.986 and M2 to 10 - 2 x
            // 0.05 = 9.9, compared to 9 decimals.
            Assert.True(rum.unosRacuna(ru, postavke, null, false, null, null, nm.narudzbaPlacena(1, postavke, true)) > 0);
            Assert.False(nm.provjeriAkoJeStolOtvoren(1));
            Assert.Equal(10 - 2 * 0.007, Stanje("M1"), 9);
            Assert.Equal(10 - 2 * 0.05, Stanje("M2"), 9);

            // The bill is fiscalised and saved, then reloaded from the database, so the checks see
            // the stored JIR and ZKI: a GUID and 32 lowercase hex digits.
            RacunUgostiteljstvoManager.pokusajFiskaliziratiRacun(ru, postavke, false);
            rum.fiskalUpdateOdmah(ru);
            RacunUgostiteljstvo spremljen = rum.vratiRacun(ru.ID, null);
            Assert.True(Guid.TryParse(spremljen.JIR, out _));
            Assert.Matches("^[0-9a-f]{32}$", spremljen.ZKI);

            // The POS printer writes to a .prn file named after the printer, in the configured
            // folder or else in AlmeNix/printers under the temp path. Deleting it first means the
            // file read afterwards holds only this print.
            string mapa = ConfigurationManager.AppSettings["PrinterOutputFolder"] ?? Path.Combine(Path.GetTempPath(), "AlmeNix", "printers");
            string datoteka = Path.Combine(mapa, PodaciOTvrtci.IME_POS_PRINTERA + ".prn");
            if (File.Exists(datoteka)) File.Delete(datoteka);
            new IspisUgostiteljstvo().ispisRacuna(spremljen, rum.vratiPostavkeRacuna(ru.ID, true), "Admin Administrator");
            // The print is read as code page 1250, so the product name and the amounts are matched
            // as text.
            string ispis = File.ReadAllText(datoteka, Encoding.GetEncoding(1250));
            Assert.Contains("Kava s mlijekom", ispis);
            Assert.Contains("4,00", ispis);
            // The VAT line splits the gross 4.00 at 25 %: the base is 4.00 / 1.25 = 3.20 and the
            // tax is 0.80.
            Assert.Matches(@"PDV\s+3,20\s+25,00\s+0,80", ispis);
            Assert.Contains("JIR: " + spremljen.JIR, ispis);
            Assert.Contains("ZKI: " + spremljen.ZKI, ispis);
        }

        /// <summary>The e-invoice of a hospitality bill: a discounted line, a line of no quantity and a product at 0 % VAT.</summary>
        [Fact]
        public void ERacunUgostiteljstvaImaPopustKaoUmanjenjeISveStavke()
        {
            // Customer 5 is a legal entity with an OIB and the B2B flag set, and product 1 gets a
            // KPD code; the e-invoice is built for that customer.
            Postavi("AlmeNixTestUgEracun");
            Izvrsi("INSERT INTO FIZICKA (ID, IME_PREZIME_NAZIV, NAZIV, PRAVNA, OIB, ULICA, KUCNI_BROJ, POSTA, DRZAVA, B2B) "
                + "VALUES (5, 'Kupac d.o.o.', 'Kupac d.o.o.', 1, '69435151530', 'Ilica', '1', 10000, 'Hrvatska', 1)",
                "UPDATE NORMATIVI SET KPD_SIFRA = '56.30.10' WHERE ID = 1");
            DateTime sad = DateTime.Now;
            // The bill total is 5.6: 2 x 2.00 less 10 % is 3.6, the zero-quantity line adds 0, and
            // the line at 0 % VAT adds 2.
            var ru = new RacunUgostiteljstvo { ID = 1, redniBroj = 1, StrankaID = 5, ZaposleniID = 1, datum = sad, DatumIspisa = sad, DatumDospijeca = sad, vrijeme = sad.TimeOfDay,
                NacinPlacanja = Konstante.nacinaPlacanjaVIRMAN, ukupno = 5.6, oznakaPoslovnogProstora = "POS1", oznakaNaplatnogUredjaja = "1" };
            new RacunUgostiteljstvoManager().unosRacuna(ru, new[] {
                new RacunUgostPostavkaNormativ { sifraNormativa = 1, cijena = 2, kolicina = 2, popust = 10, svota = 3.6, stopaPDV = 25 },
                new RacunUgostPostavkaNormativ { sifraNormativa = 1, cijena = 2, kolicina = 0, svota = 0, stopaPDV = 25 },
                new RacunUgostPostavkaNormativ { sifraNormativa = 1, cijena = 2, kolicina = 1, svota = 2, stopaPDV = 0 } }, null, false, null, null, null);

            string xml;
            // vratiSamoXmlRacun asks only for the invoice XML, and xml receives it from the out
            // parameter.
            Konstante.setLanguage();
            // no PDF attachment: every question is refused
            using (var f = new System.Windows.Forms.Form())
            using (var o = new ProzoriSkladista.Odgovori(p => { p.DialogResult = System.Windows.Forms.DialogResult.Cancel; return true; }))
                new AlmeNix.eRacunB2G.eRacunB2G().PosaljiRacunUg(1, f, out xml, out _, vratiSamoXmlRacun: true);
            var d = System.Xml.Linq.XDocument.Parse(xml).Root;
            var linije = d.Elements().Where(e => e.Name.LocalName == "InvoiceLine").ToList();
            // There must be one InvoiceLine for each bill line, so the line of zero quantity is
            // not dropped.
            Assert.Equal(3, linije.Count);
            // the discount is an allowance: 2 x 2.00 / 1.25 = 3.20 less 10 %
            Assert.Equal("0.32", linije[0].Elements().Single(e => e.Name.LocalName == "AllowanceCharge").Elements().Single(e => e.Name.LocalName == "Amount").Value);
            // every tax subtotal, the 0 % one too, has its category
            Assert.All(d.Descendants().Where(e => e.Name.LocalName == "TaxSubtotal"), s => Assert.Contains(s.Elements(), e => e.Name.LocalName == "TaxCategory"));
        }

        [Fact]
        public void KeubZbrajaProizvodnjuIPotrosnjuProdanihNormativa()
        {
            Postavi("AlmeNixTestKeub");
            // The bread has a KEUB mass of 0.5 per piece, and each piece takes 0.3 kg of flour M3,
            // which has a KEUB consumption id.
            Izvrsi("INSERT INTO MATERIJALI (MaterijalID, Materijal, JedinicaMjere, KategorijaID, StupanjPDV, POREZNA_GRUPA_ID, KEUB_POTROSNJA_ID) VALUES ('M3', 'Brašno T-550', 'kg', 1, 25, 1, 1)",
                "INSERT INTO NORMATIVI (ID, NAZIV, JEDINICA_MJERE, POREZNA_GRUPA_ID, PDV, PNP, AKTIVNI, CIJENA, KEUB_MASA, KEUB_PROIZVODNJA_ID) VALUES (2, 'Kruh bijeli', 'kom', 1, 25, 0, 1, 1.5, 0.5, 1)",
                "INSERT INTO SASTAVNICE (NORMATIV_ID, ID_MATERIJALA, KOLICINA, DATUM_PRIMJENE) VALUES (2, 'M3', 0.3, '2020-01-01')");
            DateTime sad = DateTime.Now;
            var ru = new RacunUgostiteljstvo { ID = 1, redniBroj = 1, StrankaID = -1, ZaposleniID = 1, datum = sad, DatumIspisa = sad, DatumDospijeca = sad, vrijeme = sad.TimeOfDay,
                NacinPlacanja = Konstante.nacinaPlacanjaGotovina, ukupno = 6, oznakaPoslovnogProstora = "POS1", oznakaNaplatnogUredjaja = "1" };
            // A cash bill for 4 pieces of product 2 at 1.50 gives 6.00 on today's date.
            new RacunUgostiteljstvoManager().unosRacuna(ru, new[] { new RacunUgostPostavkaNormativ { sifraNormativa = 2, cijena = 1.5, kolicina = 4, svota = 6, stopaPDV = 25 } }, null, false, null, null, null);

            var km = new KeubManager();
            DataTable proizvodnja = km.vratiKEUBProizvodnju(sad, sad), potrosnja = km.vratiKEUBPotrosnju(sad, sad);
            // Production is 4 x 0.5 = 2.0 and consumption is 4 x 0.3 = 1.2. Single also requires
            // exactly one row in each table.
            Assert.Equal(2.0, Convert.ToDouble(proizvodnja.Rows.Cast<DataRow>().Single()["UKUPNA_MASA"]), 9);
            Assert.Equal(1.2, Convert.ToDouble(potrosnja.Rows.Cast<DataRow>().Single()["UKUPNA_MASA"]), 9);
            // A range of two to three days before today holds no sale, so it must return no
            // production rows.
            Assert.Empty(km.vratiKEUBProizvodnju(sad.AddDays(-3), sad.AddDays(-2)).Rows.Cast<DataRow>());
        }
    }
}
