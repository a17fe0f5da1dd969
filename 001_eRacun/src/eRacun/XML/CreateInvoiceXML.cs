/*
 * Builds fixed sample UBL invoices as object graphs, serializes each one to XML with the cac, cbc
 * and ext prefixes, and passes the bytes to UBLSigner together with the certificate path and
 * password given to the constructor. Each of the four public builders follows the same path:
 * header fields, supplier and customer parties, payment means, monetary totals, one tax total and
 * two invoice lines, then serialize, reload as a well-formedness check, and sign. The first two
 * declare 25 percent on a taxable 64, giving tax 16 and payable 80. The last two declare zero tax
 * on 82 under category codes E and AE. Every call builds a new graph, so calls share only the two
 * stored fields, and a static helper renders any XmlDocument as indented text.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace eRacun.XML
{

    /// <summary>
    /// Holds only the certificate path and password, which each builder reads at its signing step.
    /// Everything else is created as locals inside each call, so one instance can build several
    /// invoices one after another.
    /// </summary>
    public class CreateInvoiceXML
    {
        /// <summary>
        /// Passed unchanged as the first argument to every UBLSigner created in this class. Nothing
        /// here opens or reads the file itself.
        /// </summary>
        private string clientCertificatePath;
        /// <summary>
        /// Passed as the second UBLSigner argument in every builder. It is only assigned in the
        /// constructor, so it keeps its value for the life of the instance.
        /// </summary>
        private string clientCertificatePassword;

        /// <summary>
        /// Stores both values exactly as given and validates nothing. A wrong or empty path or
        /// password is only noticed when a builder reaches the signer, after the whole invoice
        /// graph has already been built and serialized.
        /// </summary>
        public CreateInvoiceXML(string clientCertificatePath, string clientCertificatePassword)
        {
            this.clientCertificatePath = clientCertificatePath;
            this.clientCertificatePassword = clientCertificatePassword;
        }

        /// <summary>
        /// Produces the 25 percent sample in HRK. There are two lines of 32 each after an 8
        /// discount, a taxable base of 64, tax of 16 and a payable amount of 80. The method
        /// serializes and signs the invoice and returns the signer's bytes. Each call gets a fresh
        /// invoice ID and stamps the current date on the issue, due and delivery dates, so no two
        /// results are identical. Exceptions from serialization, XML parsing or signing are not
        /// caught and reach the caller unchanged.
        /// </summary>
        public byte[] getSignedInvoice()
        {
            // Root of the object graph. Each block below attaches its part to this object, and
            // nothing is written out until the serializer runs near the end. Assignment order
            // therefore only matters where one property is assigned twice.
            InvoiceType invoice = new InvoiceType();
            //C|1|A-1|Identifikator poruke|Unutar jednog računa/poruke, vrijednost svakog dokumenta(izlazni/dan/broj/oznaka poslovnog prostora) mora biti jedinstvena.|5|O|BT-24|–|ID|1..1||Element|cbc:ID|ID = Invoice Identifier Value♦Fixed|Typed by eRačun Solution||150000/21/001|<cbc:ID>150000/21/001</cbc:ID>|||| ID|UBL.BII-0000-T10|Invoice number: Unique identification of Invoice|string, max125 characters
            IDType id1 = new IDType();
            // A new GUID string in the default 36-character hyphenated form gives each call a
            // distinct invoice identifier. Anything that must look up or reference this invoice
            // later needs to keep this value, because it cannot be reproduced.
            id1.Value = System.Guid.NewGuid().ToString();
            invoice.ID = id1;

            //C|1|A-3|Datum izdavanja računa|5|O|BT-2|–|IssueDate|1..1||Element|cbc:IssueDate|IssueDate = Invoice Issue Date♦Fixed|Typed by eRačun Solution|||<cbc:IssueDate>2021-05-07</cbc:IssueDate>|||| A.4.0+IssueDate | Invoice Issue Date: Date when the Invoice was issued|date (yyyy-mm-dd)
            IssueDateType issueDateType = new IssueDateType();
            // DateTime.Now is read separately for every date field in this method. The values can
            // differ by a few ticks, but they fall on the same day unless the build runs across
            // midnight.
            issueDateType.Value = DateTime.Now;
            invoice.IssueDate = issueDateType;

            // C|0|N/A|Šifra vrste poslovnog događaja|3|O|BT-3|–|InvoiceTypeCode|1..1||Element|cbc:InvoiceTypeCode|InvoiceTypeCode = Invoice Type Code ♦Fixed|Typed by eRačun Solution||380|<cbc:InvoiceTypeCode>380</cbc:InvoiceTypeCode>||||InvoiceTypeCode(UBL)|InvoiceTypeCode|Code value from the enumerated list of invoice types published in UN/CEFACT code list 1001 Document Name Code|code
            InvoiceTypeCodeType invoiceTypeCodeType = new InvoiceTypeCodeType();
            invoiceTypeCodeType.Value = "380";
            invoice.InvoiceTypeCode = invoiceTypeCodeType;

            // C|O|BT-9|Rok plaćanja računa|1|O|BT-9|–|PaymentDueDate|0..1
            DueDateType dueDateType = new DueDateType();
            // The due date is taken from the same clock as the issue date, so it falls on the
            // issue day.
            dueDateType.Value = DateTime.Now;
            invoice.DueDate = dueDateType;

            // C|1|A-6|Šifra izvorne valute računa|5|O|BT-5|–|DocumentCurrencyCode|1..1|DocumentCurrencyCode = invoice currency code
            DocumentCurrencyCodeType documentCurrencyCodeType = new DocumentCurrencyCodeType();
            // This currency and the currencyID attribute on every amount below must agree. The
            // amounts read it from the local currencyCode declared further down, so changing the
            // currency means editing both places.
            documentCurrencyCodeType.Value = "HRK";
            invoice.DocumentCurrencyCode = documentCurrencyCodeType;

            // A single delivery period with one description code. Its start and end dates both
            // come from the current clock, so the period covers just the build day.
            PeriodType periodType = new PeriodType();
            DescriptionCodeType descriptionCodeType = new DescriptionCodeType();
            descriptionCodeType.Value = "3";
            // The model types DescriptionCode as an array, so even a single code has to be wrapped
            // in a one-element array.
            periodType.DescriptionCode = new DescriptionCodeType[] { descriptionCodeType };
            // C | 0 | A - 12 | Datum isporuke | 3 | O | BT - 7 | – | Greška: nema informacije | 1..1 | StartDate
            StartDateType startDateType = new StartDateType();
            startDateType.Value = DateTime.Now;
            periodType.StartDate = startDateType;

            // C | 0 | A - 13 | Razdoblje isporuke od datuma | 3 | O | BT - 7 | – | Greška: nema informacije | 1..1 | StartDate
            EndDateType endDateType = new EndDateType();
            endDateType.Value = DateTime.Now;
            periodType.EndDate = endDateType;
            // InvoicePeriod is an array in the model too, and exactly one period is supplied.
            invoice.InvoicePeriod = new PeriodType[] { periodType };


            PaymentTermsType paymentTermsType = new PaymentTermsType();
            NoteType noteType1 = new NoteType();
            noteType1.Value = "Molimo vas račun uplatiti do navedenog datuma.";
            NoteType noteType2 = new NoteType();
            noteType2.Value = "Nakon valute plaćanja zadržavamo pravo zaračunavanja zakonskih zateznih kamata.";
            paymentTermsType.Note = new NoteType[] { noteType1, noteType2 };

            // C|0|A-22|Informacije dostupne primatelju računa|5|O|BT-22|–|Greška: nema informacije|0..1|Note|EV1
            // U listi svih XML elemenata > Note
            NoteType noteType = new NoteType();
            noteType.Value = "Napomena na računu";

            // Four header notes are written in this array order. The first is noteType from above
            // and the other three are inline. The time inside the third note is literal text, not
            // taken from DateTime.Now, so it does not change from call to call.
            invoice.Note = new NoteType[] { noteType, new NoteType
            {
                Value = "Oznaka operatera: Blagajnik1"
            },
            new NoteType
            {
                Value = "Vrijeme izdavanja: 15:02:23"
            },
            new NoteType
            {
                Value = "Odgovorna osoba: Marko Markić"
            }};

            // C|1|A-21|Identifikator profila|20|O|BT-23|–|ProfileIdentifier|1..1|Tekst koji označava poveznicu Računa s pripadajućim profilom u tablici A.5 Profili računa.
            // c:ProfileID urn:cen.eu:en16931:2017#compliant#urn:fina.hr:eracun:1.0
            ProfileIDType profileIDType = new ProfileIDType();
            profileIDType.Value = "Profile1";
            invoice.ProfileID = profileIDType;

            // C|1|A-20|Identifikator specifikacije|12|O|BT-24|–|SpecificationIdentifier|1..1
            // U UBL Manual > CustomizationID
            // <cbc:CustomizationID>urn:cen.eu: en16931:2017#compliant#urn:fina.hr:eracun:1.0</cbc:CustomizationID>
            CustomizationIDType customizationIDType = new CustomizationIDType();
            customizationIDType.Value = "urn:cen.eu:en16931:2017";
            invoice.CustomizationID = customizationIDType;

            // A local constant set to false, so the correction-reference block below never runs.
            // Setting it to true adds one BillingReference that points at a fixed invoice number.
            bool backInvocie = false;
            if (backInvocie)
            {
                // Referenca na račun za povrat | 150000/21/002 izdanog 06.05.2021
                /* 
                * C|0|A-41|Ispravak računa|5|O|BT-25|–|BillingReference|0..1
                        |Pretpostavimo:
                            U ovaj element se unosi referenca na račun za koji radimo ispravak
                            U UBLManual > BillingReference > InvoiceDocumentReference
                            ID: indentifikator računa za koji radimo ispravak ili povrat
                            IssueDate: datum izdavanja računa za koji radimo ispravak ili povrat
                */

                BillingReferenceType billingReferenceType = new BillingReferenceType();

                IDType billingReferenceTypeID = new IDType();
                billingReferenceTypeID.Value = "1/P001/1";

                IssueDateType billingReferenceTypeIssueDateType = new IssueDateType();
                billingReferenceTypeIssueDateType.Value = DateTime.Now;

                // The referenced invoice is identified only by its ID and IssueDate. These are
                // wrapped in a DocumentReferenceType, which in turn goes into a one-element
                // BillingReference array.
                DocumentReferenceType documentReferenceType = new DocumentReferenceType
                {
                    ID = billingReferenceTypeID,
                    IssueDate = billingReferenceTypeIssueDateType
                };

                billingReferenceType.InvoiceDocumentReference = documentReferenceType;
                invoice.BillingReference = new BillingReferenceType[] { billingReferenceType };
            }

            // Used for every currencyID attribute on the amounts below. It must match the
            // DocumentCurrencyCode set earlier, or the amounts and the document currency will
            // disagree.
            string currencyCode = "HRK";

            // One shared instance is referenced by both parties' tax schemes, the subtotal's tax
            // category and each line's item category. XmlSerializer does not track object
            // identity, so it writes a full copy at each of those places. Changing a property on
            // this object changes every one of those copies at once.
            TaxSchemeType taxSchemeType = new TaxSchemeType
            {
                ID = new IDType
                {
                    Value = "VAT"
                },
                TaxTypeCode = new TaxTypeCodeType
                {
                    Value = "S"
                }
            };

            TaxSchemeType taxSchemeTypeFRE = new TaxSchemeType
            {
                ID = new IDType
                {
                    Value = "FRE"
                }
            };

            // The supplier block hangs its legal entity, trading name, tax registration, endpoint
            // and postal address off a single PartyType created below.
            SupplierPartyType supplierPartyType = new SupplierPartyType();

            /* C | 1 | A - 45 | Šifra tvrtke u koju je registriran obveznik | 3 | O | G |    |
                    BT - 30 | –        |
                0        |    | 0..1    |
                                          |Element == CompanyLegalForm
                                          |Pretpostavimo:|Ovaj element opisuje registraciju tvrtke
            */

            CompanyIDType supplierPartyCompanyID = new CompanyIDType();
            // The bare supplier number goes into the legal entity. The tax registration below uses
            // the same digits with the country prefix added.
            supplierPartyCompanyID.Value = "84124662289";

            PartyLegalEntityType partyLegalEntityType = new PartyLegalEntityType();
            partyLegalEntityType.CompanyLegalForm = new CompanyLegalFormType()
            {
                Value = "doo"
            };
            partyLegalEntityType.CompanyID = supplierPartyCompanyID;
            partyLegalEntityType.RegistrationName = new RegistrationNameType
            {
                Value = "Talremex d.o.o"
            };

            // Party must exist before any of its arrays are set. The following assignments
            // dereference supplierPartyType.Party and would throw NullReferenceException if this
            // line were moved below them.
            supplierPartyType.Party = new PartyType();
            // The model types these members as arrays even where one entry is expected, so each
            // single value is wrapped in a one-element array.
            supplierPartyType.Party.PartyLegalEntity = new PartyLegalEntityType[1] { partyLegalEntityType };

            PartyNameType partyNameTypeSupplier = new PartyNameType();
            // PartyName is a display name kept separate from the legal RegistrationName set above,
            // and both are written out.
            partyNameTypeSupplier.Name = new NameType1()
            {
                Value = "naziv"
            };
            supplierPartyType.Party.PartyName = new PartyNameType[] { partyNameTypeSupplier };

            // The tax registration carries the country-prefixed supplier number, the same schemeID
            // value as the endpoint, and the shared VAT scheme object.
            supplierPartyType.Party.PartyTaxScheme = new PartyTaxSchemeType[1] {
                new PartyTaxSchemeType {
                    CompanyID = new CompanyIDType {
                        Value = "HR84124662289",
                        schemeID = "9934"
                    },
                    TaxScheme = taxSchemeType
                }
            };

            // The electronic endpoint uses the bare supplier number and the same schemeID value as
            // the tax registration above.
            supplierPartyType.Party.EndpointID = new EndpointIDType
            {
                Value = "84124662289",
                schemeID = "9934"
            };

            StreetNameType streetNameTypeSupplier = new StreetNameType()
            {
                Value = "Ulica 22"
            };

            // The country is given both as a display name and as a two-letter identification code.
            CountryType countryTypeSupplier = new CountryType
            {
                Name = new NameType1
                {
                    Value = "HRVATSKA"
                },
                IdentificationCode = new IdentificationCodeType
                {
                    Value = "HR"
                }
            };

            CityNameType cityNameTypeSupplier = new CityNameType()
            {
                Value = "Prezid"
            };

            PostalZoneType postalZoneTypeSupplier = new PostalZoneType()
            {
                Value = "51307"
            };

            // The address takes the street, country and city objects by reference. Editing any of
            // them before serialization would still change the output.
            supplierPartyType.Party.PostalAddress = new AddressType()
            {
                StreetName = streetNameTypeSupplier,
                Country = countryTypeSupplier,
                CityName = cityNameTypeSupplier
            };

            // Attaches the finished supplier to the root, so everything built into
            // supplierPartyType up to this point is what gets serialized.
            invoice.AccountingSupplierParty = supplierPartyType;


            /* C|1|A-48|Ime kupca/Prezime kupca|100|O|BK-11|–|BuyerName|1..1|Element = <cac:AccountingCustomerParty>
                                                                             |<cac:Party>
                                                                             |<cac:PartyName>
                                                                             |<cbc:Name>
                                                                             |</cbc:Name>
                                                                             |</cac:PartyName>
                                                                             |</cac:Party>
                                                                             |</cac:AccountingCustomerParty>
                                                                            |NOTE: ovo je samo dodatan opcionalan element i ne treba ga koristiti
                                                                            |Pretpostavimo: ovaj element ne treba koristiti jer već imao <cac:Party> i unutar <cac:PartyLegalEntity> <cbc:RegistrationName>   
             */
            CustomerPartyType customerPartyType = new CustomerPartyType();

            /* C|1|A-49|Adresa poslovnog sjedišta kupca|250|O|BG-8|BT-51|BuyerAdress|1..1
             */

            PartyLegalEntityType legalEntityType = new PartyLegalEntityType();
            // The buyer's legal entity carries only a registration name and a company number; no
            // trading name is set in this builder.
            legalEntityType.RegistrationName = new RegistrationNameType
            {
                Value = "Firma doo"
            };
            // The buyer's legal CompanyID includes the country prefix, while the supplier's legal
            // CompanyID above is the bare number.
            legalEntityType.CompanyID = new CompanyIDType
            {
                Value = "HR85821130368"
            };

            // As with the supplier, Party has to be created before PartyLegalEntity and the other
            // members are assigned on it.
            customerPartyType.Party = new PartyType();
            customerPartyType.Party.PartyLegalEntity = new PartyLegalEntityType[1]
            {
                legalEntityType
            };

            // The buyer's tax registration mirrors the supplier's: it uses the same shared VAT
            // scheme, the same schemeID value and the buyer's own prefixed number.
            PartyTaxSchemeType partyTaxSchemeType = new PartyTaxSchemeType
            {
                CompanyID = new CompanyIDType
                {
                    Value = "HR85821130368",
                    schemeID = "9934"
                },
                TaxScheme = taxSchemeType
            };
            customerPartyType.Party.PartyTaxScheme = new PartyTaxSchemeType[1]
            {
                partyTaxSchemeType
            };

            /*C | 1 | A - 49 | Adresa | 50 | O | G | - | BT - 50 | BuyerAddressStreet | 1..1 | PostalAddress
                 |Tekst koji sadrži odrednice za prepoznavanje adrese poslovnog sjedišta kupca(ulica, kućni broj).
                 |Pretpostavimo:|Tekst unutar ovog XML elementa predstavlja adresu since XML galtadextion of <AddressType> Street Nameandnumber
            */
            StreetNameType streetNameTypeSuppliers = new StreetNameType()
            {
                Value = "Ulica 22"
            };

            /* C | 0..1 | A-52|Eng: Country
            */
            CountryType supplierCountryType = new CountryType
            {
                Name = new NameType1
                {
                    Value = "HRVATSKA"
                },
                IdentificationCode = new IdentificationCodeType
                {
                    Value = "HR"
                }
            };

            CityNameType supplierCityNameType = new CityNameType()
            {
                Value = "Prezid"
            };

            PostalZoneType postalZoneTypeSupplierParty = new PostalZoneType()
            {
                Value = "51307"
            };

            // Although these variables have supplier-style names, they are new objects built for
            // the buyer's address. Their street, city and country values match the supplier's.
            customerPartyType.Party.PostalAddress = new AddressType()
            {
                Country = supplierCountryType,
                CityName = supplierCityNameType,
                StreetName = streetNameTypeSuppliers
            };

            // The buyer's endpoint uses its bare number and the same schemeID value as the
            // supplier's endpoint.
            customerPartyType.Party.EndpointID = new EndpointIDType
            {
                Value = "85821130368",
                schemeID = "9934"
            };

            invoice.AccountingCustomerParty = customerPartyType;

            // A single payment-means entry carries a free-text instruction, a means code and the
            // payee account.
            PaymentMeansType paymentMeansType = new PaymentMeansType();
            paymentMeansType.InstructionNote = new InstructionNoteType[] { new InstructionNoteType
            {
                Value = "VIRMAN"
            }};

            // The means code is kept as a string literal. The third and fourth builders set a
            // different value here.
            paymentMeansType.PaymentMeansCode = new PaymentMeansCodeType
            {
                Value = "30"
            };

            // The account ID string places a text label before the account number. The account
            // also gets a display name and a branch entry whose ID holds a caption.
            paymentMeansType.PayeeFinancialAccount = new FinancialAccountType
            {
                ID = new IDType
                {
                    Value = "IBAN: HR6724020061100587926"
                },
                Name = new NameType1
                {
                    Value = "Žiro račun"
                },
                FinancialInstitutionBranch = new BranchType
                {
                    ID = new IDType
                    {
                        Value = "SWIFT/BUIC:"
                    }
                }
            };

            invoice.PaymentMeans = new PaymentMeansType[] { paymentMeansType };

            /* C | 1 | A - 16 | Šifra računa | 1 | O | BT - 20 | - | BT - 21 | - | BT - 126 | 1..n |
                 |Reference koja označava poveznicu između pojedine stavke Računa i pripadajućim podacima.
                 |Pretpostavimo:| Unosimo redni broj stavke
                 |<cbc:ID>1</cbc:ID>
                 |Tip: integer
            */
            LineReferenceType lineReferenceType = new LineReferenceType();

            InvoiceLineType invoiceLineType = new InvoiceLineType();

            invoice.InvoiceLine = new InvoiceLineType[] { invoiceLineType };

            /* Number of invoice lines 
             * C|0|N/A|Broj redaka računa|3|O|N/A|N/A|Greška: koji element|1..1
             *<cbc:LineCountNumeric>2</cbc:LineCountNumeric>
             */

            LineCountNumericType lineCountNumericType = new LineCountNumericType
            {
                Value = 2
            };

            // The declared count of 2 has to match the two lines added to invoiceLineTypeList
            // further down. Adding or removing a line means updating this value as well.
            invoice.LineCountNumeric = lineCountNumericType;

            /* C | O | N/A | UKUPNO | 5 | O | BG-17 | - | BG-17 | –        |
                 |Element = <cac:RequestedMonetaryTotal> and sub elements
            */

            MonetaryTotalType monetaryTotalType = new MonetaryTotalType();
            // Sum of the line net amounts: 32 + 32 = 64. Every total below must stay consistent
            // with the lines and with the tax total.
            monetaryTotalType.LineExtensionAmount = new LineExtensionAmountType {
                Value = 64,
                currencyID = currencyCode
            };
            // There are no document-level allowances, so the total is 0. The 8 discounts sit on
            // the individual lines and are already included in each line's 32.
            monetaryTotalType.AllowanceTotalAmount = new AllowanceTotalAmountType {
                Value = 0,
                currencyID = currencyCode
            };
            // Tax-exclusive total is the line sum 64 minus document allowances 0, which gives 64.
            monetaryTotalType.TaxExclusiveAmount = new TaxExclusiveAmountType {
                Value = 64,
                currencyID = currencyCode
            };
            // Tax-inclusive total is 64 plus the total tax of 16, which gives 80. It must move
            // together with totalTax below.
            monetaryTotalType.TaxInclusiveAmount = new TaxInclusiveAmountType {
                Value = 80,
                currencyID = currencyCode
            };
            // Nothing has been prepaid, so the full tax-inclusive amount stays payable.
            monetaryTotalType.PrepaidAmount = new PrepaidAmountType {
                Value = 0,
                currencyID = currencyCode
            };
            // Payable amount is 80 minus the prepaid 0, which gives 80.
            monetaryTotalType.PayableAmount = new PayableAmountType {
                Value = 80,
                currencyID = currencyCode
            };

            invoice.LegalMonetaryTotal = monetaryTotalType;

            /* C|0|BT – 110|Iznos poreza|5|O|BT – 110|BT – 116|Tax category amount in the invoicing currency|Decimal|16.00|Sum of (BT – 131) x (BT – 119)/100 in the Tax category.
                        |Pretpostavimo:
                         **USE DECIMAL TAX IN TOTAL FORMAT**                   
                            |UKUPNI POREZ NA RAČUN​
                            
                             C|0|BT – 110|Iznos poreza|5|O|BT – 110| |BT – 116|Tax category amount in the invoicing currency|Decimal|16.00|Sum of (BT – 131) x (BT – 119)/100 in the Tax category.|​
            */
            decimal totalTax = 16;

            /*C | BG-23 | PODACI O SVIM POREZIMA RAČUNA | 5 | BG-23 | - | BG-23 | - | BG-23 |
                  |Element = <cac:TaxTotal>
                  |XML snip:
                  <cac:TaxTotal>
                  <cbc:TaxAmount currencyID="HRK">16.00</cbc:TaxAmount>
                  <cac:TaxSubtotal>
                    <cbc:TaxableAmount currencyID="HRK">64.00</cbc:TaxableAmount>
                    <cbc:TaxAmount currencyID="HRK">16.00</cbc:TaxAmount>
                    <cac:TaxCategory>
                        <cbc:ID>S</cbc:ID>
                        <cbc:Percent>25</cbc:Percent>
                        <cbc:PerUnitAmount currencyID="HRK">25</cbc:PerUnitAmount>
                        <cac:TaxScheme>
                        <cbc:ID>VAT</cbc:ID>
                        </cac:TaxScheme>
                    </cac:TaxCategory>
                  </cac:TaxSubtotal>
                  </cac:TaxTotal>
            */
            TaxTotalType taxTotalType = new TaxTotalType();
            // One subtotal covers the single rate. Its taxable and tax amounts must satisfy 64 ×
            // 25 / 100 = 16.
            TaxSubtotalType taxSubtotalType = new TaxSubtotalType();

            // The taxable base equals the tax-exclusive total of 64, because both lines share one
            // category and rate.
            taxSubtotalType.TaxableAmount = new TaxableAmountType()
            {
                Value = 64,
                currencyID = currencyCode
            };

            // totalTax feeds both this subtotal and the TaxTotal amount below, so the two stay
            // equal as long as there is only one subtotal.
            taxSubtotalType.TaxAmount = new TaxAmountType()
            {
                Value = totalTax,
                currencyID = currencyCode
            };

            // Category S at 25 percent with the shared VAT scheme. Each line's item repeats the
            // same ID and percent, so every line belongs to this one subtotal.
            taxSubtotalType.TaxCategory = new TaxCategoryType
            {
                ID = new IDType
                {
                    Value = "S"
                },
                Percent = new PercentType1
                {
                    Value = 25
                },
                PerUnitAmount = new PerUnitAmountType()
                {
                    currencyID = currencyCode,
                    Value = 25
                },
                TaxScheme = taxSchemeType
            };

            // ovaj dio nema sumanje 
            bool taxMath = false;
            // taxMath is a local constant set to false, so no exemption reason or code is written.
            // If it were enabled, this block would add both with empty values.
            if (taxMath)
            {
                taxSubtotalType.TaxCategory.TaxExemptionReason = new TaxExemptionReasonType[1]
                {
                    new TaxExemptionReasonType()
                    {
                        Value = ""
                    }
                };

                taxSubtotalType.TaxCategory.TaxExemptionReasonCode = new TaxExemptionReasonCodeType()
                {
                    Value = ""
                };
            }

            // Exactly one subtotal is placed in the tax total.
            taxTotalType.TaxSubtotal = new TaxSubtotalType[] { taxSubtotalType };

            // sump tax total amount
            taxTotalType.TaxAmount = new TaxAmountType()
            {
                Value = totalTax,
                currencyID = currencyCode
            };

            // TaxTotal is an array in the model. One total is supplied, and its amount set just
            // above equals its single subtotal.
            invoice.TaxTotal = new TaxTotalType[] { taxTotalType };

            // The same unit code is used for each line's invoiced quantity and base quantity, so
            // price per base quantity and invoiced quantity are counted in the same unit.
            string invoiceUnitcode = "C62";


            // Lines are collected in a list and turned into an array at the end. List order
            // becomes document order, which matches line IDs 1 and 2.
            List<InvoiceLineType> invoiceLineTypeList = new List<InvoiceLineType>();

            // Invoice Line 1

            InvoiceLineType invoiceLine1Type = new InvoiceLineType();
            // Line IDs are strings assigned by hand, and they must stay unique within the invoice.
            invoiceLine1Type.ID = new IDType() { Value = "1" };

            // Quantity 1, which together with price 40 and base quantity 1 gives a gross value of
            // 40 for this line.
            invoiceLine1Type.InvoicedQuantity = new InvoicedQuantityType()
            {
                Value = 1,
                unitCode = invoiceUnitcode
            };

            // Gross 40 less the discount of 8 gives 32. This also equals price 40 × quantity 1 /
            // base quantity 1, less the line allowance of 8.
            invoiceLine1Type.LineExtensionAmount = new LineExtensionAmountType()
            {
                Value = 32,
                currencyID = currencyCode
            };

            // Line-level allowance. ChargeIndicator false marks it as a deduction rather than a
            // charge. Amount 8 equals BaseAmount 40 × MultiplierFactorNumeric 20 / 100, so a
            // change to the base or the percentage must be carried into Amount and
            // LineExtensionAmount.
            invoiceLine1Type.AllowanceCharge = new AllowanceChargeType[1] {
                new AllowanceChargeType
                {
                     AllowanceChargeReason = new AllowanceChargeReasonType[1] {
                        new AllowanceChargeReasonType
                        {
                            Value = "Popust na stavku"
                        }
                    },
                    ChargeIndicator = new ChargeIndicatorType {
                        Value = false
                    },
                    BaseAmount = new BaseAmountType {
                        Value = 40,
                        currencyID = currencyCode
                    },
                    MultiplierFactorNumeric = new MultiplierFactorNumericType {
                        Value = 20
                    },
                    Amount = new AmountType2 {
                        Value = 8,
                        currencyID = currencyCode
                    }
                }
            };

            // PriceAmount is the net price, 40. The price-level allowance records the base of 40
            // with nothing taken off; the discount of 8 is the line allowance above.
            invoiceLine1Type.Price = new PriceType
            {
                PriceAmount = new PriceAmountType
                {
                    Value = 40,
                    currencyID = currencyCode
                },
                AllowanceCharge = new AllowanceChargeType[1] {
                       new AllowanceChargeType {
                           // The price-level allowance reuses the line discount's reason text but
                           // has Amount 0 against a base of 40, so the net price stays 40.
                           AllowanceChargeReason = new AllowanceChargeReasonType[1] {
                               new AllowanceChargeReasonType {
                                   Value = "Popust na stavku"
                               }
                           },
                        ChargeIndicator = new ChargeIndicatorType {
                            Value = false
                        },
                        ID = new IDType {
                            Value = "VAT"
                        },
                        Amount = new AmountType2 {
                            Value = 0,
                            currencyID = currencyCode
                        },
                        BaseAmount = new BaseAmountType {
                            Value = 40,
                            currencyID = currencyCode
                        }
                    }
                },
                BaseQuantity = new BaseQuantityType {
                    unitCode = invoiceUnitcode,
                    Value = 1
                }
            };

            // Item has to be created before its members are set, just as Party had to be above.
            invoiceLine1Type.Item = new ItemType();
            // The seller's own item code, given as a literal for each line.
            invoiceLine1Type.Item.SellersItemIdentification = new ItemIdentificationType
            {
                ID = new IDType
                {
                    Value = "Šifra artikla1"
                }
            };

            // The item category repeats S and 25 percent from the subtotal and references the same
            // shared scheme, so this line's 32 is counted in the subtotal's taxable 64.
            invoiceLine1Type.Item.ClassifiedTaxCategory = new TaxCategoryType[1] {
                new TaxCategoryType
                {
                    Percent = new PercentType1
                    {
                        Value = 25
                    },
                    ID = new IDType
                    {
                        Value = "S"
                    },
                    TaxScheme = taxSchemeType
                }
            };
            invoiceLine1Type.Item.Name = new NameType1
            {
                Value = "Artikal 1"
            };

            // The first line is added before the second is built, which fixes its position as the
            // first array element.
            invoiceLineTypeList.Add(invoiceLine1Type);

            // Invoice Line 2
            InvoiceLineType invoiceLine2Type = new InvoiceLineType();
            // The second line repeats the first in every amount: quantity 1, price 40, discount 8
            // and net 32. Only the ID, item code and name differ, and 32 + 32 gives the 64 in the
            // totals.
            invoiceLine2Type.ID = new IDType() { Value = "2" };

            invoiceLine2Type.InvoicedQuantity = new InvoicedQuantityType()
            {
                Value = 1,
                unitCode = invoiceUnitcode
            };

            invoiceLine2Type.LineExtensionAmount = new LineExtensionAmountType
            {
                Value = 32,
                currencyID = currencyCode
            };

            invoiceLine2Type.AllowanceCharge = new AllowanceChargeType[1] {
                    new AllowanceChargeType {
                        AllowanceChargeReason = new AllowanceChargeReasonType[1] {
                            new AllowanceChargeReasonType {
                                Value = "Popust na stavku"
                            }
                        },
                        ChargeIndicator = new ChargeIndicatorType {
                            Value = false
                        },
                        BaseAmount = new BaseAmountType {
                            Value = 40,
                            currencyID = currencyCode
                        },
                        MultiplierFactorNumeric = new MultiplierFactorNumericType {
                            Value = 20
                        },
                        Amount = new AmountType2 {
                            Value = 8,
                            currencyID = currencyCode
                        }
                    }
                };
            invoiceLine2Type.Price = new PriceType
            {
                PriceAmount = new PriceAmountType
                {
                    Value = 40,
                    currencyID = currencyCode
                },
                AllowanceCharge = new AllowanceChargeType[1] {
                       new AllowanceChargeType {
                           AllowanceChargeReason = new AllowanceChargeReasonType[1] {
                               new AllowanceChargeReasonType {
                                   Value = "Popust na stavku"
                               }
                           },
                        ChargeIndicator = new ChargeIndicatorType {
                            Value = false
                        },
                        ID = new IDType {
                            Value = "VAT"
                        },
                        Amount = new AmountType2 {
                            Value = 0,
                            currencyID = currencyCode
                        },
                        BaseAmount = new BaseAmountType {
                            Value = 40,
                            currencyID = currencyCode
                        }
                    }
                },
                BaseQuantity = new BaseQuantityType
                {
                    unitCode = invoiceUnitcode,
                    Value = 1
                }
            };

            invoiceLine2Type.Item = new ItemType();
            invoiceLine2Type.Item.SellersItemIdentification = new ItemIdentificationType
            {
                ID = new IDType
                {
                    Value = "Šifra artikla2"
                }
            };
            // Same category S at 25 percent on the shared scheme, which places this line in the
            // single subtotal as well.
            invoiceLine2Type.Item.ClassifiedTaxCategory = new TaxCategoryType[1] {
                new TaxCategoryType
                {
                    Percent = new PercentType1
                    {
                        Value = 25
                    },
                    ID = new IDType
                    {
                        Value = "S"
                    },
                    TaxScheme = taxSchemeType
                }
            };
            invoiceLine2Type.Item.Name = new NameType1
            {
                Value = "Artikal 2"
            };

            invoiceLineTypeList.Add(invoiceLine2Type);

            // The list becomes the line array here, with two lines in ID order. This is the last
            // change made to the graph before serialization.
            invoice.InvoiceLine = invoiceLineTypeList.ToArray();

            // Registering these prefixes makes XmlSerializer write cac, cbc and ext for the three
            // UBL component namespaces instead of generated prefixes. The root element's namespace
            // comes from the InvoiceType mapping.
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("cac", "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2");
            ns.Add("cbc", "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2");
            ns.Add("ext", "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2");

            // The stream exists only inside this block. The signer receives its input through
            // stream.ToArray(), which copies the buffer, so disposing the stream afterwards does
            // not affect that input.
            using (MemoryStream stream = new MemoryStream())
            {
                // The XmlSerializer(Type) constructor form is cached by the framework, so building
                // it on every call reuses the generated mapping instead of creating a new one each
                // time.
                XmlSerializer serializer = new XmlSerializer(typeof(InvoiceType));
                serializer.Serialize(stream, invoice, ns);
                // Rewinding is required because Serialize leaves Position at the end. Load reads
                // from the current position, so without this step it would find no content and
                // throw.
                stream.Position = 0;

                XmlDocument invoiceXmlCheck2 = new XmlDocument();
                // Loading parses the serialized bytes, so malformed output fails here with an
                // XmlException before signing is attempted.
                invoiceXmlCheck2.Load(stream);
                string docNow = invoiceXmlCheck2.InnerXml;

                // Novo
                string textToRemove = @"\""";
                docNow = docNow.Replace(textToRemove, "");



                // A new signer is created per call, given the stored certificate path and password
                // plus the root element name Invoice.
                UBLSigner signer = new UBLSigner(
                    this.clientCertificatePath,
                    this.clientCertificatePassword,
                    "Invoice"
                );

                // ToArray returns the whole buffer regardless of Position, so the signer receives
                // exactly the bytes Serialize wrote.
                byte[] signedUBLInvoice = signer.SignUBLDocument(stream.ToArray());
                // The signer's result is returned as is, without further processing in this
                // method.
                return signedUBLInvoice;
            }
        }

        /// <summary>
        /// Builds the same 25 percent sample as getSignedInvoice, with totals 64, 16 and 80 and the
        /// same two discounted lines, then signs it the same way. It differs only in details: the
        /// parties' tax CompanyIDs carry no schemeID, and the payment means gets a replacement
        /// instruction note and a payment reference. Each call has its own invoice ID and
        /// current-date stamps, and failures during serialization, parsing or signing propagate to
        /// the caller.
        /// </summary>
        public byte[] getSignedInvoiceFINAprimjerUPDVu()
        {
            // Root object that every block below attaches to. Nothing is serialized until the
            // graph is complete near the end of the method.
            InvoiceType invoice = new InvoiceType();
            //C|1|A-1|Identifikator poruke|Unutar jednog računa/poruke, vrijednost svakog dokumenta(izlazni/dan/broj/oznaka poslovnog prostora) mora biti jedinstvena.|5|O|BT-24|–|ID|1..1||Element|cbc:ID|ID = Invoice Identifier Value♦Fixed|Typed by eRačun Solution||150000/21/001|<cbc:ID>150000/21/001</cbc:ID>|||| ID|UBL.BII-0000-T10|Invoice number: Unique identification of Invoice|string, max125 characters
            IDType id1 = new IDType();
            // A fresh GUID per call, so repeated calls never reuse an invoice identifier.
            id1.Value = System.Guid.NewGuid().ToString();
            invoice.ID = id1;

            //C|1|A-3|Datum izdavanja računa|5|O|BT-2|–|IssueDate|1..1||Element|cbc:IssueDate|IssueDate = Invoice Issue Date♦Fixed|Typed by eRačun Solution|||<cbc:IssueDate>2021-05-07</cbc:IssueDate>|||| A.4.0+IssueDate | Invoice Issue Date: Date when the Invoice was issued|date (yyyy-mm-dd)
            IssueDateType issueDateType = new IssueDateType();
            // The issue, due and period dates all read the local clock separately, so they share
            // the build day.
            issueDateType.Value = DateTime.Now;
            invoice.IssueDate = issueDateType;

            // C|0|N/A|Šifra vrste poslovnog događaja|3|O|BT-3|–|InvoiceTypeCode|1..1||Element|cbc:InvoiceTypeCode|InvoiceTypeCode = Invoice Type Code ♦Fixed|Typed by eRačun Solution||380|<cbc:InvoiceTypeCode>380</cbc:InvoiceTypeCode>||||InvoiceTypeCode(UBL)|InvoiceTypeCode|Code value from the enumerated list of invoice types published in UN/CEFACT code list 1001 Document Name Code|code
            InvoiceTypeCodeType invoiceTypeCodeType = new InvoiceTypeCodeType();
            invoiceTypeCodeType.Value = "380";
            invoice.InvoiceTypeCode = invoiceTypeCodeType;

            // C|O|BT-9|Rok plaćanja računa|1|O|BT-9|–|PaymentDueDate|0..1
            DueDateType dueDateType = new DueDateType();
            // The due date equals the issue day here as well.
            dueDateType.Value = DateTime.Now;
            invoice.DueDate = dueDateType;

            // C|1|A-6|Šifra izvorne valute računa|5|O|BT-5|–|DocumentCurrencyCode|1..1|DocumentCurrencyCode = invoice currency code
            DocumentCurrencyCodeType documentCurrencyCodeType = new DocumentCurrencyCodeType();
            documentCurrencyCodeType.Value = "HRK";
            invoice.DocumentCurrencyCode = documentCurrencyCodeType;

            // One delivery period whose start and end both come from the current clock, matching
            // the first builder.
            PeriodType periodType = new PeriodType();
            DescriptionCodeType descriptionCodeType = new DescriptionCodeType();
            descriptionCodeType.Value = "3";
            periodType.DescriptionCode = new DescriptionCodeType[] { descriptionCodeType };
            // C | 0 | A - 12 | Datum isporuke | 3 | O | BT - 7 | – | Greška: nema informacije | 1..1 | StartDate
            StartDateType startDateType = new StartDateType();
            startDateType.Value = DateTime.Now;
            periodType.StartDate = startDateType;

            // C | 0 | A - 13 | Razdoblje isporuke od datuma | 3 | O | BT - 7 | – | Greška: nema informacije | 1..1 | StartDate
            EndDateType endDateType = new EndDateType();
            endDateType.Value = DateTime.Now;
            periodType.EndDate = endDateType;
            // A one-element array, since the model types InvoicePeriod as an array.
            invoice.InvoicePeriod = new PeriodType[] { periodType };


            PaymentTermsType paymentTermsType = new PaymentTermsType();
            NoteType noteType1 = new NoteType();
            noteType1.Value = "Molimo vas račun uplatiti do navedenog datuma.";
            NoteType noteType2 = new NoteType();
            noteType2.Value = "Nakon valute plaćanja zadržavamo pravo zaračunavanja zakonskih zateznih kamata.";
            paymentTermsType.Note = new NoteType[] { noteType1, noteType2 };

            // C|0|A-22|Informacije dostupne primatelju računa|5|O|BT-22|–|Greška: nema informacije|0..1|Note|EV1
            // U listi svih XML elemenata > Note
            NoteType noteType = new NoteType();
            noteType.Value = "Napomena na računu";

            // The same four notes in the same order as in getSignedInvoice. The time inside the
            // third note is fixed text.
            invoice.Note = new NoteType[] { noteType, new NoteType
            {
                Value = "Oznaka operatera: Blagajnik1"
            },
            new NoteType
            {
                Value = "Vrijeme izdavanja: 15:02:23"
            },
            new NoteType
            {
                Value = "Odgovorna osoba: Marko Markić"
            }};

            // C|1|A-21|Identifikator profila|20|O|BT-23|–|ProfileIdentifier|1..1|Tekst koji označava poveznicu Računa s pripadajućim profilom u tablici A.5 Profili računa.
            // c:ProfileID urn:cen.eu:en16931:2017#compliant#urn:fina.hr:eracun:1.0
            ProfileIDType profileIDType = new ProfileIDType();
            profileIDType.Value = "Profile1";
            invoice.ProfileID = profileIDType;

            // C|1|A-20|Identifikator specifikacije|12|O|BT-24|–|SpecificationIdentifier|1..1
            // U UBL Manual > CustomizationID
            // <cbc:CustomizationID>urn:cen.eu: en16931:2017#compliant#urn:fina.hr:eracun:1.0</cbc:CustomizationID>
            CustomizationIDType customizationIDType = new CustomizationIDType();
            customizationIDType.Value = "urn:cen.eu:en16931:2017";
            invoice.CustomizationID = customizationIDType;

            // A constant false, so the billing-reference block is skipped exactly as in the first
            // builder.
            bool backInvocie = false;
            if (backInvocie)
            {
                // Referenca na račun za povrat | 150000/21/002 izdanog 06.05.2021
                /* 
                * C|0|A-41|Ispravak računa|5|O|BT-25|–|BillingReference|0..1
                        |Pretpostavimo:
                            U ovaj element se unosi referenca na račun za koji radimo ispravak
                            U UBLManual > BillingReference > InvoiceDocumentReference
                            ID: indentifikator računa za koji radimo ispravak ili povrat
                            IssueDate: datum izdavanja računa za koji radimo ispravak ili povrat
                */

                BillingReferenceType billingReferenceType = new BillingReferenceType();

                IDType billingReferenceTypeID = new IDType();
                billingReferenceTypeID.Value = "1/P001/1";

                IssueDateType billingReferenceTypeIssueDateType = new IssueDateType();
                billingReferenceTypeIssueDateType.Value = DateTime.Now;

                DocumentReferenceType documentReferenceType = new DocumentReferenceType
                {
                    ID = billingReferenceTypeID,
                    IssueDate = billingReferenceTypeIssueDateType
                };

                billingReferenceType.InvoiceDocumentReference = documentReferenceType;
                invoice.BillingReference = new BillingReferenceType[] { billingReferenceType };
            }

            // Every amount's currencyID comes from this variable and must agree with
            // DocumentCurrencyCode above.
            string currencyCode = "HRK";

            // Shared VAT scheme object. It is reused by both parties' tax registrations, the
            // subtotal category and both item categories, and XmlSerializer writes a copy of it at
            // each place.
            TaxSchemeType taxSchemeType = new TaxSchemeType
            {
                ID = new IDType
                {
                    Value = "VAT"
                },
                TaxTypeCode = new TaxTypeCodeType
                {
                    Value = "S"
                }
            };

            TaxSchemeType taxSchemeTypeFRE = new TaxSchemeType
            {
                ID = new IDType
                {
                    Value = "FRE"
                }
            };

            // The supplier party is assembled the same way as in getSignedInvoice.
            SupplierPartyType supplierPartyType = new SupplierPartyType();

            /* C | 1 | A - 45 | Šifra tvrtke u koju je registriran obveznik | 3 | O | G |    |
                    BT - 30 | –        |
                0        |    | 0..1    |
                                          |Element == CompanyLegalForm
                                          |Pretpostavimo:|Ovaj element opisuje registraciju tvrtke
            */

            CompanyIDType supplierPartyCompanyID = new CompanyIDType();
            // The bare number goes into the legal entity, and the prefixed form is used for the
            // tax registration below.
            supplierPartyCompanyID.Value = "84124662289";

            PartyLegalEntityType partyLegalEntityType = new PartyLegalEntityType();
            partyLegalEntityType.CompanyLegalForm = new CompanyLegalFormType()
            {
                Value = "doo"
            };
            partyLegalEntityType.CompanyID = supplierPartyCompanyID;
            partyLegalEntityType.RegistrationName = new RegistrationNameType
            {
                Value = "Talremex d.o.o"
            };

            // Party must be created before the arrays below are assigned on it.
            supplierPartyType.Party = new PartyType();
            supplierPartyType.Party.PartyLegalEntity = new PartyLegalEntityType[1] { partyLegalEntityType };

            PartyNameType partyNameTypeSupplier = new PartyNameType();
            partyNameTypeSupplier.Name = new NameType1()
            {
                Value = "naziv"
            };
            supplierPartyType.Party.PartyName = new PartyNameType[] { partyNameTypeSupplier };

            // Unlike the first builder, this CompanyID has no schemeID, so only its value and the
            // shared VAT scheme are written.
            supplierPartyType.Party.PartyTaxScheme = new PartyTaxSchemeType[1] {
                new PartyTaxSchemeType {
                    CompanyID = new CompanyIDType {
                        Value = "HR84124662289"
                    },
                    TaxScheme = taxSchemeType
                }
            };

            // The endpoint still carries a schemeID, even though the tax registration above does
            // not.
            supplierPartyType.Party.EndpointID = new EndpointIDType
            {
                Value = "84124662289",
                schemeID = "9934"
            };


            StreetNameType streetNameTypeSupplier = new StreetNameType()
            {
                Value = "Ulica 22"
            };

            // The country carries both a name and a two-letter code, as in the first builder.
            CountryType countryTypeSupplier = new CountryType
            {
                Name = new NameType1
                {
                    Value = "HRVATSKA"
                },
                IdentificationCode = new IdentificationCodeType
                {
                    Value = "HR"
                }
            };

            CityNameType cityNameTypeSupplier = new CityNameType()
            {
                Value = "Prezid"
            };

            PostalZoneType postalZoneTypeSupplier = new PostalZoneType()
            {
                Value = "51307"
            };

            // The address references the street, country and city objects built just above.
            supplierPartyType.Party.PostalAddress = new AddressType()
            {
                StreetName = streetNameTypeSupplier,
                Country = countryTypeSupplier,
                CityName = cityNameTypeSupplier
            };

            // The supplier is complete at this point and attached to the root.
            invoice.AccountingSupplierParty = supplierPartyType;


            /* C|1|A-48|Ime kupca/Prezime kupca|100|O|BK-11|–|BuyerName|1..1|Element = <cac:AccountingCustomerParty>
                                                                             |<cac:Party>
                                                                             |<cac:PartyName>
                                                                             |<cbc:Name>
                                                                             |</cbc:Name>
                                                                             |</cac:PartyName>
                                                                             |</cac:Party>
                                                                             |</cac:AccountingCustomerParty>
                                                                            |NOTE: ovo je samo dodatan opcionalan element i ne treba ga koristiti
                                                                            |Pretpostavimo: ovaj element ne treba koristiti jer već imao <cac:Party> i unutar <cac:PartyLegalEntity> <cbc:RegistrationName>   
             */
            CustomerPartyType customerPartyType = new CustomerPartyType();

            /* C|1|A-49|Adresa poslovnog sjedišta kupca|250|O|BG-8|BT-51|BuyerAdress|1..1
             */

            PartyLegalEntityType legalEntityType = new PartyLegalEntityType();
            // The buyer's legal entity holds only a registration name and a prefixed company
            // number.
            legalEntityType.RegistrationName = new RegistrationNameType
            {
                Value = "Firma doo"
            };
            // Like the supplier's tax CompanyID in this builder, the buyer's numbers carry no
            // schemeID.
            legalEntityType.CompanyID = new CompanyIDType
            {
                Value = "HR85821130368"
            };


            // Created before the buyer's arrays are set, for the same null-reference reason as
            // with the supplier.
            customerPartyType.Party = new PartyType();
            customerPartyType.Party.PartyLegalEntity = new PartyLegalEntityType[1]
            {
                legalEntityType
            };

            // The buyer's tax registration uses the shared VAT scheme and, in this builder, omits
            // schemeID.
            PartyTaxSchemeType partyTaxSchemeType = new PartyTaxSchemeType
            {
                CompanyID = new CompanyIDType
                {
                    Value = "HR85821130368"
                },
                TaxScheme = taxSchemeType
            };
            customerPartyType.Party.PartyTaxScheme = new PartyTaxSchemeType[1]
            {
                partyTaxSchemeType
            };

            /*C | 1 | A - 49 | Adresa | 50 | O | G | - | BT - 50 | BuyerAddressStreet | 1..1 | PostalAddress
                 |Tekst koji sadrži odrednice za prepoznavanje adrese poslovnog sjedišta kupca(ulica, kućni broj).
                 |Pretpostavimo:|Tekst unutar ovog XML elementa predstavlja adresu since XML galtadextion of <AddressType> Street Nameandnumber
            */
            StreetNameType streetNameTypeSuppliers = new StreetNameType()
            {
                Value = "Ulica 22"
            };

            /* C | 0..1 | A-52|Eng: Country
            */
            CountryType supplierCountryType = new CountryType
            {
                Name = new NameType1
                {
                    Value = "HRVATSKA"
                },
                IdentificationCode = new IdentificationCodeType
                {
                    Value = "HR"
                }
            };

            CityNameType supplierCityNameType = new CityNameType()
            {
                Value = "Prezid"
            };

            PostalZoneType postalZoneTypeSupplierParty = new PostalZoneType()
            {
                Value = "51307"
            };

            // The buyer address is built from separate objects that hold the same values as the
            // supplier's address.
            customerPartyType.Party.PostalAddress = new AddressType()
            {
                Country = supplierCountryType,
                CityName = supplierCityNameType,
                StreetName = streetNameTypeSuppliers
            };

            // The buyer endpoint pairs its bare number with the schemeID value used throughout.
            customerPartyType.Party.EndpointID = new EndpointIDType
            {
                Value = "85821130368",
                schemeID = "9934"
            };

            invoice.AccountingCustomerParty = customerPartyType;

            // Payment means with code 30 and the payee account, matching the first builder up to
            // the two extra assignments below.
            PaymentMeansType paymentMeansType = new PaymentMeansType();
            paymentMeansType.InstructionNote = new InstructionNoteType[] { new InstructionNoteType
            {
                Value = "VIRMAN"
            }};

            // The same means code as in getSignedInvoice.
            paymentMeansType.PaymentMeansCode = new PaymentMeansCodeType
            {
                Value = "30"
            };

            // The account ID string places a label before the account number, and the branch ID
            // holds a caption.
            paymentMeansType.PayeeFinancialAccount = new FinancialAccountType
            {
                ID = new IDType
                {
                    Value = "IBAN: HR6724020061100587926"
                },
                Name = new NameType1
                {
                    Value = "Žiro račun"
                },
                FinancialInstitutionBranch = new BranchType
                {
                    ID = new IDType
                    {
                        Value = "SWIFT/BUIC:"
                    }
                }
            };

            // This assignment replaces the one-element array set earlier, so only this instruction
            // text is serialized.
            paymentMeansType.InstructionNote = new InstructionNoteType[] {
                new InstructionNoteType {
                    Value = "Platiti do navedenog datuma!"
                }
            };

            // A single payment reference string, the one member this builder adds to payment means
            // beyond the first builder's.
            paymentMeansType.PaymentID = new PaymentIDType[1] {
                new PaymentIDType {
                    Value = "HR00 001-1918"
                }
            };

            // One payment-means entry goes onto the invoice.
            invoice.PaymentMeans = new PaymentMeansType[] { paymentMeansType };


            /* C | 1 | A - 16 | Šifra računa | 1 | O | BT - 20 | - | BT - 21 | - | BT - 126 | 1..n |
                 |Reference koja označava poveznicu između pojedine stavke Računa i pripadajućim podacima.
                 |Pretpostavimo:| Unosimo redni broj stavke
                 |<cbc:ID>1</cbc:ID>
                 |Tip: integer
            */
            LineReferenceType lineReferenceType = new LineReferenceType();

            InvoiceLineType invoiceLineType = new InvoiceLineType();

            invoice.InvoiceLine = new InvoiceLineType[] { invoiceLineType };

            /* Number of invoice lines 
             * C|0|N/A|Broj redaka računa|3|O|N/A|N/A|Greška: koji element|1..1
             *<cbc:LineCountNumeric>2</cbc:LineCountNumeric>
             */

            LineCountNumericType lineCountNumericType = new LineCountNumericType
            {
                Value = 2
            };

            // The declared count of 2 matches the two lines appended below, and both must change
            // together.
            invoice.LineCountNumeric = lineCountNumericType;

            /* C | O | N/A | UKUPNO | 5 | O | BG-17 | - | BG-17 | –        |
                 |Element = <cac:RequestedMonetaryTotal> and sub elements
            */

            MonetaryTotalType monetaryTotalType = new MonetaryTotalType();
            // Line sum 32 + 32 = 64.
            monetaryTotalType.LineExtensionAmount = new LineExtensionAmountType
            {
                Value = 64,
                currencyID = currencyCode
            };
            monetaryTotalType.AllowanceTotalAmount = new AllowanceTotalAmountType
            {
                Value = 0,
                currencyID = currencyCode
            };
            // 64 minus document allowances of 0 gives 64.
            monetaryTotalType.TaxExclusiveAmount = new TaxExclusiveAmountType
            {
                Value = 64,
                currencyID = currencyCode
            };
            // 64 plus tax 16 gives 80, which must match totalTax.
            monetaryTotalType.TaxInclusiveAmount = new TaxInclusiveAmountType
            {
                Value = 80,
                currencyID = currencyCode
            };
            monetaryTotalType.PrepaidAmount = new PrepaidAmountType
            {
                Value = 0,
                currencyID = currencyCode
            };
            // 80 minus prepaid 0 gives 80.
            monetaryTotalType.PayableAmount = new PayableAmountType
            {
                Value = 80,
                currencyID = currencyCode
            };

            invoice.LegalMonetaryTotal = monetaryTotalType;

            /* C|0|BT – 110|Iznos poreza|5|O|BT – 110|BT – 116|Tax category amount in the invoicing currency|Decimal|16.00|Sum of (BT – 131) x (BT – 119)/100 in the Tax category.
                        |Pretpostavimo:
                         **USE DECIMAL TAX IN TOTAL FORMAT**                   
                            |UKUPNI POREZ NA RAČUN​
                            
                             C|0|BT – 110|Iznos poreza|5|O|BT – 110| |BT – 116|Tax category amount in the invoicing currency|Decimal|16.00|Sum of (BT – 131) x (BT – 119)/100 in the Tax category.|​
            */
            decimal totalTax = 16;

            /*C | BG-23 | PODACI O SVIM POREZIMA RAČUNA | 5 | BG-23 | - | BG-23 | - | BG-23 |
                  |Element = <cac:TaxTotal>
                  |XML snip:
                  <cac:TaxTotal>
                  <cbc:TaxAmount currencyID="HRK">16.00</cbc:TaxAmount>
                  <cac:TaxSubtotal>
                    <cbc:TaxableAmount currencyID="HRK">64.00</cbc:TaxableAmount>
                    <cbc:TaxAmount currencyID="HRK">16.00</cbc:TaxAmount>
                    <cac:TaxCategory>
                        <cbc:ID>S</cbc:ID>
                        <cbc:Percent>25</cbc:Percent>
                        <cbc:PerUnitAmount currencyID="HRK">25</cbc:PerUnitAmount>
                        <cac:TaxScheme>
                        <cbc:ID>VAT</cbc:ID>
                        </cac:TaxScheme>
                    </cac:TaxCategory>
                  </cac:TaxSubtotal>
                  </cac:TaxTotal>
            */
            TaxTotalType taxTotalType = new TaxTotalType();
            // One subtotal: taxable 64 at 25 percent gives 64 × 25 / 100 = 16.
            TaxSubtotalType taxSubtotalType = new TaxSubtotalType();

            // The taxable base equals the tax-exclusive total because both lines share category S.
            taxSubtotalType.TaxableAmount = new TaxableAmountType()
            {
                Value = 64,
                currencyID = currencyCode
            };

            // The same totalTax value is used for the TaxTotal amount below, which keeps the two
            // equal.
            taxSubtotalType.TaxAmount = new TaxAmountType()
            {
                Value = totalTax,
                currencyID = currencyCode
            };

            // Category S at 25 percent on the shared scheme, matching each line's
            // ClassifiedTaxCategory.
            taxSubtotalType.TaxCategory = new TaxCategoryType
            {
                ID = new IDType
                {
                    Value = "S"
                },
                Percent = new PercentType1
                {
                    Value = 25
                },
                PerUnitAmount = new PerUnitAmountType()
                {
                    currencyID = currencyCode,
                    Value = 25
                },
                TaxScheme = taxSchemeType
            };

            // ovaj dio nema sumanje 
            bool taxMath = false;
            // A constant false, so neither exemption field is set, exactly as in the first
            // builder.
            if (taxMath)
            {
                taxSubtotalType.TaxCategory.TaxExemptionReason = new TaxExemptionReasonType[1]
                {
                new TaxExemptionReasonType()
                {
                    Value = ""
                }
                };

                taxSubtotalType.TaxCategory.TaxExemptionReasonCode = new TaxExemptionReasonCodeType()
                {
                    Value = ""
                };
            }

            // The tax total holds exactly one subtotal.
            taxTotalType.TaxSubtotal = new TaxSubtotalType[] { taxSubtotalType };

            // sump tax total amount
            taxTotalType.TaxAmount = new TaxAmountType()
            {
                Value = totalTax,
                currencyID = currencyCode
            };

            // A one-element TaxTotal array whose amount equals the single subtotal's 16.
            invoice.TaxTotal = new TaxTotalType[] { taxTotalType };

            // The unit code shared by invoiced and base quantities on both lines.
            string invoiceUnitcode = "C62";


            // List order becomes document order when it is converted to the line array at the end.
            List<InvoiceLineType> invoiceLineTypeList = new List<InvoiceLineType>();

            // Invoice Line 1

            InvoiceLineType invoiceLine1Type = new InvoiceLineType();
            // The hand-assigned line ID must stay unique within the invoice.
            invoiceLine1Type.ID = new IDType() { Value = "1" };

            invoiceLine1Type.InvoicedQuantity = new InvoicedQuantityType()
            {
                Value = 1,
                unitCode = invoiceUnitcode
            };

            // 40 less 8 gives 32, equal to price × quantity / base quantity = 40 × 1 / 1, less 8.
            invoiceLine1Type.LineExtensionAmount = new LineExtensionAmountType()
            {
                Value = 32,
                currencyID = currencyCode
            };

            // Deduction of 40 × 20 / 100 = 8. ChargeIndicator false marks it as an allowance
            // rather than a charge.
            invoiceLine1Type.AllowanceCharge = new AllowanceChargeType[1] {
            new AllowanceChargeType
            {
                 AllowanceChargeReason = new AllowanceChargeReasonType[1] {
                    new AllowanceChargeReasonType
                    {
                        Value = "Popust na stavku"
                    }
                },
                ChargeIndicator = new ChargeIndicatorType {
                    Value = false
                },
                BaseAmount = new BaseAmountType {
                    Value = 40,
                    currencyID = currencyCode
                },
                MultiplierFactorNumeric = new MultiplierFactorNumericType {
                    Value = 20
                },
                Amount = new AmountType2 {
                    Value = 8,
                    currencyID = currencyCode
                }
            }
            };

            // Net price 40. The price-level allowance records the base of 40 with nothing taken off.
            invoiceLine1Type.Price = new PriceType
            {
                PriceAmount = new PriceAmountType
                {
                    Value = 40,
                    currencyID = currencyCode
                },
                AllowanceCharge = new AllowanceChargeType[1] {
                       new AllowanceChargeType {
                           // The price-level allowance has Amount 0, so the price of 40 is not
                           // reduced twice.
                           AllowanceChargeReason = new AllowanceChargeReasonType[1] {
                               new AllowanceChargeReasonType {
                                   Value = "Popust na stavku"
                               }
                           },
                        ChargeIndicator = new ChargeIndicatorType {
                            Value = false
                        },
                        ID = new IDType {
                            Value = "VAT"
                        },
                        Amount = new AmountType2 {
                            Value = 0,
                            currencyID = currencyCode
                        },
                        BaseAmount = new BaseAmountType {
                            Value = 40,
                            currencyID = currencyCode
                        }
                    }
                },
                BaseQuantity = new BaseQuantityType {
                    unitCode = invoiceUnitcode,
                    Value = 1
                }
            };

            invoiceLine1Type.Item = new ItemType();
            invoiceLine1Type.Item.SellersItemIdentification = new ItemIdentificationType
            {
                ID = new IDType
                {
                    Value = "Šifra artikla1"
                }
            };

            // Item category S at 25 percent on the shared scheme places this line in the subtotal.
            invoiceLine1Type.Item.ClassifiedTaxCategory = new TaxCategoryType[1] {
                new TaxCategoryType
                {
                    Percent = new PercentType1
                    {
                        Value = 25
                    },
                    ID = new IDType
                    {
                        Value = "S"
                    },
                    TaxScheme = taxSchemeType
                }
            };
            invoiceLine1Type.Item.Name = new NameType1
            {
                Value = "Artikal 1"
            };

            // Added first, so this line appears first in the output.
            invoiceLineTypeList.Add(invoiceLine1Type);

            // Invoice Line 2
            InvoiceLineType invoiceLine2Type = new InvoiceLineType();
            invoiceLine2Type.ID = new IDType() { Value = "2" };

            invoiceLine2Type.InvoicedQuantity = new InvoicedQuantityType()
            {
                Value = 1,
                unitCode = invoiceUnitcode
            };

            invoiceLine2Type.LineExtensionAmount = new LineExtensionAmountType
            {
                Value = 32,
                currencyID = currencyCode
            };

            invoiceLine2Type.AllowanceCharge = new AllowanceChargeType[1] {
                new AllowanceChargeType {
                    AllowanceChargeReason = new AllowanceChargeReasonType[1] {
                        new AllowanceChargeReasonType {
                            Value = "Popust na stavku"
                        }
                    },
                    ChargeIndicator = new ChargeIndicatorType {
                        Value = false
                    },
                    BaseAmount = new BaseAmountType {
                        Value = 40,
                        currencyID = currencyCode
                    },
                    MultiplierFactorNumeric = new MultiplierFactorNumericType {
                        Value = 20
                    },
                    Amount = new AmountType2 {
                        Value = 8,
                        currencyID = currencyCode
                    }
                }
            };
            // Net price 40 per base quantity 1, with a zero price-level allowance.
            invoiceLine2Type.Price = new PriceType
            {
                PriceAmount = new PriceAmountType
                {
                    Value = 40,
                    currencyID = currencyCode
                },
                AllowanceCharge = new AllowanceChargeType[1] {
                       new AllowanceChargeType {
                           AllowanceChargeReason = new AllowanceChargeReasonType[1] {
                               new AllowanceChargeReasonType {
                                   Value = "Popust na stavku"
                               }
                           },
                        ChargeIndicator = new ChargeIndicatorType {
                            Value = false
                        },
                        ID = new IDType {
                            Value = "VAT"
                        },
                        Amount = new AmountType2 {
                            Value = 0,
                            currencyID = currencyCode
                        },
                        BaseAmount = new BaseAmountType {
                            Value = 40,
                            currencyID = currencyCode
                        }
                    }
                },
                BaseQuantity = new BaseQuantityType
                {
                    unitCode = invoiceUnitcode,
                    Value = 1
                }
            };

            invoiceLine2Type.Item = new ItemType();
            invoiceLine2Type.Item.SellersItemIdentification = new ItemIdentificationType
            {
                ID = new IDType
                {
                    Value = "Šifra artikla2"
                }
            };
            // Same category and rate as the subtotal, on the shared scheme.
            invoiceLine2Type.Item.ClassifiedTaxCategory = new TaxCategoryType[1] {
                new TaxCategoryType
                {
                    Percent = new PercentType1
                    {
                        Value = 25
                    },
                    ID = new IDType
                    {
                        Value = "S"
                    },
                    TaxScheme = taxSchemeType
                }
            };
            invoiceLine2Type.Item.Name = new NameType1
            {
                Value = "Artikal 2"
            };

            invoiceLineTypeList.Add(invoiceLine2Type);

            // The final line array is assigned here, and nothing in the graph changes after this
            // point.
            invoice.InvoiceLine = invoiceLineTypeList.ToArray();




            // Fixes the cac, cbc and ext prefixes in the serialized XML instead of letting
            // XmlSerializer generate its own.
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("cac", "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2");
            ns.Add("cbc", "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2");
            ns.Add("ext", "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2");

            using (MemoryStream stream = new MemoryStream())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(InvoiceType));
                // Serialize writes into the stream and leaves Position at its end.
                serializer.Serialize(stream, invoice, ns);
                // Rewinding lets the XmlDocument below read from the start of the stream;
                // otherwise Load would throw on empty input.
                stream.Position = 0;

                XmlDocument invoiceXmlCheck2 = new XmlDocument();
                // Parsing here makes malformed serializer output fail with XmlException before
                // signing.
                invoiceXmlCheck2.Load(stream);
                string docNow = invoiceXmlCheck2.InnerXml;
                // Novo
                string textToRemove = @"\""";
                docNow = docNow.Replace(textToRemove, "");




                // A per-call signer created from the stored certificate path and password, with
                // Invoice as the root element name.
                UBLSigner signer = new UBLSigner(
                    this.clientCertificatePath,
                    this.clientCertificatePassword,
                    "Invoice"
                );

                // ToArray copies the whole buffer regardless of Position, so the signer sees
                // exactly what Serialize wrote.
                byte[] signedUBLInvoice = signer.SignUBLDocument(stream.ToArray());

                // Returns the signer's bytes unchanged.
                return signedUBLInvoice;

            }
        }

        /// <summary>
        /// Builds a variant in which no tax is charged. Both lines fall into category E at 0
        /// percent, with an exemption reason on the subtotal, so the tax is 0 and every total
        /// equals the line sum 32 + 50 = 82. Compared with the first two builders, the parties gain
        /// PartyIdentification entries, postal zones and a buyer trading name, and the supplier's
        /// tax registration uses a separate FRE scheme. The payment means code also changes, and an
        /// empty PaymentTerms element is added. After signing, the returned bytes are decoded as
        /// UTF-8 and parsed once more before being returned.
        /// </summary>
        public byte[] getSignedInvoiceNijeUSustavu()
        {

            // Root object built fresh on each call, so concurrent or repeated calls do not share
            // parts.
            InvoiceType invoice = new InvoiceType();
            //C|1|A-1|Identifikator poruke|Unutar jednog računa/poruke, vrijednost svakog dokumenta(izlazni/dan/broj/oznaka poslovnog prostora) mora biti jedinstvena.|5|O|BT-24|–|ID|1..1||Element|cbc:ID|ID = Invoice Identifier Value♦Fixed|Typed by eRačun Solution||150000/21/001|<cbc:ID>150000/21/001</cbc:ID>|||| ID|UBL.BII-0000-T10|Invoice number: Unique identification of Invoice|string, max125 characters
            IDType id1 = new IDType();
            // A GUID identifier differs on every call.
            id1.Value = System.Guid.NewGuid().ToString();
            invoice.ID = id1;

            //C|1|A-3|Datum izdavanja računa|5|O|BT-2|–|IssueDate|1..1||Element|cbc:IssueDate|IssueDate = Invoice Issue Date♦Fixed|Typed by eRačun Solution|||<cbc:IssueDate>2021-05-07</cbc:IssueDate>|||| A.4.0+IssueDate | Invoice Issue Date: Date when the Invoice was issued|date (yyyy-mm-dd)
            IssueDateType issueDateType = new IssueDateType();
            // All dates in this builder read the local clock separately and fall on the build day.
            issueDateType.Value = DateTime.Now;
            invoice.IssueDate = issueDateType;

            // C|0|N/A|Šifra vrste poslovnog događaja|3|O|BT-3|–|InvoiceTypeCode|1..1||Element|cbc:InvoiceTypeCode|InvoiceTypeCode = Invoice Type Code ♦Fixed|Typed by eRačun Solution||380|<cbc:InvoiceTypeCode>380</cbc:InvoiceTypeCode>||||InvoiceTypeCode(UBL)|InvoiceTypeCode|Code value from the enumerated list of invoice types published in UN/CEFACT code list 1001 Document Name Code|code
            InvoiceTypeCodeType invoiceTypeCodeType = new InvoiceTypeCodeType();
            invoiceTypeCodeType.Value = "380";
            invoice.InvoiceTypeCode = invoiceTypeCodeType;

            // C|O|BT-9|Rok plaćanja računa|1|O|BT-9|–|PaymentDueDate|0..1
            DueDateType dueDateType = new DueDateType();
            dueDateType.Value = DateTime.Now;
            invoice.DueDate = dueDateType;

            // C|1|A-6|Šifra izvorne valute računa|5|O|BT-5|–|DocumentCurrencyCode|1..1|DocumentCurrencyCode = invoice currency code
            DocumentCurrencyCodeType documentCurrencyCodeType = new DocumentCurrencyCodeType();
            documentCurrencyCodeType.Value = "HRK";
            invoice.DocumentCurrencyCode = documentCurrencyCodeType;

            // One delivery period, with start and end both set to the current time.
            PeriodType periodType = new PeriodType();
            DescriptionCodeType descriptionCodeType = new DescriptionCodeType();
            descriptionCodeType.Value = "3";
            periodType.DescriptionCode = new DescriptionCodeType[] { descriptionCodeType };
            // C | 0 | A - 12 | Datum isporuke | 3 | O | BT - 7 | – | Greška: nema informacije | 1..1 | StartDate
            StartDateType startDateType = new StartDateType();
            startDateType.Value = DateTime.Now;
            periodType.StartDate = startDateType;

            // C | 0 | A - 13 | Razdoblje isporuke od datuma | 3 | O | BT - 7 | – | Greška: nema informacije | 1..1 | StartDate
            EndDateType endDateType = new EndDateType();
            endDateType.Value = DateTime.Now;
            periodType.EndDate = endDateType;
            invoice.InvoicePeriod = new PeriodType[] { periodType };


            PaymentTermsType paymentTermsType = new PaymentTermsType();
            NoteType noteType1 = new NoteType();
            noteType1.Value = "Molimo vas račun uplatiti do navedenog datuma.";
            NoteType noteType2 = new NoteType();
            noteType2.Value = "Nakon valute plaćanja zadržavamo pravo zaračunavanja zakonskih zateznih kamata.";
            paymentTermsType.Note = new NoteType[] { noteType1, noteType2 };

            // C|0|A-22|Informacije dostupne primatelju računa|5|O|BT-22|–|Greška: nema informacije|0..1|Note|EV1
            // U listi svih XML elemenata > Note
            NoteType noteType = new NoteType();
            noteType.Value = "Napomena na računu";

            // The same four header notes as in the other builders. The time shown in the third
            // note is literal text.
            invoice.Note = new NoteType[] { noteType, new NoteType
            {
                Value = "Oznaka operatera: Blagajnik1"
            },
            new NoteType
            {
                Value = "Vrijeme izdavanja: 15:02:23"
            },
            new NoteType
            {
                Value = "Odgovorna osoba: Marko Markić"
            }};

            // C|1|A-21|Identifikator profila|20|O|BT-23|–|ProfileIdentifier|1..1|Tekst koji označava poveznicu Računa s pripadajućim profilom u tablici A.5 Profili računa.
            // c:ProfileID urn:cen.eu:en16931:2017#compliant#urn:fina.hr:eracun:1.0
            ProfileIDType profileIDType = new ProfileIDType();
            profileIDType.Value = "Profile1";
            invoice.ProfileID = profileIDType;

            // C|1|A-20|Identifikator specifikacije|12|O|BT-24|–|SpecificationIdentifier|1..1
            // U UBL Manual > CustomizationID
            // <cbc:CustomizationID>urn:cen.eu: en16931:2017#compliant#urn:fina.hr:eracun:1.0</cbc:CustomizationID>
            CustomizationIDType customizationIDType = new CustomizationIDType();
            customizationIDType.Value = "urn:cen.eu:en16931:2017";
            invoice.CustomizationID = customizationIDType;

            // A constant false, so no billing reference is added.
            bool backInvocie = false;
            if (backInvocie)
            {
                // Referenca na račun za povrat | 150000/21/002 izdanog 06.05.2021
                /* 
                * C|0|A-41|Ispravak računa|5|O|BT-25|–|BillingReference|0..1
                        |Pretpostavimo:
                            U ovaj element se unosi referenca na račun za koji radimo ispravak
                            U UBLManual > BillingReference > InvoiceDocumentReference
                            ID: indentifikator računa za koji radimo ispravak ili povrat
                            IssueDate: datum izdavanja računa za koji radimo ispravak ili povrat
                */

                BillingReferenceType billingReferenceType = new BillingReferenceType();

                IDType billingReferenceTypeID = new IDType();
                billingReferenceTypeID.Value = "1/P001/1";

                IssueDateType billingReferenceTypeIssueDateType = new IssueDateType();
                billingReferenceTypeIssueDateType.Value = DateTime.Now;

                DocumentReferenceType documentReferenceType = new DocumentReferenceType
                {
                    ID = billingReferenceTypeID,
                    IssueDate = billingReferenceTypeIssueDateType
                };

                billingReferenceType.InvoiceDocumentReference = documentReferenceType;
                invoice.BillingReference = new BillingReferenceType[] { billingReferenceType };
            }

            string currencyCode = "HRK";

            TaxSchemeType taxSchemeTypeFRE = new TaxSchemeType
            {
                ID = new IDType
                {
                    Value = "FRE"
                }
            };

            // A VAT scheme with TaxTypeCode, used in this builder only for the buyer's tax
            // registration. The subtotal and the items use separate schemes built further down.
            TaxSchemeType taxSchemeType = new TaxSchemeType
            {
                ID = new IDType
                {
                    Value = "VAT"
                },
                TaxTypeCode = new TaxTypeCodeType
                {
                    Value = "S"
                }
            };


            // The supplier party in this builder adds PartyIdentification and a postal zone, and
            // uses a different tax scheme.
            SupplierPartyType supplierPartyType = new SupplierPartyType();

            /* C | 1 | A - 45 | Šifra tvrtke u koju je registriran obveznik | 3 | O | G |    |
                    BT - 30 | –        |
                0        |    | 0..1    |
                                          |Element == CompanyLegalForm
                                          |Pretpostavimo:|Ovaj element opisuje registraciju tvrtke
            */

            CompanyIDType supplierPartyCompanyID = new CompanyIDType();
            // The bare number goes into the legal entity, as in the first two builders.
            supplierPartyCompanyID.Value = "84124662289";

            PartyLegalEntityType partyLegalEntityType = new PartyLegalEntityType();
            // CompanyLegalForm holds a free-text sentence here instead of the short legal form
            // used in the first two builders.
            partyLegalEntityType.CompanyLegalForm = new CompanyLegalFormType()
            {
                Value = "Garranix doo upisan je u trgovačkom sudu u"
            };
            partyLegalEntityType.CompanyID = supplierPartyCompanyID;
            partyLegalEntityType.RegistrationName = new RegistrationNameType
            {
                Value = "Talremex d.o.o"
            };

            supplierPartyType.Party = new PartyType();
            // PartyIdentification is set before PartyLegalEntity. This is simply the order of
            // assignment; XmlSerializer writes elements in the order the InvoiceType mapping
            // declares them.
            supplierPartyType.Party.PartyIdentification = new PartyIdentificationType[1]
            {
                new PartyIdentificationType
                {
                    // The identifier joins the schemeID value and the number with a colon in one
                    // string, while EndpointID below keeps them in separate fields.
                    ID= new IDType
                    {
                        Value="9934:84124662289"
                    }
                }
            };
            supplierPartyType.Party.PartyLegalEntity = new PartyLegalEntityType[1] { partyLegalEntityType };

            PartyNameType partyNameTypeSupplier = new PartyNameType();
            partyNameTypeSupplier.Name = new NameType1()
            {
                Value = "naziv"
            };
            supplierPartyType.Party.PartyName = new PartyNameType[] { partyNameTypeSupplier };

            // The supplier's tax registration uses the bare number and a new inline scheme with ID
            // FRE, instead of the shared VAT scheme used by the buyer.
            supplierPartyType.Party.PartyTaxScheme = new PartyTaxSchemeType[1] {
                new PartyTaxSchemeType {
                    CompanyID = new CompanyIDType {
                        Value = "84124662289"
                    },
                    TaxScheme = new TaxSchemeType{
                        ID = new IDType
                        {
                            Value="FRE"
                        }
                    }
                }
            };

            // The endpoint keeps the bare number with the same schemeID value that forms the
            // prefix in PartyIdentification.
            supplierPartyType.Party.EndpointID = new EndpointIDType
            {
                Value = "84124662289",
                schemeID = "9934"
            };


            StreetNameType streetNameTypeSupplier = new StreetNameType()
            {
                Value = "Ulica 22"
            };

            // The country here carries only the two-letter code; no country name is set.
            CountryType countryTypeSupplier = new CountryType
            {
                IdentificationCode = new IdentificationCodeType
                {
                    Value = "HR"
                }
            };

            CityNameType cityNameTypeSupplier = new CityNameType()
            {
                Value = "Prezid"
            };

            PostalZoneType postalZoneTypeSupplier = new PostalZoneType()
            {
                Value = "51307"
            };

            // Unlike the first two builders, the postal zone is included in the supplier address.
            supplierPartyType.Party.PostalAddress = new AddressType()
            {
                StreetName = streetNameTypeSupplier,
                Country = countryTypeSupplier,
                CityName = cityNameTypeSupplier,
                PostalZone = postalZoneTypeSupplier
            };

            // The supplier is attached after all of its members are set.
            invoice.AccountingSupplierParty = supplierPartyType;


            /* C|1|A-48|Ime kupca/Prezime kupca|100|O|BK-11|–|BuyerName|1..1|Element = <cac:AccountingCustomerParty>
                                                                             |<cac:Party>
                                                                             |<cac:PartyName>
                                                                             |<cbc:Name>
                                                                             |</cbc:Name>
                                                                             |</cac:PartyName>
                                                                             |</cac:Party>
                                                                             |</cac:AccountingCustomerParty>
                                                                            |NOTE: ovo je samo dodatan opcionalan element i ne treba ga koristiti
                                                                            |Pretpostavimo: ovaj element ne treba koristiti jer već imao <cac:Party> i unutar <cac:PartyLegalEntity> <cbc:RegistrationName>   
             */
            CustomerPartyType customerPartyType = new CustomerPartyType();

            /* C|1|A-49|Adresa poslovnog sjedišta kupca|250|O|BG-8|BT-51|BuyerAdress|1..1
             */

            PartyLegalEntityType legalEntityType = new PartyLegalEntityType();
            // The buyer's legal registration name is a literal.
            legalEntityType.RegistrationName = new RegistrationNameType
            {
                Value = "Fina d.d."
            };
            // In this builder the buyer's legal CompanyID is the bare number without the country
            // prefix.
            legalEntityType.CompanyID = new CompanyIDType
            {
                Value = "85821130368"
            };


            customerPartyType.Party = new PartyType();
            // Same colon-joined scheme and number format as the supplier's PartyIdentification.
            customerPartyType.Party.PartyIdentification = new PartyIdentificationType[1]
            {
                new PartyIdentificationType
                {
                    ID=new IDType
                    {
                        Value="9934:85821130368"
                    }
                }
            };
            customerPartyType.Party.PartyLegalEntity = new PartyLegalEntityType[1]
            {
                legalEntityType
            };
            // The buyer gets a trading name in addition to its legal registration name, which the
            // first two builders leave out.
            customerPartyType.Party.PartyName = new PartyNameType[1] {
                new PartyNameType{
                    Name = new NameType1
                    {
                        Value="Firma "
                    }
                }
            };
            // The buyer's tax registration keeps the prefixed number and the shared VAT scheme
            // with TaxTypeCode, while the supplier uses FRE.
            PartyTaxSchemeType partyTaxSchemeType = new PartyTaxSchemeType
            {
                CompanyID = new CompanyIDType
                {
                    Value = "HR85821130368"
                },
                TaxScheme = taxSchemeType
            };
            customerPartyType.Party.PartyTaxScheme = new PartyTaxSchemeType[1]
            {
                partyTaxSchemeType
            };

            /*C | 1 | A - 49 | Adresa | 50 | O | G | - | BT - 50 | BuyerAddressStreet | 1..1 | PostalAddress
                 |Tekst koji sadrži odrednice za prepoznavanje adrese poslovnog sjedišta kupca(ulica, kućni broj).
                 |Pretpostavimo:|Tekst unutar ovog XML elementa predstavlja adresu since XML galtadextion of <AddressType> Street Nameandnumber
            */
            StreetNameType streetNameTypeSuppliers = new StreetNameType()
            {
                Value = "Ulica 22"
            };

            /* C | 0..1 | A-52|Eng: Country
            */
            CountryType supplierCountryType = new CountryType
            {
                IdentificationCode = new IdentificationCodeType
                {
                    Value = "HR"
                }
            };

            CityNameType supplierCityNameType = new CityNameType()
            {
                Value = "Prezid"
            };

            PostalZoneType postalZoneTypeSupplierParty = new PostalZoneType()
            {
                Value = "51307"
            };

            // The buyer address now includes the postal zone, built from the supplier-named
            // variables above.
            customerPartyType.Party.PostalAddress = new AddressType()
            {
                Country = supplierCountryType,
                CityName = supplierCityNameType,
                StreetName = streetNameTypeSuppliers,
                PostalZone = postalZoneTypeSupplierParty
            };

            // The buyer endpoint uses its bare number and the same schemeID value as the
            // supplier's.
            customerPartyType.Party.EndpointID = new EndpointIDType
            {
                Value = "85821130368",
                schemeID = "9934"
            };

            invoice.AccountingCustomerParty = customerPartyType;

            PaymentMeansType paymentMeansType = new PaymentMeansType();
            paymentMeansType.InstructionNote = new InstructionNoteType[] { new InstructionNoteType
            {
                Value = "VIRMAN"
            }};

            // The means code differs from the value used in the first two builders.
            paymentMeansType.PaymentMeansCode = new PaymentMeansCodeType
            {
                Value = "42"
            };

            paymentMeansType.PayeeFinancialAccount = new FinancialAccountType
            {
                ID = new IDType
                {
                    Value = "IBAN: HR6724020061100587926"
                },
                Name = new NameType1
                {
                    Value = "Žiro račun"
                },
                FinancialInstitutionBranch = new BranchType
                {
                    ID = new IDType
                    {
                        Value = "SWIFT/BUIC:"
                    }
                }
            };

            // A single payment reference string on the payment means.
            paymentMeansType.PaymentID = new PaymentIDType[1] {
                new PaymentIDType {
                    Value = "HR00 001-1918"
                }
            };

            invoice.PaymentMeans = new PaymentMeansType[] { paymentMeansType };

            // An empty PaymentTerms object is attached. Since none of its members are set,
            // XmlSerializer writes it as an element with no children.
            invoice.PaymentTerms = new PaymentTermsType[1] {
                new PaymentTermsType {

                }
            };

            /* C | O | N/A | UKUPNO | 5 | O | BG-17 | - | BG-17 | –        |
                 |Element = <cac:RequestedMonetaryTotal> and sub elements
            */

            MonetaryTotalType monetaryTotalType = new MonetaryTotalType();
            monetaryTotalType.LineExtensionAmount = new LineExtensionAmountType
            {
                Value = 82,
                currencyID = currencyCode
            };
            monetaryTotalType.AllowanceTotalAmount = new AllowanceTotalAmountType
            {
                Value = 0,
                currencyID = currencyCode
            };
            // 82 minus document allowances of 0 gives 82.
            monetaryTotalType.TaxExclusiveAmount = new TaxExclusiveAmountType
            {
                Value = 82,
                currencyID = currencyCode
            };
            // 82 plus tax 0 gives 82; the tax-inclusive and tax-exclusive totals are equal when
            // nothing is charged.
            monetaryTotalType.TaxInclusiveAmount = new TaxInclusiveAmountType
            {
                Value = 82,
                currencyID = currencyCode
            };
            monetaryTotalType.PrepaidAmount = new PrepaidAmountType
            {
                Value = 0,
                currencyID = currencyCode
            };
            // 82 minus prepaid 0 gives 82.
            monetaryTotalType.PayableAmount = new PayableAmountType
            {
                Value = 82,
                currencyID = currencyCode
            };

            invoice.LegalMonetaryTotal = monetaryTotalType;

            /* C|0|BT – 110|Iznos poreza|5|O|BT – 110|BT – 116|Tax category amount in the invoicing currency|Decimal|16.00|Sum of (BT – 131) x (BT – 119)/100 in the Tax category.
                        |Pretpostavimo:
                         **USE DECIMAL TAX IN TOTAL FORMAT**                   
                            |UKUPNI POREZ NA RAČUN​
                            
                             C|0|BT – 110|Iznos poreza|5|O|BT – 110| |BT – 116|Tax category amount in the invoicing currency|Decimal|16.00|Sum of (BT – 131) x (BT – 119)/100 in the Tax category.|​
            */

            TaxExemptionReasonType[] taxExemptionReasonTypes = new TaxExemptionReasonType[1] {
                new TaxExemptionReasonType
                {
                    // The exemption reason text is attached only to the subtotal's category, not
                    // to the item categories.
                    Value="Nije u susutavu"
                }
            };
            TaxExemptionReasonCodeType taxExemptionReasonCode = new TaxExemptionReasonCodeType
            {
                Value = "O"
            };

            // Zero tax: 82 × 0 / 100 = 0. This value is used for both the subtotal and the tax
            // total.
            decimal totalTax = 0;

            /*C | BG-23 | PODACI O SVIM POREZIMA RAČUNA | 5 | BG-23 | - | BG-23 | - | BG-23 |
                  |Element = <cac:TaxTotal>
                  |XML snip:
                  <cac:TaxTotal>
                  <cbc:TaxAmount currencyID="HRK">16.00</cbc:TaxAmount>
                  <cac:TaxSubtotal>
                    <cbc:TaxableAmount currencyID="HRK">64.00</cbc:TaxableAmount>
                    <cbc:TaxAmount currencyID="HRK">16.00</cbc:TaxAmount>
                    <cac:TaxCategory>
                        <cbc:ID>S</cbc:ID>
                        <cbc:Percent>25</cbc:Percent>
                        <cbc:PerUnitAmount currencyID="HRK">25</cbc:PerUnitAmount>
                        <cac:TaxScheme>
                        <cbc:ID>VAT</cbc:ID>
                        </cac:TaxScheme>
                    </cac:TaxCategory>
                  </cac:TaxSubtotal>
                  </cac:TaxTotal>
            */
            TaxTotalType taxTotalType = new TaxTotalType();
            // One subtotal covers both lines, because they share category E at 0 percent.
            TaxSubtotalType taxSubtotalType = new TaxSubtotalType();

            // Taxable base 82 equals the tax-exclusive total.
            taxSubtotalType.TaxableAmount = new TaxableAmountType()
            {
                Value = 82,
                currencyID = currencyCode
            };

            // A tax amount of 0 that is consistent with the 0 percent rate.
            taxSubtotalType.TaxAmount = new TaxAmountType()
            {
                Value = totalTax,
                currencyID = currencyCode
            };

            // The subtotal category: code E, 0 percent, a plain VAT scheme without TaxTypeCode,
            // and the exemption reason array.
            TaxCategoryType taxCategoryType = new TaxCategoryType
            {
                ID = new IDType
                {
                    Value = "E"
                },
                Percent = new PercentType1
                {
                    Value = 0
                },
                TaxScheme = new TaxSchemeType
                {
                    ID = new IDType
                    {
                        Value = "VAT"
                    }
                },
                TaxExemptionReason = taxExemptionReasonTypes
            };

            // The item-level category has the same code, percent and scheme values as the
            // subtotal's but is a separate object with no reason. Both lines reference this single
            // instance, so editing it changes both.
            TaxCategoryType taxLevelCatTyp = new TaxCategoryType
            {
                ID = new IDType
                {
                    Value = "E"
                },
                Percent = new PercentType1
                {
                    Value = 0
                },
                TaxScheme = new TaxSchemeType
                {
                    ID = new IDType
                    {
                        Value = "VAT"
                    }
                }
            };

            // The category carrying the exemption reason is placed on the subtotal.
            taxSubtotalType.TaxCategory = taxCategoryType;

            // ovaj dio nema sumanje 
            bool taxMath = true;
            // The single subtotal becomes the tax total's only entry.
            taxTotalType.TaxSubtotal = new TaxSubtotalType[] { taxSubtotalType };

            // sump tax total amount
            taxTotalType.TaxAmount = new TaxAmountType()
            {
                Value = totalTax,
                currencyID = currencyCode
            };

            // A one-element TaxTotal array whose amount is 0, equal to its subtotal.
            invoice.TaxTotal = new TaxTotalType[] { taxTotalType };

            // The unit code shared by invoiced and base quantities on both lines.
            string invoiceUnitcode = "C62";


            List<InvoiceLineType> invoiceLineTypeList = new List<InvoiceLineType>();

            // Invoice Line 1

            InvoiceLineType invoiceLine1Type = new InvoiceLineType();
            // The hand-assigned line ID must stay unique within the invoice.
            invoiceLine1Type.ID = new IDType() { Value = "1" };

            invoiceLine1Type.InvoicedQuantity = new InvoicedQuantityType()
            {
                Value = 1,
                unitCode = invoiceUnitcode
            };

            // 40 less 8 gives 32, equal to price 40 × quantity 1 less the allowance of 8.
            invoiceLine1Type.LineExtensionAmount = new LineExtensionAmountType()
            {
                Value = 32,
                currencyID = currencyCode
            };

            invoiceLine1Type.AllowanceCharge = new AllowanceChargeType[1] {
            new AllowanceChargeType
            {
                 AllowanceChargeReason = new AllowanceChargeReasonType[1] {
                    new AllowanceChargeReasonType
                    {
                        Value = "Popust na stavku"
                    }
                },
                ChargeIndicator = new ChargeIndicatorType {
                    Value = false
                },
                BaseAmount = new BaseAmountType {
                    Value = 40,
                    currencyID = currencyCode
                },
                MultiplierFactorNumeric = new MultiplierFactorNumericType {
                    Value = 20
                },
                Amount = new AmountType2 {
                    Value = 8,
                    currencyID = currencyCode
                }
            }
            };

            // Net price given directly as 40, with no price-level allowance in this variant.
            invoiceLine1Type.Price = new PriceType
            {
                PriceAmount = new PriceAmountType
                {
                    Value = 40,
                    currencyID = currencyCode
                },
                BaseQuantity = new BaseQuantityType {
                    unitCode = invoiceUnitcode,
                    Value = 1
                }
            };

            // Item has to exist before its code, category and name are set.
            invoiceLine1Type.Item = new ItemType();
            invoiceLine1Type.Item.SellersItemIdentification = new ItemIdentificationType
            {
                ID = new IDType
                {
                    Value = "Šifra artikla1"
                }
            };

            // References the shared item-level E category.
            invoiceLine1Type.Item.ClassifiedTaxCategory = new TaxCategoryType[1] {
                taxLevelCatTyp
            };
            invoiceLine1Type.Item.Name = new NameType1
            {
                Value = "Artikal 1"
            };

            invoiceLineTypeList.Add(invoiceLine1Type);

            // Invoice Line 2
            InvoiceLineType invoiceLine2Type = new InvoiceLineType();
            // The second line has no allowance and a higher price, which gives the 82 sum.
            invoiceLine2Type.ID = new IDType() { Value = "2" };

            invoiceLine2Type.InvoicedQuantity = new InvoicedQuantityType()
            {
                Value = 1,
                unitCode = invoiceUnitcode
            };

            // Net 50 = price 50 × quantity 1 / base quantity 1, with no deduction.
            invoiceLine2Type.LineExtensionAmount = new LineExtensionAmountType
            {
                Value = 50,
                currencyID = currencyCode
            };
            // No price-level allowance is given; the price is stated directly as 50.
            invoiceLine2Type.Price = new PriceType
            {
                PriceAmount = new PriceAmountType
                {
                    Value = 50,
                    currencyID = currencyCode
                },

                BaseQuantity = new BaseQuantityType
                {
                    unitCode = invoiceUnitcode,
                    Value = 1
                }
            };

            invoiceLine2Type.Item = new ItemType();
            invoiceLine2Type.Item.SellersItemIdentification = new ItemIdentificationType
            {
                ID = new IDType
                {
                    Value = "Šifra artikla2"
                }
            };
            invoiceLine2Type.Item.ClassifiedTaxCategory = new TaxCategoryType[1] {
                taxLevelCatTyp
            };
            invoiceLine2Type.Item.Name = new NameType1
            {
                Value = "Artikal 2"
            };

            invoiceLineTypeList.Add(invoiceLine2Type);

            // The two lines become the final array in ID order.
            invoice.InvoiceLine = invoiceLineTypeList.ToArray();




            // Fixes the cac, cbc and ext prefixes for the serialized XML.
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("cac", "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2");
            ns.Add("cbc", "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2");
            ns.Add("ext", "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2");

            using (MemoryStream stream = new MemoryStream())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(InvoiceType));
                serializer.Serialize(stream, invoice, ns);
                // Rewinding lets Load read from the start of the stream instead of its end.
                stream.Position = 0;

                XmlDocument invoiceXmlCheck2 = new XmlDocument();
                // Throws XmlException if the serialized XML is malformed, before anything is
                // signed.
                invoiceXmlCheck2.Load(stream);
                string docNow = invoiceXmlCheck2.InnerXml;
                // Novo
                string textToRemove = @"\""";
                docNow = docNow.Replace(textToRemove, "");




                // A signer created per call from the stored path and password, with Invoice as the
                // root element name.
                UBLSigner signer = new UBLSigner(
                    this.clientCertificatePath,
                    this.clientCertificatePassword,
                    "Invoice"
                );

                // The signer receives the full serializer output, because ToArray ignores
                // Position.
                byte[] signedUBLInvoice = signer.SignUBLDocument(stream.ToArray());

                XmlDocument invoiceXmlCheck3 = new XmlDocument();
                // Decodes the signed bytes as UTF-8 text.
                string invoiceXmlCheck3s = System.Text.Encoding.UTF8.GetString(signedUBLInvoice);
                // LoadXml throws if the signed result is not well-formed XML, so a bad result
                // fails here instead of being returned.
                invoiceXmlCheck3.LoadXml(invoiceXmlCheck3s);

                string fina31 = invoiceXmlCheck3.InnerXml;

                // Returns the signer's bytes, not the reparsed document.
                return signedUBLInvoice;

            }

        }

        /// <summary>
        /// Builds the same zero-tax document as getSignedInvoiceNijeUSustavu, with lines of 32 and
        /// 50 and totals of 82, but under category AE with its own exemption text. The supplier's
        /// legal and tax CompanyIDs use the country-prefixed number, and its tax registration uses
        /// the shared VAT scheme instead of FRE. Payment means, parties' identification, postal
        /// zones, signing and the final UTF-8 reparse match the third builder.
        /// </summary>
        public byte[] getSignedInvoiceReverseCharge()
        {

            InvoiceType invoice = new InvoiceType();
            //C|1|A-1|Identifikator poruke|Unutar jednog računa/poruke, vrijednost svakog dokumenta(izlazni/dan/broj/oznaka poslovnog prostora) mora biti jedinstvena.|5|O|BT-24|–|ID|1..1||Element|cbc:ID|ID = Invoice Identifier Value♦Fixed|Typed by eRačun Solution||150000/21/001|<cbc:ID>150000/21/001</cbc:ID>|||| ID|UBL.BII-0000-T10|Invoice number: Unique identification of Invoice|string, max125 characters
            IDType id1 = new IDType();
            // A GUID makes the identifier unique per call.
            id1.Value = System.Guid.NewGuid().ToString();
            invoice.ID = id1;

            //C|1|A-3|Datum izdavanja računa|5|O|BT-2|–|IssueDate|1..1||Element|cbc:IssueDate|IssueDate = Invoice Issue Date♦Fixed|Typed by eRačun Solution|||<cbc:IssueDate>2021-05-07</cbc:IssueDate>|||| A.4.0+IssueDate | Invoice Issue Date: Date when the Invoice was issued|date (yyyy-mm-dd)
            IssueDateType issueDateType = new IssueDateType();
            issueDateType.Value = DateTime.Now;
            invoice.IssueDate = issueDateType;

            // C|0|N/A|Šifra vrste poslovnog događaja|3|O|BT-3|–|InvoiceTypeCode|1..1||Element|cbc:InvoiceTypeCode|InvoiceTypeCode = Invoice Type Code ♦Fixed|Typed by eRačun Solution||380|<cbc:InvoiceTypeCode>380</cbc:InvoiceTypeCode>||||InvoiceTypeCode(UBL)|InvoiceTypeCode|Code value from the enumerated list of invoice types published in UN/CEFACT code list 1001 Document Name Code|code
            InvoiceTypeCodeType invoiceTypeCodeType = new InvoiceTypeCodeType();
            invoiceTypeCodeType.Value = "380";
            invoice.InvoiceTypeCode = invoiceTypeCodeType;

            // C|O|BT-9|Rok plaćanja računa|1|O|BT-9|–|PaymentDueDate|0..1
            DueDateType dueDateType = new DueDateType();
            dueDateType.Value = DateTime.Now;
            invoice.DueDate = dueDateType;

            // C|1|A-6|Šifra izvorne valute računa|5|O|BT-5|–|DocumentCurrencyCode|1..1|DocumentCurrencyCode = invoice currency code
            DocumentCurrencyCodeType documentCurrencyCodeType = new DocumentCurrencyCodeType();
            documentCurrencyCodeType.Value = "HRK";
            invoice.DocumentCurrencyCode = documentCurrencyCodeType;

            // A delivery period covering the build day, with start and end both taken from the
            // clock.
            PeriodType periodType = new PeriodType();
            DescriptionCodeType descriptionCodeType = new DescriptionCodeType();
            descriptionCodeType.Value = "3";
            periodType.DescriptionCode = new DescriptionCodeType[] { descriptionCodeType };
            // C | 0 | A - 12 | Datum isporuke | 3 | O | BT - 7 | – | Greška: nema informacije | 1..1 | StartDate
            StartDateType startDateType = new StartDateType();
            startDateType.Value = DateTime.Now;
            periodType.StartDate = startDateType;

            // C | 0 | A - 13 | Razdoblje isporuke od datuma | 3 | O | BT - 7 | – | Greška: nema informacije | 1..1 | StartDate
            EndDateType endDateType = new EndDateType();
            endDateType.Value = DateTime.Now;
            periodType.EndDate = endDateType;
            invoice.InvoicePeriod = new PeriodType[] { periodType };


            PaymentTermsType paymentTermsType = new PaymentTermsType();
            NoteType noteType1 = new NoteType();
            noteType1.Value = "Molimo vas račun uplatiti do navedenog datuma.";
            NoteType noteType2 = new NoteType();
            noteType2.Value = "Nakon valute plaćanja zadržavamo pravo zaračunavanja zakonskih zateznih kamata.";
            paymentTermsType.Note = new NoteType[] { noteType1, noteType2 };

            // C|0|A-22|Informacije dostupne primatelju računa|5|O|BT-22|–|Greška: nema informacije|0..1|Note|EV1
            // U listi svih XML elemenata > Note
            NoteType noteType = new NoteType();
            noteType.Value = "Napomena na računu";

            // The same four notes in the same order as the other builders.
            invoice.Note = new NoteType[] { noteType, new NoteType
            {
                Value = "Oznaka operatera: Blagajnik1"
            },
            new NoteType
            {
                Value = "Vrijeme izdavanja: 15:02:23"
            },
            new NoteType
            {
                Value = "Odgovorna osoba: Marko Markić"
            }};

            // C|1|A-21|Identifikator profila|20|O|BT-23|–|ProfileIdentifier|1..1|Tekst koji označava poveznicu Računa s pripadajućim profilom u tablici A.5 Profili računa.
            // c:ProfileID urn:cen.eu:en16931:2017#compliant#urn:fina.hr:eracun:1.0
            ProfileIDType profileIDType = new ProfileIDType();
            profileIDType.Value = "Profile1";
            invoice.ProfileID = profileIDType;

            // C|1|A-20|Identifikator specifikacije|12|O|BT-24|–|SpecificationIdentifier|1..1
            // U UBL Manual > CustomizationID
            // <cbc:CustomizationID>urn:cen.eu: en16931:2017#compliant#urn:fina.hr:eracun:1.0</cbc:CustomizationID>
            CustomizationIDType customizationIDType = new CustomizationIDType();
            customizationIDType.Value = "urn:cen.eu:en16931:2017";
            invoice.CustomizationID = customizationIDType;

            // A constant false, so no billing reference is written.
            bool backInvocie = false;
            if (backInvocie)
            {
                // Referenca na račun za povrat | 150000/21/002 izdanog 06.05.2021
                /* 
                * C|0|A-41|Ispravak računa|5|O|BT-25|–|BillingReference|0..1
                        |Pretpostavimo:
                            U ovaj element se unosi referenca na račun za koji radimo ispravak
                            U UBLManual > BillingReference > InvoiceDocumentReference
                            ID: indentifikator računa za koji radimo ispravak ili povrat
                            IssueDate: datum izdavanja računa za koji radimo ispravak ili povrat
                */

                BillingReferenceType billingReferenceType = new BillingReferenceType();

                IDType billingReferenceTypeID = new IDType();
                billingReferenceTypeID.Value = "1/P001/1";

                IssueDateType billingReferenceTypeIssueDateType = new IssueDateType();
                billingReferenceTypeIssueDateType.Value = DateTime.Now;

                DocumentReferenceType documentReferenceType = new DocumentReferenceType
                {
                    ID = billingReferenceTypeID,
                    IssueDate = billingReferenceTypeIssueDateType
                };

                billingReferenceType.InvoiceDocumentReference = documentReferenceType;
                invoice.BillingReference = new BillingReferenceType[] { billingReferenceType };
            }

            // The currency for every amount's currencyID, which must match DocumentCurrencyCode.
            string currencyCode = "HRK";

            TaxSchemeType taxSchemeTypeFRE = new TaxSchemeType
            {
                ID = new IDType
                {
                    Value = "FRE"
                }
            };

            // Shared VAT scheme with TaxTypeCode. Here both parties' tax registrations reference
            // it, so one object is written twice.
            TaxSchemeType taxSchemeType = new TaxSchemeType
            {
                ID = new IDType
                {
                    Value = "VAT"
                },
                TaxTypeCode = new TaxTypeCodeType
                {
                    Value = "S"
                }
            };

            SupplierPartyType supplierPartyType = new SupplierPartyType();

            /* C | 1 | A - 45 | Šifra tvrtke u koju je registriran obveznik | 3 | O | G |    |
                    BT - 30 | –        |
                0        |    | 0..1    |
                                          |Element == CompanyLegalForm
                                          |Pretpostavimo:|Ovaj element opisuje registraciju tvrtke
            */

            CompanyIDType supplierPartyCompanyID = new CompanyIDType();
            // Unlike the third builder, the supplier's legal CompanyID carries the country prefix.
            supplierPartyCompanyID.Value = "HR84124662289";

            PartyLegalEntityType partyLegalEntityType = new PartyLegalEntityType();
            // A free-text legal form sentence, the same as in the third builder.
            partyLegalEntityType.CompanyLegalForm = new CompanyLegalFormType()
            {
                Value = "Garranix doo upisan je u trgovačkom sudu u"
            };
            partyLegalEntityType.CompanyID = supplierPartyCompanyID;
            partyLegalEntityType.RegistrationName = new RegistrationNameType
            {
                Value = "Talremex d.o.o"
            };

            supplierPartyType.Party = new PartyType();
            // The scheme and number joined by a colon, matching the buyer's identification format.
            supplierPartyType.Party.PartyIdentification = new PartyIdentificationType[1]
            {
                new PartyIdentificationType
                {
                    ID= new IDType
                    {
                        Value="9934:84124662289"
                    }
                }
            };
            supplierPartyType.Party.PartyLegalEntity = new PartyLegalEntityType[1] { partyLegalEntityType };

            PartyNameType partyNameTypeSupplier = new PartyNameType();
            partyNameTypeSupplier.Name = new NameType1()
            {
                Value = "naziv"
            };
            supplierPartyType.Party.PartyName = new PartyNameType[] { partyNameTypeSupplier };

            // The supplier tax registration uses the prefixed number and the shared VAT scheme,
            // where the third builder used FRE.
            supplierPartyType.Party.PartyTaxScheme = new PartyTaxSchemeType[1] {
                new PartyTaxSchemeType {
                    CompanyID = new CompanyIDType {
                        Value = "HR84124662289"
                    },
                    TaxScheme = taxSchemeType
                }
            };

            // The endpoint keeps the bare number and a separate schemeID.
            supplierPartyType.Party.EndpointID = new EndpointIDType
            {
                Value = "84124662289",
                schemeID = "9934"
            };


            StreetNameType streetNameTypeSupplier = new StreetNameType()
            {
                Value = "Ulica 22"
            };

            // Only the two-letter country code is set.
            CountryType countryTypeSupplier = new CountryType
            {
                IdentificationCode = new IdentificationCodeType
                {
                    Value = "HR"
                }
            };

            CityNameType cityNameTypeSupplier = new CityNameType()
            {
                Value = "Prezid"
            };

            PostalZoneType postalZoneTypeSupplier = new PostalZoneType()
            {
                Value = "51307"
            };

            // The supplier address includes the postal zone.
            supplierPartyType.Party.PostalAddress = new AddressType()
            {
                StreetName = streetNameTypeSupplier,
                Country = countryTypeSupplier,
                CityName = cityNameTypeSupplier,
                PostalZone = postalZoneTypeSupplier
            };

            invoice.AccountingSupplierParty = supplierPartyType;


            /* C|1|A-48|Ime kupca/Prezime kupca|100|O|BK-11|–|BuyerName|1..1|Element = <cac:AccountingCustomerParty>
                                                                             |<cac:Party>
                                                                             |<cac:PartyName>
                                                                             |<cbc:Name>
                                                                             |</cbc:Name>
                                                                             |</cac:PartyName>
                                                                             |</cac:Party>
                                                                             |</cac:AccountingCustomerParty>
                                                                            |NOTE: ovo je samo dodatan opcionalan element i ne treba ga koristiti
                                                                            |Pretpostavimo: ovaj element ne treba koristiti jer već imao <cac:Party> i unutar <cac:PartyLegalEntity> <cbc:RegistrationName>   
             */
            CustomerPartyType customerPartyType = new CustomerPartyType();

            /* C|1|A-49|Adresa poslovnog sjedišta kupca|250|O|BG-8|BT-51|BuyerAdress|1..1
             */

            PartyLegalEntityType legalEntityType = new PartyLegalEntityType();
            legalEntityType.RegistrationName = new RegistrationNameType
            {
                Value = "Fina d.d."
            };
            // The buyer's legal CompanyID is the bare number, while its tax registration below
            // uses the prefixed one.
            legalEntityType.CompanyID = new CompanyIDType
            {
                Value = "85821130368"
            };


            customerPartyType.Party = new PartyType();
            // Buyer identification in the same colon-joined form as the supplier's.
            customerPartyType.Party.PartyIdentification = new PartyIdentificationType[1]
            {
                new PartyIdentificationType
                {
                    ID=new IDType
                    {
                        Value="9934:85821130368"
                    }
                }
            };
            customerPartyType.Party.PartyLegalEntity = new PartyLegalEntityType[1]
            {
                legalEntityType
            };
            // A trading name for the buyer alongside the registration name.
            customerPartyType.Party.PartyName = new PartyNameType[1] {
                new PartyNameType{
                    Name = new NameType1
                    {
                        Value="Firma "
                    }
                }
            };
            // The buyer's tax registration references the same shared VAT scheme as the
            // supplier's.
            PartyTaxSchemeType partyTaxSchemeType = new PartyTaxSchemeType
            {
                CompanyID = new CompanyIDType
                {
                    Value = "HR85821130368"
                },
                TaxScheme = taxSchemeType
            };
            customerPartyType.Party.PartyTaxScheme = new PartyTaxSchemeType[1]
            {
                partyTaxSchemeType
            };

            /*C | 1 | A - 49 | Adresa | 50 | O | G | - | BT - 50 | BuyerAddressStreet | 1..1 | PostalAddress
                 |Tekst koji sadrži odrednice za prepoznavanje adrese poslovnog sjedišta kupca(ulica, kućni broj).
                 |Pretpostavimo:|Tekst unutar ovog XML elementa predstavlja adresu since XML galtadextion of <AddressType> Street Nameandnumber
            */
            StreetNameType streetNameTypeSuppliers = new StreetNameType()
            {
                Value = "Ulica 22"
            };

            /* C | 0..1 | A-52|Eng: Country
            */
            CountryType supplierCountryType = new CountryType
            {
                IdentificationCode = new IdentificationCodeType
                {
                    Value = "HR"
                }
            };

            CityNameType supplierCityNameType = new CityNameType()
            {
                Value = "Prezid"
            };

            PostalZoneType postalZoneTypeSupplierParty = new PostalZoneType()
            {
                Value = "51307"
            };

            // The buyer address, including its postal zone.
            customerPartyType.Party.PostalAddress = new AddressType()
            {
                Country = supplierCountryType,
                CityName = supplierCityNameType,
                StreetName = streetNameTypeSuppliers,
                PostalZone = postalZoneTypeSupplierParty
            };

            customerPartyType.Party.EndpointID = new EndpointIDType
            {
                Value = "85821130368",
                schemeID = "9934"
            };

            invoice.AccountingCustomerParty = customerPartyType;

            PaymentMeansType paymentMeansType = new PaymentMeansType();
            paymentMeansType.InstructionNote = new InstructionNoteType[] { new InstructionNoteType
            {
                Value = "VIRMAN"
            }};

            // The same means code as in the third builder.
            paymentMeansType.PaymentMeansCode = new PaymentMeansCodeType
            {
                Value = "42"
            };

            paymentMeansType.PayeeFinancialAccount = new FinancialAccountType
            {
                ID = new IDType
                {
                    Value = "IBAN: HR6724020061100587926"
                },
                Name = new NameType1
                {
                    Value = "Žiro račun"
                },
                FinancialInstitutionBranch = new BranchType
                {
                    ID = new IDType
                    {
                        Value = "SWIFT/BUIC:"
                    }
                }
            };

            // A single payment reference on the payment means.
            paymentMeansType.PaymentID = new PaymentIDType[1] {
                new PaymentIDType {
                    Value = "HR00 001-1918"
                }
            };

            invoice.PaymentMeans = new PaymentMeansType[] { paymentMeansType };

            // An empty PaymentTerms object that serializes as a childless element.
            invoice.PaymentTerms = new PaymentTermsType[1] {
                new PaymentTermsType {

                }
            };

            /* C | O | N/A | UKUPNO | 5 | O | BG-17 | - | BG-17 | –        |
                 |Element = <cac:RequestedMonetaryTotal> and sub elements
            */

            MonetaryTotalType monetaryTotalType = new MonetaryTotalType();
            // Line sum 32 + 50 = 82.
            monetaryTotalType.LineExtensionAmount = new LineExtensionAmountType
            {
                Value = 82,
                currencyID = currencyCode
            };
            monetaryTotalType.AllowanceTotalAmount = new AllowanceTotalAmountType
            {
                Value = 0,
                currencyID = currencyCode
            };
            monetaryTotalType.TaxExclusiveAmount = new TaxExclusiveAmountType
            {
                Value = 82,
                currencyID = currencyCode
            };
            // 82 plus tax 0 gives 82.
            monetaryTotalType.TaxInclusiveAmount = new TaxInclusiveAmountType
            {
                Value = 82,
                currencyID = currencyCode
            };
            monetaryTotalType.PrepaidAmount = new PrepaidAmountType
            {
                Value = 0,
                currencyID = currencyCode
            };
            // 82 minus prepaid 0 gives 82.
            monetaryTotalType.PayableAmount = new PayableAmountType
            {
                Value = 82,
                currencyID = currencyCode
            };

            invoice.LegalMonetaryTotal = monetaryTotalType;

            /* C|0|BT – 110|Iznos poreza|5|O|BT – 110|BT – 116|Tax category amount in the invoicing currency|Decimal|16.00|Sum of (BT – 131) x (BT – 119)/100 in the Tax category.
                        |Pretpostavimo:
                         **USE DECIMAL TAX IN TOTAL FORMAT**                   
                            |UKUPNI POREZ NA RAČUN​
                            
                             C|0|BT – 110|Iznos poreza|5|O|BT – 110| |BT – 116|Tax category amount in the invoicing currency|Decimal|16.00|Sum of (BT – 131) x (BT – 119)/100 in the Tax category.|​
            */

            /*C | BG-23 | PODACI O SVIM POREZIMA RAČUNA | 5 | BG-23 | - | BG-23 | - | BG-23 |
                  |Element = <cac:TaxTotal>
                  |XML snip:
                  <cac:TaxTotal>
                  <cbc:TaxAmount currencyID="HRK">16.00</cbc:TaxAmount>
                  <cac:TaxSubtotal>
                    <cbc:TaxableAmount currencyID="HRK">64.00</cbc:TaxableAmount>
                    <cbc:TaxAmount currencyID="HRK">16.00</cbc:TaxAmount>
                    <cac:TaxCategory>
                        <cbc:ID>S</cbc:ID>
                        <cbc:Percent>25</cbc:Percent>
                        <cbc:PerUnitAmount currencyID="HRK">25</cbc:PerUnitAmount>
                        <cac:TaxScheme>
                        <cbc:ID>VAT</cbc:ID>
                        </cac:TaxScheme>
                    </cac:TaxCategory>
                  </cac:TaxSubtotal>
                  </cac:TaxTotal>
            */

            // PORESKA KATEGORIJA U LANCU//

            TaxExemptionReasonType[] taxExemptionReasonTypes = new TaxExemptionReasonType[1] {
                new TaxExemptionReasonType
                {
                    // The exemption text for this category, attached only to the subtotal's
                    // category.
                    Value="Prijenos porezne obveze temeljem članka "
                }
            };

            // Zero tax: 82 × 0 / 100 = 0, used for both the subtotal and the total.
            decimal totalTax = 0;

            TaxTotalType taxTotalType = new TaxTotalType();
            TaxSubtotalType taxSubtotalType = new TaxSubtotalType();

            // Taxable base 82 equals the tax-exclusive total.
            taxSubtotalType.TaxableAmount = new TaxableAmountType()
            {
                Value = 82,
                currencyID = currencyCode
            };

            taxSubtotalType.TaxAmount = new TaxAmountType()
            {
                Value = totalTax,
                currencyID = currencyCode
            };

            // The subtotal category: code AE, 0 percent, a plain VAT scheme, plus the exemption
            // reason.
            TaxCategoryType taxCategoryType = new TaxCategoryType
            {
                ID = new IDType
                {
                    Value = "AE"
                },
                Percent = new PercentType1
                {
                    Value = 0
                },
                TaxScheme = new TaxSchemeType
                {
                    ID = new IDType
                    {
                        Value = "VAT"
                    }
                },
                TaxExemptionReason = taxExemptionReasonTypes
            };

            // The item-level category has the same AE values but no reason. Both lines share this
            // one instance.
            TaxCategoryType taxLevelCatTyp = new TaxCategoryType
            {
                ID = new IDType
                {
                    Value = "AE"
                },
                Percent = new PercentType1
                {
                    Value = 0
                },
                TaxScheme = new TaxSchemeType
                {
                    ID = new IDType
                    {
                        Value = "VAT"
                    }
                }
            };

            // The category with the reason is placed on the single subtotal.
            taxSubtotalType.TaxCategory = taxCategoryType;

            // ovaj dio nema sumanje 
            bool taxMath = true;
            // One subtotal forms the whole tax total.
            taxTotalType.TaxSubtotal = new TaxSubtotalType[] { taxSubtotalType };

            // sump tax total amount
            taxTotalType.TaxAmount = new TaxAmountType()
            {
                Value = totalTax,
                currencyID = currencyCode
            };

            // A one-element TaxTotal array with amount 0.
            invoice.TaxTotal = new TaxTotalType[] { taxTotalType };

            string invoiceUnitcode = "C62";


            List<InvoiceLineType> invoiceLineTypeList = new List<InvoiceLineType>();

            // Invoice Line 1

            InvoiceLineType invoiceLine1Type = new InvoiceLineType();
            invoiceLine1Type.ID = new IDType() { Value = "1" };

            invoiceLine1Type.InvoicedQuantity = new InvoicedQuantityType()
            {
                Value = 1,
                unitCode = invoiceUnitcode
            };

            // Net 32 = price 40 × quantity 1 / base quantity 1, less the 8 allowance below.
            invoiceLine1Type.LineExtensionAmount = new LineExtensionAmountType()
            {
                Value = 32,
                currencyID = currencyCode
            };

            // Deduction of 40 × 20 / 100 = 8, marked as an allowance by ChargeIndicator false.
            invoiceLine1Type.AllowanceCharge = new AllowanceChargeType[1] {
            new AllowanceChargeType
            {
                 AllowanceChargeReason = new AllowanceChargeReasonType[1] {
                    new AllowanceChargeReasonType
                    {
                        Value = "Popust na stavku"
                    }
                },
                ChargeIndicator = new ChargeIndicatorType {
                    Value = false
                },
                BaseAmount = new BaseAmountType {
                    Value = 40,
                    currencyID = currencyCode
                },
                MultiplierFactorNumeric = new MultiplierFactorNumericType {
                    Value = 20
                },
                Amount = new AmountType2 {
                    Value = 8,
                    currencyID = currencyCode
                }
            }
            };

            // Net price 40 given directly, with no price-level allowance.
            invoiceLine1Type.Price = new PriceType
            {
                PriceAmount = new PriceAmountType
                {
                    Value = 40,
                    currencyID = currencyCode
                },
                BaseQuantity = new BaseQuantityType {
                    unitCode = invoiceUnitcode,
                    Value = 1
                }
            };

            invoiceLine1Type.Item = new ItemType();
            invoiceLine1Type.Item.SellersItemIdentification = new ItemIdentificationType
            {
                ID = new IDType
                {
                    Value = "Šifra artikla1"
                }
            };

            // References the shared AE item category.
            invoiceLine1Type.Item.ClassifiedTaxCategory = new TaxCategoryType[1] {
                taxLevelCatTyp
            };
            invoiceLine1Type.Item.Name = new NameType1
            {
                Value = "Artikal 1"
            };

            invoiceLineTypeList.Add(invoiceLine1Type);

            // Invoice Line 2
            InvoiceLineType invoiceLine2Type = new InvoiceLineType();
            invoiceLine2Type.ID = new IDType() { Value = "2" };

            invoiceLine2Type.InvoicedQuantity = new InvoicedQuantityType()
            {
                Value = 1,
                unitCode = invoiceUnitcode
            };

            // No allowance on this line, so the net is price 50 × quantity 1 = 50.
            invoiceLine2Type.LineExtensionAmount = new LineExtensionAmountType
            {
                Value = 50,
                currencyID = currencyCode
            };
            // The price is stated directly as 50 per base quantity 1.
            invoiceLine2Type.Price = new PriceType
            {
                PriceAmount = new PriceAmountType
                {
                    Value = 50,
                    currencyID = currencyCode
                },

                BaseQuantity = new BaseQuantityType
                {
                    unitCode = invoiceUnitcode,
                    Value = 1
                }
            };

            invoiceLine2Type.Item = new ItemType();
            invoiceLine2Type.Item.SellersItemIdentification = new ItemIdentificationType
            {
                ID = new IDType
                {
                    Value = "Šifra artikla2"
                }
            };
            invoiceLine2Type.Item.ClassifiedTaxCategory = new TaxCategoryType[1] {
                taxLevelCatTyp
            };
            invoiceLine2Type.Item.Name = new NameType1
            {
                Value = "Artikal 2"
            };

            invoiceLineTypeList.Add(invoiceLine2Type);

            // The final line array, in ID order.
            invoice.InvoiceLine = invoiceLineTypeList.ToArray();




            // Fixes the cac, cbc and ext prefixes in the output.
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("cac", "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2");
            ns.Add("cbc", "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2");
            ns.Add("ext", "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2");

            using (MemoryStream stream = new MemoryStream())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(InvoiceType));
                serializer.Serialize(stream, invoice, ns);
                // Without rewinding, Load would start at the end of the stream and fail.
                stream.Position = 0;

                XmlDocument invoiceXmlCheck2 = new XmlDocument();
                // Rejects malformed serializer output with XmlException before signing.
                invoiceXmlCheck2.Load(stream);
                string docNow = invoiceXmlCheck2.InnerXml;
                // Novo
                string textToRemove = @"\""";
                docNow = docNow.Replace(textToRemove, "");




                // A per-call signer built from the stored certificate path and password.
                UBLSigner signer = new UBLSigner(
                    this.clientCertificatePath,
                    this.clientCertificatePassword,
                    "Invoice"
                );

                // The signer receives everything Serialize wrote, since ToArray ignores Position.
                byte[] signedUBLInvoice = signer.SignUBLDocument(stream.ToArray());

                XmlDocument invoiceXmlCheck3 = new XmlDocument();
                // Decodes the signed bytes as UTF-8.
                string invoiceXmlCheck3s = System.Text.Encoding.UTF8.GetString(signedUBLInvoice);
                // Throws if the signed result is not well-formed XML.
                invoiceXmlCheck3.LoadXml(invoiceXmlCheck3s);

                string fina31 = invoiceXmlCheck3.InnerXml;

                // Returns the signer's original bytes.
                return signedUBLInvoice;

            }

        }

        /// <summary>
        /// Renders any XmlDocument as indented text by saving it through an XmlTextWriter over a
        /// StringWriter. It is static and uses no instance state, so it can be called without
        /// certificates.
        /// </summary>
        public static string ToIndentedString(XmlDocument doc)
        {
            // The StringBuilder-backed writer keeps the whole output in memory until it is
            // returned.
            StringWriter sw = new StringWriter(new System.Text.StringBuilder());
            // This XmlTextWriter wraps the StringWriter, so everything it writes ends up in the
            // StringBuilder.
            XmlTextWriter xtw = new XmlTextWriter(sw);
            // Indented output uses the writer's default of two spaces per nesting level.
            xtw.Formatting = Formatting.Indented;
            // Save writes every node the document holds, including any XML declaration node.
            doc.Save(xtw);
            // Returns the accumulated text, with nothing written to disk.
            return sw.ToString();
        }

    }
}
