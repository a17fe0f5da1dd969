using System;
using AlmeNix;
using Xunit;

namespace AlmeNix.Tests
{
    /// <summary>
    /// Klijenti moj-eRačuna (eRacunMer) i ePoslovanja (eRacunEposlovanjeHr) prema zamjenicima u stubs/Servers
    /// (127.0.0.1:8090, adrese iz App.config), s postavkama iz svježe baze pročitanima kao pri pokretanju.
    /// </summary>
    [Collection("Baza")]
    public class eRacunPosredniciTests
    {
        /// <summary>
        /// The buyer's OIB. The status query must report it back as customerPartyVATId.
        /// </summary>
        private const string Kupac = "69435151530";

        public eRacunPosredniciTests()
        {
            Konstante.connString = TestBaza.Nova("AlmeNixTestPosrednici", true);
            var pip = new PostavkeIPodaciMan();
            pip.unosPodatka("eRacunMerUsername", "almenix-test");
            // The password is stored encrypted with SimpleAES, the form in which the client reads
            // it.
            pip.unosPodatka("eRacunMerPassword", new SimpleAES().EncryptToString("lozinka-test"));
            pip.unosPodatka("eRacunMerBusinessUnit", "POS1");
            // Reading after the inserts puts the credentials and FISKAL_OIB into PodaciOTvrtci,
            // and Racun needs FISKAL_OIB.
            pip.procitajSvePodatke();
            // eRacunMer čita vrijeme čekanja jednom, pri prvoj upotrebi; pokretanje ga ostavlja na 10 s.
            PodaciOTvrtci.FISKAL_TIMEOUT = 10000;
        }

        /// <summary>Najmanji UBL 2.1 račun: prodavatelj je OIB tvrtke (FISKAL_OIB), jedna stavka 100 + 25 % PDV-a.</summary>
        private static string Racun(string broj)
        {
            // The seller is whatever FISKAL_OIB holds, so this must run after the settings are
            // read.
            string oib = PodaciOTvrtci.FISKAL_OIB;
            return "<Invoice xmlns=\"urn:oasis:names:specification:ubl:schema:xsd:Invoice-2\""
                + " xmlns:cac=\"urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2\""
                + " xmlns:cbc=\"urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2\">"
                + "<cbc:CustomizationID>urn:cen.eu:en16931:2017</cbc:CustomizationID><cbc:ID>" + broj + "</cbc:ID>"
                + "<cbc:IssueDate>" + DateTime.Today.ToString("yyyy-MM-dd") + "</cbc:IssueDate><cbc:InvoiceTypeCode>380</cbc:InvoiceTypeCode>"
                + "<cbc:DocumentCurrencyCode>EUR</cbc:DocumentCurrencyCode>"
                + Strana("AccountingSupplierParty", oib, "Demo d.o.o.") + Strana("AccountingCustomerParty", Kupac, "Kupac d.o.o.")
                + "<cac:TaxTotal><cbc:TaxAmount currencyID=\"EUR\">25.00</cbc:TaxAmount></cac:TaxTotal>"
                + "<cac:LegalMonetaryTotal><cbc:LineExtensionAmount currencyID=\"EUR\">100.00</cbc:LineExtensionAmount>"
                + "<cbc:TaxExclusiveAmount currencyID=\"EUR\">100.00</cbc:TaxExclusiveAmount><cbc:TaxInclusiveAmount currencyID=\"EUR\">125.00</cbc:TaxInclusiveAmount>"
                + "<cbc:PayableAmount currencyID=\"EUR\">125.00</cbc:PayableAmount></cac:LegalMonetaryTotal>"
                + "<cac:InvoiceLine><cbc:ID>1</cbc:ID><cbc:InvoicedQuantity unitCode=\"H87\">1</cbc:InvoicedQuantity>"
                + "<cbc:LineExtensionAmount currencyID=\"EUR\">100.00</cbc:LineExtensionAmount><cac:Item><cbc:Name>Usluga</cbc:Name></cac:Item>"
                + "<cac:Price><cbc:PriceAmount currencyID=\"EUR\">100.00</cbc:PriceAmount></cac:Price></cac:InvoiceLine></Invoice>";
        }

        /// <summary>
        /// The same OIB is written as EndpointID and as CompanyID for either party.
        /// </summary>
        private static string Strana(string uloga, string oib, string naziv) =>
            "<cac:" + uloga + "><cac:Party><cbc:EndpointID schemeID=\"9934\">" + oib + "</cbc:EndpointID>"
            + "<cac:PartyLegalEntity><cbc:RegistrationName>" + naziv + "</cbc:RegistrationName><cbc:CompanyID>" + oib + "</cbc:CompanyID>"
            + "</cac:PartyLegalEntity></cac:Party></cac:" + uloga + ">";

        [Fact]
        public void MojeRacunPrimaRacunIVracaStatus()
        {
            var mer = eRacunMer.eRacunMer.eRacunMerSingelton;
            // "T-" plus 10 hex digits keeps the number unique per run. The "/POS1" part matches
            // the business unit set in the constructor.
            string broj = "T-" + Guid.NewGuid().ToString("N").Substring(0, 10) + "/POS1/1";

            var poslan = mer.SendAsync(Racun(broj));
            Assert.Null(poslan.error);
            Assert.True(poslan.ElectronicId > 0);
            Assert.Equal(broj, poslan.DocumentNr);

            // .Result blocks until the status arrives.
            var status = mer.QueryGaltaDexsync(poslan.ElectronicId).Result;
            Assert.Null(status.error);
            Assert.Equal(broj, status.documentId);
            // A document just sent must report status Poslan.
            Assert.Equal((int)eRacunMer.eRacunMer.Status.Poslan, status.status);
            Assert.Equal(Kupac, status.customerPartyVATId);
            Assert.Equal(2, status.POSREDNIK);

            // isti dokument drugi put: odbijen, s razlogom izvučenim iz odgovora
            var ponovo = mer.SendAsync(Racun(broj));
            Assert.Equal(0, ponovo.ElectronicId);
            Assert.NotNull(ponovo.error);
            Assert.Contains("već poslan", ponovo.error.Details);
        }

        [Fact]
        public void EposlovanjeRegistracijaDajeKljucZaPostavkeF2()
        {
            var ep = eRacunEposlovanjeHr.eRacunEposlovanjeHr.eRacunEposlovanjeSingelton;
            // Registration must store the key, the username (the company OIB) and a non-empty
            // password in PodaciOTvrtci.
            var registracija = ep.RegisterAsync().Result;
            Assert.Null(registracija.error);
            // The key is exactly 40 lowercase hex characters.
            Assert.Matches("^[0-9a-f]{40}$", registracija.apiKey);
            Assert.Equal(registracija.apiKey, PodaciOTvrtci.eRacunEposlovanjeApiKey);
            Assert.Equal(PodaciOTvrtci.FISKAL_OIB, PodaciOTvrtci.eRacunEposlovanjeUsername);
            Assert.NotEqual("", PodaciOTvrtci.eRacunEposlovanjePassword);

            // Given a query it writes the settings; with no argument it reads them back, and the
            // read must show the values written.
            var upisano = ep.PrepareF2SettingsUpdateQueryAsync(new eRacunEposlovanjeHr.F2settingsUpdateQuery
            { AutomaticFiscalizeIncomingInvoices = true, AutomaticFiscalizeOutgoingInvoices = false }).Result;
            Assert.Null(upisano.error);
            var procitano = ep.PrepareF2SettingsUpdateQueryAsync().Result;
            Assert.Null(procitano.error);
            Assert.True(procitano.AutomaticFiscalizeIncomingInvoices);
            Assert.False(procitano.AutomaticFiscalizeOutgoingInvoices);

            // ključ koji servis ne poznaje: greška servisa u error, bez iznimke
            PodaciOTvrtci.eRacunEposlovanjeApiKey = "nepoznat-kljuc";
            var odbijeno = ep.PrepareF2SettingsUpdateQueryAsync().Result;
            Assert.Equal("Neispravan API ključ", odbijeno.error.Error);
        }
    }
}
