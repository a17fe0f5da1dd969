/*
 * Exercises the e-invoice library end to end: a class fixture calls openssl to build a throwaway
 * PKCS#12 client certificate in a temporary folder, and every test hands that file and its
 * password to the signer or the service client. Racun builds a minimal UBL invoice for given
 * seller and buyer ids, which the tests serialize, sign, inspect by XPath through the Ns prefixes
 * and verify with PotpisVrijedi against the certificate embedded in the signature. The sending
 * tests then submit it to the configured services and check the acknowledgement, the status
 * lookup, the incoming list and the rejection codes. NoviOib and random invoice numbers keep
 * repeated runs from reusing an invoice the service already holds.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using Xunit;

namespace AlmeNix.Tests
{
    // Unutar imenskog prostora, da tipovi eRačuna imaju prednost pred istoimenima iz AlmeNixa.
    using eRacun;
    using eRacun.XML;

    /// <summary>Klijentski certifikat za potpis eRačuna, napravljen openssl-om (PKCS#12 3DES/SHA1 kao FINA-in).</summary>
    public sealed class EracunCertifikat : IDisposable
    {
        /// <summary>
        /// A fresh Guid-named folder per fixture instance, so the key files of concurrent or
        /// leftover runs never share a path.
        /// </summary>
        public readonly string Mapa = Path.Combine(Path.GetTempPath(), "eracun-test-" + Guid.NewGuid().ToString("N"));
        public readonly string P12, Lozinka = "test123";

        public EracunCertifikat()
        {
            // The folder must exist before Openssl runs, because it is the working directory in
            // which the relative key.pem, cert.pem and klijent.p12 names resolve.
            Directory.CreateDirectory(Mapa);
            P12 = Path.Combine(Mapa, "klijent.p12");
            // Makes a self-signed certificate with an unencrypted key (-nodes); the key only has
            // to survive long enough for the next step to pack it.
            Openssl("req -x509 -newkey rsa:2048 -nodes -keyout key.pem -out cert.pem -days 30 -subj /CN=TestEracun/O=Test");
            // The password written here must match Lozinka, since the tests open klijent.p12 with
            // exactly that value; KrivaLozinkaCertifikataNeSaljeNista relies on any other value
            // failing.
            Openssl("pkcs12 -export -inkey key.pem -in cert.pem -out klijent.p12 -passout pass:" + Lozinka
                + " -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1");
        }

        private void Openssl(string argumenti)
        {
            // Standard error is redirected so a failing openssl call reports its own message
            // through the assertion below.
            var psi = new ProcessStartInfo("openssl", argumenti) { WorkingDirectory = Mapa, UseShellExecute = false, RedirectStandardError = true };
            using (var p = Process.Start(psi))
            {
                // Reading standard error to the end before WaitForExit keeps the child from
                // blocking on a full pipe buffer, which would otherwise hang the wait.
                string greska = p.StandardError.ReadToEnd();
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, "openssl " + argumenti + ": " + greska);
            }
        }

        /// <summary>
        /// Runs once, after every test of the class has finished, and removes the folder
        /// recursively together with the private key and the PKCS#12 file.
        /// </summary>
        public void Dispose() => Directory.Delete(Mapa, true);
    }

    /// <summary>
    /// eRačun biblioteka (001_eRacun): UBL račun kakav traži HR CIUS, potpis UBLSignerom, slanje FINA-inom
    /// zamjeniku (stubs/Servers na 127.0.0.1:8090, adrese iz App.config) i upit o statusu.
    /// </summary>
    public class eRacunTests : IClassFixture<EracunCertifikat>
    {
        private const string Ubl = "urn:oasis:names:specification:ubl:schema:xsd:";
        private readonly EracunCertifikat c;

        /// <summary>
        /// xUnit creates one EracunCertifikat and passes the same instance to each test of this
        /// class, so openssl runs once per class rather than once per test.
        /// </summary>
        public eRacunTests(EracunCertifikat c) { this.c = c; }

        /// <summary>Račun kakav slaže eRacunB2G: prodavatelj oib, kupac oibKupca, jedna stavka 100 + 25 % PDV-a.</summary>
        private static InvoiceType Racun(string broj, string oib, string oibKupca)
        {
            // One tax category object is shared by the tax subtotal and the invoice line, so both
            // carry the same category and 25 percent rate.
            var pdv = new TaxSchemeType { ID = new IDType { Value = "VAT" } };
            var kategorija = new TaxCategoryType { ID = new IDType { Value = "S" }, Percent = new PercentType1 { Value = 25 }, TaxScheme = pdv };
            // Every amount built through this helper is in EUR, matching the document currency
            // code below.
            Func<decimal, LineExtensionAmountType> iznos = v => new LineExtensionAmountType { Value = v, currencyID = "EUR" };
            return new InvoiceType
            {
                UBLExtensions = new[] { new UBLExtensionType { ExtensionContent = new ExtensionContentType { Item = new HRFISK20DataType
                {
                    HRTaxTotal = new HRTaxTotalType { TaxAmount = new TaxAmountType { Value = 25, currencyID = "EUR" } }
                } } } },
                CustomizationID = new CustomizationIDType { Value = "urn:cen.eu:en16931:2017#compliant#urn:mfin.gov.hr:cius-2025:1.0#conformant#urn:mfin.gov.hr:ext-2025:1.0" },
                ProfileID = new ProfileIDType { Value = "P1" },
                ID = new IDType { Value = broj },
                IssueDate = new IssueDateType { Value = DateTime.Today },
                IssueTime = new IssueTimeType { Value = DateTime.Now.ToString("HH:mm:ss") },
                InvoiceTypeCode = new InvoiceTypeCodeType { Value = "380" },
                DocumentCurrencyCode = new DocumentCurrencyCodeType { Value = "EUR" },
                AccountingSupplierParty = new SupplierPartyType { Party = new PartyType
                {
                    EndpointID = new EndpointIDType { Value = oib, schemeID = "9934" },
                    PartyLegalEntity = new[] { new PartyLegalEntityType { RegistrationName = new RegistrationNameType { Value = "Prodavatelj d.o.o." }, CompanyID = new CompanyIDType { Value = oib } } }
                } },
                AccountingCustomerParty = new CustomerPartyType { Party = new PartyType
                {
                    EndpointID = new EndpointIDType { Value = oibKupca, schemeID = "9934" },
                    PartyLegalEntity = new[] { new PartyLegalEntityType { RegistrationName = new RegistrationNameType { Value = "Kupac d.o.o." }, CompanyID = new CompanyIDType { Value = oibKupca } } }
                } },
                PaymentTerms = new PaymentTermsType { Note = new[] { new NoteType { Value = "Platiti do datuma dospijeća." } } },
                TaxTotal = new[] { new TaxTotalType
                {
                    // The totals are consistent by hand: 25 percent of the taxable 100 is 25, and
                    // the payable 125 is the line total 100 plus that 25.
                    TaxAmount = new TaxAmountType { Value = 25, currencyID = "EUR" },
                    TaxSubtotal = new[] { new TaxSubtotalType { TaxableAmount = new TaxableAmountType { Value = 100, currencyID = "EUR" }, TaxAmount = new TaxAmountType { Value = 25, currencyID = "EUR" }, TaxCategory = kategorija } }
                } },
                LegalMonetaryTotal = new MonetaryTotalType { LineExtensionAmount = iznos(100), PayableAmount = new PayableAmountType { Value = 125, currencyID = "EUR" } },
                InvoiceLine = new[] { new InvoiceLineType
                {
                    // These line values are specific to this builder; the first test checks a
                    // different sample invoice, so its expected unit code differs from the one set
                    // here.
                    ID = new IDType { Value = "1" },
                    InvoicedQuantity = new CreditQuantityType { Value = 1, unitCode = "H87" },
                    LineExtensionAmount = iznos(100),
                    Item = new ItemType { Name = new NameType1 { Value = "Usluga" }, ClassifiedTaxCategory = new[] { kategorija } },
                    Price = new PriceType { PriceAmount = new PriceAmountType { Value = 100, currencyID = "EUR" } }
                } }
            };
        }

        /// <summary>
        /// Takes the Guid hash modulo 90000000 and adds 10000000, giving an 8-digit number, then
        /// appends "123" for 11 digits; a hash of 123456789 gives 33456789 + 10000000 = 43456789
        /// and the id "43456789123".
        /// </summary>
        private static string NoviOib() => (Math.Abs(Guid.NewGuid().GetHashCode()) % 90000000 + 10000000) + "123";

        /// <summary>
        /// XPath 1.0 matches only prefixed names against namespaced elements, so every query here
        /// needs these prefixes, including i and cn for the root elements.
        /// </summary>
        private static XmlNamespaceManager Ns(XmlDocument d)
        {
            var ns = new XmlNamespaceManager(d.NameTable);
            ns.AddNamespace("i", Ubl + "Invoice-2");
            ns.AddNamespace("cn", Ubl + "CreditNote-2");
            ns.AddNamespace("cac", Ubl + "CommonAggregateComponents-2");
            ns.AddNamespace("cbc", Ubl + "CommonBasicComponents-2");
            ns.AddNamespace("ext", Ubl + "CommonExtensionComponents-2");
            ns.AddNamespace("hr", "urn:mfin.gov.hr:schema:xsd:HRExtensionAggregateComponents-1");
            ns.AddNamespace("ds", SignedXml.XmlDsigNamespaceUrl);
            return ns;
        }

        /// <summary>
        /// Expects the document to contain a signature whose KeyInfo carries the certificate; it
        /// checks only the first Signature element found.
        /// </summary>
        private static bool PotpisVrijedi(XmlDocument d)
        {
            var potpis = (XmlElement)d.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0];
            var cert = new X509Certificate2(Convert.FromBase64String(potpis.GetElementsByTagName("X509Certificate", SignedXml.XmlDsigNamespaceUrl)[0].InnerText));
            var sx = new SignedXml(d);
            sx.LoadXml(potpis);
            // Passing true verifies the signature value alone and skips validation of the
            // certificate chain, which a self-signed test certificate would not pass.
            return sx.CheckSignature(cert, true);
        }

        [Fact]
        public void PrimjerRacunaImaElementeCiusRedomIPotpisKojiVrijedi()
        {
            // CreateInvoiceXML supplies its own sample invoice, which is why the supplier endpoint
            // and unit code asserted below are fixed values.
            byte[] potpisan = new CreateInvoiceXML(c.P12, c.Lozinka).getSignedInvoice();
            // PreserveWhitespace must stay on: dropping whitespace nodes changes the canonical
            // form the digests were computed over, and the signature would no longer verify.
            var d = new XmlDocument { PreserveWhitespace = true };
            d.LoadXml(Encoding.UTF8.GetString(potpisan));
            var ns = Ns(d);

            Assert.Equal(Ubl + "Invoice-2", d.DocumentElement.NamespaceURI);
            // Redoslijed iz UBL-Invoice-2.1.xsd za elemente koje račun ima.
            string[] redoslijed = { "ext:UBLExtensions", "cbc:CustomizationID", "cbc:ProfileID", "cbc:ID", "cbc:IssueDate", "cbc:DueDate",
                "cbc:InvoiceTypeCode", "cbc:Note", "cbc:DocumentCurrencyCode", "cbc:LineCountNumeric", "cac:InvoicePeriod",
                "cac:AccountingSupplierParty", "cac:AccountingCustomerParty", "cac:PaymentMeans", "cac:TaxTotal", "cac:LegalMonetaryTotal", "cac:InvoiceLine" };
            // Maps each root child to a prefix by namespace suffix, with anything else counted as
            // ext; Distinct leaves one entry per name in first-seen order, so repeated lines
            // collapse and the comparison checks both the set and the order.
            var imena = d.DocumentElement.ChildNodes.OfType<XmlElement>()
                .Select(e => (e.NamespaceURI.EndsWith("BasicComponents-2") ? "cbc:" : e.NamespaceURI.EndsWith("AggregateComponents-2") ? "cac:" : "ext:") + e.LocalName)
                .Distinct().ToList();
            Assert.Equal(redoslijed.ToList(), imena);
            Assert.Equal("84124662289", d.SelectSingleNode("/i:Invoice/cac:AccountingSupplierParty/cac:Party/cbc:EndpointID", ns).InnerText);
            Assert.Equal("C62", d.SelectSingleNode("/i:Invoice/cac:InvoiceLine/cbc:InvoicedQuantity/@unitCode", ns).Value);
            Assert.Equal("S", d.SelectSingleNode("/i:Invoice/cac:InvoiceLine/cac:Item/cac:ClassifiedTaxCategory/cbc:ID", ns).InnerText);
            // each line amount is price x quantity less the line's allowances
            foreach (XmlNode stavka in d.SelectNodes("/i:Invoice/cac:InvoiceLine", ns))
            {
                // Sums every node on the path, so an absent element contributes 0; with price 100,
                // quantity 1 and no allowance the line must equal 100 × 1 − 0 = 100.
                decimal Iznos(string put) => stavka.SelectNodes(put, ns).Cast<XmlNode>().Sum(n => decimal.Parse(n.InnerText, CultureInfo.InvariantCulture));
                Assert.Equal(Iznos("cbc:LineExtensionAmount"), Iznos("cac:Price/cbc:PriceAmount") * Iznos("cbc:InvoicedQuantity") - Iznos("cac:AllowanceCharge/cbc:Amount"));
            }
            // The wildcards allow one wrapper element between ExtensionContent and the signature.
            Assert.NotNull(d.SelectSingleNode("/i:Invoice/ext:UBLExtensions/ext:UBLExtension/ext:ExtensionContent/*/*/ds:Signature", ns));

            Assert.True(PotpisVrijedi(d));
            // Altering the payable amount after signing must break verification, proving the
            // signed reference covers the document body.
            d.SelectSingleNode("/i:Invoice/cac:LegalMonetaryTotal/cbc:PayableAmount", ns).InnerText = "8.00";
            Assert.False(PotpisVrijedi(d));
        }

        [Fact]
        public void HrProsirenjeIdeUUblExtensionPrijePotpisaAOdobrenjeUCreditNote()
        {
            // The last constructor argument selects the service; this test only serializes and
            // signs, so it sends nothing.
            var e = new global::eRacun.eRacun(false, null, c.P12, c.Lozinka, true);
            // The invoice goes in the first argument and the credit note in the second; the method
            // returns the serialized text and also exposes it as a loaded XmlDocument.
            string tekst = e.GetXmlInvoice(Racun("7-P1-1", "12345678903", "98765432106"), null, out XmlDocument d);
            var ns = Ns(d);
            Assert.Equal("25", d.SelectSingleNode("/i:Invoice/ext:UBLExtensions/ext:UBLExtension/ext:ExtensionContent/hr:HRFISK20Data/hr:HRTaxTotal/cbc:TaxAmount", ns).InnerText);
            Assert.Equal("Platiti do datuma dospijeća.", d.SelectSingleNode("/i:Invoice/cac:PaymentTerms/cbc:Note", ns).InnerText);

            var potpisan = new XmlDocument { PreserveWhitespace = true };
            // Signs the serialized bytes separately, naming the Invoice root, so the result can be
            // checked for where the signature lands relative to the HR extension.
            potpisan.LoadXml(Encoding.UTF8.GetString(new UBLSigner(c.P12, c.Lozinka, "Invoice").SignUBLDocument(Encoding.UTF8.GetBytes(tekst))));
            var prosirenja = potpisan.SelectNodes("/i:Invoice/ext:UBLExtensions/ext:UBLExtension/ext:ExtensionContent/*", Ns(potpisan));
            // The HR data extension must come first and the signature extension after it, in that
            // exact order.
            Assert.Equal(new[] { "HRFISK20Data", "UBLDocumentSignatures" }, prosirenja.Cast<XmlElement>().Select(x => x.LocalName));
            Assert.True(PotpisVrijedi(potpisan));

            var odobrenje = new CreditNoteType { ID = new IDType { Value = "8-P1-1" }, CreditNoteTypeCode = new CreditNoteTypeCodeType { Value = "381" },
                CreditNoteLine = new[] { new CreditNoteLineType { ID = new IDType { Value = "1" }, CreditedQuantity = new CreditedQuantityType { Value = 2, unitCode = "H87" } } } };
            // With a null invoice and a credit note given, the output root is CreditNote, which
            // the cn prefix query relies on.
            e.GetXmlInvoice(null, odobrenje, out XmlDocument dc);
            Assert.Equal("2", dc.SelectSingleNode("/cn:CreditNote/cac:CreditNoteLine/cbc:CreditedQuantity", Ns(dc)).InnerText);
        }

        [Fact]
        public void RacunPoslanFiniDobivaIdIStatusGaVraca()
        {
            // The random six-character suffix and fresh ids keep each run's invoice new to a
            // service that persists across runs.
            string oib = NoviOib(), oibKupca = NoviOib(), broj = "1-P1-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var e = new global::eRacun.eRacun(false, null, c.P12, c.Lozinka, true);

            bool poslan = e.PosaljiRacunPrekoFinaInternal(Racun(broj, oib, oibKupca), oib, oibKupca, "", "", broj,
                out string status, out string xml, out string xmlPotpisan, out eRacunStatus st);
            // The assertion message carries the status and exception text, so a failed send
            // reports the service's own reason.
            Assert.True(poslan, status + " " + st.excMessage1);
            Assert.Equal("10", st.messageAckStatusCode);
            Assert.NotEqual("", st.invoiceId);

            // The status lookup finds the invoice by seller id, invoice number and year, and must
            // return the id the send received.
            Assert.True(e.DohvatiStatusRacuna(oib, broj, DateTime.Today.Year, out eRacunStatus upit), upit.messageAckStatusText + upit.excMessage1);
            Assert.Equal(st.invoiceId, upit.invoiceId);
            Assert.Equal("10", upit.messageAckStatusCode);

            // Because the buyer id is new for this run, the incoming list for today must contain
            // exactly the one invoice just sent.
            var ulazni = e.DohvatiListuUlaznihRacuna(oibKupca, null, DateTime.Today, DateTime.Today, out string greska);
            Assert.Equal("", greska);
            Assert.Equal(new[] { st.invoiceId }, ulazni.Select(u => u.InvoiceID));

            // Isti broj računa iste godine FINA ne prima drugi put.
            Assert.False(e.PosaljiRacunPrekoFinaInternal(Racun(broj, oib, oibKupca), oib, oibKupca, "", "", broj,
                out status, out xml, out xmlPotpisan, out eRacunStatus ponovo));
            // A rejected send leaves invoiceId empty, so callers cannot mistake it for an accepted
            // one.
            Assert.Equal("E002", ponovo.errorCode);
            Assert.Equal("", ponovo.invoiceId);
        }

        [Fact]
        public void B2GRacunIdeB2GServisomIStatusJeSamoTamo()
        {
            string oib = NoviOib(), broj = "2-P1-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // Passing false selects the B2G service; the assertion checks the endpoint it stores
            // in a static field shared by all instances.
            var b2g = new global::eRacun.eRacun(false, null, c.P12, c.Lozinka, false);
            Assert.EndsWith("SendB2GOutgoingInvoicePKIWebService", global::eRacun.eRacun.endpointAddressSendInvoiceAndGetStatus);

            Assert.True(b2g.PosaljiRacunPrekoFinaInternal(Racun(broj, oib, "98765432106"), oib, "98765432106", "3859888888880", "", broj,
                out string status, out _, out _, out eRacunStatus st), status + " " + st.excMessage1);
            Assert.True(b2g.DohvatiStatusRacuna(oib, broj, DateTime.Today.Year, out eRacunStatus upit));
            Assert.Equal(st.invoiceId, upit.invoiceId);

            // B2B servis za taj račun ne zna.
            Assert.False(new global::eRacun.eRacun(false, null, c.P12, c.Lozinka, true).DohvatiStatusRacuna(oib, broj, DateTime.Today.Year, out eRacunStatus b2b));
            Assert.Equal("REJECTED", b2b.messageAckStatus);
        }

        [Fact]
        public void RacunKojiNeProdajePosiljateljOdbijaSe()
        {
            string oib = NoviOib(), broj = "3-P1-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var e = new global::eRacun.eRacun(false, null, c.P12, c.Lozinka, true);
            // The seller id inside the invoice differs from the sending oib, and the service must
            // answer with an error code rather than accept it.
            Assert.False(e.PosaljiRacunPrekoFinaInternal(Racun(broj, "11111111119", "98765432106"), oib, "98765432106", "", "", broj,
                out _, out _, out _, out eRacunStatus st));
            Assert.Equal("E005", st.errorCode);
        }

        [Fact]
        public void KrivaLozinkaCertifikataNeSaljeNista()
        {
            // A wrong password makes the PKCS#12 file fail to open, so signing cannot happen.
            var e = new global::eRacun.eRacun(false, null, c.P12, "kriva", true);
            Assert.False(e.PosaljiRacunPrekoFinaInternal(Racun("4-P1-1", "12345678903", "98765432106"), "12345678903", "98765432106", "", "", "4-P1-1",
                out string status, out string xml, out string potpisan, out eRacunStatus st));
            // The unsigned XML is still produced, while the signed output stays null and the empty
            // messageId shows that nothing reached the service.
            Assert.NotNull(xml);
            Assert.Null(potpisan);
            Assert.Equal("", st.messageId);
            Assert.NotEqual("", st.excMessage1);
        }
    }
}
