/*
 * Tests FiskalizacijaSI against the local FURS server. It registers premises and sends ordinary
 * invoices and sales-book invoices, each of which must get an EOR. It also checks refusals for
 * unregistered or closed premises and for a token whose payload was changed after signing, checks
 * the ZOI against openssl, and checks the echo. xUnit makes a new instance for each test, so every
 * test gets its own certificate folder and premises label, and Dispose deletes the folder. The
 * bad-signature test builds the header.payload.signature token by hand in base64url and posts it
 * to the URL from app settings, without going through the library.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using FiskalizacijaSI;
using FiskalizacijaSI.Utils;
using Xunit;

namespace AlmeNix.Tests
{
    /// <summary>
    /// Slovenian fiscalisation through the FiskalizacijaSI library against the FURS stand-in (stubs/Servers,
    /// http://127.0.0.1:8090/furs/, started by stubs/start.sh). The certificate is made here by openssl.
    /// </summary>
    public class FiskalizacijaSITests : IDisposable
    {
        private const string OIB = "10039856", Lozinka = "geslo";
        private readonly string mapa = Path.Combine(Path.GetTempPath(), "fiskal-si-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// A new premises label for each test instance keeps registrations from earlier runs from
        /// affecting refusals.
        /// </summary>
        private readonly string prostor = "PP" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly string p12;

        public FiskalizacijaSITests()
        {
            Directory.CreateDirectory(mapa);
            p12 = Path.Combine(mapa, "test.p12");
            // Serial 4242 is fixed so that the hand-made token header can quote the same serial as
            // the certificate.
            Openssl("req -x509 -newkey rsa:2048 -nodes -days 2 -set_serial 4242 -subj /CN=AlmeNix-test -keyout k.pem -out c.pem");
            Openssl("pkcs12 -export -in c.pem -inkey k.pem -out test.p12 -passout pass:" + Lozinka + " -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1");
        }

        public void Dispose()
        {
            Directory.Delete(mapa, true);
        }

        [Fact]
        public void RacunPrijavljenogProstoraDobivaEor()
        {
            var cis = new CentralniInformacijskiSustav();
            var nekretnina = new RealEstateBPType();
            nekretnina.Address.Street = "Slovenska cesta";
            nekretnina.Address.HouseNumber = "24";
            nekretnina.Address.City = "Ljubljana";
            nekretnina.Address.PostalCode = "1000";
            nekretnina.PropertyID.CadastralNumber = "365";
            nekretnina.PropertyID.BuildingNumber = "12";
            nekretnina.PropertyID.BuildingSectionNumber = "3";
            // Premises identified by real estate (cadastral, building and section numbers) are
            // registered with ClosingTagType.O, and the response must contain no Error.
            Assert.DoesNotContain("Error", Prijavi(cis, nekretnina, ClosingTagType.O));

            InvoiceType racun = Racun();
            // ProtectedID is the ZOI, 32 lowercase hex characters.
            Assert.Matches("^[0-9a-f]{32}$", racun.ProtectedID);
            XmlDocument doc = cis.PosljiRacun(racun, p12, Lozinka, out string greska, out _, out _, out _);
            string eor = XmlDokumenti.DohvatiJir(doc);
            Assert.True(Guid.TryParse(eor, out _), greska + " " + doc.InnerXml);
            // FURS keeps the EOR it gave: the same invoice sent again gets the same one.
            Assert.Equal(eor, XmlDokumenti.DohvatiJir(cis.PosljiRacun(racun, p12, Lozinka, out _, out _, out _, out _)));
        }

        [Fact]
        public void RacunIzVezaneKnjigeDobivaEor()
        {
            var cis = new CentralniInformacijskiSustav();
            // Sales-book premises are identified by an OtherPremiseType value instead of real
            // estate.
            Prijavi(cis, OtherPremiseType.A, ClosingTagType.O);
            var racun = new SalesBookType
            {
                TaxNumber = OIB,
                IssueDate = Razno.FormatirajDatum(DateTime.Today),
                SalesBookIdentifier = new SalesBookIdentifierType { InvoiceNumber = "7", SetNumber = "02", SerialNumber = "5001-0001234" },
                BusinessPremiseID = prostor,
                InvoiceAmount = 5m,
                PaymentAmount = 5m,
            };
            XmlDocument doc = cis.PosljiRacun(racun, p12, Lozinka, out _, out _, out _, out _);
            Assert.True(Guid.TryParse(XmlDokumenti.DohvatiJir(doc), out _), doc.InnerXml);
        }

        [Fact]
        public void RacunNeprijavljenogIliZatvorenogProstoraJeOdbijen()
        {
            var cis = new CentralniInformacijskiSustav();
            // Before any registration the invoice is refused with S005, carries no EOR, and the
            // error text names the premises label.
            XmlDocument doc = cis.PosljiRacun(Racun(), p12, Lozinka, out string greska, out _, out _, out _);
            Assert.Equal("S005", doc.GetElementsByTagName("fu:ErrorCode")[0].InnerText);
            Assert.Equal("", XmlDokumenti.DohvatiJir(doc));
            Assert.Contains(prostor, greska);

            // Registering with ClosingTagType.B still leaves the next invoice refused with S005.
            Prijavi(cis, OtherPremiseType.B, ClosingTagType.B);
            doc = cis.PosljiRacun(Racun(), p12, Lozinka, out _, out _, out _, out _);
            Assert.Equal("S005", doc.GetElementsByTagName("fu:ErrorCode")[0].InnerText);
        }

        [Fact]
        public void PorukaSLosimPotpisomJeOdbijena()
        {
            Prijavi(new CentralniInformacijskiSustav(), OtherPremiseType.C, ClosingTagType.O);
            // Dropping the PEM header and footer lines and joining the rest gives the
            // certificate's base64 body for x5c.
            string x5c = string.Concat(File.ReadAllLines(Path.Combine(mapa, "c.pem")).Where(l => !l.StartsWith("-----")));
            // The subject and issuer are the same because the certificate is self-signed; the
            // serial matches the -set_serial value.
            string header = B64("{\"alg\":\"RS256\",\"subject_name\":\"CN=AlmeNix-test\",\"issuer_name\":\"CN=AlmeNix-test\",\"serial\":4242,\"x5c\":[\"" + x5c + "\"]}");
            string racun = "{\"InvoiceRequest\":{\"Invoice\":{\"TaxNumber\":" + OIB + ",\"InvoiceIdentifier\":{\"BusinessPremiseID\":\"" + prostor
                + "\",\"ElectronicDeviceID\":\"B1\",\"InvoiceNumber\":\"9\"},\"InvoiceAmount\":10.00}}}";
            string payload = B64(racun);
            // The signed input is "header.payload", signed with RSA and SHA256 as RS256 requires.
            File.WriteAllText(Path.Combine(mapa, "ulaz.txt"), header + "." + payload);
            Openssl("dgst -sha256 -sign k.pem -out potpis.bin ulaz.txt");
            string potpis = B64(File.ReadAllBytes(Path.Combine(mapa, "potpis.bin")));

            // A correctly signed token gets an answer carrying UniqueInvoiceID.
            Assert.Contains("UniqueInvoiceID", PosaljiToken(header + "." + payload + "." + potpis));
            // Only the payload changes (10.00 to 1.00) while the old signature is kept, so the
            // check fails with S003.
            string promijenjen = B64(racun.Replace("10.00", "1.00"));
            string odgovor = PosaljiToken(header + "." + promijenjen + "." + potpis);
            Assert.Contains("\"ErrorCode\":\"S003\"", odgovor);
            Assert.DoesNotContain("UniqueInvoiceID", odgovor);
        }

        [Fact]
        public void ZoiJeMd5PotpisaPoObjavljenomPravilu()
        {
            var vrijeme = new DateTime(2015, 8, 15, 10, 13, 32);
            string zoi = ZOI.Izracunaj(OIB, vrijeme, "11", "BP101", "B1", "19.15", p12, Lozinka, out string greska);
            Assert.Equal("", greska);

            // The ZOI input joins the tax number, the time as dd.MM.yyyy HH:mm:ss, number 11,
            // premises BP101, device B1 and 19.15 without separators.
            File.WriteAllText(Path.Combine(mapa, "zoi.txt"), OIB + "15.08.2015 10:13:32" + "11BP101B119.15");
            Openssl("dgst -sha256 -sign k.pem -out zoi.bin zoi.txt");
            using (MD5 md5 = MD5.Create())
                Assert.Equal(string.Concat(md5.ComputeHash(File.ReadAllBytes(Path.Combine(mapa, "zoi.bin"))).Select(b => b.ToString("x2"))), zoi);

            // A wrong password gives the greskaZKI marker and fills greska.
            Assert.Equal(CentralniInformacijskiSustav.greskaZKI, ZOI.Izracunaj(OIB, vrijeme, "11", "BP101", "B1", "19.15", p12, "krivo", out greska));
            Assert.NotEqual("", greska);
        }

        [Fact]
        public void EchoVracaPoruku()
        {
            XmlDocument doc = new CentralniInformacijskiSustav().PosljiEcho("Hello Fiskal", p12, Lozinka, out string greska);
            Assert.Equal("", greska);
            Assert.Equal("Hello Fiskal", doc.DocumentElement.InnerText);
        }

        /// <summary>
        /// vrsta becomes the identifier item, either a RealEstateBPType or an OtherPremiseType
        /// value; the response is returned as raw XML for callers to search.
        /// </summary>
        private string Prijavi(CentralniInformacijskiSustav cis, object vrsta, ClosingTagType zatvaranje)
        {
            var bp = new BusinessPremiseType { TaxNumber = OIB, BusinessPremiseID = prostor, ValidityDate = Razno.FormatirajDatum(DateTime.Today), ClosingTag = zatvaranje };
            bp.BPIdentifier.Item = vrsta;
            bp.SoftwareSupplier.Add(new SoftwareSupplierType { ItemElementName = ItemChoiceType.TaxNumber, Item = "12345678" });
            return cis.PosljiPoslovniProstor(bp, p12, Lozinka, out _, out _, out _, out _).InnerXml;
        }

        /// <summary>
        /// 12.20 is a 10.00 base plus 22% VAT of 2.20, and the ZOI is computed from the same time,
        /// number, premises, device and amount.
        /// </summary>
        private InvoiceType Racun()
        {
            DateTime vrijeme = DateTime.Now;
            return new InvoiceType
            {
                TaxNumber = OIB,
                IssueDateTime = Razno.FormatirajDatumVrijeme(vrijeme),
                NumberingStructure = NumberingStructureType.B,
                InvoiceIdentifier = new IdentifierType { BusinessPremiseID = prostor, ElectronicDeviceID = "B1", InvoiceNumber = "11" },
                InvoiceAmount = 12.20m,
                PaymentAmount = 12.20m,
                TaxesPerSeller = new List<TaxesPerSellerType> { new TaxesPerSellerType { VAT = new List<VATType> { new VATType { TaxRate = 22m, TaxableAmount = 10m, TaxAmount = 2.20m } } } },
                OperatorTaxNumber = "87654321",
                ProtectedID = ZOI.Izracunaj(OIB, vrijeme, "11", prostor, "B1", "12.20", p12, Lozinka, out _),
            };
        }

        private static string PosaljiToken(string token)
        {
            using (var klijent = new WebClient())
            {
                klijent.Headers[HttpRequestHeader.ContentType] = "application/json; charset=UTF-8";
                string odgovor = klijent.UploadString(ConfigurationManager.AppSettings["FiskalizacijaSI_URL"] + "/invoices", "{\"token\":\"" + token + "\"}");
                // For a reply such as {"token":"a.b.c"}, splitting on quotes puts a.b.c at index
                // 3; its middle part is turned from base64url back into base64.
                string payload = odgovor.Split('"')[3].Split('.')[1].Replace('-', '+').Replace('_', '/');
                // Padding brings the length up to a multiple of 4; for example, length 10 gets (4
                // - 2) % 4 = 2 '=' and length 12 gets none.
                return Encoding.UTF8.GetString(Convert.FromBase64String(payload + new string('=', (4 - payload.Length % 4) % 4)));
            }
        }

        private static string B64(string s)
        {
            return B64(Encoding.UTF8.GetBytes(s));
        }

        private static string B64(byte[] b)
        {
            // Produces base64url: no '=' padding, with '+' turned into '-' and '/' into '_'.
            return Convert.ToBase64String(b).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        private void Openssl(string argumenti)
        {
            // Only standard error is redirected, so its text can go into the failure message;
            // standard output is not read.
            var psi = new ProcessStartInfo("openssl", argumenti) { WorkingDirectory = mapa, UseShellExecute = false, RedirectStandardError = true };
            using (Process p = Process.Start(psi))
            {
                string greska = p.StandardError.ReadToEnd();
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, "openssl " + argumenti + ": " + greska);
            }
        }
    }
}
