/*
 * Builds fiscalisation requests from invoice data, signs them with the certificate whose path and
 * password come from the static settings in PodaciOTvrtci, sends them through
 * CentralniInformacijskiSustav and reports the outcome through a bool and out parameters. The
 * invoice senders share one order of steps: validate certificate settings and labels, reuse or
 * compute the ZKI, fill a RacunType with taxes, fees and payment types, send it, then derive the
 * error text and the JIR or answer from the response. Slovenian invoices go to FiskalizacijaSLO
 * before any of this. The static CentralniInformacijskiSustav.TIMEOUT is set before each invoice
 * or accompanying-document send, so it is shared by every instance. Smaller helpers compute a QR
 * link, decide whether a QR code is needed and format invoice numbers and payment names for
 * printing.
 */
using Common;
using FiskalizacijaHR;
using FiskalizacijaHR.Schema;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace AlmeNix.Fiskalizacija
{
    using Utils = FiskalizacijaHR.Utils;
    /// <summary>
    /// Holds only static members, so every caller shares the settings read from PodaciOTvrtci and
    /// the mutable fiskalMessage text.
    /// </summary>
    public class FiskalizacijaHRV
    {
        /// <summary>
        /// Appended to every validation and ZKI error text in the send methods; it starts with a
        /// space so it reads as a separate sentence after the concatenated message, and it is a
        /// public static field, so changing it changes all later messages.
        /// </summary>
        public static string fiskalMessage = " Fiskalizacija nije uspjela!";
        /// <summary>
        /// In no-certificate mode both the result and errorZKI are empty and no certificate is
        /// touched; otherwise the work is passed to Utils.ZKI.izracunajZKI with the certificate
        /// path and password from settings, and a caller must treat a non-empty errorZKI as
        /// failure.
        /// </summary>
        public static string generirajZKI(string  oib, DateTime datumVrijeme, string redniBroj, string oPP, string ONU, string iznos, out string errorZKI)
        {
            // Because errorZKI is empty here too, a caller cannot tell from the error alone that
            // no ZKI was computed; it has to check the returned string.
            if (PodaciOTvrtci.FISKALIZACIJA_BEZ_CERTIFIKATA)
            {
                errorZKI = "";
                return "";
            }
            else
                return Utils.ZKI.izracunajZKI(oib, datumVrijeme, redniBroj, oPP, ONU, iznos, PodaciOTvrtci.FISKAL_CERT_PATH, PodaciOTvrtci.FISKAL_CERT_PASS, out errorZKI);
        }

        /// <summary>
        /// Returns false whenever fiscalisation is off; with it on, every payment method except
        /// VIRMAN needs a QR code, and VIRMAN needs one only when the settings function accepts
        /// this invoice date and pravnaOsoba value.
        /// </summary>
        public static bool QRobavezan(string nacinPlacanja, DateTime datumRacuna, bool pravnaOsoba)
        {
            if (PodaciOTvrtci.FISKALIZACIJA)
            {
                if (nacinPlacanja != Konstante.nacinaPlacanjaVIRMAN)
                {
                    return true;
                }
                else if (PodaciOTvrtci.FISKAL_FISKALIZIRAJ_VIRMANSKE(datumRacuna, pravnaOsoba))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
                return false;
        }

        /// <summary>
        /// Produces the text to encode in the QR code from the ZKI, the print time and the total;
        /// the three values become the query parameters zki, datv and izn, in that order.
        /// </summary>
        public static string IzracunajQRKod(string zKI, DateTime datumIspisa, decimal iznosRacuna)
        {
            string QRkod = "";
            // Null and empty are treated alike; the user is warned to stop issuing invoices, yet
            // the method still returns normally with an empty string, so callers must handle an
            // empty QR text.
            if (string.IsNullOrEmpty(zKI))
            {
                Konstante.loggerAlmeNix.Debug("IzracunajQRKod ZKI = " + zKI);
                Konstante.porukaUpozorenja("ZKI nije izračunan. Molimo nazovite servisera i ne izdavajte račune!");
                return QRkod;
            }
            // The format gives a four-digit year, two-digit month and day, an underscore, then a
            // 24-hour hour and minute with no seconds.
            string datumIspisaString = datumIspisa.ToString("yyyyMMdd_HHmm");
            // Every comma in the two-decimal amount text is removed, so if
            // vratiStringSDvijeDecimale returned 12,50 the izn value would be 1250.
            return "https://porezna.gov.hr/rn?zki=" + zKI + "&datv=" + datumIspisaString + "&izn=" + Konstante.vratiStringSDvijeDecimale(iznosRacuna, false).Replace(",", "");
        }

        /// <summary>
        /// Sends an invoice built from ru and its material (rupm) and labour (rupr) lines. A
        /// non-null noviNacinPlacanja turns the request into a payment-method change message, and
        /// posaljiNapojnicu sends a tip message instead of the plain invoice. JIRiliOdgovor
        /// receives the JIR, the tip message code or the change answer, depending on which of these
        /// modes is used. datumFiskalizacije stays DateTime.MinValue unless a response document
        /// arrives.
        /// </summary>
        public static bool PosaljiRacun(Racun ru, RacunPostavkaMaterijal[] rupm, RacunPostavkaRad[] rupr, out string JIRiliOdgovor, out DateTime datumFiskalizacije, out string greska, string noviNacinPlacanja = null, bool posaljiNapojnicu = false)
        {
            // The Slovenian path is taken before any Croatian check, and noviNacinPlacanja and
            // posaljiNapojnicu are not passed on, so those options have no effect there.
            if (PodaciOTvrtci.jezikSlovenski)
            {
                return FiskalizacijaSLO.PosljiRacun(ru, rupm, rupr, out JIRiliOdgovor, out datumFiskalizacije, out greska);
            }
            else
              if (PodaciOTvrtci.FISKALIZACIJA_BEZ_CERTIFIKATA)
            {
                // No-certificate mode sends nothing and reports success with an empty JIR and the
                // current time, so callers see a fiscalised-looking result.
                greska = "";
                JIRiliOdgovor = "";
                datumFiskalizacije = DateTime.Now;
                return true;
            }
            else
            {
                // This start line is paired with the END lines written on the later exit paths of
                // change mode, which makes a change request easy to find in both logs.
                if (noviNacinPlacanja != null)
                {
                    Konstante.loggerAlmeNix.Debug("Promjena načina plaćanja računa");
                    Konstante.loggerFiskal.Debug("Promjena načina plaćanja računa");
                }
                string doSada = "";
                string napunjenoDoSada = "";
                JIRiliOdgovor = "";
                string fiskMessage = FiskalizacijaHRV.fiskalMessage;
                // MinValue stands for not fiscalised; only the success path replaces it with
                // DateTime.Now.
                datumFiskalizacije = DateTime.MinValue;
                greska = "";
                string soapGreska = "";
                Konstante.loggerAlmeNix.Debug("FiskalizacijaHRV.PosaljiRacun() enter");
                try
                {
                    // The checks run in a fixed order: certificate settings, certificate file,
                    // premises label, device label, then company OIB. The first failing one sets
                    // greska, with fiskMessage appended, and returns false, so only that one is
                    // reported.
                    if (string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_CERT_PASS) || string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_CERT_PATH))
                    {
                        greska = "Certifikat ili lozinka certifikata nisu podešeni!" + fiskMessage;
                        return false;
                    }
                    if (!File.Exists(PodaciOTvrtci.FISKAL_CERT_PATH))
                    {
                        greska = "Datoteka certifikata nije pronađena!" + fiskMessage;
                        return false;
                    }
                    if (string.IsNullOrEmpty(ru.oznakaPoslovnogProstora))
                    {
                        greska = "Oznaka poslovnog prostora  nije valjana!" + fiskMessage;
                        return false;
                    }
                    if (string.IsNullOrEmpty(ru.oznakaNaplatnogUredjaja))
                    {
                        greska = "Oznaka naplatnog uređaja   nije valjana!" + fiskMessage;
                        return false;
                    }
                    // Only the length is checked: any 11 characters pass, and 10 or 12 characters
                    // fail.
                    if (string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_OIB) || PodaciOTvrtci.FISKAL_OIB.Length != 11)
                    {
                        greska = "OIB poslovnog subjekta mora imati 11 znakova!" + fiskMessage;
                        return false;
                    }
                    // OznSlijed is P only for exactly "P"; any other value, including null or a
                    // lowercase "p", gives N.
                    RacunType racun = new RacunType()
                    {
                        Oib = PodaciOTvrtci.FISKAL_OIB,
                        USustPdv = PodaciOTvrtci.objektUSustavuPDVa,
                        DatVrijeme = Utils.Razno.FormatirajDatumVrijeme(ru.DatumIspisa),
                        OznSlijed = PodaciOTvrtci.FISKAL_OZNAKA_SLJEDNOSTI_RACUNA == "P" ? OznakaSlijednostiType.P : OznakaSlijednostiType.N
                    };
                    // The recipient OIB is added only to R1_2 invoices dated on or after
                    // Common.Constants.od2026, looked up from ru.StrankaID through
                    // StrankaManager.vratiFizicku.
                    if (ru.R1_2 && ru.datum >= Common.Constants.od2026)
                    {
                        StrankaManager strankaDao = new StrankaManager();
                        Stranka strankaFizicka = strankaDao.vratiFizicku(ru.StrankaID);
                        racun.OibPrimateljaRacuna = strankaFizicka.OIB;
                    }

                    try
                    {
                        // Any other non-empty ZKI is kept, so resending the same invoice reuses
                        // its stored protective code instead of computing a new one.
                        if (!string.IsNullOrEmpty(ru.ZKI))
                        {
                            if (ru.ZKI == Konstante.greskaZKI)
                            {
                                //proslo je fiskalizacija last call je vratila gresku u ZKI polju pa moramo to sad epravit
                                ru.ZKI = "";
                            }
                        }

                        string errorZKI = "";
                        if (string.IsNullOrEmpty(ru.ZKI))
                        {
                            // The result is written into ru.ZKI before errorZKI is checked, so ru
                            // keeps whatever izracunajZKI returned even when it failed; the total
                            // is formatted with dots and two decimals, the same amount later sent
                            // as IznosUkupno.
                            ru.ZKI = Utils.ZKI.izracunajZKI(PodaciOTvrtci.FISKAL_OIB, ru.DatumIspisa, ru.redniBroj.ToString(), ru.oznakaPoslovnogProstora, ru.oznakaNaplatnogUredjaja, Konstante.vratiStringSDvijeDecimaleSTockama(ru.Ukupno), PodaciOTvrtci.FISKAL_CERT_PATH, PodaciOTvrtci.FISKAL_CERT_PASS, out errorZKI);
                            // The detailed error text goes only to the log; greska gets the
                            // Konstante.greskaZKI marker plus fiskMessage.
                            if (!string.IsNullOrEmpty(errorZKI))
                            {
                                Konstante.loggerAlmeNix.Error(Konstante.GetTranslation("PosaljiRacunUgMakingZKIError") + errorZKI);
                                greska = Konstante.greskaZKI + fiskMessage;
                                return false;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception while computing the ZKI is caught here instead of by the
                        // outer catch, so the caller gets the greskaZKI text rather than false
                        // with an empty greska.
                        Konstante.loggerAlmeNix.Error(Konstante.GetTranslation("PosaljiRacunUgMakingZKIError"), ex);
                        greska = Konstante.greskaZKI + fiskMessage;
                        if (noviNacinPlacanja != null)
                        {
                            Konstante.loggerAlmeNix.Debug("Promjena načina plaćanja računa END");
                            Konstante.loggerFiskal.Debug("Promjena načina plaćanja računa END");
                        }
                        return false;
                    }
                    // Read after the ZKI step, so it holds either the reused or the newly computed
                    // code.
                    racun.ZastKod = ru.ZKI;
                    // The operator OIB is checked after the ZKI step, so on this failure ru.ZKI
                    // may already have been updated.
                    if (string.IsNullOrEmpty(ru.OIB_operatera) || ru.OIB_operatera.Length != 11)
                    {
                        greska = Konstante.GetTranslation("OperatorIDIsNotValid") + fiskMessage;
                        return false;
                    }
                    // The serial number, premises label and device label here are the same values
                    // used for the ZKI, and they must stay identical for the code to match the
                    // request.
                    BrojRacunaType brojRacuna = new BrojRacunaType()
                    {
                        BrOznRac = ru.redniBroj.ToString(),
                        OznPosPr = ru.oznakaPoslovnogProstora,
                        OznNapUr = ru.oznakaNaplatnogUredjaja
                    };
                    racun.BrRac = brojRacuna;

                    // Filled by the tax call below through its out parameter; it stays 0 when no
                    // packaging refund applies.
                    double povratnaNaknada = 0;

                    // Taxes are computed from the material and labour lines for ru.datum, and the
                    // packaging refund total comes back separately.
                    Porezi porezi = IspisUgostiteljstvo.vratiPorezeObicniRacuni(ru.datum, rupm, rupr, out povratnaNaknada);
                    List<Porez> porezi_u_listi = porezi.vratiPorezeUListi();

                    // Each Porez is routed by its naziv. VAT and released-VAT entries are used
                    // only when the company is in the VAT system, and names matching none of the
                    // four cases are dropped. The translated labels must match the names Porezi
                    // produces, or the entries are silently skipped.
                    for (int i = 0; i < porezi_u_listi.Count; i++)
                    {
                        Porez porez = porezi_u_listi[i];
                        if (porez.naziv == Konstante.GetTranslation("VAT_LABEL") && racun.USustPdv)
                        {
                            PorezType porezstavka = new PorezType()
                            {
                                Stopa = Konstante.vratiStringSDvijeDecimaleSTockama(porez.stopa),
                                Osnovica = Konstante.vratiStringSDvijeDecimaleSTockama(porez.osnovica),
                                Iznos = Konstante.vratiStringSDvijeDecimaleSTockama(porez.iznos)
                            };
                            racun.Pdv.Add(porezstavka);
                        }
                        else
                       if (porez.naziv == "PNP")
                        {
                            // PNP is matched by the literal "PNP", not by a translated label, so
                            // it does not depend on the user's language.
                            PorezType porezstavka = new PorezType()
                            {
                                Stopa = Konstante.vratiStringSDvijeDecimaleSTockama(porez.stopa),
                                Osnovica = Konstante.vratiStringSDvijeDecimaleSTockama(porez.osnovica),
                                Iznos = Konstante.vratiStringSDvijeDecimaleSTockama(porez.iznos)
                            };
                            racun.Pnp.Add(porezstavka);  
                        }
                       else
                        if (porez.naziv == Konstante.GetTranslation("VAT_LABEL_DEDUCTIBLE"))
                        {
                            // This is an assignment rather than an add, so if several entries
                            // carry this name only the last osnovica is kept.
                            racun.IznosNePodlOpor = Konstante.vratiStringSDvijeDecimaleSTockama(porez.osnovica);
                        }
                        else
                        if (porez.naziv == Konstante.GetTranslation("VAT_LABEL_VAT_RELEASED") && racun.USustPdv)
                        {
                            // As with the deductible amount, a later entry with the same name
                            // replaces the earlier one.
                            racun.IznosOslobPdv = Konstante.vratiStringSDvijeDecimaleSTockama(porez.osnovica);
                        }
                    }
                    // An exact comparison on a double: any non-zero refund, negative ones
                    // included, adds a single fee entry with a fixed name and the two-decimal
                    // amount.
                    if (povratnaNaknada != 0)
                    {
                        NaknadaType naknada = new NaknadaType()
                        {
                            NazivN = "Povratna naknada za ambalažu",
                            IznosN = Konstante.vratiStringSDvijeDecimaleSTockama(povratnaNaknada)
                        };
                        racun.Naknade.Add(naknada);
                    }

                    // The same ru.Ukupno value used for the ZKI, so the two stay consistent.
                    racun.IznosUkupno = Konstante.vratiStringSDvijeDecimaleSTockama(ru.Ukupno);

                    // The cash constant maps to G, any entry in the card list to K, CEKOVI to C,
                    // VIRMAN to T, and anything else, null included, to O. The same chain appears
                    // for the changed method and in upisiNapojnicu, and all three must be kept in
                    // step when a payment method is added.
                    if (ru.NacinPlacanja == Konstante.nacinaPlacanjaGotovina)
                    {
                        racun.NacinPlac = NacinPlacanjaType.G;
                    }
                    else if (Konstante.naciniPlacanjaKartice.Contains(ru.NacinPlacanja))
                    {
                        racun.NacinPlac = NacinPlacanjaType.K;
                    }
                    else if (ru.NacinPlacanja == Konstante.nacinaPlacanjaCEKOVI)
                    {
                        racun.NacinPlac = NacinPlacanjaType.C;
                    }
                    else if (ru.NacinPlacanja == Konstante.nacinaPlacanjaVIRMAN)
                    {
                        racun.NacinPlac = NacinPlacanjaType.T;
                    }
                    else
                    {
                        racun.NacinPlac = NacinPlacanjaType.O;
                    }

                    // Only change mode sets PromijenjeniNacinPlac; NacinPlac keeps the stored
                    // method, so the message carries both the old and the new one.
                    if (noviNacinPlacanja != null)
                    {
                        if (noviNacinPlacanja == Konstante.nacinaPlacanjaGotovina)
                        {
                            racun.PromijenjeniNacinPlac = NacinPlacanjaType.G;
                        }
                        else if (Konstante.naciniPlacanjaKartice.Contains(noviNacinPlacanja))
                        {
                            racun.PromijenjeniNacinPlac = NacinPlacanjaType.K;
                        }
                        else if (noviNacinPlacanja == Konstante.nacinaPlacanjaCEKOVI)
                        {
                            racun.PromijenjeniNacinPlac = NacinPlacanjaType.C;
                        }
                        else if (noviNacinPlacanja == Konstante.nacinaPlacanjaVIRMAN)
                        {
                            racun.PromijenjeniNacinPlac = NacinPlacanjaType.T;
                        }
                        else
                        {
                            racun.PromijenjeniNacinPlac = NacinPlacanjaType.O;
                        }
                    }

                    racun.OibOper = ru.OIB_operatera;
                    // NakDost is always sent, while ParagonBrRac is added only when NakDost is
                    // true and the paragon label is non-empty.
                    racun.NakDost = ru.oznakaNaknadeDostaveRacuna;
                    if (ru.oznakaNaknadeDostaveRacuna)
                    {
                        if (!string.IsNullOrEmpty(ru.oznakaParagonRacuna))
                            racun.ParagonBrRac = ru.oznakaParagonRacuna;
                    }

                    // When both are present, JIR_PD wins and ZKI_PD is not sent; when neither is
                    // present, no accompanying-document element is added.
                    if (!string.IsNullOrEmpty(ru.JIR_PD) || !string.IsNullOrEmpty(ru.ZKI_PD))
                    {
                        PrateciDokumentPDRacunType praceNa = new PrateciDokumentPDRacunType();
                        if (!string.IsNullOrEmpty(ru.JIR_PD))
                        {
                            praceNa.JirPD = ru.JIR_PD;
                        }
                        else
                        {
                            praceNa.ZastKodPD = ru.ZKI_PD;
                        }
                        racun.PrateciDokumentPDRacun = praceNa;
                    }

                    // A new client is created for each call with the application logger, but
                    // TIMEOUT is static, so the value set next applies to every client.
                    CentralniInformacijskiSustav cis = new CentralniInformacijskiSustav(Konstante.loggerAlmeNix);

                    CentralniInformacijskiSustav.TIMEOUT = PodaciOTvrtci.FISKAL_TIMEOUT;

                    Konstante.loggerAlmeNix.Debug("FiskalizacijaHRV.cis.PosaljiRacun() before " );

                    // doc is the parsed response and decides success; rawDoc is only logged.
                    XmlDocument doc;
                    string rawDoc;
                    // The tip path first adds a Napojnica to racun and then calls
                    // PosaljiNapojnica; the plain path calls PosaljiRacun. Both take the same out
                    // parameters, and their last argument is true only in change mode.
                    if (posaljiNapojnicu)
                    {
                        Konstante.loggerFiskal.Debug("PosaljiRacun  fiskalizacija napojnice");
                        Konstante.loggerAlmeNix.Debug("PosaljiRacun g fiskalizacija napojnice");

                        upisiNapojnicu(racun, ru);
                        doc = cis.PosaljiNapojnica(racun, PodaciOTvrtci.FISKAL_CERT_PATH, PodaciOTvrtci.FISKAL_CERT_PASS, out napunjenoDoSada, out doSada, out rawDoc, out soapGreska, noviNacinPlacanja != null);
                    }
                    else
                    {
                        doc = cis.PosaljiRacun(racun, PodaciOTvrtci.FISKAL_CERT_PATH, PodaciOTvrtci.FISKAL_CERT_PASS, out napunjenoDoSada, out doSada, out rawDoc, out soapGreska, noviNacinPlacanja != null);
                    }

                    // The raw exchange goes to the fiscal logger, separate from the application
                    // logger used for the status lines.
                    Konstante.loggerFiskal.Debug(rawDoc);

                    // The SOAP error has priority; the client's greske text is used only when the
                    // SOAP error is empty.
                    greska = soapGreska;

                    if (string.IsNullOrEmpty(greska) && !string.IsNullOrEmpty(cis.greske))
                    {
                        greska = cis.greske;
                    }
                    if (string.IsNullOrEmpty(greska) && !string.IsNullOrEmpty(napunjenoDoSada))
                    {
                        try
                        {
                            XmlDocument doc_ret= new XmlDocument();
                            doc_ret.LoadXml(napunjenoDoSada);
                            string errorDoc = Utils.XmlDokumenti.DohvatiGresku(doc_ret);
                            if (!string.IsNullOrEmpty(errorDoc))
                            {
                                greska = errorDoc;
                            }
                        }
                        catch (Exception ex)
                        {
                            Konstante.loggerAlmeNix.Debug("Parsing error:", ex);
                        }
                        greska = napunjenoDoSada;
                    }

                    // A null doc means no usable response; the method goes on logging and ends in
                    // the false return below.
                    if (doc == null)
                    {
                        Konstante.loggerFiskal.Error("PosaljiRacun doc.InnerXml IS NULL");
                        Konstante.loggerAlmeNix.Error("PosaljiRacun doc.InnerXml IS NULL");
                    }
                    else
                    {
                        Konstante.loggerFiskal.Debug(doc.InnerXml);
                    }

                    // These lines only log; they do not change greska or the result.
                    if (!string.IsNullOrEmpty(cis.greske)) Konstante.loggerAlmeNix.Error("PosaljiRacun greske=" + cis.greske);
                    if (!string.IsNullOrEmpty(soapGreska)) Konstante.loggerAlmeNix.Error("PosaljiRacun soapGreska=" + soapGreska);
                    Konstante.loggerAlmeNix.Debug("PosaljiRacun dosaoDo=" + doSada);
                    if (!string.IsNullOrEmpty(napunjenoDoSada))
                    {
                        Konstante.loggerAlmeNix.Error("PosaljiRacunError:" + napunjenoDoSada);
                    }

                    // Success depends only on doc being non-null, so greska may still hold text
                    // from above while true is returned, and callers should read both.
                    if (doc != null)
                    {
                        if (noviNacinPlacanja != null)
                        {
                            string sifraPoruke;
                            string poruka;
                            // In change mode the answer text comes from the response and is logged
                            // together with the invoice number formatted by vratiBrojRacuna.
                            JIRiliOdgovor = Utils.XmlDokumenti.DohvatiPorukuUspjesnostiPromjeneNacinaPlacanja(doc, out sifraPoruke, out poruka);
                            Konstante.loggerAlmeNix.Debug("Promjena načina plaćanja: račun: " + vratiBrojRacuna(ru.redniBroj.ToString(), ru.oznakaPoslovnogProstora, ru.oznakaNaplatnogUredjaja, ru.Godina) + ", poruka=" + JIRiliOdgovor);
                            // Replace removes every occurrence of the marker, so an answer of
                            // P001:text becomes text.
                            JIRiliOdgovor = JIRiliOdgovor.Replace("P001:", "");
                            // An answer that is empty after the marker is removed counts as
                            // failure, and the SOAP error is put in JIRiliOdgovor so the caller
                            // has something to show.
                            if (string.IsNullOrEmpty(JIRiliOdgovor))
                            {
                                JIRiliOdgovor = soapGreska;
                                return false;
                            }
                        }
                        else
                        {
                            if (posaljiNapojnicu)
                            {
                                string sifraPoruke;
                                string poruka;
                                Konstante.loggerAlmeNix.Debug(Utils.XmlDokumenti.DohvatiPorukuUspjesnostiSlanjaNapojnica(doc, out sifraPoruke, out poruka));
                                // For a tip, the caller receives the message code; the full
                                // message text is only logged.
                                JIRiliOdgovor = sifraPoruke;
                            }
                            else
                            {
                                // For a plain invoice, JIRiliOdgovor receives the JIR read from
                                // the response.
                                JIRiliOdgovor = Utils.XmlDokumenti.DohvatiJir(doc);

                            }
                        }
                        // Local time when the response arrived, not the invoice print time.
                        datumFiskalizacije = DateTime.Now;
                        if (noviNacinPlacanja != null)
                        {
                            Konstante.loggerAlmeNix.Debug("Promjena načina plaćanja računa END");
                            Konstante.loggerFiskal.Debug("Promjena načina plaćanja računa END");
                        }
                        return true;
                    }
                    // Reached only when doc is null; every earlier exit has already returned.
                    Konstante.loggerAlmeNix.Debug("PosaljiRacun doc is null!");

                    if (noviNacinPlacanja != null)
                    {
                        Konstante.loggerAlmeNix.Debug("Promjena načina plaćanja računa END");
                        Konstante.loggerFiskal.Debug("Promjena načina plaćanja računa END");
                        // JIRiliOdgovor is still empty here in change mode, so the SOAP error is
                        // copied in as the reason shown to the caller.
                        if (string.IsNullOrEmpty(JIRiliOdgovor))
                        {
                            JIRiliOdgovor = soapGreska;
                        }
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    // greska keeps whatever it held when the exception was thrown, often empty, so
                    // the caller may only see false while the details are in the log.
                    if (!string.IsNullOrEmpty(soapGreska)) Konstante.loggerAlmeNix.Error("PosaljiRacun soapGreska=" + soapGreska);
                    Konstante.loggerAlmeNix.Debug("PosaljiRacun dosaoDo=" + doSada);
                    if (!string.IsNullOrEmpty(napunjenoDoSada))
                    {
                        Konstante.loggerAlmeNix.Error("PosaljiRacunError:" + napunjenoDoSada);
                    }
                    Konstante.loggerAlmeNix.Error("PosaljiRacun", ex);
                    if (noviNacinPlacanja != null)
                    {
                        Konstante.loggerAlmeNix.Debug("Promjena načina plaćanja računa END");
                        Konstante.loggerFiskal.Debug("Promjena načina plaćanja računa END");
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Sends a hospitality invoice whose taxes come from the normative lines in rupn, with the
        /// same modes and out values as PosaljiRacun. There is no no-certificate shortcut here. The
        /// tax list is fitted to the invoice total minus the packaging refund, and the operator OIB
        /// error uses fixed text.
        /// </summary>
        public static bool PosaljiRacunUg(RacunUgostiteljstvo ru, RacunUgostPostavkaNormativ[] rupn, out string JIRiliOdgovor, out DateTime datumFiskalizacije, out string greska, string noviNacinPlacanja = null, bool posaljiNapojnicu = false)
        {
            // Logged before the language branch, so this line also appears for Slovenian invoices.
            if (noviNacinPlacanja != null)
            {
                Konstante.loggerAlmeNix.Debug("Promjena načina plaćanja računa");
                Konstante.loggerFiskal.Debug("Promjena načina plaćanja računa");
            }
            // As in PosaljiRacun, the change and tip options are not passed to the Slovenian
            // sender.
            if (PodaciOTvrtci.jezikSlovenski)
            {
                return FiskalizacijaSLO.PosljiRacunUg(ru, rupn, out JIRiliOdgovor, out datumFiskalizacije, out greska);
            }
            else
            {
                // Declared outside the try so that both the tax step and the later loop use the
                // same list.
                Porezi porezi;
                List<Porez> porezi_u_listi;

                string doSada = "";
                string napunjenoDoSada = "";
                JIRiliOdgovor = "";
                datumFiskalizacije = DateTime.MinValue;
                greska = "";
                string fiskMessage = fiskalMessage;
                string soapGreska = "";
                try
                {
                    // The same five checks in the same order as PosaljiRacun, each returning false
                    // with fiskMessage appended.
                    if (string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_CERT_PASS) || string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_CERT_PATH))
                    {
                        greska = "Certifikat ili lozinka certifikata nisu podešeni!" + fiskMessage;
                        return false;
                    }
                    if (!File.Exists(PodaciOTvrtci.FISKAL_CERT_PATH))
                    {
                        greska = "Datoteka certifikata nije pronađena!" + fiskMessage;
                        return false;
                    }
                    if (string.IsNullOrEmpty(ru.oznakaPoslovnogProstora))
                    {
                        greska = "Oznaka poslovnog prostora  nije valjana!" + fiskMessage;
                        return false;
                    }
                    if (string.IsNullOrEmpty(ru.oznakaNaplatnogUredjaja))
                    {
                        greska = "Oznaka naplatnog uređaja   nije valjana!" + fiskMessage;
                        return false;
                    }
                    if (string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_OIB) || PodaciOTvrtci.FISKAL_OIB.Length != 11)
                    {
                        greska = "OIB poslovnog subjekta mora imati 11 znakova!" + fiskMessage;
                        return false;
                    }
                    // OznSlijed follows the same rule as above: only the exact "P" gives P.
                    RacunType racun = new RacunType()
                    {
                        Oib = PodaciOTvrtci.FISKAL_OIB,
                        USustPdv = PodaciOTvrtci.objektUSustavuPDVa,
                        DatVrijeme = Utils.Razno.FormatirajDatumVrijeme(ru.DatumIspisa),
                        OznSlijed = PodaciOTvrtci.FISKAL_OZNAKA_SLJEDNOSTI_RACUNA == "P" ? OznakaSlijednostiType.P : OznakaSlijednostiType.N
                    };
                    // The recipient OIB rule matches PosaljiRacun: R1_2 invoices dated from
                    // Common.Constants.od2026 get the OIB of the party found for StrankaID.
                    if (ru.R1_2 && ru.datum >= Common.Constants.od2026)
                    {
                        StrankaManager strankaDao = new StrankaManager();
                        Stranka strankaFizicka = strankaDao.vratiFizicku(ru.StrankaID);
                        racun.OibPrimateljaRacuna = strankaFizicka.OIB;
                    }
                    try
                    {

                        // Only an error marker stored from an earlier run is cleared below; a
                        // valid stored ZKI is reused.
                        string errorZKI = "";
                        if (!string.IsNullOrEmpty(ru.ZKI))
                        {
                            if (ru.ZKI == Konstante.greskaZKI)
                            {
                                //proslo je fiskalizacija last call je vratila gresku u ZKI polju pa moramo to sad epravit
                                ru.ZKI = "";
                            }
                        }
                        if (string.IsNullOrEmpty(ru.ZKI))
                        {
                            // Uses the lowercase ukupno field of this invoice type, formatted with
                            // dots, the same amount later sent as IznosUkupno.
                            ru.ZKI = Utils.ZKI.izracunajZKI(PodaciOTvrtci.FISKAL_OIB, ru.DatumIspisa, ru.redniBroj.ToString(), ru.oznakaPoslovnogProstora, ru.oznakaNaplatnogUredjaja, Konstante.vratiStringSDvijeDecimaleSTockama(ru.ukupno), PodaciOTvrtci.FISKAL_CERT_PATH, PodaciOTvrtci.FISKAL_CERT_PASS, out errorZKI);
                            if (!string.IsNullOrEmpty(errorZKI))
                            {
                                Konstante.loggerAlmeNix.Error("PosaljiRacunUg izrada ZKI greška:" + errorZKI);
                                greska = Konstante.greskaZKI + fiskMessage;
                                return false;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Konstante.loggerAlmeNix.Error("PosaljiRacunUg izrada ZKI greška", ex);
                        greska = Konstante.greskaZKI + fiskMessage;
                        if (noviNacinPlacanja != null)
                        {
                            Konstante.loggerAlmeNix.Debug("Promjena načina plaćanja računa END");
                            Konstante.loggerFiskal.Debug("Promjena načina plaćanja računa END");
                        }
                        return false;
                    }
                    // Set after the ZKI step, so it holds the reused or the new code.
                    racun.ZastKod = ru.ZKI;
                    // On this path the change-mode END lines are logged before returning, so every
                    // change request started above is closed in the log.
                    if (string.IsNullOrEmpty(ru.OIB_operatera) || ru.OIB_operatera.Length != 11)
                    {
                        greska = "OIB operatera nije valjan!" + fiskMessage;
                        if (noviNacinPlacanja != null)
                        {
                            Konstante.loggerAlmeNix.Debug("Promjena načina plaćanja računa END");
                            Konstante.loggerFiskal.Debug("Promjena načina plaćanja računa END");
                        }
                        return false;
                    }
                    BrojRacunaType brojRacuna = new BrojRacunaType()
                    {
                        BrOznRac = ru.redniBroj.ToString(),
                        OznPosPr = ru.oznakaPoslovnogProstora,
                        OznNapUr = ru.oznakaNaplatnogUredjaja
                    };
                    racun.BrRac = brojRacuna;

                    double povratnaNaknada = 0;

                    // Taxes are computed only from the normative lines, and the packaging refund
                    // comes back separately.
                    porezi = IspisUgostiteljstvo.vratiPoreze(rupn, out povratnaNaknada);
                    decimal razlika;
                    // The target passed in is the total minus the refund, rounded by
                    // Konstante.zaokruzi; for example, ukupno 20.00 with a refund of 0.50 passes
                    // 19.50. razlika is filled by the same call.
                    porezi_u_listi = porezi.vratiPorezeUListi(Konstante.zaokruzi((decimal)ru.ukupno - (decimal)povratnaNaknada), out razlika);

                    // The routing is the same as in PosaljiRacun: VAT and released VAT only inside
                    // the VAT system, PNP by its literal name, and the deductible amount always.
                    for (int i = 0; i < porezi_u_listi.Count; i++)
                    {
                        Porez porez = porezi_u_listi[i];
                        if (porez.naziv == Konstante.GetTranslation("VAT_LABEL") && racun.USustPdv)
                        {
                            PorezType porezstavka = new PorezType()
                            {
                                Stopa = Konstante.vratiStringSDvijeDecimaleSTockama(porez.stopa),
                                Osnovica = Konstante.vratiStringSDvijeDecimaleSTockama(porez.osnovica),
                                Iznos = Konstante.vratiStringSDvijeDecimaleSTockama(porez.iznos)
                            };
                            racun.Pdv.Add(porezstavka);
                        }
                        else
                       if (porez.naziv == "PNP")
                        {
                            PorezType porezstavka = new PorezType()
                            {
                                Stopa = Konstante.vratiStringSDvijeDecimaleSTockama(porez.stopa),
                                Osnovica = Konstante.vratiStringSDvijeDecimaleSTockama(porez.osnovica),
                                Iznos = Konstante.vratiStringSDvijeDecimaleSTockama(porez.iznos)
                            };
                            racun.Pnp.Add(porezstavka);
                        }
                       else
                        if (porez.naziv == Konstante.GetTranslation("VAT_LABEL_DEDUCTIBLE"))
                        {
                            racun.IznosNePodlOpor = Konstante.vratiStringSDvijeDecimaleSTockama(porez.osnovica);
                        }
                        else
                        if (porez.naziv == Konstante.GetTranslation("VAT_LABEL_VAT_RELEASED") && racun.USustPdv)
                        {
                            racun.IznosOslobPdv = Konstante.vratiStringSDvijeDecimaleSTockama(porez.osnovica);
                        }
                    }
                    // Any non-zero refund adds the same fixed-name fee entry as in PosaljiRacun.
                    if (povratnaNaknada != 0)
                    {
                        NaknadaType naknada = new NaknadaType()
                        {
                            NazivN = "Povratna naknada za ambalažu",
                            IznosN = Konstante.vratiStringSDvijeDecimaleSTockama(povratnaNaknada)
                        };
                        racun.Naknade.Add(naknada);
                    }

                    // The same ukupno value the ZKI was computed from.
                    racun.IznosUkupno = Konstante.vratiStringSDvijeDecimaleSTockama(ru.ukupno);

                    // Same mapping as in PosaljiRacun: cash to G, cards to K, CEKOVI to C, VIRMAN
                    // to T, anything else to O.
                    if (ru.NacinPlacanja == Konstante.nacinaPlacanjaGotovina)
                    {
                        racun.NacinPlac = NacinPlacanjaType.G;
                    }
                    else if (Konstante.naciniPlacanjaKartice.Contains(ru.NacinPlacanja))
                    {
                        racun.NacinPlac = NacinPlacanjaType.K;
                    }
                    else if (ru.NacinPlacanja == Konstante.nacinaPlacanjaCEKOVI)
                    {
                        racun.NacinPlac = NacinPlacanjaType.C;
                    }
                    else if (ru.NacinPlacanja == Konstante.nacinaPlacanjaVIRMAN)
                    {
                        racun.NacinPlac = NacinPlacanjaType.T;
                    }
                    else
                    {
                        racun.NacinPlac = NacinPlacanjaType.O;
                    }

                    // Set only in change mode, so the request carries both the stored and the new
                    // payment method.
                    if (noviNacinPlacanja != null)
                    {
                        if (noviNacinPlacanja == Konstante.nacinaPlacanjaGotovina)
                        {
                            racun.PromijenjeniNacinPlac = NacinPlacanjaType.G;
                        }
                        else if (Konstante.naciniPlacanjaKartice.Contains(noviNacinPlacanja))
                        {
                            racun.PromijenjeniNacinPlac = NacinPlacanjaType.K;
                        }
                        else if (noviNacinPlacanja == Konstante.nacinaPlacanjaCEKOVI)
                        {
                            racun.PromijenjeniNacinPlac = NacinPlacanjaType.C;
                        }
                        else if (noviNacinPlacanja == Konstante.nacinaPlacanjaVIRMAN)
                        {
                            racun.PromijenjeniNacinPlac = NacinPlacanjaType.T;
                        }
                        else
                        {
                            racun.PromijenjeniNacinPlac = NacinPlacanjaType.O;
                        }
                    }
                    racun.OibOper = ru.OIB_operatera;
                    racun.NakDost = ru.oznakaNaknadeDostaveRacuna;
                    if (ru.oznakaNaknadeDostaveRacuna)
                    {
                        if (!string.IsNullOrEmpty(ru.oznakaParagonRacuna))
                            racun.ParagonBrRac = ru.oznakaParagonRacuna;
                    }

                    // JIR_PD takes precedence over ZKI_PD, exactly as in PosaljiRacun.
                    if (!string.IsNullOrEmpty(ru.JIR_PD) || !string.IsNullOrEmpty(ru.ZKI_PD))
                    {
                        PrateciDokumentPDRacunType praceNa = new PrateciDokumentPDRacunType();
                        if (!string.IsNullOrEmpty(ru.JIR_PD))
                        {
                            praceNa.JirPD = ru.JIR_PD;
                        }
                        else
                        {
                            praceNa.ZastKodPD = ru.ZKI_PD;
                        }
                        racun.PrateciDokumentPDRacun = praceNa;
                    }


                    // A new client with the application logger; the static TIMEOUT set next
                    // applies to all clients.
                    CentralniInformacijskiSustav cis = new CentralniInformacijskiSustav(Konstante.loggerAlmeNix);

                    CentralniInformacijskiSustav.TIMEOUT = PodaciOTvrtci.FISKAL_TIMEOUT;



                    XmlDocument doc;
                    string rawDoc;
                    // The same split as PosaljiRacun: the tip element is added only on the tip
                    // path, and the last argument marks change mode.
                    if (posaljiNapojnicu)
                    {
                        Konstante.loggerFiskal.Debug("PosaljiRacunUg fiskalizacija napojnice");
                        Konstante.loggerAlmeNix.Debug("PosaljiRacunUg fiskalizacija napojnice");
                        upisiNapojnicu(racun, ru);
                        doc = cis.PosaljiNapojnica(racun, PodaciOTvrtci.FISKAL_CERT_PATH, PodaciOTvrtci.FISKAL_CERT_PASS, out napunjenoDoSada, out doSada, out rawDoc, out soapGreska, noviNacinPlacanja != null);
                    }
                    else
                    {
                        doc = cis.PosaljiRacun(racun, PodaciOTvrtci.FISKAL_CERT_PATH, PodaciOTvrtci.FISKAL_CERT_PASS, out napunjenoDoSada, out doSada, out rawDoc, out soapGreska, noviNacinPlacanja != null);
                    }
                    Konstante.loggerFiskal.Debug(rawDoc);


                    // A null doc is only logged here; the false result comes after the error text
                    // is derived.
                    if (doc == null)
                    {
                        Konstante.loggerFiskal.Error("PosaljiRacunUg doc.InnerXml IS NULL");
                        Konstante.loggerAlmeNix.Error("PosaljiRacunUg doc.InnerXml IS NULL");
                    }
                    else
                    {
                        Konstante.loggerFiskal.Debug(doc.InnerXml);
                    }

                    if (!string.IsNullOrEmpty(cis.greske))
                    {
                        Konstante.loggerAlmeNix.Error("PosaljiRacunUg greske=" + cis.greske);
                    }
                    if (!string.IsNullOrEmpty(cis.greske)) Konstante.loggerFiskal.Error("PosaljiRacunUg greske=" + cis.greske);
                    if (!string.IsNullOrEmpty(soapGreska)) Konstante.loggerAlmeNix.Error("PosaljiRacunUg soapGreska=" + soapGreska);
                    Konstante.loggerAlmeNix.Debug("PosaljiRacunUg dosaoDo=" + doSada);
                    if (!string.IsNullOrEmpty(napunjenoDoSada))
                    {
                        Konstante.loggerAlmeNix.Error("PosaljiRacunUgError:" + napunjenoDoSada);
                    }

                    // greska is derived after all logging, with the SOAP error first and the
                    // client's greske as the fallback.
                    greska = soapGreska;
                    if (string.IsNullOrEmpty(greska) && !string.IsNullOrEmpty(cis.greske))
                    {
                        greska = cis.greske;
                    }
                    if (string.IsNullOrEmpty(greska) && !string.IsNullOrEmpty(napunjenoDoSada))
                    {
                        try
                        {
                            XmlDocument doc_ret = new XmlDocument();
                            doc_ret.LoadXml(napunjenoDoSada);
                            string errorDoc = Utils.XmlDokumenti.DohvatiGresku(doc_ret);
                            if (!string.IsNullOrEmpty(errorDoc))
                            {
                                greska = errorDoc;
                            }
                        }
                        catch (Exception ex)
                        {
                            Konstante.loggerAlmeNix.Debug("Parsing error:", ex);
                        }
                        greska = napunjenoDoSada;
                    }
                    // As in PosaljiRacun, success depends only on doc being non-null.
                    if (doc != null)
                    {
                        if (noviNacinPlacanja != null)
                        {
                            string sifraPoruke;
                            string poruka;
                            // In change mode the answer text is read from the response and logged
                            // together with the formatted invoice number.
                            JIRiliOdgovor = Utils.XmlDokumenti.DohvatiPorukuUspjesnostiPromjeneNacinaPlacanja(doc, out sifraPoruke, out poruka);
                            Konstante.loggerAlmeNix.Debug("Promjena načina plaćanja: račun: " + vratiBrojRacuna(ru.redniBroj.ToString(), ru.oznakaPoslovnogProstora, ru.oznakaNaplatnogUredjaja, ru.Godina) + ", poruka=" + JIRiliOdgovor);
                            JIRiliOdgovor = JIRiliOdgovor.Replace("P001:", "");
                            // An answer that is empty once the marker is removed counts as
                            // failure, and the SOAP error becomes the text returned to the caller.
                            if (string.IsNullOrEmpty(JIRiliOdgovor))
                            {
                                JIRiliOdgovor = soapGreska;
                                return false;
                            }
                        }
                        else
                        {
                            if (posaljiNapojnicu)
                            {
                                string sifraPoruke;
                                string poruka;
                                Konstante.loggerAlmeNix.Debug(Utils.XmlDokumenti.DohvatiPorukuUspjesnostiSlanjaNapojnica(doc, out sifraPoruke, out poruka));
                                // For a tip, the caller gets the message code and the message text
                                // is only logged.
                                JIRiliOdgovor = sifraPoruke;
                            }
                            else
                            {
                                JIRiliOdgovor = Utils.XmlDokumenti.DohvatiJir(doc);
                            }
                        }
                        // Local time when the response arrived.
                        datumFiskalizacije = DateTime.Now;
                        if (noviNacinPlacanja != null)
                        {
                            Konstante.loggerAlmeNix.Debug("Promjena načina plaćanja računa END");
                            Konstante.loggerFiskal.Debug("Promjena načina plaćanja računa END");
                        }
                        return true;
                    }
                    // Reached only when no response document was returned.
                    Konstante.loggerAlmeNix.Debug("PosaljiRacunUg doc is null!");

                    if (noviNacinPlacanja != null)
                    {
                        Konstante.loggerAlmeNix.Debug("Promjena načina plaćanja računa END");
                        Konstante.loggerFiskal.Debug("Promjena načina plaćanja računa END");
                        if (string.IsNullOrEmpty(JIRiliOdgovor))
                        {
                            JIRiliOdgovor = soapGreska;
                        }
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    // The log label differs from the method name, but the logged values are this
                    // call's SOAP error, progress text and response.
                    if (!string.IsNullOrEmpty(soapGreska)) Konstante.loggerAlmeNix.Error("PosaljiPoslovniProstor soapGreska=" + soapGreska);
                    Konstante.loggerAlmeNix.Debug("PosaljiRacunUg dosaoDo=" + doSada);
                    if (!string.IsNullOrEmpty(napunjenoDoSada))
                    {
                        Konstante.loggerAlmeNix.Error("PosaljiRacunUgError:" + napunjenoDoSada);
                    }
                    Konstante.loggerAlmeNix.Error("PosaljiRacunUg", ex);
                    if (noviNacinPlacanja != null)
                    {
                        Konstante.loggerAlmeNix.Debug("Promjena načina plaćanja računa END");
                        Konstante.loggerFiskal.Debug("Promjena načina plaćanja računa END");
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Replaces any existing Napojnica on racun with a new one holding the tip amount as
        /// two-decimal dotted text and the tip payment method. Both invoice senders pass their own
        /// invoice object here, so both types must be usable as FiskalRacun.
        /// </summary>
        public static void upisiNapojnicu(RacunType racun, FiskalRacun ru)
        {
            racun.Napojnica = new NapojnicaType();
            racun.Napojnica.iznosNapojnice = Konstante.vratiStringSDvijeDecimaleSTockama(ru.iznosNapojnice);

            // Same mapping as the invoice payment method: cash to G, cards to K, CEKOVI to C,
            // VIRMAN to T, anything else, null included, to O.
            if (ru.nacinPlacanjaNapojnice == Konstante.nacinaPlacanjaGotovina)
            {
                racun.Napojnica.nacinPlacanjaNapojnice = NacinPlacanjaNapojniceType.G;
            }
            else if (Konstante.naciniPlacanjaKartice.Contains(ru.nacinPlacanjaNapojnice))
            {
                racun.Napojnica.nacinPlacanjaNapojnice = NacinPlacanjaNapojniceType.K;
            }
            else if (ru.nacinPlacanjaNapojnice == Konstante.nacinaPlacanjaCEKOVI)
            {
                racun.Napojnica.nacinPlacanjaNapojnice = NacinPlacanjaNapojniceType.C;
            }
            else if (ru.nacinPlacanjaNapojnice == Konstante.nacinaPlacanjaVIRMAN)
            {
                racun.Napojnica.nacinPlacanjaNapojnice = NacinPlacanjaNapojniceType.T;
            }
            else
            {
                racun.Napojnica.nacinPlacanjaNapojnice = NacinPlacanjaNapojniceType.O;
            }

        }

        /// <summary>
        /// Sends an accompanying document built only from the parameters, with the same validation
        /// as the invoice senders. Its protective code comes back through ZKP and the returned JIR
        /// through JIR. greska is filled only by validation and the ZKI step; service errors go to
        /// the log.
        /// </summary>
        public static bool PosaljiPrateciDokument(DateTime datumIspisa, long redniBroj, string OPP, string ONU, double ukupno, bool naknadaDostava, out string JIR, out string ZKP, out DateTime datumFiskalizacije, out string greska)
        {
            string doSada = "";
            string napunjenoDoSada = "";
            // Both out values start empty, so a false result leaves them empty unless a code was
            // already computed.
            JIR = "";
            ZKP = "";
            datumFiskalizacije = DateTime.MinValue;
            greska = "";
            string soapGreska = "";
            Konstante.loggerAlmeNix.Debug("PosaljiPrateciDokument entering...");
            try
            {
                // Same check order as the invoice senders, using the static fiskalMessage
                // directly.
                if (string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_CERT_PASS) || string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_CERT_PATH))
                {
                    greska = "Certifikat ili lozinka certifikata nisu podešeni!" + fiskalMessage;
                    return false;
                }
                if (!File.Exists(PodaciOTvrtci.FISKAL_CERT_PATH))
                {
                    greska = "Datoteka certifikata nije pronađena!" + fiskalMessage;
                    return false;
                }
                if (string.IsNullOrEmpty(OPP))
                {
                    greska = "Oznaka poslovnog prostora  nije valjana!" + fiskalMessage;
                    return false;
                }
                if (string.IsNullOrEmpty(ONU))
                {
                    greska = "Oznaka naplatnog uređaja   nije valjana!" + fiskalMessage;
                    return false;
                }
                if (string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_OIB) || PodaciOTvrtci.FISKAL_OIB.Length != 11)
                {
                    greska = "OIB poslovnog subjekta mora imati 11 znakova!" + fiskalMessage;
                    return false;
                }

                // Only the OIB and formatted print time are set here; the code, number and amount
                // are added after the ZKI step.
                PrateciDokumentType prateciDokument = new PrateciDokumentType()
                {
                    Oib = PodaciOTvrtci.FISKAL_OIB,
                    DatVrijeme = Utils.Razno.FormatirajDatumVrijeme(datumIspisa)
                };

                try
                {
                    if (!string.IsNullOrEmpty(ZKP))
                    {
                        if (ZKP == Konstante.greskaZKI)
                        {
                            //prošlo je fiskalizacija last call je vratila gresku u ZKI polju pa moramo to sad epravit
                            ZKP = "";
                        }
                    }
                    string errorZKI = "";
                    if (string.IsNullOrEmpty(ZKP))
                    {
                        // ZKP was set to empty on entry, so the code is computed here from the
                        // parameters, with redniBroj converted to text and ukupno formatted with
                        // dots and two decimals.
                        ZKP = Utils.ZKI.izracunajZKI(PodaciOTvrtci.FISKAL_OIB, datumIspisa, redniBroj.ToString(), OPP, ONU, Konstante.vratiStringSDvijeDecimaleSTockama(ukupno), PodaciOTvrtci.FISKAL_CERT_PATH, PodaciOTvrtci.FISKAL_CERT_PASS, out errorZKI);
                        if (!string.IsNullOrEmpty(errorZKI))
                        {
                            Konstante.loggerAlmeNix.Error("PosaljiRacunUg izrada ZKI greška:" + errorZKI);
                            greska = Konstante.greskaZKI + fiskalMessage;
                            return false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Konstante.loggerAlmeNix.Error("PosaljiRacunUg izrada ZKI greška", ex);
                    greska = Konstante.greskaZKI + fiskalMessage;
                    return false;
                }
                // The same ZKP value is returned to the caller through the out parameter.
                prateciDokument.ZastKodPD = ZKP;
                // The serial number, premises label and device label match the ones used for the
                // code.
                BrPratecegDokumentaType brPratecegDokumenta = new BrPratecegDokumentaType()
                {
                    BrOznPD = redniBroj.ToString(),
                    OznPosPr = OPP,
                    OznNapUr = ONU
                };
                prateciDokument.BrPratecegDokumenta = brPratecegDokumenta;

                // The same ukupno value used for the code.
                prateciDokument.IznosUkupno = Konstante.vratiStringSDvijeDecimaleSTockama(ukupno);
                // Passed straight through from naknadaDostava.
                prateciDokument.NakDost = naknadaDostava;

                // TIMEOUT is static and is set before the send, as in the invoice senders.
                CentralniInformacijskiSustav cis = new CentralniInformacijskiSustav(Konstante.loggerAlmeNix);

                CentralniInformacijskiSustav.TIMEOUT = PodaciOTvrtci.FISKAL_TIMEOUT;
                // Post to server and get response document.
                string rawDoc;
                // This call has no change-mode flag, and its signature differs from the invoice
                // send.
                XmlDocument doc = cis.PosaljiPrateciDokument(prateciDokument, PodaciOTvrtci.FISKAL_CERT_PATH, PodaciOTvrtci.FISKAL_CERT_PASS, out napunjenoDoSada, out doSada, out rawDoc, out soapGreska);
                Konstante.loggerFiskal.Debug(rawDoc);
                if (doc == null)
                {
                    Konstante.loggerFiskal.Error("PosaljiPrateciDokument doc.InnerXml IS NULL");
                    Konstante.loggerAlmeNix.Error("PosaljiPrateciDokument doc.InnerXml IS NULL");
                }
                else
                {
                    Konstante.loggerFiskal.Debug(doc.InnerXml);
                }

                if (!string.IsNullOrEmpty(cis.greske)) Konstante.loggerAlmeNix.Error("PosaljiPrateciDokument greske=" + cis.greske);
                if (!string.IsNullOrEmpty(soapGreska)) Konstante.loggerAlmeNix.Error("PosaljiPrateciDokument soapGreska=" + soapGreska);
                Konstante.loggerAlmeNix.Debug("PosaljiPrateciDokument dosaoDo=" + doSada);
                if (!string.IsNullOrEmpty(napunjenoDoSada))
                {
                    Konstante.loggerAlmeNix.Error("PosaljiPrateciDokumentError:" + napunjenoDoSada);
                }

                // Success depends only on doc being non-null, and JIR is read from that document.
                if (doc != null)
                {
                    JIR = Utils.XmlDokumenti.DohvatiJir(doc);
                    datumFiskalizacije = DateTime.Now;
                    return true;
                }
                Konstante.loggerAlmeNix.Debug("PosaljiPrateciDokument doc is null!");

                // A null response ends in false with greska still empty; the reason is only in the
                // log.
                return false;
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(soapGreska)) Konstante.loggerAlmeNix.Error("PosaljiPrateciDokument soapGreska=" + soapGreska);
                Konstante.loggerAlmeNix.Debug("PosaljiPrateciDokument dosaoDo=" + doSada);
                if (!string.IsNullOrEmpty(napunjenoDoSada))
                {
                    Konstante.loggerAlmeNix.Error("PosaljiPrateciDokument:" + napunjenoDoSada);
                }
                Konstante.loggerAlmeNix.Error("PosaljiPrateciDokument", ex);
                return false;
            }
        }

        /// <summary>
        /// Registers or closes business premises and returns only a bool, with no error text. It
        /// returns false on missing certificate settings, on an OIB whose length is not 11, on a
        /// response containing Greske, or on any exception. The details of each failure are written
        /// only to the application log.
        /// </summary>
        public static bool PosaljiPoslovniProstor(string OIB, string oznakaPoslovnogProstora, string Ulica, string KucniBroj, string KucniBrojDodatak, string brojPoste, string Naselje, string Opcina, string radnoVrijeme, DateTime datumPrimjene, string ostaliTipoviPoslovnogProstora, bool oznakaZatvaranjaPoslovnogProstora)
        {
            string doSada = "";
            string napunjenoDoSada = "";
            string docInnerXml = "";
            string soapGreska = "";
            try
            {

                // Returns false with nothing logged, so the caller cannot tell this case from a
                // rejected request.
                if (string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_CERT_PASS) || string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_CERT_PATH))
                {
                    return false;
                }
                // Checks the OIB parameter, not the company OIB from settings.
                if (string.IsNullOrEmpty(OIB) || OIB.Length != 11)
                {
                    return false;
                }
                CentralniInformacijskiSustav cis = new CentralniInformacijskiSustav(Konstante.loggerAlmeNix);
                PoslovniProstorType poslovniProstor = new PoslovniProstorType();
                poslovniProstor.Oib = OIB;
                poslovniProstor.OznPoslProstora = oznakaPoslovnogProstora;
                // OznakaZatvaranja is set to Z only when closing; otherwise it is left unset.
                if (oznakaZatvaranjaPoslovnogProstora)
                {
                    poslovniProstor.OznakaZatvaranja = OznakaZatvaranjaType.Z;
                }
                AdresniPodatakType adresnipodatakType = new AdresniPodatakType();
                // An empty ostaliTipoviPoslovnogProstora sends the full street address; any
                // non-empty value is sent as the Item instead, and the address parameters are then
                // ignored.
                if (string.IsNullOrEmpty(ostaliTipoviPoslovnogProstora))
                {
                    AdresaType adresaType = new AdresaType();
                    adresaType.Ulica = Ulica;
                    adresaType.KucniBroj = KucniBroj;
                    adresaType.KucniBrojDodatak = KucniBrojDodatak;
                    adresaType.BrojPoste = brojPoste;
                    adresaType.Naselje = Naselje;
                    adresaType.Opcina = Opcina;
                    adresnipodatakType.Item = adresaType;
                }
                else
                {
                    adresnipodatakType.Item = ostaliTipoviPoslovnogProstora;
                }
                poslovniProstor.AdresniPodatak = adresnipodatakType;

                poslovniProstor.RadnoVrijeme = radnoVrijeme;
                // Only the date part is formatted, unlike the date and time sent on invoices.
                poslovniProstor.DatumPocetkaPrimjene = Utils.Razno.FormatirajDatum(datumPrimjene);
                // Comes from the FISKAL_SUPPLIER_HR setting, not from a parameter.
                poslovniProstor.SpecNamj = PodaciOTvrtci.FISKAL_SUPPLIER_HR;

                // Post to server and get response document.

                XmlDocument doc = cis.PosaljiPoslovniProstor(poslovniProstor, PodaciOTvrtci.FISKAL_CERT_PATH, PodaciOTvrtci.FISKAL_CERT_PASS, out napunjenoDoSada, out doSada, out soapGreska);
                CentralniInformacijskiSustav.TIMEOUT = PodaciOTvrtci.FISKAL_TIMEOUT * 2;

                if (!string.IsNullOrEmpty(cis.greske)) Konstante.loggerAlmeNix.Error("PosaljiPoslovniProstor greske=" + cis.greske);
                if (!string.IsNullOrEmpty(soapGreska)) Konstante.loggerAlmeNix.Error("PosaljiPoslovniProstor soapGreska=" + soapGreska);
                docInnerXml = doc.InnerXml;
                Konstante.loggerAlmeNix.Error("PosaljiPoslovniProstor dosaoDo=" + doSada);
                if (!string.IsNullOrEmpty(napunjenoDoSada))
                {
                    Konstante.loggerAlmeNix.Error("PosaljiPoslovniProstor:" + napunjenoDoSada);
                }
                Konstante.loggerAlmeNix.Error("PosaljiPoslovniProstor doc=" + docInnerXml);

                // A plain text search of the whole response XML, so Greske appearing anywhere,
                // element names included, means failure.
                if (docInnerXml.Contains("Greske"))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(soapGreska)) Konstante.loggerAlmeNix.Error("PosaljiPoslovniProstor soapGreska=" + soapGreska);
                if (!string.IsNullOrEmpty(napunjenoDoSada))
                {
                    Konstante.loggerAlmeNix.Error("PosaljiPoslovniProstor:" + napunjenoDoSada);
                }
                Konstante.loggerAlmeNix.Error("PosaljiPoslovniProstor", ex);
                Konstante.loggerAlmeNix.Debug("PosaljiPoslovniProstor:innerXML=" + docInnerXml);
                return false;
            }
        }

        /// <summary>
        /// Sends a fixed echo text to test the connection and can show the raw response XML to the
        /// user. It returns false on missing certificate settings, on a response containing Greske,
        /// or on an exception.
        /// </summary>
        public static bool PosaljiEcho(bool pokaziPorukuSaGreskama = true)
        {
            string napunjenoDoSada = "";
            string docInnerXml = "";
            string soapGreska = "";
            try
            {
                // Only the certificate settings are checked; no OIB or label is needed for an
                // echo.
                if (string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_CERT_PASS) || string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_CERT_PATH))
                {
                    return false;
                }
                CentralniInformacijskiSustav cis = new CentralniInformacijskiSustav(Konstante.loggerAlmeNix);

                // Only the progress out value is requested, so soapGreska stays empty here and its
                // logging below never fires.
                XmlDocument doc = cis.PosaljiEcho("Hello Fiskal", out napunjenoDoSada);
               
                // The raw response XML is shown in a large warning dialog before any error check,
                // so the user sees it whether or not it contains errors.
                if (pokaziPorukuSaGreskama)
                {
                    Konstante.porukaUpozorenjaVelika(doc.InnerXml, false, false, "", false);
                }

                if (!string.IsNullOrEmpty(cis.greske)) Konstante.loggerAlmeNix.Error("PosaljiEcho greske=" + cis.greske);
                if (!string.IsNullOrEmpty(soapGreska)) Konstante.loggerAlmeNix.Error("PosaljiEcho soapGreska=" + soapGreska);
                if (!string.IsNullOrEmpty(napunjenoDoSada))
                {
                    Konstante.loggerAlmeNix.Error("PosaljiEcho:" + napunjenoDoSada);
                }
                // The Greske text search decides failure, the same test used for business
                // premises.
                if (doc != null)
                {
                    docInnerXml = doc.InnerXml;
                    Konstante.loggerAlmeNix.Error("PosaljiEcho doc=" + docInnerXml);
                    if (docInnerXml.Contains("Greske"))
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(soapGreska)) Konstante.loggerAlmeNix.Error("PosaljiEcho soapGreska=" + soapGreska);
                if (!string.IsNullOrEmpty(napunjenoDoSada))
                {
                    Konstante.loggerAlmeNix.Error("PosaljiEcho:" + napunjenoDoSada);
                }
                Konstante.loggerAlmeNix.Error("PosaljiEcho", ex);
                Konstante.loggerAlmeNix.Debug("PosaljiEcho:innerXML=" + docInnerXml);
                return false;
            }
        }

        /// <summary>
        /// Ovu postavku setamo na true za svaki slučaj
        /// Prima info o toj setingu od eRačuna
        /// </summary>
        public static void StaviFiskalizacijuEposlovanjaNaTrue()
        {
            // Acts only when invoices are sent through the e-invoice service; otherwise this
            // method does nothing.
            if (PodaciOTvrtci.eRacunSaljiRacunePutemEposlovanjeHr)
            {
                // Uses the shared singleton, so the settings change applies to the one connection
                // the whole program uses.
                AlmeNix.eRacunEposlovanjeHr.eRacunEposlovanjeHr callHrSdk = AlmeNix.eRacunEposlovanjeHr.eRacunEposlovanjeHr.eRacunEposlovanjeSingelton;
                // Result blocks the calling thread until the async call finishes; the returned
                // flags decide whether an update is sent.
                AlmeNix.eRacunEposlovanjeHr.F2settingsUpdateQuery result = callHrSdk.PrepareF2SettingsUpdateQueryAsync(null).Result;

                // An update is sent when either automatic-fiscalisation flag is off; when both are
                // already on, nothing is sent.
                if (!result.AutomaticFiscalizeIncomingInvoices || !result.AutomaticFiscalizeOutgoingInvoices)
                {

                    // Both flags are set to true together, even if only one of them was off.
                    AlmeNix.eRacunEposlovanjeHr.F2settingsUpdateQuery query = new AlmeNix.eRacunEposlovanjeHr.F2settingsUpdateQuery();
                    query.AutomaticFiscalizeIncomingInvoices = true;
                    query.AutomaticFiscalizeOutgoingInvoices = true;
                    callHrSdk.PrepareF2SettingsUpdateQueryAsync(query);
                }
            }
        }


        private static void cis_SoapMessageSent(object sender, EventArgs e)
        {
        }
        private static void cis_SoapMessageSending(object sender, CentralniInformacijskiSustavEventArgs e)
        {
        }
        /// <summary>
        /// Vraca string koji bi trebao bri na racunu, oblika: broj_racuna/oznaka_poslovnog_prostora/oznaka_naplatnog_uredjaja
        /// </summary>
        public static string vratiBrojRacuna(string brojRacuna, string oznakaPoslovnogProstora, string oznakaNaplatnogUredjaja, int godina, bool ponuda = false)
        {
            // With fiscalisation on in Croatian, 15, PP1 and 1 give 15/PP1/1; in any other
            // language they give PP1-1-15. The year is used only when fiscalisation is off.
            if (PodaciOTvrtci.FISKALIZACIJA)
            {
                if (PodaciOTvrtci.jezikHrvatski)
                {
                    return string.Format("{0}/{1}/{2}", brojRacuna, oznakaPoslovnogProstora, oznakaNaplatnogUredjaja);
                }
                else
                {
                    return string.Format("{0}-{1}-{2}", oznakaPoslovnogProstora, oznakaNaplatnogUredjaja, brojRacuna);
                }
            }
            else
            {
                // No-certificate mode uses the Croatian slash format no matter which language is
                // set.
                if (PodaciOTvrtci.FISKALIZACIJA_BEZ_CERTIFIKATA)
                {
                    return string.Format("{0}/{1}/{2}", brojRacuna, oznakaPoslovnogProstora, oznakaNaplatnogUredjaja);
                }
                else
                {
                    // Offers use the year: both labels set give 15/PP1/1/<godina>, and if either
                    // label is missing the result is 15/<godina>.
                    if (ponuda)
                    {
                        if (string.IsNullOrEmpty(oznakaNaplatnogUredjaja) || string.IsNullOrEmpty(oznakaPoslovnogProstora))
                        {
                            return string.Format("{0}/{1}", brojRacuna, godina);
                        }
                        else
                        {
                            return string.Format("{0}/{1}/{2}/{3}", brojRacuna, oznakaPoslovnogProstora, oznakaNaplatnogUredjaja, godina);
                        }
                    }
                    else
                    {
                        // With both labels empty the result is 15/<godina>; with a device label,
                        // say 1, it is 15/<godina>/1, and the premises label is left out.
                        if (string.IsNullOrEmpty(oznakaNaplatnogUredjaja) && string.IsNullOrEmpty(oznakaPoslovnogProstora))
                        {
                            return string.Format("{0}/{1}", brojRacuna, godina);
                        }
                        else
                            if (!string.IsNullOrEmpty(oznakaNaplatnogUredjaja))
                        {
                            return string.Format("{0}/{1}/{2}", brojRacuna, godina, oznakaNaplatnogUredjaja);
                        }
                        else
                        {
                            return string.Format("{0}/{1}/{2}/{3}", brojRacuna, oznakaPoslovnogProstora, oznakaNaplatnogUredjaja, godina);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives the payment-method text printed on the invoice when fiscalisation is on; with it
        /// off, the stored value is returned unchanged.
        /// </summary>
        public static string vratiNacinPlacanja(string nacin)
        {
            if (PodaciOTvrtci.FISKALIZACIJA)
            {
                // Uses the same order of checks as the NacinPlac mapping, so a printed name lines
                // up with the type that was sent.
                if (nacin == Konstante.nacinaPlacanjaGotovina)
                {
                    return "GOTOVINA";
                }
                else if (Konstante.naciniPlacanjaKartice.Contains(nacin))
                {
                    // The card name is kept after the prefix, so the printout shows which card was
                    // used.
                    return "KARTICA: " + nacin;
                }
                else if (nacin == Konstante.nacinaPlacanjaCEKOVI)
                {
                    return "ČEK";
                }
                else if (nacin == Konstante.nacinaPlacanjaVIRMAN)
                {
                    return "TRANSAKCIJSKI RAČUN";
                }
                else
                {
                    // The two delivery-platform methods fall under OSTALO, with their own constant
                    // text appended after a dash; every other unlisted method prints plain OSTALO.
                    if (nacin == Konstante.nacinaPlacanjaGLOVO)
                    {
                        return "OSTALO - " + Konstante.nacinaPlacanjaGLOVO;
                    }
                    else
                        if (nacin == Konstante.nacinaPlacanjaBoltFood)
                    {
                        return "OSTALO - " + Konstante.nacinaPlacanjaBoltFood;
                    }
                    else
                    {
                        return "OSTALO";
                    }
                }
            }
            else
            {
                return nacin;
            }
        }
    }
}
