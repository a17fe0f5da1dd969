/*
 * Checks that an invoice for a legal-entity buyer paid by bank transfer is sent as an e-invoice
 * from FormRacuni through whichever intermediary the PodaciOTvrtci flags choose, and then appears
 * in FormEracuniPregled with its direction, intermediary, amount and status. Postavi builds a
 * fresh database and the invoice and returns the invoice's full number. Posalji clicks the send
 * button inside an Odgovori scope and returns the message text gathered there. The settings are
 * static and shared, so each test sets every intermediary flag itself. The "Baza" collection keeps
 * these tests from running in parallel with the other database tests.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlmeNix;
using Xunit;
using static AlmeNix.Tests.ProzoriSkladista;

namespace AlmeNix.Tests
{
    /// <summary>
    /// E-invoices from the program ([X]): an invoice sent from the invoice list (FormRacuni) through moj-eRačun's, ePoslovanje's
    /// and FINA's stand-ins, its status stored and listed in FormEracuniPregled (FINA's incoming too); the intermediaries' ping.
    /// </summary>
    [Collection("Baza")]
    public class EracuniTests : IClassFixture<EracunCertifikat>
    {
        /// <summary>
        /// The class fixture is shared by both tests; its P12 file and password become the
        /// e-invoice client certificate.
        /// </summary>
        private readonly EracunCertifikat c;
        public EracuniTests(EracunCertifikat c) { this.c = c; }

        /// <summary>Database with the stock fixture, a legal-entity buyer and a bank-transfer invoice to it; returns the invoice number.</summary>
        private string Postavi(string baza, bool mer)
        {
            // The stock fixture database has to exist before the static settings below are
            // overwritten for this test.
            SkladisteTests.Postavi(baza);
            PodaciOTvrtci.FISKAL_OIB = "12345678903";
            // Exactly one intermediary is switched on here: mer true means moj-eRačun, mer false
            // means FINA; ePoslovanje is switched on by the caller instead.
            PodaciOTvrtci.eRacunSaljiRacunePutemMer = mer;
            PodaciOTvrtci.eRacunSaljiRacunePutemFina = !mer;
            PodaciOTvrtci.eRacunSaljiRacunePutemEposlovanjeHr = false;
            // The username is "er" plus eight hex digits from a new GUID, so it is different on
            // every run.
            PodaciOTvrtci.eRacunMerUsername = "er" + Guid.NewGuid().ToString("N").Substring(0, 8);
            PodaciOTvrtci.eRacunMerPasswordDecrypted = "lozinka";
            PodaciOTvrtci.eRacunClientCertPath = c.P12;
            PodaciOTvrtci.eRacunClientCertPassAESDeCoded = c.Lozinka;
            // Buyer 5 has PRAVNA = 1 and B2B = 1, and the invoice below is made out to this ID.
            DataManager.ExecuteNonQuery(Konstante.connString, "INSERT INTO FIZICKA (ID, IME_PREZIME_NAZIV, NAZIV, PRAVNA, OIB, ULICA, KUCNI_BROJ, POSTA, DRZAVA, B2B) "
                + "VALUES (5, 'Kupac d.o.o.', 'Kupac d.o.o.', 1, '69435151530', 'Ilica', '1', 10000, 'Hrvatska', 1)", false);
            // a number the stand-ins have not seen (they refuse a document number twice)
            long broj = new Random().Next(100000, 999999);
            // Creates invoice broj, paid by bank transfer, for buyer 5; the test stops here if it
            // could not be stored.
            Assert.True(SkladisteTests.Racun(broj, 4, Konstante.nacinaPlacanjaVIRMAN, false, 5));
            // Returns the full invoice number, built from the serial, premises PP1, device 1 and
            // the current year; this is the form in which the overview lists it.
            return AlmeNix.Fiskalizacija.FiskalizacijaHRV.vratiBrojRacuna(broj.ToString(), "PP1", "1", DateTime.Today.Year);
        }

        /// <summary>
        /// Each call opens a new Odgovori, so the text returned after a second send does not
        /// include the first send's messages.
        /// </summary>
        private static string Posalji(FormRacuni f)
        {
            using (var o = new Odgovori())
            {
                Zovi(f, "buttonPosaljiEracun_Click");
                return o.Sve;
            }
        }

        /// <summary>Through moj-eRačun, or through ePoslovanje with the account the settings window registers (its API key).</summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void RacunPoslanPosrednikomJeUPregleduIPonovnoSeNeSalje(bool ePoslovanje)
        {
            // Both variants start with mer set to the opposite of ePoslovanje; for ePoslovanje
            // that first selects FINA, and the flags are then flipped just below.
            string broj = Postavi(ePoslovanje ? "AlmeNixTestEracunEp" : "AlmeNixTestEracunMer", !ePoslovanje);
            if (ePoslovanje)
            {
                PodaciOTvrtci.eRacunSaljiRacunePutemFina = false;
                PodaciOTvrtci.eRacunSaljiRacunePutemEposlovanjeHr = true;
                // Result blocks until registration finishes; a null error is required before
                // anything is sent through ePoslovanje.
                Assert.Null(eRacunEposlovanjeHr.eRacunEposlovanjeHr.eRacunEposlovanjeSingelton.RegisterAsync().Result.error);
            }
            using (var f = new FormRacuni())
            {
                f.Show();
                Pumpaj();
                Assert.Contains("Račun uspješno poslan!", Posalji(f));
                // A second send of the same invoice is refused, and the message names the
                // intermediary that received it as "MER" or "ePoslovanje".
                Assert.Contains("Račun je već poslan i zaprimljen (" + (ePoslovanje ? "ePoslovanje" : "MER") + ")", Posalji(f));
                // the fixture's cash invoice is never an e-invoice
                using (new Odgovori())
                    Assert.False(FormRacuni.posaljiEracun(f, new RacunManager(), 1, out string zasto) || !zasto.Contains("VIRMAN"));
            }

            // Direction.Any lists outgoing and incoming documents for today only.
            using (var p = new FormEracuniPregled(DateTime.Today, DateTime.Today, global::eRacun.eRacun.Direction.Any))
            {
                // osvjezi returns an empty string when the refresh succeeded.
                Assert.Equal("", p.osvjezi());
                // Single fails if the invoice is missing or listed twice.
                DataRow d = p.vratiDokumente().Rows.Cast<DataRow>().Single(r => r["Broj"].ToString() == broj);
                Assert.Equal("izlazni", d["Smjer"]);
                Assert.Equal(ePoslovanje ? "ePoslovanje" : "moj-eRačun", d["Posrednik"]);
                Assert.Equal(10, Convert.ToDouble(d["Iznos"]), 6);

                // "Preuzmi" on its row saves this invoice's XML, fetched from the intermediary that listed it
                using (var o = new Odgovori())
                {
                    p.Show();
                    Pumpaj();
                    // The grid is private and is fetched by name; making a cell of the invoice's
                    // row current is what tells Preuzmi which document to fetch.
                    var g = Polje<DataGridView>(p, "dataGridViewEracuni");
                    g.CurrentCell = g.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Broj"].Value.ToString() == broj).Cells["Broj"];
                    Zovi(p, "buttonPreuzmi_Click");
                    Assert.DoesNotContain("nije preuzet", o.Sve);
                }
                // The file name is the document id, an underscore, then the number with every '/'
                // turned into '-'; for example, a number such as "12/PP1/1" becomes
                // "…_12-PP1-1.xml".
                string xml = Path.Combine(eRacunB2G.eRacunB2G.VratiPathZaPreuzeteEracune(DateTime.Today), d["id"] + "_" + broj.Replace('/', '-') + ".xml");
                Assert.Contains("<cbc:ID>" + broj + "</cbc:ID>", File.ReadAllText(xml));
            }
        }

        [Fact]
        public void RacunPoslanFinomDobivaStatusIzPregleda()
        {
            string broj = Postavi("AlmeNixTestEracunFina", false);
            using (var f = new FormRacuni())
            {
                f.Show();
                Pumpaj();
                Assert.Contains("Račun uspješno poslan!", Posalji(f));
            }
            // Sending through FINA stores exactly one RACUN_E_RACUN row for FINA.
            Assert.Equal(1, DataManager.SelectInt("SELECT COUNT(*) FROM RACUN_E_RACUN WHERE SERVICE_MIDDLEMAN_NAME = 'FINA'"));
            using (var p = new FormEracuniPregled(DateTime.Today, DateTime.Today, global::eRacun.eRacun.Direction.Izlazno))
            {
                Assert.Equal("", p.osvjezi());
                // The refresh stores another FINA row with the status it fetched, so the count
                // goes from 1 to 2.
                Assert.Equal(2, DataManager.SelectInt("SELECT COUNT(*) FROM RACUN_E_RACUN WHERE SERVICE_MIDDLEMAN_NAME = 'FINA'"));
                DataRow d = p.vratiDokumente().Rows.Cast<DataRow>().Single();
                Assert.Equal("FINA", d["Posrednik"]);
                Assert.Equal(broj, d["Broj"]);
                Assert.Equal("Zaprimljen (10)", d["Status"]);
            }
            // the buyer's copy of the program lists it among FINA's incoming invoices
            PodaciOTvrtci.FISKAL_OIB = "69435151530";
            // Switching the company OIB to the buyer's makes the same database act as the buyer's
            // copy, which looks only at incoming documents.
            using (var p = new FormEracuniPregled(DateTime.Today, DateTime.Today, global::eRacun.eRacun.Direction.Ulazno))
            {
                Assert.Equal("", p.osvjezi());
                DataRow d = p.vratiDokumente().Rows.Cast<DataRow>().Single(r => r["Broj"].ToString() == broj);
                Assert.Equal(new object[] { "ulazni", "FINA" }, new[] { d["Smjer"], d["Posrednik"] });
            }

            // The FINA flag is still on from Postavi, so turning moj-eRačun on makes the ping
            // check both intermediaries.
            PodaciOTvrtci.eRacunSaljiRacunePutemMer = true;
            string ping = FormEracunIzborVrstePregleda.provjeriPosrednike();
            Assert.Contains("moj-eRačun: ok", ping);
            Assert.Contains("FINA: veza u redu", ping);
        }
    }
}
