using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using FiskalizacijaHR;
using FiskalizacijaHR.Schema;
using FiskalizacijaHR.Utils;
using log4net;
using Xunit;

namespace AlmeNix.Tests
{
    /// <summary>
    /// A test certificate made with openssl; its private key is handed to the CIS stand-in (the servers on
    /// 127.0.0.1:8090, stubs/start.sh) as the authority's copy, so the stand-in can check ZKIs made with it.
    /// </summary>
    public sealed class CisCertifikat : IDisposable
    {
        /// <summary>
        /// Each fixture gets its own temp folder; openssl runs there, so the relative file names in
        /// its arguments resolve inside it.
        /// </summary>
        public readonly string Mapa = Path.Combine(Path.GetTempPath(), "cis-test-" + Guid.NewGuid().ToString("N"));
        public readonly string Kljuc, P12, Lozinka = "test123", KopijaOvlasti;

        public CisCertifikat()
        {
            Directory.CreateDirectory(Mapa);
            Kljuc = Path.Combine(Mapa, "key.pem");
            P12 = Path.Combine(Mapa, "cert.p12");
            // Makes a self-signed RSA 2048 certificate valid for 30 days, with an unencrypted key
            // (-nodes) so that dgst can sign with key.pem directly.
            Openssl("req -x509 -newkey rsa:2048 -nodes -keyout key.pem -out cert.pem -days 30 -subj /CN=TestFiskal/O=Test");
            // 3DES/SHA1 PKCS#12 as FINA issues it (and as Mono reads it).
            Openssl("pkcs12 -export -inkey key.pem -in cert.pem -out cert.p12 -passout pass:" + Lozinka
                + " -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1");
            // STUB_SERVERS_DATA chooses the server's data folder, falling back to
            // "almenix-servers" under the temp path; the key copy must go wherever the server
            // reads from.
            string podaci = Environment.GetEnvironmentVariable("STUB_SERVERS_DATA") ?? Path.Combine(Path.GetTempPath(), "almenix-servers");
            Directory.CreateDirectory(Path.Combine(podaci, "cis", "kljucevi"));
            // The copy is named after the fixture's unique folder, so keys from different runs sit
            // side by side under kljucevi.
            KopijaOvlasti = Path.Combine(podaci, "cis", "kljucevi", Path.GetFileName(Mapa) + ".pem");
            File.Copy(Kljuc, KopijaOvlasti);
        }

        /// <summary>
        /// Runs openssl in Mapa, reads both outputs, and fails the test with the error text on a
        /// non-zero exit code; it returns standard output, which the dgst callers parse.
        /// </summary>
        public string Openssl(string argumenti)
        {
            var psi = new ProcessStartInfo("openssl", argumenti)
            { WorkingDirectory = Mapa, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var p = Process.Start(psi))
            {
                string izlaz = p.StandardOutput.ReadToEnd();
                string greska = p.StandardError.ReadToEnd();
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, "openssl " + argumenti + ": " + greska);
                return izlaz;
            }
        }

        /// <summary>
        /// Removes the key copy from the server's folder as well as the fixture's temp folder.
        /// </summary>
        public void Dispose()
        {
            File.Delete(KopijaOvlasti);
            Directory.Delete(Mapa, true);
        }
    }

    public class FiskalizacijaHRTests : IClassFixture<CisCertifikat>
    {
        private const string Oib = "12345678903";
        private readonly CisCertifikat c;
        /// <summary>
        /// xUnit creates a new test-class instance for each test, so an event handler added to cis
        /// in one test does not reach the others.
        /// </summary>
        private readonly CentralniInformacijskiSustav cis = new CentralniInformacijskiSustav(LogManager.GetLogger(typeof(FiskalizacijaHRTests)));

        public FiskalizacijaHRTests(CisCertifikat c) { this.c = c; }

        /// <summary>
        /// Premises PP1 and device 1 are fixed here and in Racun, so the ZKI matches the invoice it
        /// goes into; any error text fails the test.
        /// </summary>
        private string Zki(DateTime vrijeme, string broj, string iznos)
        {
            string zki = ZKI.izracunajZKI(Oib, vrijeme, broj, "PP1", "1", iznos, c.P12, c.Lozinka, out string greska);
            Assert.Equal("", greska);
            return zki;
        }

        /// <summary>
        /// VAT is 25% on a base of 100.00, giving 25.00; the total is passed separately so a test
        /// can make it disagree with the ZKI.
        /// </summary>
        private RacunType Racun(string broj, string iznos, string zki, DateTime vrijeme) => new RacunType
        {
            Oib = Oib, USustPdv = true, DatVrijeme = Razno.FormatirajDatumVrijeme(vrijeme), OznSlijed = OznakaSlijednostiType.P,
            BrRac = new BrojRacunaType { BrOznRac = broj, OznPosPr = "PP1", OznNapUr = "1" },
            Pdv = { new PorezType { Stopa = "25.00", Osnovica = "100.00", Iznos = "25.00" } },
            IznosUkupno = iznos, NacinPlac = NacinPlacanjaType.G, OibOper = "98765432106", ZastKod = zki
        };

        /// <summary>
        /// With promjena true the call sends a payment-method change instead of the invoice; errors
        /// are collected in cis.greske.
        /// </summary>
        private XmlDocument Posalji(RacunType racun, out string napunjeno, bool promjena = false)
            => cis.PosaljiRacun(racun, c.P12, c.Lozinka, out napunjeno, out _, out _, out string soapGreska, promjena);

        /// <summary>
        /// Masking with 0x7fffffff clears the sign bit, so the number is never negative; for
        /// example, a hash of -5 (0xFFFFFFFB) gives 2147483643.
        /// </summary>
        private static string Broj() => (Guid.NewGuid().GetHashCode() & 0x7fffffff).ToString();

        [Fact]
        public void ZkiJeMd5OdPotpisaKojiDajeOpenssl()
        {
            var vrijeme = new DateTime(2025, 3, 5, 14, 3, 22);
            // The signed input joins the OIB, the time as dd.MM.yyyy HH:mm:ss, number 17, PP1, 1
            // and 125.00 without separators.
            File.WriteAllText(Path.Combine(c.Mapa, "zki.txt"), Oib + "05.03.2025 14:03:22" + "17" + "PP1" + "1" + "125.00");
            c.Openssl("dgst -sha1 -sign key.pem -out zki.sig zki.txt");
            // "dgst -md5 -r" prints the hex digest, a space and the file name, so the first token
            // is the MD5 of the SHA1 RSA signature.
            string md5 = c.Openssl("dgst -md5 -r zki.sig").Split(' ')[0];

            Assert.Equal(md5, Zki(vrijeme, "17", "125.00"));
            Assert.Matches("^[0-9a-f]{32}$", md5);
        }

        [Fact]
        public void KrivaLozinkaDajeOznakuGreskeUmjestoZki()
        {
            // With a wrong password no hash is made: the result is the greskaZKI marker, and
            // greska is filled.
            string zki = ZKI.izracunajZKI(Oib, DateTime.Now, "1", "PP1", "1", "1.00", c.P12, "kriva", out string greska);
            Assert.Equal(CentralniInformacijskiSustav.greskaZKI, zki);
            Assert.NotEqual("", greska);
        }

        [Fact]
        public void FiskaliziraniRacunDobivaJirKojegCisCuva()
        {
            var vrijeme = DateTime.Now;
            string broj = Broj(), zki = Zki(vrijeme, broj, "125.00");

            XmlDocument odgovor = Posalji(Racun(broj, "125.00", zki, vrijeme), out string napunjeno);

            Assert.True(odgovor != null, cis.greske + napunjeno);
            string jir = XmlDokumenti.DohvatiJir(odgovor);
            Assert.True(Guid.TryParse(jir, out _), jir);
            // The server keeps each accepted invoice under racuni, a sibling of kljucevi, as
            // <ZKI>.xml carrying the JIR it issued.
            string kept = Path.Combine(Path.GetDirectoryName(c.KopijaOvlasti), "..", "racuni", zki + ".xml");
            Assert.Contains("Jir=\"" + jir + "\"", File.ReadAllText(kept));
        }

        [Fact]
        public void KriviZkiSeOdbija()
        {
            var vrijeme = DateTime.Now;
            string broj = Broj();
            // The ZKI is computed over 99.00 while the invoice states 125.00, so the server's
            // check fails with s005.
            string zkiZaDrugiIznos = Zki(vrijeme, broj, "99.00");

            XmlDocument odgovor = Posalji(Racun(broj, "125.00", zkiZaDrugiIznos, vrijeme), out string napunjeno);

            Assert.Null(odgovor);
            Assert.StartsWith("s005:", cis.greske);
            // The raw text returned in napunjeno also holds the s005 error.
            Assert.Contains("s005", XmlDokumenti.DohvatiGresku(Xml(napunjeno)));
        }

        [Fact]
        public void PorukaIzmijenjenaNakonPotpisaSeOdbija()
        {
            var vrijeme = DateTime.Now;
            string broj = Broj();
            // The handler changes IznosUkupno from 125.00 to 1.00 in the outgoing message after
            // the ZKI was made; the server answers s004.
            cis.SoapMessageSending += (s, e) => e.SoapMessage.GetElementsByTagName("IznosUkupno", CentralniInformacijskiSustav.NS)[0].InnerText = "1.00";

            Assert.Null(Posalji(Racun(broj, "125.00", Zki(vrijeme, broj, "125.00"), vrijeme), out _));
            Assert.StartsWith("s004:", cis.greske);
        }

        [Fact]
        public void PromjenaNacinaPlacanjaSamoZaFiskaliziraniRacun()
        {
            var vrijeme = DateTime.Now;
            string broj = Broj();
            RacunType racun = Racun(broj, "125.00", Zki(vrijeme, broj, "125.00"), vrijeme);
            racun.PromijenjeniNacinPlac = NacinPlacanjaType.K;

            // A payment-method change for an invoice the server has not fiscalised yet is refused
            // with s006.
            Assert.Null(Posalji(racun, out _, true));
            Assert.StartsWith("s006:", cis.greske);

            // Once the invoice itself is accepted, the same change succeeds with code P001.
            Assert.NotNull(Posalji(racun, out _));
            XmlDocument odgovor = Posalji(racun, out _, true);
            Assert.StartsWith("P001:", XmlDokumenti.DohvatiPorukuUspjesnostiPromjeneNacinaPlacanja(odgovor, out string sifra, out _));
            Assert.Equal("P001", sifra);
        }

        [Fact]
        public void PrateciDokumentDobivaJir()
        {
            var vrijeme = DateTime.Now;
            string broj = Broj();
            // The accompanying document carries its own protective code, computed over 40.00 with
            // the same premises and device.
            var pd = new PrateciDokumentType
            {
                Oib = Oib, DatVrijeme = Razno.FormatirajDatumVrijeme(vrijeme), ZastKodPD = Zki(vrijeme, broj, "40.00"),
                BrPratecegDokumenta = new BrPratecegDokumentaType { BrOznPD = broj, OznPosPr = "PP1", OznNapUr = "1" },
                IznosUkupno = "40.00"
            };

            XmlDocument odgovor = cis.PosaljiPrateciDokument(pd, c.P12, c.Lozinka, out string napunjeno, out _, out _, out _);

            Assert.True(odgovor != null, cis.greske + napunjeno);
            Assert.True(Guid.TryParse(XmlDokumenti.DohvatiJir(odgovor), out _));
        }

        [Fact]
        public void PoslovniProstorSeCuva()
        {
            // A fresh premises label on each run keeps the server's stored file for this OIB new.
            var pp = new PoslovniProstorType
            {
                Oib = Oib, OznPoslProstora = "PP" + Broj(), RadnoVrijeme = "Pon-Pet 8-16", DatumPocetkaPrimjene = Razno.FormatirajDatum(DateTime.Today),
                AdresniPodatak = new AdresniPodatakType { Item = new AdresaType { Ulica = "Ilica", KucniBroj = "1", BrojPoste = "10000", Naselje = "Zagreb", Opcina = "Zagreb" } }
            };

            XmlDocument odgovor = cis.PosaljiPoslovniProstor(pp, c.P12, c.Lozinka, out _, out _, out string soapGreska);

            Assert.True(odgovor != null, soapGreska);
            Assert.DoesNotContain("Greske", odgovor.InnerXml);
            // The server keeps premises under prostori as <OIB>-<label>.xml.
            string kept = Path.Combine(Path.GetDirectoryName(c.KopijaOvlasti), "..", "prostori", Oib + "-" + pp.OznPoslProstora + ".xml");
            Assert.Contains("Ilica", File.ReadAllText(kept));
        }

        [Fact]
        public void EchoVracaPoslaniTekst()
        {
            XmlDocument odgovor = cis.PosaljiEcho("Hello Fiskal", out string napunjeno);

            Assert.True(odgovor != null, napunjeno);
            Assert.Equal("EchoResponse", odgovor.DocumentElement.LocalName);
            Assert.Equal("Hello Fiskal", odgovor.DocumentElement.InnerText);
        }

        /// <summary>
        /// Parses text into an XmlDocument so XmlDokumenti can read error codes from it.
        /// </summary>
        private static XmlDocument Xml(string tekst)
        {
            var d = new XmlDocument();
            d.LoadXml(tekst);
            return d;
        }
    }
}
