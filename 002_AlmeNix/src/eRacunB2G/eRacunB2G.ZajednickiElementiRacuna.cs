/*
 * Fills the header-level parts of a UBL invoice from a FiskalRacun: number, dates, currency,
 * delivery period, payment terms, notes, supplier and customer parties, payment means, and a UBL
 * extension carrying HRFISK20 data. SetirajZajednickeElemente writes straight into the passed
 * InvoiceType. Through out parameters it returns the HRFISK20DataType it attached and the Stranka
 * it loaded, so the caller can keep using both. Supplier data comes from the static PodaciOTvrtci
 * settings. The customer, post office and employee are loaded through manager classes by IDs held
 * on the racun. The helper provjeriAkoJePosebniPorezNaMotornaVozila is a text check for a
 * motor-vehicle tax marker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using eRacun;

namespace AlmeNix.eRacunB2G
{
public partial class eRacunB2G {
    #region Pomocne funkcije
    /// <summary>
    /// Returns true when the tax group's note contains "PPMV" in any case (for example "Ppmv
    /// uključen" becomes "PPMV UKLJUČEN"), or contains the full phrase. The description opis is
    /// checked only when pg is null or its note is empty. A group note without the marker therefore
    /// yields false even if opis mentions the tax.
    /// </summary>
    private bool provjeriAkoJePosebniPorezNaMotornaVozila(string opis, PoreznaGrupa pg)
    {
        if (pg != null && !string.IsNullOrEmpty(pg.NapomenaNaRacunu))
        {
            if (pg.NapomenaNaRacunu.ToUpper().Contains("PPMV") || pg.NapomenaNaRacunu.ToLower().Contains("posebni porez na motorna vozila"))
                return true;
        }
        else if (opis.ToLower().Contains("posebni porez na motorna vozila"))
        {
            return true;
        }
        return false;
    }

    private void SetirajZajednickeElemente(InvoiceType invoice, FiskalRacun racun, bool ponovnoSlanje,
        out HRFISK20DataType hrFisk, out Stranka stranka)
    {
        SetirajTipPoslovnogProcesaHR_T_1(invoice, racun, null);

        // The invoice number is built by vratiBrojRacuna from the serial number, premises mark,
        // device mark and the year of the invoice date.
        invoice.ID = new IDType
        {
            Value = AlmeNix.Fiskalizacija.FiskalizacijaHRV.vratiBrojRacuna(racun.redniBroj.ToString(), racun.oznakaPoslovnogProstora, racun.oznakaNaplatnogUredjaja, racun.datum.Year,false)
        };

        // CopyIndicator is true only when the invoice is being sent again.
        invoice.CopyIndicator = new CopyIndicatorType() { Value = ponovnoSlanje };
        invoice.IssueDate = new IssueDateType()
        {
            Value = racun.datum
        };
        // The time comes from DatumIspisa, not from datum, in 24-hour form, e.g. 14:05:09.
        invoice.IssueTime = new IssueTimeType()
        {
            Value = racun.DatumIspisa.ToString("HH:mm:ss")
        };

        // 380 is the UNCL1001 code for a commercial invoice.
        invoice.InvoiceTypeCode = new InvoiceTypeCodeType()
        {
            Value = "380"
        };

        DueDateType dueDate = new DueDateType()
        {
            Value = racun.DatumDospijeca
        };

        invoice.DueDate = dueDate;




        // The currency code depends on the invoice date, not on a stored currency.
        invoice.DocumentCurrencyCode = new DocumentCurrencyCodeType()
        {
            Value = CurrencyID(racun.datum)
        };

        // The default description code is "3". It is replaced by "432" when the company accounts
        // on collected fees or when R1_2 normalizes to "R2"; normalizing uppercases it and strips
        // hyphens and spaces, so "r-2" matches.
        DescriptionCodeType deliveryDescriptionCode = new DescriptionCodeType()
        {
            Value = "3"
        };

        //za naknade uvijek s 432 statusom u eRačun xml
        if (PodaciOTvrtci.OBRACUN_PREMA_NAPLACENOJ_NAKNADI || PodaciOTvrtci.R1_2.ToUpper().Replace("-","").Replace(" ","").Trim()=="R2")
        {
            deliveryDescriptionCode = new DescriptionCodeType()
            {
                Value = "432"
            };
        }

        PeriodType periodType = new PeriodType()
        {
            DescriptionCode = new DescriptionCodeType[] { deliveryDescriptionCode }
        };

        // A year below 2000 (such as the default 0001) counts as unset. Start then falls back to
        // the invoice date, and end falls back to start, so start must be fixed first. These
        // assignments change the racun itself, so the caller sees the filled dates.
        if (racun.DatumIsporukeOd.Year < 2000)
        {
            racun.DatumIsporukeOd = racun.datum;
        }

        periodType.StartDate = new StartDateType()
        {
            Value = racun.DatumIsporukeOd
        };
        if (racun.DatumIsporukeDo.Year < 2000)
        {
            racun.DatumIsporukeDo = racun.DatumIsporukeOd;
        }
        periodType.EndDate = new EndDateType()
        {
            Value = racun.DatumIsporukeDo
        };

        invoice.InvoicePeriod = new PeriodType[] { periodType };


        /////////////////////////////////
        PaymentTermsType paymentTermsType = new PaymentTermsType();
        // Payment terms always carry these two fixed notes.
        paymentTermsType.Note = new NoteType[]{
        new NoteType() { Value = "Molimo vas račun uplatiti do datuma dospijeća. Ovaj račun se ujedno smatra i opomenom o neplaćanju istekom datuma dospijeća plaćanja."},
new NoteType() { Value = "Nakon isteka roka plaćanja zadržavamo pravo zaračunavanja zakonskih zateznih kamata."}
    }; invoice.PaymentTerms = paymentTermsType;





         

        List<NoteType> noteTypeList = new List<NoteType>();


        if (!string.IsNullOrEmpty(racun.Napomena))
        {
            // The note is split on Konstante.separator with StringSplitOptions.None, so empty
            // segments become empty notes.
            var napomene = racun.Napomena.Split(new string[] { Konstante.separator }, StringSplitOptions.None);

            foreach (var napomena in napomene)
            {
                noteTypeList.Add(new NoteType()
                {
                    Value = napomena

                });
            }

        }

        // The employee is loaded once and used both for the operator note, which is always the
        // last note, and for SellerContact.
        Zaposleni zaposleni = new ZaposleniManager().vratiZaposlenog(racun.ZaposleniID);

        noteTypeList.Add(new NoteType()
        {
            Value = "Oznaka operatera: " + zaposleni.Ime + " " + zaposleni.Prezime
        });
        invoice.Note = noteTypeList.ToArray();

        invoice.CustomizationID = vratiIdentifikatorSpecifikacije(racun.datum);

        SupplierPartyType accountingSupplierParty = new SupplierPartyType();

        CompanyIDType companyID = new CompanyIDType()
        {
            Value = PodaciOTvrtci.FISKAL_OIB
        };

        PartyLegalEntityType partyLegalEntity = new PartyLegalEntityType();

        // The legal form element is added only when the trimmed text is not empty.
        if (!string.IsNullOrEmpty(PodaciOTvrtci.napomenaVelikiZTD.Trim()))
        {
            partyLegalEntity.CompanyLegalForm = new CompanyLegalFormType()
            {
                Value = PodaciOTvrtci.napomenaVelikiZTD.Trim()
            };
        }


        partyLegalEntity.CompanyID = companyID;
        partyLegalEntity.RegistrationName = new RegistrationNameType()
        {
            Value = PodaciOTvrtci.Naziv
        };

        accountingSupplierParty.Party = new PartyType();

        accountingSupplierParty.Party.PartyLegalEntity = new PartyLegalEntityType[] { partyLegalEntity };
        PartyNameType partyName = new PartyNameType();

        partyName.Name = new NameType1()
        {
            Value = PodaciOTvrtci.Naziv
        };

        accountingSupplierParty.Party.PartyName = new PartyNameType[] { partyName };

        accountingSupplierParty.Party.PartyTaxScheme = new PartyTaxSchemeType[]{new PartyTaxSchemeType()
        {
            // A company in the VAT system gets an "HR"-prefixed tax ID and the standard scheme;
            // otherwise it gets the bare OIB and the out-of-VAT scheme.
            CompanyID = new CompanyIDType(){Value= PodaciOTvrtci.objektUSustavuPDVa?"HR"+PodaciOTvrtci.FISKAL_OIB:PodaciOTvrtci.FISKAL_OIB},
            TaxScheme = PodaciOTvrtci.objektUSustavuPDVa? TaxSchemeStandardUSustavuPDVa : TaxSchemeFRE_VanSustavaPDVa
        }};


        /////////////////////////////
        accountingSupplierParty.Party.EndpointID = new EndpointIDType
        {
            Value = PodaciOTvrtci.FISKAL_OIB,
            schemeID = "9934"
        };

        StreetNameType streetName = new StreetNameType()
        {
            Value = PodaciOTvrtci.AdresaIKucniBrojIDodatak
        };
        CountryType country = new CountryType()
        {
            Name = new NameType1()
            {
                Value = "HRVATSKA"
            },
            IdentificationCode = new IdentificationCodeType()
            {
                Value = "HR"
            }
        };

        CityNameType cityName = new CityNameType()
        {
            Value = PodaciOTvrtci.Grad
        };

        PostalZoneType postalZone = new PostalZoneType()
        {
            Value = PodaciOTvrtci.Posta
        };

        accountingSupplierParty.Party.PostalAddress = new AddressType()
        {
            StreetName = streetName,
            Country = country,
            CityName = cityName,
            PostalZone = postalZone
        };

        // Party.Contact comes from VratiEmailProdavatelja, while SellerContact separately holds
        // the employee's name and OIB.
        accountingSupplierParty.Party.Contact = VratiEmailProdavatelja();
        ContactType sellerContact = new ContactType()
        {
            Name = new NameType1()
            {
                Value = (zaposleni.Ime + ' ' + zaposleni.Prezime).Trim()
            },
            ID = new IDType()
            {
                Value = zaposleni.OIB
            }
        };
        accountingSupplierParty.SellerContact = sellerContact;


        invoice.AccountingSupplierParty = accountingSupplierParty;
        //////////////////////////////////////////////

        stranka = new StrankaManager().vratiFizicku(racun.StrankaID);

        // City name and postal zone come from the post record found by stranka.Posta, not from
        // fields on the customer.
        Posta posta = new PosteManager().vratiPostuPoID(stranka.Posta);

        CustomerPartyType accountingCustomerParty = new CustomerPartyType();

        PartyLegalEntityType customerPartyLegalEntity = new PartyLegalEntityType()
        {
            RegistrationName = new RegistrationNameType() { Value = stranka.Naziv },
            CompanyID = new CompanyIDType() { Value = stranka.OIB }
        };

        accountingCustomerParty.Party = new PartyType();
        PartyNameType partyNameKP = new PartyNameType();
        partyNameKP.Name = new NameType1()
        {
            Value = stranka.Naziv
        };
        accountingCustomerParty.Party.PartyName = new PartyNameType[] { partyNameKP };


        accountingCustomerParty.Party.PartyLegalEntity = new PartyLegalEntityType[]{
          customerPartyLegalEntity
        };

        accountingCustomerParty.Party.PartyTaxScheme = new PartyTaxSchemeType[]{
       
       new PartyTaxSchemeType(){
            // The customer's tax ID is always "HR" plus the OIB under the standard VAT scheme,
            // whatever the customer's own VAT status.
            CompanyID = new CompanyIDType(){
                Value="HR"+stranka.OIB
            },
            TaxScheme = TaxSchemeStandardUSustavuPDVa
        }
       };

        StreetNameType customerStreetName = new StreetNameType()
        {
            Value = stranka.Ulica + " " + stranka.KucniBroj
        };
        CountryType customerCountry = new CountryType()
        {
            Name = new NameType1()
            {
                Value = "HRVATSKA"
            },
            IdentificationCode = new IdentificationCodeType()
            {
                Value = "HR"
            }
        };

        CityNameType customerCityName = new CityNameType()
        {
            Value = posta.Ime
        };

        PostalZoneType postalZoneKP = new PostalZoneType()
        {
            Value = posta.Broj
        };

        accountingCustomerParty.Party.PostalAddress = new AddressType()
        {
            Country = customerCountry,
            CityName = customerCityName,
            StreetName = customerStreetName,
            PostalZone = postalZoneKP,
        };
        // The endpoint takes 9934 here; the later change to 0088 affects only the delivery
        // location, because this EndpointIDType already holds its value.
        string schemeAgencyValue = "9934";
        accountingCustomerParty.Party.EndpointID = new EndpointIDType
        {
            Value = stranka.OIB,
            schemeID = schemeAgencyValue
        };


        // A Delivery element is written only when the customer has a GLN.
        if (!string.IsNullOrEmpty(stranka.GLN))
        {
            schemeAgencyValue = "0088";
            invoice.Delivery = new DeliveryType[]
            {
                new DeliveryType()
                {
                    DeliveryLocation= new LocationType1()
                    {
                        ID = new IDType()
                    {
                        schemeID = schemeAgencyValue,
                        Value = stranka.GLN
                    }

                    }
                }
            };
        }

        if (!string.IsNullOrEmpty(stranka.SifraPoslovneJedinice))
        {
            accountingCustomerParty.Party.PartyIdentification = new PartyIdentificationType[]{
            new PartyIdentificationType(){

                // The identifier has the form "9934:<OIB>::HR99:<unit code>" and is added only
                // when a unit code exists.
                ID=new IDType(){

                Value="9934:"+stranka.OIB+"::HR99:"+stranka.SifraPoslovneJedinice

                }

            }
        };
        }


        // Email1 takes precedence and Email2 is the fallback; with neither, the customer Contact
        // stays unset.
        if (!string.IsNullOrEmpty(stranka.Email1))
        {
            accountingCustomerParty.Party.Contact = new ContactType()
            {
                ElectronicMail = new ElectronicMailType()
                {
                    Value = stranka.Email1
                }
            };
        }
        else if (!string.IsNullOrEmpty(stranka.Email2))
        {
            accountingCustomerParty.Party.Contact = new ContactType()
            {
                ElectronicMail = new ElectronicMailType()
                {
                    Value = stranka.Email2
                }
            };

        }


        invoice.AccountingCustomerParty = accountingCustomerParty;

        ////////////////////////

        PaymentMeansType paymentMeans = new PaymentMeansType();

        // InstructionNote is added only when the invoice has payment instructions.
        if (!string.IsNullOrEmpty(racun.racunUpute))
        {
            paymentMeans.InstructionNote = new InstructionNoteType[]{
            new InstructionNoteType(){
                Value=racun.racunUpute
            }
        };
        }


        // These are UNCL4461 means codes: 30 credit transfer, 48 bank card, 10 cash. Any payment
        // method not matched keeps the default 30, so the VIRMAN branch changes nothing.
        string kodaZaPlacanje = "30";
        if (racun.NacinPlacanja == Konstante.nacinaPlacanjaVIRMAN)
        {
            kodaZaPlacanje = "30";
        }
        else if (Konstante.naciniPlacanjaKartice.Contains(racun.NacinPlacanja))
        {
            kodaZaPlacanje = "48";
        }
        else if (racun.NacinPlacanja == Konstante.nacinaPlacanjaGotovina)
        {
            kodaZaPlacanje = "10";
        }

        paymentMeans.PaymentMeansCode = new PaymentMeansCodeType()
        {
            Value = kodaZaPlacanje
        };
        paymentMeans.PayeeFinancialAccount = new FinancialAccountType()
        {
            ID = new IDType()
            {
                Value = PodaciOTvrtci.IBAN_cisti
            },
            Name = new NameType1()
            {
                Value = "IBAN"
            }
        };
        string poziv = "";

        // The helper returns the model and outputs the reference number through poziv. PaymentID
        // is the reference, a space, then the model. redniBroj is cast to int first.
        string model = Konstante.izracunajIVratiPozivNaBrojZaModel00((int)racun.redniBroj, racun.Godina, out poziv, false);
        paymentMeans.PaymentID = new PaymentIDType[]{
        new PaymentIDType(){
            Value=poziv+" "+model
        }
    };


        invoice.PaymentMeans = new PaymentMeansType[] { paymentMeans };
        // hrFisk is always created, even when it ends up empty.
        hrFisk = new HRFISK20DataType();


        HRObracunPDVPoNaplatiType obracunPDVpoNaplati = vratiHrObracun();
        // VAT-on-collection data is attached only when vratiHrObracun returns something and the
        // company is in the VAT system.
        if (obracunPDVpoNaplati != null && PodaciOTvrtci.objektUSustavuPDVa)
        {
            hrFisk.HRObracunPDVPoNaplati = obracunPDVpoNaplati;
        }

        // The same hrFisk object is placed in the extension and returned through the out
        // parameter, so later changes by the caller show up in the invoice.
        ExtensionContentType content = new ExtensionContentType();
        content.Item = hrFisk;

        UBLExtensionType extension = new UBLExtensionType();
        extension.ExtensionContent = content;

        invoice.UBLExtensions = new UBLExtensionType[] { extension };

    }

    #endregion

}
}
