/*
 * Builds fiscal records, sends them to a central tax service through FiskalizacijaSI and reads
 * back the answer. It handles real-time invoices (InvoiceType) for regular and hospitality
 * receipts, sales-book invoices (SalesBookType) when a receipt carries a book serial number,
 * business-premise registration and an echo test, and it also derives the protected invoice code
 * and a numeric QR string. Each invoice sender first checks the company settings in PodaciOTvrtci
 * and the receipt labels. It then fills the request from the receipt, its customer, its operator
 * and a tax breakdown, and sends it with the certificate path and password. Finally it searches
 * the returned XML for an error, or else reads the JIR. The two real-time senders hand a receipt
 * with a book serial number to their sales-book counterparts before building anything. The static
 * CentralniInformacijskiSustav.TIMEOUT is shared state that each invoice sender sets just before
 * sending.
 */
using log4net;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AlmeNix.Properties;


using System.IO;
using System.Xml;
using Newtonsoft.Json.Linq;
using System.ServiceModel;
using System.Net.Http;
using Newtonsoft.Json;


namespace AlmeNix.Fiskalizacija
{
    /// <summary>
    /// Holds no instance state: every method is static and reads its configuration from
    /// PodaciOTvrtci and Konstante, so calls depend only on those settings and on the objects
    /// passed in.
    /// </summary>
    public class FiskalizacijaSLO
    {
        /// <summary>
        /// Appended to each user-facing greska text set by the validation and ZOI steps below.
        /// Because it is a public static field, changing it at run time changes all later messages.
        /// </summary>
        public static string fiskalMessage = " Fiskalizacija ni uspela!";

		/// <summary>
		/// Returns the protected invoice code for the given values. In no-certificate mode it
		/// returns an empty code with an empty error. Otherwise the result and its error text come
		/// from ZOI.Izracunaj, which receives the configured certificate path and password.
		/// </summary>
		public static string generirajZKI (string oib, DateTime datumVrijeme, string redniBroj, string oPP, string ONU, string iznos, out string errorZKI)
        {
			if (PodaciOTvrtci.FISKALIZACIJA_BEZ_CERTIFIKATA)
			{
                errorZKI = "";
                return "";
			}
			else
			{
                // The amount string reaches ZOI exactly as the caller passes it. The senders below
                // format their totals with vratiStringSDvijeDecimaleSTockama first, so a code
                // computed here matches theirs only if the caller formats the amount the same way.
                return FiskalizacijaSI.Utils.ZOI.Izracunaj(oib, datumVrijeme, redniBroj, oPP, ONU, iznos, PodaciOTvrtci.FISKAL_CERT_PATH, PodaciOTvrtci.FISKAL_CERT_PASS , out errorZKI);
            }
        }

        /// <summary>
        /// Submits a regular receipt in real time and returns true only when the reply holds no
        /// "Error" text. JIR and datumFiskalizacije are filled only on that path. greska carries
        /// text only for the validation and ZOI failures, so false with an empty greska means a
        /// settings, transport, service or unexpected failure that was only logged.
        /// </summary>
        public static bool PosljiRacun(Racun ru, RacunPostavkaMaterijal[] rupm, RacunPostavkaRad[] rupr, out string JIR, out DateTime datumFiskalizacije, out string greska)
        {
            // In no-certificate mode the receipt counts as fiscalised at once: success, an empty
            // JIR and the current time. No validation runs and no request is made.
            if (PodaciOTvrtci.FISKALIZACIJA_BEZ_CERTIFIKATA)
            {
                greska = "";
                JIR = "";
                datumFiskalizacije = DateTime.Now;
                return true;
            }
            
            string errorString = "";
            string dosaoDo = "";
            string resultString = "";
            JIR = "";
            // MinValue stands for "not fiscalised". It is replaced by DateTime.Now only after a
            // successful reply, or by whatever the sales-book sender returns.
            datumFiskalizacije = DateTime.MinValue;
            greska = "";

            // Declared outside the try so the catch can still log it. As an out argument it keeps
            // any text the send call wrote before an exception.
            string soapGreska = "";
            try
            {
                // Missing certificate settings are only logged, with the password masked as ***
                // and the path shown in full; greska stays empty.
                if (string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_CERT_PASS) || string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_CERT_PATH))
                {
                    Konstante.loggerAlmeNix.Error("FISKAL_CERT_PASS: " + (string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_CERT_PASS) ? "" : "***") + " ; FISKAL_CERT_PATH: " + PodaciOTvrtci.FISKAL_CERT_PATH);
                    return false;
                }

                // The checks run in a fixed order and stop at the first failure, so greska names
                // one problem at a time: certificate file, premise label, device label, then
                // company tax number.
                if (!File.Exists(PodaciOTvrtci.FISKAL_CERT_PATH))
                {
                    greska = "Datoteka certifikata ne obstaja!" + fiskalMessage;
                    return false;
                }
                if (string.IsNullOrEmpty(ru.oznakaPoslovnogProstora))
                {
                    greska = "Oznaka poslovnog prostora  ni veljavna!" + fiskalMessage;
                    return false;
                }
                if (string.IsNullOrEmpty(ru.oznakaNaplatnogUredjaja))
                {
                    greska = "Oznaka blagajne ni veljavna!" + fiskalMessage;
                    return false;
                }
                // The company tax number must be exactly 8 characters long. Only the length is
                // checked, not whether the characters are digits.
                if (string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_OIB) || PodaciOTvrtci.FISKAL_OIB.Length != 8)
                {
                    greska = "DŠ poslovnega subjekta mora imeti 8 znakov!" + fiskalMessage;
                    return false;
                }

                // A non-empty book serial number sends the receipt through PosljiRacunNaknadno as
                // a sales-book record. That method repeats the checks above, and its result and
                // out values are returned unchanged.
                if (!string.IsNullOrEmpty(ru.oznakaParagonRacunaSerialNumberOfBook))
                {
                    return PosljiRacunNaknadno(ru, rupm, rupr, out JIR, out datumFiskalizacije, out greska);
                }

                FiskalizacijaSI.InvoiceType racun = new FiskalizacijaSI.InvoiceType();
                racun.TaxNumber = PodaciOTvrtci.FISKAL_OIB;

                // The real-time invoice carries a date with time; the sales-book variant sends a
                // date only.
                racun.IssueDateTime = FiskalizacijaSI.Utils.Razno.FormatirajDatumVrijeme(ru.DatumIspisa);
                // Only the exact string "P" selects NumberingStructureType.C. Any other value,
                // including an empty string or a lower-case "p", selects B.
                racun.NumberingStructure = PodaciOTvrtci.FISKAL_OZNAKA_SLJEDNOSTI_RACUNA == "P" ? FiskalizacijaSI.NumberingStructureType.C : FiskalizacijaSI.NumberingStructureType.B; 

                // The boolean flag is sent as the integer 1 or 0.
                racun.SubsequentSubmit = ru.oznakaNaknadeDostaveRacuna ? 1 : 0;

                FiskalizacijaSI.IdentifierType oznakeRacuna = new FiskalizacijaSI.IdentifierType();
                // The invoice is identified by the triple of receipt number, premise label and
                // device label. The same triple is built again when a later receipt references
                // this one as a cancelled original.
                oznakeRacuna.InvoiceNumber = ru.redniBroj.ToString();
                oznakeRacuna.BusinessPremiseID = ru.oznakaPoslovnogProstora;
                oznakeRacuna.ElectronicDeviceID = ru.oznakaNaplatnogUredjaja;
                racun.InvoiceIdentifier = oznakeRacuna;

                // For R1_2 receipts the customer's VAT_ID takes precedence over OIB. If both are
                // empty, CustomerVATNumber stays unset and the invoice is still sent.
                if (ru.R1_2)
                {
                    Stranka stranka = (new StrankaManager()).vratiFizicku(ru.StrankaID);

                    if (!string.IsNullOrEmpty(stranka.VAT_ID))
                    {
                        racun.CustomerVATNumber = stranka.VAT_ID;
                    }
                    else if (!string.IsNullOrEmpty(stranka.OIB))
                    {
                        racun.CustomerVATNumber = stranka.OIB;
                    }
                }
                // Invoice amount and payment amount are both set to the receipt total, so this
                // path always reports them as equal.
                racun.InvoiceAmount = ru.Ukupno;
                racun.PaymentAmount = ru.Ukupno;

                // The operator's Jmbg is sent as a tax number. Exactly 8 characters fill
                // OperatorTaxNumber, an empty value sets ForeignOperator to 1, and any other
                // length ends the call with an error before the ZOI is computed.
                Zaposleni zaposleni = (new ZaposleniManager()).vratiZaposlenog(ru.ZaposleniID);

                if (zaposleni.Jmbg.Length == 8)
                {
                    racun.OperatorTaxNumber = zaposleni.Jmbg;
                }
                else
                {
                    if (string.IsNullOrEmpty(zaposleni.Jmbg))
                    {
                        racun.ForeignOperator = 1;
                    }
                    else
                    {
                        greska = "DŠ oepraterja mora biti prazna ali dolžine 8 znakov!" + fiskalMessage;
                        return false;
                    }
                }
                // The ZOI step has its own try, so an exception there gives the user the ZKI error
                // message. The outer catch would instead return false with greska empty.
                try
                {
                    if (!string.IsNullOrEmpty(ru.ZKI))
                    {
                        // A ZKI equal to the stored error marker from an earlier failed attempt is
                        // cleared so that it is computed again. Any other existing ZKI is reused
                        // unchanged, which keeps the protected ID stable when the same receipt is
                        // resent.
                        if (ru.ZKI == Konstante.greskaZKI)
                        {
                            ru.ZKI = "";
                        }
                    }

                    if (string.IsNullOrEmpty(ru.ZKI))
                    {
                        // The result is written into ru.ZKI, so the caller's receipt object keeps
                        // the new code even if the send below fails. The total is passed through
                        // vratiStringSDvijeDecimaleSTockama, with two decimals and a dot.
                        ru.ZKI = FiskalizacijaSI.Utils.ZOI.Izracunaj(PodaciOTvrtci.FISKAL_OIB, ru.DatumIspisa, ru.redniBroj.ToString(), ru.oznakaPoslovnogProstora, ru.oznakaNaplatnogUredjaja, Konstante.vratiStringSDvijeDecimaleSTockama(ru.Ukupno), PodaciOTvrtci.FISKAL_CERT_PATH, PodaciOTvrtci.FISKAL_CERT_PASS, out errorString);
                        // ZOI reports failure through errorString rather than an exception, and
                        // any non-empty text stops the send.
                        if (!string.IsNullOrEmpty(errorString))
                        {
                            Konstante.loggerAlmeNix.Error("PosljiRacunUg izracunaj ZOI napaka:" + errorString);
                            greska = Konstante.greskaZKI + fiskalMessage;
                            return false;
                        }
                    }
                }
                catch (Exception e)
                {
                    Konstante.loggerAlmeNix.Error("PosljiRacunUg izracunaj ZOI napaka 2", e);
                    greska = Konstante.greskaZKI + fiskalMessage;
                    return false;
                }

                // At this point ZKI holds either the reused code or a freshly computed one; a
                // failed calculation has already returned.
                racun.ProtectedID = ru.ZKI;

                RacunManager rum = new RacunManager();
                long racunID;
                // When this receipt cancels another, the original is loaded by the returned ID and
                // referenced once by its premise, device, number and issue date-time. Otherwise
                // ReferenceInvoice stays unset.
                if (rum.RacunJeStornoNekgDrugogRacuna(ru.ID, out racunID))
                {
                    // Only the labels, number and issue time of the loaded original are read.
                    Racun staryRacun = rum.vratiRacunKaoObjekt(racunID, false, null, null);
                    List<FiskalizacijaSI.InvoiceTypeReferenceInvoice> referentniRacuni = new List<FiskalizacijaSI.InvoiceTypeReferenceInvoice>();
                    referentniRacuni.Add(
                        new FiskalizacijaSI.InvoiceTypeReferenceInvoice()
                        {
                            ReferenceInvoiceIdentifier = new FiskalizacijaSI.IdentifierType() { BusinessPremiseID = staryRacun.oznakaPoslovnogProstora, ElectronicDeviceID = staryRacun.oznakaNaplatnogUredjaja, InvoiceNumber = staryRacun.redniBroj.ToString() },
                            ReferenceInvoiceIssueDateTime = FiskalizacijaSI.Utils.Razno.FormatirajDatumVrijeme(staryRacun.DatumIspisa)
                        }
                        );
                    racun.ReferenceInvoice = referentniRacuni;
                }

                double neoporezivo;
                // The tax breakdown is rebuilt from the material and labour lines, together with
                // the receipt date.
                Porezi pPDV = IspisUgostiteljstvo.vratiPorezeObicniRacuni(ru.datum, rupm, rupr, out neoporezivo);
                List<Porez> ListaPorezaPDV = pPDV.vratiPorezeUListi();
                // With no tax entries TaxesPerSeller stays unset. Otherwise exactly one
                // TaxesPerSellerType is sent, holding all VAT lines and the nontaxable and exempt
                // bases found.
                if (ListaPorezaPDV.Count > 0)
                {
                    FiskalizacijaSI.TaxesPerSellerType porez = new FiskalizacijaSI.TaxesPerSellerType();

                    List<FiskalizacijaSI.VATType> PDVovi = new List<FiskalizacijaSI.VATType>();
                    for (int i = 0; i < ListaPorezaPDV.Count; i++)
                    {
                        Porez p = ListaPorezaPDV[i];

                        // For an EU invoice type greater than 0, the sum of all entries' bases is
                        // written to ReverseVATTaxableAmount. Example: bases 10.00 and 5.00 send 15.00.
                        if (ru.VrstaEURacuna <= 0)
                        {
                            // PDV entries become VAT lines only when the company is in the VAT
                            // system; outside it they are dropped, while NEOPOREZIVO and
                            // OSL_POREZA bases are still sent. Example: two PDV entries with bases
                            // 100 and 50 give two VATType lines, in list order.
                            if (p.naziv == Konstante.PDV && PodaciOTvrtci.objektUSustavuPDVa)
                            {
                                FiskalizacijaSI.VATType v = new FiskalizacijaSI.VATType();
                                v.TaxRate = p.stopa;
                                v.TaxableAmount = p.osnovica;
                                v.TaxAmount = p.iznos;

                                PDVovi.Add(v);
                            }
                            else if (p.naziv == Konstante.NEOPOREZIVO)
                            {
                                // A single field: if the breakdown held two NEOPOREZIVO entries,
                                // the later base would replace the earlier one. The same holds for
                                // the exempt base below.
                                porez.NontaxableAmount = p.osnovica;
                            }
                            else if (p.naziv == Konstante.OSL_POREZA)
                            {
                                porez.ExemptVATTaxableAmount = p.osnovica;
                            }
                        }
                        else
                        {
                            // This branch does not look at objektUSustavuPDVa, and no VAT lines or
                            // nontaxable or exempt bases are sent on it.
                            porez.ReverseVATTaxableAmount = ListaPorezaPDV.Sum(x => x.osnovica);
                        }

                    }
                    // An empty VAT list leaves VAT unset instead of assigning an empty collection.
                    if (PDVovi.Count > 0)
                    {
                        porez.VAT = PDVovi;
                    }

                    List<FiskalizacijaSI.TaxesPerSellerType> listaPorez = new List<FiskalizacijaSI.TaxesPerSellerType>();
                    listaPorez.Add(porez);

                    racun.TaxesPerSeller = listaPorez;
                }

                FiskalizacijaSI.CentralniInformacijskiSustav cis = new FiskalizacijaSI.CentralniInformacijskiSustav();

                // TIMEOUT is static, so it is set right before each send. Otherwise a value left
                // by another call, such as the doubled value from PosljiPoslovniProstor, would
                // apply to this request.
                FiskalizacijaSI.CentralniInformacijskiSustav.TIMEOUT = PodaciOTvrtci.FISKAL_TIMEOUT;
                // Besides the reply document, the call fills errorString, dosaoDo, the raw result
                // text and any SOAP fault text. These values are used only for logging.
                XmlDocument doc = cis.PosljiRacun(racun, PodaciOTvrtci.FISKAL_CERT_PATH, PodaciOTvrtci.FISKAL_CERT_PASS, out errorString, out dosaoDo, out resultString, out soapGreska);
                // The raw exchange goes to the fiscal logger at debug level, and problems go to
                // the application logger.
                Konstante.loggerFiskal.Debug(resultString);
                Konstante.loggerFiskal.Debug(doc.InnerXml);
                if (!string.IsNullOrEmpty(cis.greske)) Konstante.loggerAlmeNix.Error("PosljiRacunUg greske=" + cis.greske);
                if (!string.IsNullOrEmpty(soapGreska)) Konstante.loggerAlmeNix.Error("PosljiRacunUg soapGreska=" + soapGreska);
                Konstante.loggerAlmeNix.Debug("PosljiRacunUg dosaoDo=" + dosaoDo);

                // errorString is logged but does not fail the call by itself; success is decided
                // from the reply document below.
                if (!string.IsNullOrEmpty(errorString))
                {
                    Konstante.loggerAlmeNix.Error("PosljiRacunUgError:" + errorString);
                }

                string resultStr = doc.InnerXml;
                // Failure is detected by a substring test on the whole reply text, so any
                // occurrence of "Error" fails the call. Then only the first fu:ErrorCode and
                // fu:ErrorMessage elements are logged, and greska stays empty.
                if (resultStr.Contains("Error"))
                {
                    XmlNode error = doc.GetElementsByTagName("fu:ErrorCode")[0];
                    Konstante.loggerAlmeNix.Error("PosljiRacunUg errorCode=" + error.InnerText);
                    error = doc.GetElementsByTagName("fu:ErrorMessage")[0];
                    Konstante.loggerAlmeNix.Error("PosljiRacunUg ErrorMessage=" + error.InnerText);

                    return false;
                }

                Konstante.loggerAlmeNix.Debug("PosljiRacunUg doc=" + doc.InnerXml);

                // On success the JIR is read from the reply. The fiscalisation time is the local
                // clock when the reply was handled, not a time taken from the service.
                if (doc != null)
                {
                    JIR = FiskalizacijaSI.Utils.XmlDokumenti.DohvatiJir(doc);
                    datumFiskalizacije = DateTime.Now;
                    return true;
                }
                else
                {
                    Konstante.loggerAlmeNix.Debug("PosljiRacunUg doc is null!");
                    return false;
                }
                
            }
            catch (Exception e)
            {
                // This catch covers everything from validation to reply parsing. It logs whatever
                // diagnostic values were gathered and returns false with greska still empty.
                if (!string.IsNullOrEmpty(soapGreska)) Konstante.loggerAlmeNix.Error("PosaljiPoslovniProstor soapGreska=" + soapGreska);
                Konstante.loggerAlmeNix.Debug("PosljiRacunUg dosaoDo=" + dosaoDo);

                if (!string.IsNullOrEmpty(errorString))
                {
                    Konstante.loggerAlmeNix.Error("PosljiRacunUgError:" + errorString);
                }

                Konstante.loggerAlmeNix.Error("PosljiRacunUg", e);

                return false;
            } 
        }

        /// <summary>
        /// Submits a receipt from a sales book as a SalesBookType. Validation, customer number,
        /// cancellation reference and tax mapping match PosljiRacun. The record itself has no
        /// operator, ZOI, device identifier, numbering structure or subsequent-submit flag, and its
        /// issue value is a date only. Return and out values follow PosljiRacun.
        /// </summary>
        public static bool PosljiRacunNaknadno(Racun ru, RacunPostavkaMaterijal[] rupm, RacunPostavkaRad[] rupr, out string JIR, out DateTime datumFiskalizacije, out string greska)
        {
            // This method can be reached directly or through PosljiRacun, so the no-certificate
            // shortcut is checked again to give direct callers the same result.
            if (PodaciOTvrtci.FISKALIZACIJA_BEZ_CERTIFIKATA)
            {
                greska = "";
                JIR = "";
                datumFiskalizacije = DateTime.Now;
                return true;
            }

            string errorString = "";
            string dosaoDo = "";
            string resultString = "";
            JIR = "";
            datumFiskalizacije = DateTime.MinValue;
            greska = "";

            string soapGreska = "";
            try
            {
                if (string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_CERT_PASS) || string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_CERT_PATH))
                {
                    Konstante.loggerAlmeNix.Error("FISKAL_CERT_PASS: " + (string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_CERT_PASS) ? "" : "***") + " ; FISKAL_CERT_PATH: " + PodaciOTvrtci.FISKAL_CERT_PATH);
                    return false;
                }

                if (!File.Exists(PodaciOTvrtci.FISKAL_CERT_PATH))
                {
                    greska = "Datoteka certifikata ne obstaja!" + fiskalMessage;
                    return false;
                }
                if (string.IsNullOrEmpty(ru.oznakaPoslovnogProstora))
                {
                    greska = "Oznaka poslovnog prostora  ni veljavna!" + fiskalMessage;
                    return false;
                }
                if (string.IsNullOrEmpty(ru.oznakaNaplatnogUredjaja))
                {
                    greska = "Oznaka blagajne ni veljavna!" + fiskalMessage;
                    return false;
                }
                if (string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_OIB) || PodaciOTvrtci.FISKAL_OIB.Length != 8)
                {
                    greska = "DŠ poslovnega subjekta mora imeti 8 znakov!" + fiskalMessage;
                    return false;
                }


                FiskalizacijaSI.SalesBookType racun = new FiskalizacijaSI.SalesBookType();

                racun.TaxNumber = PodaciOTvrtci.FISKAL_OIB;
                // FormatirajDatum gives a date without time. The cancellation reference below
                // still uses date and time for the original invoice.
                racun.IssueDate = FiskalizacijaSI.Utils.Razno.FormatirajDatum(ru.DatumIspisa);

                // The book identifier is made of the printed invoice number, the set number and
                // the book serial number; a non-empty serial number is what routes a receipt here.
                FiskalizacijaSI.SalesBookIdentifierType oznakaKnjigaRacuna = new FiskalizacijaSI.SalesBookIdentifierType();
                oznakaKnjigaRacuna.InvoiceNumber = ru.oznakaParagonRacuna;
                oznakaKnjigaRacuna.SetNumber = ru.oznakaParagonRacunaSetNumber;
                oznakaKnjigaRacuna.SerialNumber = ru.oznakaParagonRacunaSerialNumberOfBook;
                racun.SalesBookIdentifier = oznakaKnjigaRacuna;

                // Only the premise label is sent on the book record, even though the device label
                // was validated above.
                racun.BusinessPremiseID = ru.oznakaPoslovnogProstora;

                if (ru.R1_2)
                {
                    Stranka stranka = (new StrankaManager()).vratiFizicku(ru.StrankaID);

                    if (!string.IsNullOrEmpty(stranka.VAT_ID))
                    {
                        racun.CustomerVATNumber = stranka.VAT_ID;
                    }
                    else if (!string.IsNullOrEmpty(stranka.OIB))
                    {
                        racun.CustomerVATNumber = stranka.OIB;
                    }
                }
                // As in the real-time path, the receipt total fills both invoice and payment
                // amount.
                racun.InvoiceAmount = ru.Ukupno;
                racun.PaymentAmount = ru.Ukupno;

                RacunManager rum = new RacunManager();
                long racunID;
                // The cancellation reference uses the same IdentifierType fields as the real-time
                // invoice, device label included, wrapped in the sales-book reference type.
                if (rum.RacunJeStornoNekgDrugogRacuna(ru.ID, out racunID))
                {
                    Racun staryRacun = rum.vratiRacunKaoObjekt(racunID, false, null, null);
                    List<FiskalizacijaSI.SalesBookTypeReferenceInvoice> referentniRacuni = new List<FiskalizacijaSI.SalesBookTypeReferenceInvoice>();
                    referentniRacuni.Add(
                        new FiskalizacijaSI.SalesBookTypeReferenceInvoice()
                        {
                            ReferenceInvoiceIdentifier = new FiskalizacijaSI.IdentifierType() { BusinessPremiseID = staryRacun.oznakaPoslovnogProstora, ElectronicDeviceID = staryRacun.oznakaNaplatnogUredjaja, InvoiceNumber = staryRacun.redniBroj.ToString() },
                            ReferenceInvoiceIssueDateTime = FiskalizacijaSI.Utils.Razno.FormatirajDatumVrijeme(staryRacun.DatumIspisa)
                        }
                        );
                    racun.ReferenceInvoice = referentniRacuni;
                }

                double neoporezivo;
                // This uses the same breakdown source as PosljiRacun, so a receipt gets the same
                // tax lines whichever path it takes.
                Porezi pPDV = IspisUgostiteljstvo.vratiPorezeObicniRacuni(ru.datum, rupm, rupr, out neoporezivo);
                List<Porez> ListaPorezaPDV = pPDV.vratiPorezeUListi();
                if (ListaPorezaPDV.Count > 0)
                {
                    FiskalizacijaSI.TaxesPerSellerType porez = new FiskalizacijaSI.TaxesPerSellerType();

                    List<FiskalizacijaSI.VATType> PDVovi = new List<FiskalizacijaSI.VATType>();
                    for (int i = 0; i < ListaPorezaPDV.Count; i++)
                    {
                        Porez p = ListaPorezaPDV[i];

                        // A VrstaEURacuna of zero or below keeps the itemised mapping; a positive
                        // value replaces it with the summed base.
                        if (ru.VrstaEURacuna <= 0)
                        {
                            if (p.naziv == Konstante.PDV && PodaciOTvrtci.objektUSustavuPDVa)
                            {
                                FiskalizacijaSI.VATType v = new FiskalizacijaSI.VATType();
                                v.TaxRate = p.stopa;
                                v.TaxableAmount = p.osnovica;
                                v.TaxAmount = p.iznos;

                                PDVovi.Add(v);
                            }
                            else if (p.naziv == Konstante.NEOPOREZIVO)
                            {
                                porez.NontaxableAmount = p.osnovica;
                            }
                            else if (p.naziv == Konstante.OSL_POREZA)
                            {
                                porez.ExemptVATTaxableAmount = p.osnovica;
                            }
                        }
                        else
                        {
                            porez.ReverseVATTaxableAmount = ListaPorezaPDV.Sum(x => x.osnovica);
                        }

                    }
                    if (PDVovi.Count > 0)
                    {
                        porez.VAT = PDVovi;
                    }

                    List<FiskalizacijaSI.TaxesPerSellerType> listaPorez = new List<FiskalizacijaSI.TaxesPerSellerType>();
                    listaPorez.Add(porez);

                    racun.TaxesPerSeller = listaPorez;
                }

                FiskalizacijaSI.CentralniInformacijskiSustav cis = new FiskalizacijaSI.CentralniInformacijskiSustav();

                // TIMEOUT is set just before the send, for the same reason as in PosljiRacun.
                FiskalizacijaSI.CentralniInformacijskiSustav.TIMEOUT = PodaciOTvrtci.FISKAL_TIMEOUT;
                // This is the same CentralniInformacijskiSustav.PosljiRacun call as the real-time
                // path, here with a SalesBookType request.
                XmlDocument doc = cis.PosljiRacun(racun, PodaciOTvrtci.FISKAL_CERT_PATH, PodaciOTvrtci.FISKAL_CERT_PASS, out errorString, out dosaoDo, out resultString, out soapGreska);
                Konstante.loggerFiskal.Debug(resultString);
                Konstante.loggerFiskal.Debug(doc.InnerXml);
                if (!string.IsNullOrEmpty(cis.greske)) Konstante.loggerAlmeNix.Error("PosljiRacunUg greske=" + cis.greske);
                if (!string.IsNullOrEmpty(soapGreska)) Konstante.loggerAlmeNix.Error("PosljiRacunUg soapGreska=" + soapGreska);
                Konstante.loggerAlmeNix.Debug("PosljiRacunUg dosaoDo=" + dosaoDo);

                if (!string.IsNullOrEmpty(errorString))
                {
                    Konstante.loggerAlmeNix.Error("PosljiRacunUgError:" + errorString);
                }

                string resultStr = doc.InnerXml;
                // The reply is handled as in PosljiRacun: "Error" anywhere in the text fails the
                // call; otherwise the JIR is read.
                if (resultStr.Contains("Error"))
                {
                    XmlNode error = doc.GetElementsByTagName("fu:ErrorCode")[0];
                    Konstante.loggerAlmeNix.Error("PosljiRacunUg errorCode=" + error.InnerText);
                    error = doc.GetElementsByTagName("fu:ErrorMessage")[0];
                    Konstante.loggerAlmeNix.Error("PosljiRacunUg ErrorMessage=" + error.InnerText);

                    return false;
                }

                Konstante.loggerAlmeNix.Debug("PosljiRacunUg doc=" + doc.InnerXml);

                if (doc != null)
                {
                    JIR = FiskalizacijaSI.Utils.XmlDokumenti.DohvatiJir(doc);
                    datumFiskalizacije = DateTime.Now;
                    return true;
                }
                else
                {
                    Konstante.loggerAlmeNix.Debug("PosljiRacunUg doc is null!");
                    return false;
                }
            }
            catch (Exception e)
            {
                // The diagnostics are logged and false is returned with an empty greska, as in
                // PosljiRacun.
                if (!string.IsNullOrEmpty(soapGreska)) Konstante.loggerAlmeNix.Error("PosaljiPoslovniProstor soapGreska=" + soapGreska);
                Konstante.loggerAlmeNix.Debug("PosljiRacunUg dosaoDo=" + dosaoDo);

                if (!string.IsNullOrEmpty(errorString))
                {
                    Konstante.loggerAlmeNix.Error("PosljiRacunUgError:" + errorString);
                }

                Konstante.loggerAlmeNix.Error("PosljiRacunUg", e);

                return false;
            }
        }


        /// <summary>
        /// Sales-book submission for a hospitality receipt. Taxes come from its normative lines,
        /// its total is cast to decimal, and a cancellation original is found through
        /// RacunUgostiteljstvoManager. Validation, reply handling and out values follow
        /// PosljiRacunNaknadno.
        /// </summary>
        public static bool PosljiRacunNaknadnoUg(RacunUgostiteljstvo ru, RacunUgostPostavkaNormativ[] rupn, out string JIR, out DateTime datumFiskalizacije, out string greska)
        {
            if (PodaciOTvrtci.FISKALIZACIJA_BEZ_CERTIFIKATA)
            {
                greska = "";
                JIR = "";
                datumFiskalizacije = DateTime.Now;
                return true;
            }

            string errorString = "";
            string dosaoDo = "";
            string resultString = "";
            JIR = "";
            datumFiskalizacije = DateTime.MinValue;
            greska = "";

            string soapGreska = "";
            try
            {
                if (string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_CERT_PASS) || string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_CERT_PATH))
                {
                    Konstante.loggerAlmeNix.Error("FISKAL_CERT_PASS: " + (string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_CERT_PASS) ? "" : "***") + " ; FISKAL_CERT_PATH: " + PodaciOTvrtci.FISKAL_CERT_PATH);
                    return false;
                }

                if (!File.Exists(PodaciOTvrtci.FISKAL_CERT_PATH))
                {
                    greska = "Datoteka certifikata ne obstaja!" + fiskalMessage;
                    return false;
                }
                if (string.IsNullOrEmpty(ru.oznakaPoslovnogProstora))
                {
                    greska = "Oznaka poslovnog prostora  ni veljavna!" + fiskalMessage;
                    return false;
                }
                if (string.IsNullOrEmpty(ru.oznakaNaplatnogUredjaja))
                {
                    greska = "Oznaka blagajne ni veljavna!" + fiskalMessage;
                    return false;
                }
                if (string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_OIB) || PodaciOTvrtci.FISKAL_OIB.Length != 8)
                {
                    greska = "DŠ poslovnega subjekta mora imeti 8 znakov!" + fiskalMessage;
                    return false;
                }


                FiskalizacijaSI.SalesBookType racun = new FiskalizacijaSI.SalesBookType();

                racun.TaxNumber = PodaciOTvrtci.FISKAL_OIB;
                // The book record sends the issue date without time.
                racun.IssueDate = FiskalizacijaSI.Utils.Razno.FormatirajDatum(ru.DatumIspisa);

                FiskalizacijaSI.SalesBookIdentifierType oznakaKnjigaRacuna = new FiskalizacijaSI.SalesBookIdentifierType();
                oznakaKnjigaRacuna.InvoiceNumber = ru.oznakaParagonRacuna;
                oznakaKnjigaRacuna.SetNumber = ru.oznakaParagonRacunaSetNumber;
                oznakaKnjigaRacuna.SerialNumber = ru.oznakaParagonRacunaSerialNumberOfBook;
                racun.SalesBookIdentifier = oznakaKnjigaRacuna;

                racun.BusinessPremiseID = ru.oznakaPoslovnogProstora;

                if (ru.R1_2)
                {
                    Stranka stranka = (new StrankaManager()).vratiFizicku(ru.StrankaID);

                    if (!string.IsNullOrEmpty(stranka.VAT_ID))
                    {
                        racun.CustomerVATNumber = stranka.VAT_ID;
                    }
                    else if (!string.IsNullOrEmpty(stranka.OIB))
                    {
                        racun.CustomerVATNumber = stranka.OIB;
                    }
                }
                // The total is cast to decimal for both amounts. PosljiRacunUg formats the same
                // field for the ZOI, so both paths describe the same total.
                racun.InvoiceAmount = (decimal)ru.ukupno;
                racun.PaymentAmount = (decimal)ru.ukupno;

                RacunUgostiteljstvoManager rugm = new RacunUgostiteljstvoManager();
                long racunID;
                // The cancellation check and the original invoice come from
                // RacunUgostiteljstvoManager, the hospitality-invoice store.
                if (rugm.RacunJeStornoNekgDrugogRacuna(ru.ID, out racunID))
                {
                    // The original is loaded by ID using the shared connection string, and only
                    // its labels, number and issue time are used.
                    RacunUgostiteljstvo staryRacun = rugm.vratiRacun(racunID, Konstante.connString);
                    List<FiskalizacijaSI.SalesBookTypeReferenceInvoice> referentniRacuni = new List<FiskalizacijaSI.SalesBookTypeReferenceInvoice>();
                    referentniRacuni.Add(
                        new FiskalizacijaSI.SalesBookTypeReferenceInvoice()
                        {
                            ReferenceInvoiceIdentifier = new FiskalizacijaSI.IdentifierType() { BusinessPremiseID = staryRacun.oznakaPoslovnogProstora, ElectronicDeviceID = staryRacun.oznakaNaplatnogUredjaja, InvoiceNumber = staryRacun.redniBroj.ToString() },
                            ReferenceInvoiceIssueDateTime = FiskalizacijaSI.Utils.Razno.FormatirajDatumVrijeme(staryRacun.DatumIspisa)
                        }
                        );
                    racun.ReferenceInvoice = referentniRacuni;
                }

                double neoporezivo;
                // The breakdown here is built from the normative lines alone, with no receipt date
                // passed, unlike vratiPorezeObicniRacuni for regular receipts.
                Porezi pPDV = IspisUgostiteljstvo.vratiPoreze(rupn, out neoporezivo);
                List<Porez> ListaPorezaPDV = pPDV.vratiPorezeUListi();
                if (ListaPorezaPDV.Count > 0)
                {
                    FiskalizacijaSI.TaxesPerSellerType porez = new FiskalizacijaSI.TaxesPerSellerType();

                    List<FiskalizacijaSI.VATType> PDVovi = new List<FiskalizacijaSI.VATType>();
                    for (int i = 0; i < ListaPorezaPDV.Count; i++)
                    {
                        Porez p = ListaPorezaPDV[i];

                        // A positive VrstaEURacuna sends only the summed base as reverse VAT; zero
                        // or below maps each entry by name.
                        if (ru.VrstaEURacuna <= 0)
                        {
                            // Outside the VAT system PDV entries are skipped, while nontaxable and
                            // exempt bases are still sent.
                            if (p.naziv == Konstante.PDV && PodaciOTvrtci.objektUSustavuPDVa)
                            {
                                FiskalizacijaSI.VATType v = new FiskalizacijaSI.VATType();
                                v.TaxRate = p.stopa;
                                v.TaxableAmount = p.osnovica;
                                v.TaxAmount = p.iznos;

                                PDVovi.Add(v);
                            }
                            else if (p.naziv == Konstante.NEOPOREZIVO)
                            {
                                porez.NontaxableAmount = p.osnovica;
                            }
                            else if (p.naziv == Konstante.OSL_POREZA)
                            {
                                porez.ExemptVATTaxableAmount = p.osnovica;
                            }
                        }
                        else
                        {
                            porez.ReverseVATTaxableAmount = ListaPorezaPDV.Sum(x => x.osnovica);
                        }

                    }
                    if (PDVovi.Count > 0)
                    {
                        porez.VAT = PDVovi;
                    }

                    List<FiskalizacijaSI.TaxesPerSellerType> listaPorez = new List<FiskalizacijaSI.TaxesPerSellerType>();
                    listaPorez.Add(porez);

                    racun.TaxesPerSeller = listaPorez;
                }

                FiskalizacijaSI.CentralniInformacijskiSustav cis = new FiskalizacijaSI.CentralniInformacijskiSustav();

                // The shared static timeout is refreshed before this send.
                FiskalizacijaSI.CentralniInformacijskiSustav.TIMEOUT = PodaciOTvrtci.FISKAL_TIMEOUT;
                XmlDocument doc = cis.PosljiRacun(racun, PodaciOTvrtci.FISKAL_CERT_PATH, PodaciOTvrtci.FISKAL_CERT_PASS, out errorString, out dosaoDo, out resultString, out soapGreska);
                Konstante.loggerFiskal.Debug(resultString);
                Konstante.loggerFiskal.Debug(doc.InnerXml);
                if (!string.IsNullOrEmpty(cis.greske)) Konstante.loggerAlmeNix.Error("PosljiRacunUg greske=" + cis.greske);
                if (!string.IsNullOrEmpty(soapGreska)) Konstante.loggerAlmeNix.Error("PosljiRacunUg soapGreska=" + soapGreska);
                Konstante.loggerAlmeNix.Debug("PosljiRacunUg dosaoDo=" + dosaoDo);

                if (!string.IsNullOrEmpty(errorString))
                {
                    Konstante.loggerAlmeNix.Error("PosljiRacunUgError:" + errorString);
                }

                string resultStr = doc.InnerXml;
                // Any "Error" in the reply text counts as failure, and only the first code and
                // message are logged.
                if (resultStr.Contains("Error"))
                {
                    XmlNode error = doc.GetElementsByTagName("fu:ErrorCode")[0];
                    Konstante.loggerAlmeNix.Error("PosljiRacunUg errorCode=" + error.InnerText);
                    error = doc.GetElementsByTagName("fu:ErrorMessage")[0];
                    Konstante.loggerAlmeNix.Error("PosljiRacunUg ErrorMessage=" + error.InnerText);

                    return false;
                }

                Konstante.loggerAlmeNix.Debug("PosljiRacunUg doc=" + doc.InnerXml);

                if (doc != null)
                {
                    // The JIR comes from the reply, and the time is taken locally.
                    JIR = FiskalizacijaSI.Utils.XmlDokumenti.DohvatiJir(doc);
                    datumFiskalizacije = DateTime.Now;
                    return true;
                }
                else
                {
                    Konstante.loggerAlmeNix.Debug("PosljiRacunUg doc is null!");
                    return false;
                }
            }
            catch (Exception e)
            {
                // Any exception ends in false with greska empty, after the collected diagnostics
                // are logged.
                if (!string.IsNullOrEmpty(soapGreska)) Konstante.loggerAlmeNix.Error("PosaljiPoslovniProstor soapGreska=" + soapGreska);
                Konstante.loggerAlmeNix.Debug("PosljiRacunUg dosaoDo=" + dosaoDo);

                if (!string.IsNullOrEmpty(errorString))
                {
                    Konstante.loggerAlmeNix.Error("PosljiRacunUgError:" + errorString);
                }

                Konstante.loggerAlmeNix.Error("PosljiRacunUg", e);

                return false;
            }
        }

		/// <summary>
		/// Sends a fixed test text and returns true unless the reply contains "Greske". It does not
		/// check the no-certificate setting and does not set TIMEOUT, so the last value set by
		/// another call applies. With missing certificate settings it returns false without
		/// logging.
		/// </summary>
		public static bool PosljiEcho(bool pokaziPorukuSaGreskama = true)
        {
            string resultString = "";
            string innerXML = "";
            string soapGreska = "";
            try
            {
                if (string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_CERT_PASS) || string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_CERT_PATH))
                {
                    return false;
                }

                FiskalizacijaSI.CentralniInformacijskiSustav cis = new FiskalizacijaSI.CentralniInformacijskiSustav();

                // The echo text is a constant, and resultString is the only diagnostic out value
                // this call fills.
                XmlDocument doc = cis.PosljiEcho("Hello Fiskal", PodaciOTvrtci.FISKAL_CERT_PATH, PodaciOTvrtci.FISKAL_CERT_PASS, out resultString);
                // The raw reply XML is shown before logging and before the success test, so the
                // user sees it even when it is then judged a failure.
                if (pokaziPorukuSaGreskama)
                {
                    Konstante.porukaUpozorenjaVelika(doc.InnerXml);
                }
                if (!string.IsNullOrEmpty(cis.greske)) Konstante.loggerAlmeNix.Error("PosaljiEcho greske=" + cis.greske);
                if (!string.IsNullOrEmpty(soapGreska)) Konstante.loggerAlmeNix.Error("PosaljiEcho soapGreska=" + soapGreska);

                // Kept in a field outside the try so the catch can log whatever reply text was
                // read.
                innerXML = doc.InnerXml;

                if (!string.IsNullOrEmpty(resultString))
                {
                    Konstante.loggerAlmeNix.Error("PosaljiEcho:" + resultString);
                }

                // The reply is logged at error level on every completed call, successful or not.
                Konstante.loggerAlmeNix.Error("PosaljiEcho doc=" + innerXML);

                // Unlike the invoice senders, which search for "Error", this looks for "Greske"; a
                // reply that contains only "Error" still returns true.
                if (innerXML.Contains("Greske"))
                {
                    return false;
                }

                return true;

            }
            catch (Exception e)
            {
                if (!string.IsNullOrEmpty(soapGreska)) Konstante.loggerAlmeNix.Error("PosaljiEcho soapGreska=" + soapGreska);
                if (!string.IsNullOrEmpty(resultString))
                {
                    Konstante.loggerAlmeNix.Error("PosaljiEcho:" + resultString);
                }

                Konstante.loggerAlmeNix.Error("PosaljiEcho", e);
                Konstante.loggerAlmeNix.Debug("PosaljiEcho:innerXML=" + innerXML);

                return false;
            }
        }

        /// <summary>
        /// Real-time submission of a hospitality receipt, built like PosljiRacun. Taxes come from
        /// the normative lines, the total is cast to decimal, and cancellations are looked up
        /// through RacunUgostiteljstvoManager. A company outside the VAT system sends an empty
        /// TaxesPerSeller list. There is no no-certificate check before validation, so in that mode
        /// a receipt without a book serial number is still validated and sent.
        /// </summary>
        public static bool PosljiRacunUg(RacunUgostiteljstvo ru, RacunUgostPostavkaNormativ[] rupn, out string JIR, out DateTime datumFiskalizacije, out string greska)
        {
            string errorString = "";
            string dosaoDo = "";
            string resultString = "";
            JIR = "";
            datumFiskalizacije = DateTime.MinValue;
            greska = "";

            string soapGreska = "";
            try
            {
                // Missing certificate settings are logged with the password masked and return
                // false with an empty greska.
                if (string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_CERT_PASS) || string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_CERT_PATH))
                {
                    Konstante.loggerAlmeNix.Error("FISKAL_CERT_PASS: " + (string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_CERT_PASS) ? "" : "***") + " ; FISKAL_CERT_PATH: " + PodaciOTvrtci.FISKAL_CERT_PATH);
                    return false;
                }

                if (!File.Exists(PodaciOTvrtci.FISKAL_CERT_PATH))
                {
                    greska = "Datoteka certifikata ne obstaja!" + fiskalMessage;
                    return false;
                }
                if (string.IsNullOrEmpty(ru.oznakaPoslovnogProstora))
                {
                    greska = "Oznaka poslovnog prostora  ni veljavna!" + fiskalMessage;
                    return false;
                }
                if (string.IsNullOrEmpty(ru.oznakaNaplatnogUredjaja))
                {
                    greska = "Oznaka blagajne ni veljavna!" + fiskalMessage;
                    return false;
                }
                if (string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_OIB) || PodaciOTvrtci.FISKAL_OIB.Length != 8)
                {
                    greska = "DŠ poslovnega subjekta mora imeti 8 znakov!" + fiskalMessage;
                    return false;
                }

                // A receipt with a book serial number goes to PosljiRacunNaknadnoUg, and that
                // method's result is returned as is.
                if (!string.IsNullOrEmpty(ru.oznakaParagonRacunaSerialNumberOfBook))
                {
                    return PosljiRacunNaknadnoUg(ru, rupn, out JIR, out datumFiskalizacije, out greska);
                }

                FiskalizacijaSI.InvoiceType racun = new FiskalizacijaSI.InvoiceType();
                racun.TaxNumber = PodaciOTvrtci.FISKAL_OIB;

                racun.IssueDateTime = FiskalizacijaSI.Utils.Razno.FormatirajDatumVrijeme(ru.DatumIspisa);
                // Only the exact value "P" selects structure C; anything else selects B.
                racun.NumberingStructure = PodaciOTvrtci.FISKAL_OZNAKA_SLJEDNOSTI_RACUNA == "P" ? FiskalizacijaSI.NumberingStructureType.C : FiskalizacijaSI.NumberingStructureType.B; 

                FiskalizacijaSI.IdentifierType oznakeRacuna = new FiskalizacijaSI.IdentifierType();
                oznakeRacuna.InvoiceNumber = ru.redniBroj.ToString();
                oznakeRacuna.BusinessPremiseID = ru.oznakaPoslovnogProstora;
                oznakeRacuna.ElectronicDeviceID = ru.oznakaNaplatnogUredjaja;
                racun.InvoiceIdentifier = oznakeRacuna;
                
                // The customer number prefers VAT_ID over OIB and stays unset when both are empty.
                if (ru.R1_2)
                {
                    Stranka stranka = (new StrankaManager()).vratiFizicku(ru.StrankaID);

                    if (!string.IsNullOrEmpty(stranka.VAT_ID))
                    {
                        racun.CustomerVATNumber = stranka.VAT_ID;
                    }
                    else if (!string.IsNullOrEmpty(stranka.OIB))
                    {
                        racun.CustomerVATNumber = stranka.OIB;
                    }
                }
                // Both amounts are set to the same cast total.
                racun.InvoiceAmount = (decimal)ru.ukupno;
                racun.PaymentAmount = (decimal)ru.ukupno;

                Zaposleni zaposleni = (new ZaposleniManager()).vratiZaposlenog(ru.ZaposleniID);

                // Operator tax number rule: 8 characters are sent, an empty value marks a foreign
                // operator, and any other length stops the send.
                if (zaposleni.Jmbg.Length == 8)
                {
                    racun.OperatorTaxNumber = zaposleni.Jmbg;
                }
                else
                {
                    if (string.IsNullOrEmpty(zaposleni.Jmbg))
                    {
                        racun.ForeignOperator = 1;
                    }
                    else
                    {
                        greska = "DŠ oepraterja mora biti prazna ali dolžine 8 znakov!" + fiskalMessage;
                        return false;
                    }
                }
                try
                {
                    if (!string.IsNullOrEmpty(ru.ZKI))
                    {
                        // A stored error marker is cleared so the code is computed again; any
                        // other stored ZKI is reused.
                        if (ru.ZKI == Konstante.greskaZKI)
                        {
                            ru.ZKI = "";
                        }
                    }

                    if (string.IsNullOrEmpty(ru.ZKI))
                    {
                        // The code is computed from ru.ukupno, the same total sent as
                        // InvoiceAmount, formatted with two decimals and a dot, and it is stored
                        // back on the receipt object.
                        ru.ZKI = FiskalizacijaSI.Utils.ZOI.Izracunaj(PodaciOTvrtci.FISKAL_OIB, ru.DatumIspisa, ru.redniBroj.ToString(), ru.oznakaPoslovnogProstora, ru.oznakaNaplatnogUredjaja, Konstante.vratiStringSDvijeDecimaleSTockama(ru.ukupno), PodaciOTvrtci.FISKAL_CERT_PATH, PodaciOTvrtci.FISKAL_CERT_PASS, out errorString);
                        if (!string.IsNullOrEmpty(errorString))
                        {
                            Konstante.loggerAlmeNix.Error("PosljiRacunUg izracunaj ZOI napaka:" + errorString);
                            greska = Konstante.greskaZKI + fiskalMessage;
                            return false;
                        }
                    }
                }
                catch (Exception e)
                {
                    // A thrown ZOI error becomes the user-facing ZKI message instead of reaching
                    // the outer catch.
                    Konstante.loggerAlmeNix.Error("PosljiRacunUg izracunaj ZOI napaka 2", e);
                    greska = Konstante.greskaZKI + fiskalMessage;
                    return false;
                }
                racun.ProtectedID = ru.ZKI;

                // Set after the ZOI step here and before it in PosljiRacun; neither step reads the
                // other, so the order has no effect.
                racun.SubsequentSubmit = ru.oznakaNaknadeDostaveRacuna ? 1 : 0; 

                RacunUgostiteljstvoManager rugm = new RacunUgostiteljstvoManager();
                long racunID;
                // Hospitality cancellations are looked up through RacunUgostiteljstvoManager,
                // as in the sales-book variant.
                if (rugm.RacunJeStornoNekgDrugogRacuna(ru.ID, out racunID))
                {
                    RacunUgostiteljstvo staryRacun = rugm.vratiRacun(racunID, Konstante.connString);
                    List<FiskalizacijaSI.InvoiceTypeReferenceInvoice> referentniRacuni = new List<FiskalizacijaSI.InvoiceTypeReferenceInvoice>();
                    referentniRacuni.Add(
                        new FiskalizacijaSI.InvoiceTypeReferenceInvoice()
                        {
                            ReferenceInvoiceIdentifier = new FiskalizacijaSI.IdentifierType() { BusinessPremiseID = staryRacun.oznakaPoslovnogProstora, ElectronicDeviceID = staryRacun.oznakaNaplatnogUredjaja, InvoiceNumber = staryRacun.redniBroj.ToString() },
                            ReferenceInvoiceIssueDateTime = FiskalizacijaSI.Utils.Razno.FormatirajDatumVrijeme(staryRacun.DatumIspisa)
                        }
                        );
                    racun.ReferenceInvoice = referentniRacuni;
                }

                double neoporezivo;
                // The breakdown comes from the normative lines; the mapping that follows matches
                // the other senders.
                Porezi pPDV = IspisUgostiteljstvo.vratiPoreze(rupn, out neoporezivo);
                List<Porez> ListaPorezaPDV = pPDV.vratiPorezeUListi();
                if (ListaPorezaPDV.Count > 0)
                {
                    FiskalizacijaSI.TaxesPerSellerType porez = new FiskalizacijaSI.TaxesPerSellerType();

                    List<FiskalizacijaSI.VATType> PDVovi = new List<FiskalizacijaSI.VATType>();
                    for (int i = 0; i < ListaPorezaPDV.Count; i++)
                    {
                        Porez p = ListaPorezaPDV[i];

                        // Zero or below maps entries by name; a positive value sends only the
                        // summed base as reverse VAT.
                        if (ru.VrstaEURacuna <= 0)
                        {
                            if (p.naziv == Konstante.PDV && PodaciOTvrtci.objektUSustavuPDVa)
                            {
                                FiskalizacijaSI.VATType v = new FiskalizacijaSI.VATType();
                                v.TaxRate = p.stopa;
                                v.TaxableAmount = p.osnovica;
                                v.TaxAmount = p.iznos;

                                PDVovi.Add(v);
                            }
                            else if (p.naziv == Konstante.NEOPOREZIVO)
                            {
                                porez.NontaxableAmount = p.osnovica;
                            }
                            else if (p.naziv == Konstante.OSL_POREZA)
                            {
                                porez.ExemptVATTaxableAmount = p.osnovica;
                            }
                        }
                        else
                        {
                            porez.ReverseVATTaxableAmount = ListaPorezaPDV.Sum(x => x.osnovica);
                        }

                    }
                    if (PDVovi.Count > 0)
                    {
                        porez.VAT = PDVovi;
                    }

                    List<FiskalizacijaSI.TaxesPerSellerType> listaPorez = new List<FiskalizacijaSI.TaxesPerSellerType>();
                    listaPorez.Add(porez);

                    racun.TaxesPerSeller = listaPorez;
                }

                // For a company outside the VAT system, whatever TaxesPerSeller was built above is
                // replaced by an empty list. Example: a NEOPOREZIVO base of 20 is first placed in
                // a TaxesPerSellerType and then discarded here.
                if (!PodaciOTvrtci.objektUSustavuPDVa)
                {
                    List<FiskalizacijaSI.TaxesPerSellerType> listaPorez = new List<FiskalizacijaSI.TaxesPerSellerType>();
                    racun.TaxesPerSeller = listaPorez;
                }

                FiskalizacijaSI.CentralniInformacijskiSustav cis = new FiskalizacijaSI.CentralniInformacijskiSustav();

                // The static timeout is reset just before the send, so a doubled value left by
                // PosljiPoslovniProstor does not apply here.
                FiskalizacijaSI.CentralniInformacijskiSustav.TIMEOUT = PodaciOTvrtci.FISKAL_TIMEOUT;
                XmlDocument doc = cis.PosljiRacun(racun, PodaciOTvrtci.FISKAL_CERT_PATH, PodaciOTvrtci.FISKAL_CERT_PASS, out errorString, out dosaoDo, out resultString, out soapGreska);
                Konstante.loggerFiskal.Debug(resultString);
                Konstante.loggerFiskal.Debug(doc.InnerXml);
                if (!string.IsNullOrEmpty(cis.greske)) Konstante.loggerAlmeNix.Error("PosljiRacunUg greske=" + cis.greske);
                if (!string.IsNullOrEmpty(soapGreska)) Konstante.loggerAlmeNix.Error("PosljiRacunUg soapGreska=" + soapGreska);
                Konstante.loggerAlmeNix.Debug("PosljiRacunUg dosaoDo=" + dosaoDo);

                if (!string.IsNullOrEmpty(errorString))
                {
                    Konstante.loggerAlmeNix.Error("PosljiRacunUgError:" + errorString);
                }

                string resultStr = doc.InnerXml;
                // Failure is the substring "Error" anywhere in the reply, and greska stays empty
                // on this path.
                if (resultStr.Contains("Error"))
                {
                    XmlNode error = doc.GetElementsByTagName("fu:ErrorCode")[0];
                    Konstante.loggerAlmeNix.Error("PosljiRacunUg errorCode=" + error.InnerText);
                    error = doc.GetElementsByTagName("fu:ErrorMessage")[0];
                    Konstante.loggerAlmeNix.Error("PosljiRacunUg ErrorMessage=" + error.InnerText);

                    return false;
                }

                Konstante.loggerAlmeNix.Debug("PosljiRacunUg doc=" + doc.InnerXml);

                if (doc != null)
                {
				 	// The JIR is read from the reply, and the fiscalisation time is the local
				 	// clock.
				 	JIR = FiskalizacijaSI.Utils.XmlDokumenti.DohvatiJir(doc);
                    datumFiskalizacije = DateTime.Now;
                    return true;
                }
                else
                {
                    Konstante.loggerAlmeNix.Debug("PosljiRacunUg doc is null!");
                    return false;
                }               
            }
            catch (Exception e)
            {
                // The gathered diagnostics are logged and false is returned, leaving greska empty.
                if (!string.IsNullOrEmpty(soapGreska)) Konstante.loggerAlmeNix.Error("PosaljiPoslovniProstor soapGreska=" + soapGreska);
                Konstante.loggerAlmeNix.Debug("PosljiRacunUg dosaoDo=" + dosaoDo);

                if (!string.IsNullOrEmpty(errorString))
                {
                    Konstante.loggerAlmeNix.Error("PosljiRacunUgError:" + errorString);
                }

                Konstante.loggerAlmeNix.Error("PosljiRacunUg", e);

                return false;
            }
        }

        /// <summary>
        /// Builds the numeric QR payload: the hex ZOI as a 39-digit decimal, the company tax
        /// number, the issue time as yyMMddHHmmss and one check digit. With an 8-character tax
        /// number the result has 60 characters.
        /// </summary>
        public static string IzracunajQRKod(string ZOI, DateTime datumIspisa)
        {
            string returnString = "";
            // An empty or null ZOI gives an empty string and a debug log entry instead of an
            // exception.
            if (string.IsNullOrEmpty(ZOI))
	        {
                Konstante.loggerAlmeNix.Debug("IzracunajQRKod ZOI = " + ZOI);
                return returnString; 
	        }

            // HexToDecimal turns the hex ZOI into a decimal digit string, and left-padding with
            // zeros fixes the width at 39. Example: "255" becomes 36 zeros followed by 255. A
            // longer value is kept as it is, which makes the payload longer.
            string ZOIdecimalna = Utils.HexToDecimal(ZOI);
	        while (ZOIdecimalna.Length < 39)
	        {
                ZOIdecimalna = "0" + ZOIdecimalna;
	        }
	        // A two-digit year and a 24-hour clock give exactly 12 digits.
	        string datum = datumIspisa.ToString("yyMMddHHmmss");
	        returnString = ZOIdecimalna + PodaciOTvrtci.FISKAL_OIB + datum;

	        // Subtracting 48, the character code of '0', turns each digit character into its
	        // value, and the check digit is the sum modulo 10. Example: digits that add up to 137
	        // give check digit 7.
	        long checksum = returnString.Sum(c => (int)c - 48);
	        long checkDigit = checksum % 10;

            return returnString + checkDigit;
        }

        /// <summary>
        /// Registers or closes a business premise. It checks the certificate settings and an
        /// 8-character tax number, then builds a BusinessPremiseType with a software supplier,
        /// either a real-estate description or an OtherPremiseType value, a closing tag and notes.
        /// It returns true unless the reply text contains "Error". Failures are only logged, since
        /// there is no out value for the user.
        /// </summary>
        public static bool PosljiPoslovniProstor(string OIB, string oznakaPoslovnogProstora, string Ulica, string KucniBroj, string KucniBrojDodatak, string brojPoste, string Naselje, string Opcina, string radnoVrijeme, DateTime datumPrimjene, string ostaliTipoviPoslovnogProstora, bool oznakaZatvaranjaPoslovnogProstora, string katastarskaOpcina, string brojZgrade, string brojDijelaZgrade, string vrstaPokrentogPoslovnogProstora)
        {
            string errorString = "";
            string resultString = "";
            string innerXML = "";
            string soapGreska = "";
            try
            {
                if (string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_CERT_PASS) || string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_CERT_PATH))
                {
                    Konstante.loggerAlmeNix.Error("PodaciOTvrtci.FISKAL_CERT_PASS: " + (string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_CERT_PASS) ? "" : "***") + " PodaciOTvrtci.FISKAL_CERT_PATH: " + PodaciOTvrtci.FISKAL_CERT_PATH);
                    return false;
                }
                // The tax number here is the OIB argument, not PodaciOTvrtci.FISKAL_OIB, and no
                // no-certificate shortcut applies to premise registration.
                if (string.IsNullOrEmpty(OIB) || OIB.Length != 8)
                {
                    Konstante.loggerAlmeNix.Error("Davčna številka: " + OIB);
                    return false;
                }

                FiskalizacijaSI.CentralniInformacijskiSustav cis = new FiskalizacijaSI.CentralniInformacijskiSustav();
                FiskalizacijaSI.BusinessPremiseType bp = new FiskalizacijaSI.BusinessPremiseType();

                bp.TaxNumber = OIB;
                bp.BusinessPremiseID = oznakaPoslovnogProstora;
                // The validity date is sent without time.
                bp.ValidityDate = FiskalizacijaSI.Utils.Razno.FormatirajDatum(datumPrimjene);
                FiskalizacijaSI.SoftwareSupplierType sbjekt = new FiskalizacijaSI.SoftwareSupplierType();

                double porced = 0;
                // The supplier value is sent as a tax number only when it is numeric and exactly 8
                // characters long. For example, "12345678" goes as TaxNumber, while "1234567" or a
                // name goes as NameForeign. The value itself is sent unchanged in both cases.
                if (Utils.isNumeric(PodaciOTvrtci.FISKAL_SUPPLIER_SI, out porced) && PodaciOTvrtci.FISKAL_SUPPLIER_SI.Length == 8)
                {
                    Konstante.loggerFiskal.Debug("PosljiPoslovniProstor(): FISKAL_SUPPLIER_SI is numeric: " + PodaciOTvrtci.FISKAL_SUPPLIER_SI + " ... seting to TaxNumber");
                    sbjekt.ItemElementName = FiskalizacijaSI.ItemChoiceType.TaxNumber;
                }
                else
                {
                    Konstante.loggerFiskal.Debug("PosljiPoslovniProstor(): FISKAL_SUPPLIER_SI is NOT numeric: " + PodaciOTvrtci.FISKAL_SUPPLIER_SI + " ... seting to NameForeign");
                    sbjekt.ItemElementName = FiskalizacijaSI.ItemChoiceType.NameForeign;
                }
                
                sbjekt.Item = PodaciOTvrtci.FISKAL_SUPPLIER_SI;
                // One supplier entry is added for each call.
                bp.SoftwareSupplier.Add(sbjekt);

                // An empty ostaliTipoviPoslovnogProstora selects a fixed premise described by
                // address and cadastral data. Any non-empty value ignores those arguments and uses
                // vrstaPokrentogPoslovnogProstora instead.
                if (string.IsNullOrEmpty(ostaliTipoviPoslovnogProstora))
                {
                    FiskalizacijaSI.RealEstateBPType klasicanBP = new FiskalizacijaSI.RealEstateBPType();
                    // Opcina fills City and Naselje fills Community, which crosses over from the
                    // parameter order.
                    klasicanBP.Address.Street = Ulica;
                    klasicanBP.Address.City = Opcina;
                    klasicanBP.Address.Community = Naselje;
                    klasicanBP.Address.HouseNumber = KucniBroj;
                    klasicanBP.Address.HouseNumberAdditional = KucniBrojDodatak;
                    klasicanBP.Address.PostalCode = brojPoste;
                    klasicanBP.PropertyID.CadastralNumber = katastarskaOpcina;
                    klasicanBP.PropertyID.BuildingNumber = brojZgrade;
                    klasicanBP.PropertyID.BuildingSectionNumber = brojDijelaZgrade;

                    bp.BPIdentifier.Item = klasicanBP;
                }
                else
                {
                    // Only "A", "B" or "C" set the item; any other value leaves BPIdentifier.Item
                    // untouched.
                    if (vrstaPokrentogPoslovnogProstora == "A")
                    bp.BPIdentifier.Item = FiskalizacijaSI.OtherPremiseType.A;

                    if (vrstaPokrentogPoslovnogProstora == "B")
                    bp.BPIdentifier.Item = FiskalizacijaSI.OtherPremiseType.B;

                    if (vrstaPokrentogPoslovnogProstora == "C")
                    bp.BPIdentifier.Item = FiskalizacijaSI.OtherPremiseType.C;
                }

                // The closing tag is always set, so every registration says whether the premise is
                // being closed.
                if (oznakaZatvaranjaPoslovnogProstora)
                {
                    bp.ClosingTag = FiskalizacijaSI.ClosingTagType.B;
                }
                else
                {
                    bp.ClosingTag = FiskalizacijaSI.ClosingTagType.O;
                }
                // The radnoVrijeme argument travels in SpecialNotes.
                bp.SpecialNotes = radnoVrijeme;

                string dosaoDo;
                // This send uses whatever static TIMEOUT is current at this moment.
                XmlDocument doc = cis.PosljiPoslovniProstor(bp, PodaciOTvrtci.FISKAL_CERT_PATH, PodaciOTvrtci.FISKAL_CERT_PASS, out errorString, out dosaoDo, out resultString, out soapGreska);
                Konstante.loggerFiskal.Debug(resultString);
                // The doubled value is set after the request, so it governs later calls until an
                // invoice sender sets its own value again.
                FiskalizacijaSI.CentralniInformacijskiSustav.TIMEOUT = PodaciOTvrtci.FISKAL_TIMEOUT*2;
                if (!string.IsNullOrEmpty(cis.greske)) Konstante.loggerAlmeNix.Error("PosljiPoslovniProstor napaka=" + cis.greske);
                if (!string.IsNullOrEmpty(soapGreska)) Konstante.loggerAlmeNix.Error("PosljiPoslovniProstor soapNapak=" + soapGreska);

                innerXML = doc.InnerXml;
                // dosaoDo and the full reply are logged at error level on every completed call,
                // success included.
                Konstante.loggerAlmeNix.Error("PosljiPoslovniProstor priselDo=" + dosaoDo);
                if (!string.IsNullOrEmpty(errorString))
                {
                    Konstante.loggerAlmeNix.Error("PosljiPoslovniProstor:" + errorString);
                }

                Konstante.loggerAlmeNix.Error("PosljiPoslovniProstor doc=" + innerXML);

                // As with invoices, "Error" anywhere in the reply text fails the call, and the
                // first code and message are logged.
                if (innerXML.Contains("Error"))
                {
                    XmlNode error = doc.GetElementsByTagName("fu:ErrorCode")[0];
                    Konstante.loggerAlmeNix.Error("PosljiPoslovniProstor errorCode=" + error.InnerText);
                    error = doc.GetElementsByTagName("fu:ErrorMessage")[0];
                    Konstante.loggerAlmeNix.Error("PosljiPoslovniProstor ErrorMessage=" + error.InnerText);

                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                // The catch logs the diagnostics and the reply text read so far, then returns
                // false.
                if (!string.IsNullOrEmpty(soapGreska)) Konstante.loggerAlmeNix.Error("PosljiPoslovniProstor soapNapak=" + soapGreska);
                if (!string.IsNullOrEmpty(errorString))
                {
                    Konstante.loggerAlmeNix.Error("PosljiPoslovniProstor:" + errorString);
                }

                Konstante.loggerAlmeNix.Error("PosljiPoslovniProstor", e);
                Konstante.loggerAlmeNix.Debug("PosljiPoslovniProstor:innerXML=" + innerXML);

                return false;
            }
        }
    }
}
