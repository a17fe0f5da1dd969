/*
 * Tests the program's own fiscalisation path. RacunManager stores invoices, pokusajFiskalizirati
 * sends them to the local CIS or FURS server, and the JIR, ZKP and FISKALIZIRAN columns are then
 * checked. Other tests cover later delivery through fiskalizirajNefiskalizirano, premises entered
 * in FormPoslovniProstorSifrant and then sent, and the Slovenian variant. Each test calls Postavi,
 * which creates a new database, reads the stored settings and then overrides the static fiscal
 * settings with the fixture's certificate. FormRekreirajZKI.provjeri rechecks the stored invoices'
 * protective codes, so a total changed afterwards shows up as not valid.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AlmeNix;
using AlmeNix.Fiskalizacija;
using Xunit;

namespace AlmeNix.Tests
{
    /// <summary>
    /// The program's fiscalisation (FiskalizacijaHRV/SLO through RacunManager) against the CIS and FURS stand-ins,
    /// the protective-code check (FormRekreirajZKI) and the premises entry (FormPoslovniProstorSifrant).
    /// </summary>
    [Collection("Baza")]
    public class FiskalizacijaProgramaTests : IClassFixture<CisCertifikat>
    {
        private readonly CisCertifikat c;
        public FiskalizacijaProgramaTests(CisCertifikat c) { this.c = c; }

        private void Postavi(string baza)
        {
            // The connection string is global, so every manager and form below works on this new
            // database.
            Konstante.connString = TestBaza.Nova(baza, true);
            var pip = new PostavkeIPodaciMan();
            // The settings are read from the database first; the assignments below come after so
            // the read does not overwrite them.
            pip.procitajSvePodatke();
            pip.procitajSkrivenePodatke();
            PodaciOTvrtci.FISKALIZACIJA = true;
            PodaciOTvrtci.FISKALIZACIJA_BEZ_CERTIFIKATA = false;
            PodaciOTvrtci.jezikHrvatski = true;
            PodaciOTvrtci.jezikSlovenski = false;
            PodaciOTvrtci.ugostiteljstvo = false;
            PodaciOTvrtci.FISKAL_OIB = "12345678903";
            PodaciOTvrtci.FISKAL_CERT_PATH = c.P12;
            PodaciOTvrtci.FISKAL_CERT_PASS = c.Lozinka;
        }

        /// <summary>
        /// Ticks are cut to whole seconds, for example 14:03:22.7 becomes 14:03:22, since the
        /// protective code's input carries the time only to the second (as the ZKI test shows).
        /// </summary>
        internal static Racun NoviRacun(long redniBroj, decimal ukupno, string opp)
        {
            DateTime sad = DateTime.Now;
            sad = sad.AddTicks(-(sad.Ticks % TimeSpan.TicksPerSecond));
            return new Racun
            {
                ID = new RacunManager().vratiSljedeciRacunID(), redniBroj = redniBroj, datum = sad, DatumIspisa = sad, DatumDospijeca = sad,
                NacinPlacanja = Konstante.nacinaPlacanjaGotovina, oznakaPoslovnogProstora = opp, oznakaNaplatnogUredjaja = "1",
                Ukupno = ukupno, OIB_operatera = "98765432106", ZaposleniID = 1, StrankaID = -1
            };
        }

        /// <summary>
        /// Returns the first cell of the first row, and throws if the query finds no row.
        /// </summary>
        private static object Polje(string sql) => DataManager.ExecuteQuery(Konstante.connString, sql, "X").Rows[0][0];

        [Fact]
        public void RacunSFiskalizacijomDobivaJirIZkiKojeProvjeraPotvrdjuje()
        {
            Postavi("AlmeNixTestFiskRacun");
            var rm = new RacunManager();
            Racun r = NoviRacun(1, 125m, "PP1");
            // The invoice is stored without any material or work items.
            Assert.True(rm.unosRacuna(r, null, new RacunPostavkaMaterijaliManager(), null, new RacunPostavkaRadoviManager()));
            // The send happens first; fiskalUpdateOdmah then writes the outcome to the RACUN row
            // that the queries below read.
            RacunManager.pokusajFiskalizirati(null, r, new RacunPostavkaMaterijal[0], new RacunPostavkaRad[0]);
            rm.fiskalUpdateOdmah(r);

            Assert.True(Guid.TryParse(Polje("SELECT JIR FROM RACUN WHERE ID = " + r.ID).ToString(), out _));
            Assert.Matches("^[0-9a-f]{32}$", Polje("SELECT ZKP FROM RACUN WHERE ID = " + r.ID).ToString());
            Assert.True(Convert.ToBoolean(Polje("SELECT FISKALIZIRAN FROM RACUN WHERE ID = " + r.ID)));

            using (var provjera = new FormRekreirajZKI())
            {
                // The invoice was checked unchanged, so its recomputed code matches the stored
                // ZKP.
                Assert.True((bool)provjera.provjeri(r.datum.Year, 1).Rows[0]["ISPRAVAN"]);
                // Changing the total after fiscalisation makes the recomputed code differ from the
                // stored one.
                DataManager.ExecuteNonQuery(Konstante.connString, "UPDATE RACUN SET UKUPNO = 130 WHERE ID = " + r.ID, false);
                Assert.False((bool)provjera.provjeri(r.datum.Year, 1).Rows[0]["ISPRAVAN"]);
                // No invoice numbered 2 exists in that year, so the check returns no rows.
                Assert.Equal(0, provjera.provjeri(r.datum.Year, 2).Rows.Count);
            }
        }

        [Fact]
        public void RacunKojiNijeStigaoDoPorezneSeFiskaliziraNaknadno()
        {
            Postavi("AlmeNixTestFiskNaknadno");
            var rm = new RacunManager();
            // As pokusajFiskalizirati leaves an invoice it could not send: marked for later delivery, no JIR.
            Racun r = NoviRacun(1, 50m, "PP1");
            // Marked for later delivery and never sent, the invoice has no JIR until
            // fiskalizirajNefiskalizirano picks it up.
            r.oznakaNaknadeDostaveRacuna = true;
            rm.unosRacuna(r, null, new RacunPostavkaMaterijaliManager(), null, new RacunPostavkaRadoviManager());

            // FISKALIZIRAJ_NAKADNO is static, so its value is saved and put back around the call.
            bool nakandno = PodaciOTvrtci.FISKALIZIRAJ_NAKADNO;
            PodaciOTvrtci.FISKALIZIRAJ_NAKADNO = true;
            int ostalo, fiskalizirano, p1, p2;
            rm.fiskalizirajNefiskalizirano(out ostalo, out fiskalizirano, out p1, out p2);
            PodaciOTvrtci.FISKALIZIRAJ_NAKADNO = nakandno;

            Assert.Equal(1, fiskalizirano);
            Assert.Equal(0, ostalo);
            Assert.True(Guid.TryParse(Polje("SELECT JIR FROM RACUN WHERE ID = " + r.ID).ToString(), out _));
            // After the later send, the stored row still has ONDR set to true.
            Assert.True(Convert.ToBoolean(Polje("SELECT ONDR FROM RACUN WHERE ID = " + r.ID)));
        }

        [Fact]
        public void UpisaniPoslovniProstorSePrijavljujeCisu()
        {
            Postavi("AlmeNixTestPoslovniProstor");
            // A new six-character label keeps the server's file for premises 12345678903 unique on
            // each run.
            string opp = "PP" + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
            using (var unos = new FormPoslovniProstorSifrant("Pon-Pet 8-16", opp, "Ilica", "1", "", "10000", "Zagreb", "Zagreb", "", "", ""))
            {
                // The OK handler is private, so it is invoked through reflection with the form as
                // sender.
                typeof(FormPoslovniProstorSifrant).GetMethod("buttonOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(unos, new object[] { unos, EventArgs.Empty });
                Assert.Equal(DialogResult.OK, unos.DialogResult);
                DataRow red = DataManager.ExecuteQuery(Konstante.connString, "SELECT * FROM POSLOVNI_PROSTOR WHERE ID = '" + unos.guid + "'", "PP").Rows[0];
                // Entering the premises only stores them; the row stays unfiscalised until it is
                // sent.
                Assert.False(Convert.ToBoolean(red["FISKALIZIRAN"]));
                Assert.True(FiskalizacijaHRV.PosaljiPoslovniProstor(red["OIB"].ToString(), red["OPP"].ToString(), red["ULICA"].ToString(), red["KUCNI_BROJ"].ToString(),
                    red["DODATAK_KB"].ToString(), red["BROJ_POSTE"].ToString(), red["NASELJE"].ToString(), red["OPCINA"].ToString(), red["RADNO_VRIJEME"].ToString(),
                    Convert.ToDateTime(red["DATUM_PRIMJENE"]), red["OSTALI_TIPOVI_PP"].ToString(), Convert.ToBoolean(red["OZNAKA_ZATVARANJA"])));
            }
            string podaci = Environment.GetEnvironmentVariable("STUB_SERVERS_DATA") ?? Path.Combine(Path.GetTempPath(), "almenix-servers");
            // The server keeps the premises under prostori as <OIB>-<label>.xml, and the file must
            // hold the working hours that were entered.
            Assert.Contains("Pon-Pet 8-16", File.ReadAllText(Path.Combine(podaci, "cis", "prostori", "12345678903-" + opp + ".xml")));
        }

        [Fact]
        public void RacunUSlovenijiDobivaEorIZoi()
        {
            Postavi("AlmeNixTestFiskSlo");
            string mapa = Path.Combine(Path.GetTempPath(), "fiskal-slo-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(mapa);
            try
            {
                // The Slovenian test makes its own PKCS#12 with the password "geslo" in a separate
                // folder, which the finally block deletes.
                foreach (string a in new[] { "req -x509 -newkey rsa:2048 -nodes -days 2 -subj /CN=AlmeNix-test -keyout k.pem -out c.pem",
                    "pkcs12 -export -in c.pem -inkey k.pem -out t.p12 -passout pass:geslo -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1" })
                    using (var p = Process.Start(new ProcessStartInfo("openssl", a) { WorkingDirectory = mapa, UseShellExecute = false, RedirectStandardError = true }))
                    { p.StandardError.ReadToEnd(); p.WaitForExit(); }
                PodaciOTvrtci.jezikHrvatski = false;
                PodaciOTvrtci.jezikSlovenski = true;
                // The company tax number and the supplier's tax number are both set to 10039856,
                // and the UPDATE below gives every employee's JMBG that same value.
                PodaciOTvrtci.FISKAL_OIB = PodaciOTvrtci.FISKAL_SUPPLIER_SI = "10039856";
                PodaciOTvrtci.FISKAL_CERT_PATH = Path.Combine(mapa, "t.p12");
                PodaciOTvrtci.FISKAL_CERT_PASS = "geslo";
                DataManager.ExecuteNonQuery(Konstante.connString, "UPDATE ZAPOSLENI SET JMBG = '10039856'", false);
                string opp = "PP" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
                // The premises are registered with FURS before the invoice is sent, because an
                // invoice for unregistered premises is refused.
                Assert.True(FiskalizacijaSLO.PosljiPoslovniProstor("10039856", opp, "Slovenska", "1", "", "1000", "Ljubljana", "Ljubljana", "8-16", DateTime.Today,
                    "", false, "365", "12", "3", ""));

                var rm = new RacunManager();
                Racun r = NoviRacun(1, 12.20m, opp);
                rm.unosRacuna(r, null, new RacunPostavkaMaterijaliManager(), null, new RacunPostavkaRadoviManager());
                RacunManager.pokusajFiskalizirati(null, r, new RacunPostavkaMaterijal[0], new RacunPostavkaRad[0]);
                rm.fiskalUpdateOdmah(r);

                // The JIR column holds the EOR FURS returned, which is in GUID form.
                Assert.True(Guid.TryParse(Polje("SELECT JIR FROM RACUN WHERE ID = " + r.ID).ToString(), out _));
                using (var provjera = new FormRekreirajZKI())
                    Assert.True((bool)provjera.provjeri(r.datum.Year, 1).Rows[0]["ISPRAVAN"]);
            }
            finally
            {
                // Languages are switched back in finally so that later tests run with Croatian
                // fiscalisation.
                PodaciOTvrtci.jezikSlovenski = false;
                PodaciOTvrtci.jezikHrvatski = true;
                Directory.Delete(mapa, true);
            }
        }
    }
}
