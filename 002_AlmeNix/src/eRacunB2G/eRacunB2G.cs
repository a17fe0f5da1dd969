/*
 * Builds the pieces of an e-invoice that depend on the invoice date or on company settings.
 * Helpers return year/month folder paths for sent attachments and downloaded invoices, creating
 * the folders as they go. A family of factory methods builds tax category objects: standard,
 * exempt, reverse charge, out of scope, and local or special taxes. Other methods build
 * seller-level elements: the note for VAT on collected payments, the specification identifier and
 * the seller contact. Every factory reads static settings from Konstante, PodaciOTvrtci and VatId
 * and returns a newly built object, so no call order is required.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.ServiceModel.Security;
using System.Security.Cryptography.Xml;

namespace AlmeNix.eRacunB2G
{
    public partial class eRacunB2G
    {
        /// <summary>
        /// Currency code returned by CurrencyID for invoice dates on or after the switch date.
        /// </summary>
        public const string CurrencyIdEur = "EUR";


        /// <summary>
        /// Returns appFolder/e-racuni/prilozi-poslani/yyyy/MM, creating the folder if it is absent.
        /// For example, 2024-03-05 gives .../2024/03, because the month is padded to two digits.
        /// </summary>
        public static string VratiPathZaPoslanePriloge(DateTime datum)
        {
            var TEMP_DIRECTORY = Path.Combine(Konstante.appFolder, "e-racuni", "prilozi-poslani", datum.Year.ToString(), datum.Month.ToString().PadLeft(2, '0'));
            // CreateDirectory builds the whole chain, including e-racuni and the year folder, so
            // the first call of a new month needs no other setup.
            if (!Directory.Exists(TEMP_DIRECTORY))
                Directory.CreateDirectory(TEMP_DIRECTORY);
            return TEMP_DIRECTORY;

        }

        /// <summary>
        /// Same year/month layout, but directly under e-racuni. Downloaded invoices therefore sit
        /// beside the prilozi-poslani folder rather than inside it.
        /// </summary>
        public static string VratiPathZaPreuzeteEracune(DateTime datum)
        {
            var TEMP_DIRECTORY = Path.Combine(Konstante.appFolder, "e-racuni", datum.Year.ToString(), datum.Month.ToString().PadLeft(2, '0'));
            if (!Directory.Exists(TEMP_DIRECTORY))
                Directory.CreateDirectory(TEMP_DIRECTORY);
            return TEMP_DIRECTORY;
        }


        /// <summary>
        /// The comparison uses the full DateTime, including time of day. Any moment from
        /// Common.Constants.od2023 onward gives EUR, and anything earlier gives HRK.
        /// </summary>
        public static string CurrencyID(System.DateTime datumRacuna)
        {
            if(datumRacuna >= Common.Constants.od2023)
            {
                return CurrencyIdEur;
            }
            else
            {
                return "HRK";
            }
        }

        /// <summary>
        /// Builds a standard-rated ("S") or exempt ("E") category. The name is HR_E for exempt
        /// items; otherwise it is HR_PDV_eracun with its "25" replaced by the rate. A rate of 13
        /// turns "25" into "13", but decimal.ToString keeps the scale and uses the current culture,
        /// so 13.00m yields "13.00". The exemption reason array always holds one entry, even when
        /// the reason is the empty default.
        /// </summary>
        private static eRacun.TaxCategoryType taxCatStandard(decimal stopaPDVa, bool neoporezivo = false, string taxExemptionReason = "")
        {
            return new()
            {
                Name = new()
                {
                    Value = neoporezivo ? Konstante.HR_E : Konstante.HR_PDV_eracun.Replace("25", stopaPDVa.ToString())
                },
                ID = new()
                {
                    Value = neoporezivo ? "E" : "S"
                },
                Percent = new()
                {
                    Value = stopaPDVa
                },
                TaxScheme = new()
                {
                    ID =
                new()
                {
                    Value = VatId
                }
                },
                TaxExemptionReason = new[]
                {
                    new eRacun.TaxExemptionReasonType(){
                        Value = taxExemptionReason
                    }
                }
            };
        }

        /// <summary>
        /// Same values as taxCatStandard, but as the HR-extension type, which carries HRTaxScheme
        /// instead of TaxScheme.
        /// </summary>
        private static eRacun.HRTaxCategoryType taxCatStandardHr(decimal stopaPDVa, bool neoporezivo = false, string taxExemptionReason = "")
        {
            return new()
            {
                Name = new()
                {
                    Value = neoporezivo ? Konstante.HR_E : Konstante.HR_PDV_eracun.Replace("25", stopaPDVa.ToString())
                },
                ID = new()
                {
                    Value = neoporezivo ? "E" : "S"
                },
                Percent = new()
                {
                    Value = stopaPDVa
                },
                HRTaxScheme = new()
                {
                    ID =
                new()
                {
                    Value = VatId
                }
                },
                TaxExemptionReason = new[]
                {
                    new eRacun.TaxExemptionReasonType(){
                        Value = taxExemptionReason
                    }
                }
            };
        }


        /// <summary>
        /// Reverse-charge category ("AE") at 0% with the given exemption reason. No Name is set.
        /// </summary>
        private static eRacun.TaxCategoryType taxCatZeroRateReverseCharge(string excReason)
        {
            return new()
            {
                ID = new()
                {
                    Value = "AE"
                },
                Percent = new()
                {
                    Value = 0
                },
                TaxScheme = new()
                {
                    ID =
        new()
        {
            Value = VatId
        }
                },
                TaxExemptionReason = new[]
                {
                    new eRacun.TaxExemptionReasonType(){
                        Value = excReason
                    }
                }

            };

        }

        /// <summary>
        /// Exempt category ("E") at 0%. When the flag is false the exemption reason is left null
        /// instead of an empty array, so callers can leave the reason out altogether.
        /// </summary>
        private static eRacun.TaxCategoryType taxCatPnp(bool includeTaxExcemptionReason)
        {
            return new()
            {
                ID = new()
                {
                    Value = "E"
                },
                Percent = new()
                {
                    Value = 0
                },
                TaxScheme = new()
                {
                    ID =
        new()
        {
            Value = VatId
        }
                },
                TaxExemptionReason = !includeTaxExcemptionReason ? null : new[]
                {
                    new eRacun.TaxExemptionReasonType(){
                        Value = Konstante.HR_PNP_eracun
                    }
                }

            };

        }

        /// <summary>
        /// HR-extension "O" category for the PNP local tax. It uses the "LOC" scheme instead of
        /// VatId and carries no exemption reason.
        /// </summary>
        private static eRacun.HRTaxCategoryType taxCatPnpHrTag()
        {

            return new eRacun.HRTaxCategoryType()
            {
                ID = new()
                {
                    Value = "O"
                },
                Name = new()
                {
                    Value = Konstante.HR_PNP_HR_eracun_bez_hastaga
                },
                Percent = new()
                {
                    Value = 0
                },
                HRTaxScheme = new()
                {
                    ID =
        new()
        {
            Value = "LOC"
        }
                },

            };
        }

        /// <summary>
        /// HR-extension exempt category named HR_E under the VAT scheme, with no exemption reason.
        /// </summary>
        private static eRacun.HRTaxCategoryType taxCatBoravisnaHrTag()
        {
            return new eRacun.HRTaxCategoryType()
            {
                ID = new()
                {
                    Value = "E"
                },
                Name = new()
                {
                    Value = Konstante.HR_E
                },
                Percent = new()
                {
                    Value = 0
                },
                HRTaxScheme = new()
                {
                    ID =
        new()
        {
            Value = VatId
        }
                },

            };
        }

        /// <summary>
        /// Like taxCatBoravisnaHrTag, but it adds the company's R2oznakaText as the exemption
        /// reason.
        /// </summary>
        private static eRacun.HRTaxCategoryType taxCatVanSustavaHrTag()
        {
            return new eRacun.HRTaxCategoryType()
            {
                ID = new()
                {
                    Value = "E"
                },
                Name = new()
                {
                    Value = Konstante.HR_E
                },
                Percent = new()
                {
                    Value = 0
                },
                HRTaxScheme = new()
                {
                    ID =
                    new()
                    {
                        Value = VatId
                    }
                },
                TaxExemptionReason = new[]
                {
                    new eRacun.TaxExemptionReasonType(){
                        Value = PodaciOTvrtci.R2oznakaText
                    }
                },
                

            };
        }

        /// <summary>
        /// Copies only the percent from the given category into a standard-rated HR-extension
        /// category. taxCat.Percent must not be null, or this throws. The name is built with the
        /// same "25" replacement as taxCatStandard.
        /// </summary>
        private static eRacun.HRTaxCategoryType taxCatBoravisnaPdvHrTag(eRacun.TaxCategoryType taxCat)
        {
            return new()
            {
                ID = new()
                {
                    Value = "S"
                },
                Name = new()
                {
                    Value = Konstante.HR_PDV_eracun.Replace("25", taxCat.Percent.Value.ToString())
                },
                Percent = new()
                {
                    Value = taxCat.Percent.Value
                },
                HRTaxScheme = new()
                {
                    ID =
        new()
        {
            Value = VatId
        }
                },
         };
        }

        /// <summary>
        /// HR-extension "O" category under the VAT scheme. The name defaults to "HR:N". Passing
        /// null or "" leaves Name null, and the given reason is always attached.
        /// </summary>
        private static eRacun.HRTaxCategoryType taxCatHrNeoporezivo(string excReason, string name = "HR:N")
        {
            return new()
            {
                Name = string.IsNullOrEmpty(name) ? null : new()
                {
                    Value = name
                },
                ID = new()
                {
                    Value = "O"
                },
                Percent = new()
                {
                    Value = 0
                },
                HRTaxScheme = new()
                {
                    ID =
            new()
            {
                Value = VatId
            }
                },
                TaxExemptionReason = new[]
                {
                    new eRacun.TaxExemptionReasonType(){
                        Value = excReason
                    }
                }
            };
        }
        /// <summary>
        /// Builds the same object as taxCatBoravisnaPdvHrTag for a given category, so the two stay
        /// consistent only if both are edited together.
        /// </summary>
        private static eRacun.HRTaxCategoryType taxCatPnpPdvHrTag(eRacun.TaxCategoryType taxCat)
        {
            return new eRacun.HRTaxCategoryType()
            {
                ID = new()
                {
                    Value = "S"
                },
                Name = new()
                {
                    Value = Konstante.HR_PDV_eracun.Replace("25", taxCat.Percent.Value.ToString())
                },
                Percent = new()
                {
                    Value = taxCat.Percent.Value
                },
                HRTaxScheme = new()
                {
                    ID =
        new()
        {
            Value = VatId
        }
                },

            };
        }

        /// <summary>
        /// HR-extension "O" category at 0% named HR:PPMV, under the "CAR" scheme instead of VatId.
        /// </summary>
        private static eRacun.HRTaxCategoryType HR_PPMV()
        {
            return new()
            {
                ID = new()
                {
                    Value = "O"
                },
                Percent = new()
                {
                    Value = 0
                },
                Name = new()
                {
                    Value = "HR:PPMV"
                },
                HRTaxScheme = new()
                {
                    ID =
        new()
        {
            Value = "CAR"
        }
                }
            };
        }

        /// <summary>
        /// HR-extension "O" category at 0% named HR:POVNAK, under the "OTH" scheme.
        /// </summary>
        private static eRacun.HRTaxCategoryType HR_povratna()
        {
            return new()
            {
                ID = new()
                {
                    Value = "O"
                },
                Percent = new()
                {
                    Value = 0
                },
                Name = new()
                {
                    Value = "HR:POVNAK"
                },
                HRTaxScheme = new()
                {
                    ID =
        new()
        {
            Value = "OTH"
        }
                }
            };
        }


        /// <summary>
        /// Exempt category ("E") at 0% in the plain type. The name defaults to empty, so Name stays
        /// null unless a caller supplies one. The reason is always attached.
        /// </summary>
        private static eRacun.TaxCategoryType taxCatZeroRateVanSustavaPDVa(string excReason, string name = "")
        {
            return new()
            {
                Name = string.IsNullOrEmpty(name) ? null : new()
                {
                    Value = name
                },
                ID = new()
                {
                    Value = "E"
                },
                Percent = new()
                {
                    Value = 0
                },
                TaxScheme = new()
                {
                    ID =
                new()
                {
                    Value = VatId
                }
                },
                TaxExemptionReason = new[]
                {
            new eRacun.TaxExemptionReasonType(){
                Value = excReason
            }
                }
            };
        }

        /// <summary>
        /// Returns the VAT-on-collection element carrying R2oznakaText only when the company flag
        /// is set. Any other value gives null, so callers can omit the element.
        /// </summary>
        public static eRacun.HRObracunPDVPoNaplatiType vratiHrObracun()
        {
            if (PodaciOTvrtci.OBRACUN_PREMA_NAPLACENOJ_NAKNADI == true)
            {
                var obrac = new eRacun.HRObracunPDVPoNaplatiType()
                {
                    Value = PodaciOTvrtci.R2oznakaText
                };
                // Logs the exact text put into the element, at debug level.
                Konstante.loggerAlmeNix.Debug("hrObracunPremaNaplati.value=" + PodaciOTvrtci.R2oznakaText);
                return obrac;
            }
            else
                return null;
        }

        public static eRacun.CustomizationIDType vratiIdentifikatorSpecifikacije(DateTime datum)
        {

            var identifikator = "urn:cen.eu:en16931:2017#compliant#urn:mfin.gov.hr:cius-2025:1.0#conformant#urn:mfin.gov.hr:ext-2025:1.0";


            // Invoices dated before Common.Constants.od2025_12_27 get the bare EN 16931
            // identifier. From that moment on they get the identifier that adds the CIUS and
            // extension conformance parts.
            if (datum < Common.Constants.od2025_12_27)
            {
                identifikator = "urn:cen.eu:en16931:2017";
            }
            else
            {
                identifikator = "urn:cen.eu:en16931:2017#compliant#urn:mfin.gov.hr:cius-2025:1.0#conformant#urn:mfin.gov.hr:ext-2025:1.0";
            }

            // Wraps the chosen string in the element type the invoice model expects.
            return new eRacun.CustomizationIDType()
            {
                Value = identifikator
            };
        }

        /// <summary>
        /// Seller contact is built only when the company email is non-empty; otherwise null is
        /// returned. The first and last names are joined and trimmed, so a missing part leaves no
        /// stray space, and both missing gives an empty name.
        /// </summary>
        public static eRacun.ContactType VratiEmailProdavatelja()
        {
            if(string.IsNullOrEmpty(PodaciOTvrtci.Email) == false)
            {
                return new()
                {
                    Name = new()
                    {
                        Value = (PodaciOTvrtci.KontaktOsobaIme + " " + PodaciOTvrtci.KontaktOsobaPrezime).Trim()
                    },
                    ElectronicMail =new()
                    {
                        Value = Utils.ExtractEmailFirst(PodaciOTvrtci.Email)
                    }

                };
            }
            else
                return null;

        }
    }
}
