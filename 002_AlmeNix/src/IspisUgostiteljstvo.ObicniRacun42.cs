/*
 * Prints an ordinary hospitality invoice, or a document of a given type, on a POS printer with 42
 * characters per line, using the shared `w32prn` printer object of the partial
 * `IspisUgostiteljstvo` class. Printers of any other width are handed to the N-character variant
 * instead. The method runs top to bottom in one pass: header, document label and number, customer
 * block, payment method, date, staff name, item lines, totals, discounts, taxes, notes, messages
 * and the fiscal codes for the active language. While printing goods and works lines it also
 * counts discounted items and checks whether they share one rate, and that decides how discounts
 * are listed. Unless told not to, it ends the print job, opens the cash drawer and calls
 * `IspisBona` with the invoice ID.
 */
using Aktivacija;
using Common;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Windows.Forms;
using ZXing;
using ZXing.PDF417.Internal;
using PrinterClassDll;
using eRacun;
using ZXing.Aztec.Internal;
using ZXing.QrCode.Internal;
using Newtonsoft.Json;
using RawPrinting;

namespace AlmeNix
{
    public partial class IspisUgostiteljstvo
    {
        /// <summary>
        /// `postavke` holds goods lines and `postavkeRadova` holds works lines, and both are
        /// dereferenced without null checks. An empty `vrstaDokumenta` means a plain invoice. A
        /// delivery-note or order type swaps the item layout for name and quantity only and skips
        /// the totals, discount and tax sections. Passing `zavrsiIspisNaKrajuRacuna` = false leaves
        /// the job open, with no cut, drawer or `IspisBona` call, so the caller can print more.
        /// </summary>
        public void ispisRacunaObicnih(Racun racun, RacunPostavkaMaterijal[] postavke, RacunPostavkaRad[] postavkeRadova, string imePrezime, bool kopija = false, List<ODS.NacinPlacanjaRacuna> listaNacinaPlacanja = null, string vrstaDokumenta = "", bool zavrsiIspisNaKrajuRacuna = true)
        {
            // The 42-character layout below hardcodes its widths, separators and headers, so any
            // other configured width is sent to the general routine with all arguments unchanged.
            if (PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu != 42)
            {
                ispisRacunaObicnihNSlovaUretku(racun, postavke, postavkeRadova, imePrezime, kopija, listaNacinaPlacanja, vrstaDokumenta, zavrsiIspisNaKrajuRacuna, PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu);
                return;
            }

            // The header gets a flag that is true for R1/R2 invoices or for transfer (virman)
            // payment, and is told the 42-character width.
            ispisiGlavu(racun.R1_2 || racun.NacinPlacanja == Konstante.nacinaPlacanjaVIRMAN, 42);

            string oznakaDokumenta = "";

            // A caller-supplied document type replaces the translated "Invoice" label, with a
            // trailing space added.
            if (!string.IsNullOrEmpty(vrstaDokumenta))
            {
                oznakaDokumenta = vrstaDokumenta + " ";
            }
            else
            {
                string brojPrefix = "";

                // Only R1/R2 invoices get the configured R2 label appended after "Invoice".
                if (racun.R1_2)
                {
                    brojPrefix = PodaciOTvrtci.R2oznaka;
                }

                oznakaDokumenta = Konstante.GetTranslation("Invoice") + brojPrefix;

                // With Bixolon emulation a device font is selected and the label keeps no space
                // before the prefix. Otherwise the label is rebuilt with a space between "Invoice"
                // and the prefix.
                if (PodaciOTvrtci.bixolonEmulacija)
                {
                    this.w32prn.SetDeviceFont(9.5f, this.font_oznaka_x1, false, false);
                }
                else
                {
                    oznakaDokumenta = Konstante.GetTranslation("Invoice") + " " + brojPrefix;
                }
            }


            // The customer record is loaded by `StrankaID` only to read its customer card number.
            Stranka stranka = fizickaManager.vratiFizicku(racun.StrankaID);

            //kartica_kupca

            if (!string.IsNullOrEmpty(stranka.KarticaKupca))
            {
                // The customer card number line appears only when the card field is non-empty.
                this.w32prn.PrintText(Konstante.GetTranslation("CustomerCardNumber") + ": " + stranka.KarticaKupca);
            }

            this.w32prn.PrintText("");

            // Copies print "Copy N" only when `brojKopijeRacuna` is positive.
            if (racun.brojKopijeRacuna > 0)
            {
                // ispisuj ove teksove onako kako su preuzeti iz objekta
                this.w32prn.PrintText(Konstante.GetTranslation("Copy") + " " + racun.brojKopijeRacuna);
            }

            if (racun.R1_2)
            {
                if (PodaciOTvrtci.FISKALIZACIJA)
                {
                    // The number comes from `vratiBrojRacuna`, built from the serial number, the
                    // premises and device labels and the year of `racun.datum`. R1/R2 invoices
                    // also show the R1_2 text after the label.
                    this.w32prn.PrintText(oznakaDokumenta + PodaciOTvrtci.R1_2 + " " + Fiskalizacija.FiskalizacijaHRV.vratiBrojRacuna(racun.redniBroj.ToString(), racun.oznakaPoslovnogProstora, racun.oznakaNaplatnogUredjaja, racun.datum.Year, false));
                }
                else
                {
                    this.w32prn.PrintText(oznakaDokumenta + PodaciOTvrtci.R1_2 + " " + Fiskalizacija.FiskalizacijaHRV.vratiBrojRacuna(racun.redniBroj.ToString(), racun.oznakaPoslovnogProstora, racun.oznakaNaplatnogUredjaja, racun.datum.Year, false));
                }
            }
            else
            {
                // inace ispisi broj racuna ovako
                if (PodaciOTvrtci.FISKALIZACIJA)
                {
                    // The plain invoice branch prints the label, a space and the number without
                    // the R1_2 text. Both fiscalization branches build the same string.
                    this.w32prn.PrintText(oznakaDokumenta + " " + Fiskalizacija.FiskalizacijaHRV.vratiBrojRacuna(racun.redniBroj.ToString(), racun.oznakaPoslovnogProstora, racun.oznakaNaplatnogUredjaja, racun.datum.Year, false));
                }
                else
                {
                    this.w32prn.PrintText(oznakaDokumenta + " " + Fiskalizacija.FiskalizacijaHRV.vratiBrojRacuna(racun.redniBroj.ToString(), racun.oznakaPoslovnogProstora, racun.oznakaNaplatnogUredjaja, racun.datum.Year, false));
                }
            }

            if (!string.IsNullOrEmpty(racun.naslov))
            {
                // The invoice title is wrapped over as many 42-character lines as it needs.
                ispisRazdvojiTekst_u_vise_redaka_ispisNapomene(racun.naslov, 42);
            }

            // A customer block is printed for R1/R2 invoices, for order documents, or whenever a
            // customer ID above zero is set.
            if ((racun.R1_2 || Konstante.ponudaVrstaDokumentaNarudzba == vrstaDokumenta) || racun.StrankaID > 0)
            {
                this.w32prn.PrintText("__________________________________________");
                this.w32prn.PrintText("");

                Stranka kupac;

                // If the shared `Posrednik.fizicka` object already holds this customer's ID, that
                // object is used instead of loading it again.
                if (Posrednik.fizicka != null && Posrednik.fizicka.Id == racun.StrankaID)
                {
                    kupac = Posrednik.fizicka;
                }
                else
                {
                    kupac = fizickaManager.vratiFizicku(racun.StrankaID);
                }

                this.w32prn.PrintText(Konstante.GetTranslation("Customer").ToUpper() + ":");

                // Only one tax identifier is printed: the VAT ID when present, otherwise the OIB.
                if (!string.IsNullOrEmpty(kupac.VAT_ID))
                {
                    this.w32prn.PrintText(Konstante.GetTranslation("VAT_ID") + ": " + kupac.VAT_ID);
                }
                else if (!string.IsNullOrEmpty(kupac.OIB))
                {
                    this.w32prn.PrintText(Konstante.GetTranslation("TaxNumberLabel") + ": " + kupac.OIB);
                }

                this.w32prn.PrintText(Konstante.GetTranslation("CustomerTitleNameLabel") + ": " + kupac.ImePrezimeNaziv);

                // The address line is skipped when street and house number together are blank
                // after trimming.
                if(!string.IsNullOrEmpty((kupac.Ulica + kupac.KucniBroj).Trim()))
                { this.w32prn.PrintText(Konstante.GetTranslation("Address") + ": " + kupac.Ulica + " " + kupac.KucniBroj); }

                Posta postaTemp = postaManagere.vratiPostuPoID(kupac.Posta);

                // The town line is printed only when its combined text, with any "0 _" sequence
                // removed and then trimmed, is not empty.
                if (!string.IsNullOrEmpty((postaTemp.Broj + " " + postaTemp.Ime + " " + postaTemp.Drzava).Replace("0 _","").Trim()))
                {
                    // The eight leading spaces indent the town line under the address text.
                    this.w32prn.PrintText("        " + postaTemp.Broj + " " + postaTemp.Ime + " " + postaTemp.Drzava);
                }

                if (!string.IsNullOrEmpty(kupac.Tel1))
                {
                    this.w32prn.PrintText("TEL: " + kupac.Tel1);
                }

                this.w32prn.PrintText("__________________________________________");
            }

            // Payment method lines are printed from the invoice's method and the optional list of
            // split payments, which may be null.
            ispisNacinaPlacanjaFiskalizacija(racun.NacinPlacanja, listaNacinaPlacanja, 42);

            // When time printing or fiscalization is on, the date and time come from `DatumIspisa`
            // and share one 42-character line. Otherwise only the date of `racun.datum` is
            // printed.
            if (PodaciOTvrtci.ispisujVrijemeNaRacunu || PodaciOTvrtci.FISKALIZACIJA)
            {
                string datum = racun.DatumIspisa.ToShortDateString();

                // For the one company OIB checked here, a short date ending in a dot is
                // reformatted as dd.MM.yyyy.
                if (PodaciOTvrtci.OIB.Contains("12345678903"))
                {
                    if (datum.EndsWith("."))
                    {
                        datum = racun.DatumIspisa.ToString("dd.MM.yyyy");
                    }
                }

                this.w32prn.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("Date") + " " + datum, Konstante.GetTranslation("Time") + ": " + Konstante.vratiVrijemeZaBazu(racun.DatumIspisa.TimeOfDay, false)));
            }
            else
            {
                this.w32prn.PrintText(Konstante.GetTranslation("Date") + " " + racun.datum.ToShortDateString());
            }


            // A maturity date is printed only when it falls on a different day than the invoice
            // date; the time of day is ignored.
            if (!Konstante.provjeraDatumaAkoJeIstiDanNeGledeNaSat(racun.datum, racun.DatumDospijeca))
            {
                this.w32prn.PrintText(Konstante.GetTranslation("MaturityDateLabel") + ": " + racun.DatumDospijeca.ToShortDateString());
            }

            this.w32prn.PrintText(PodaciOTvrtci.nazivOsobljaNaRacunu + imePrezime);
            string razmakZaValutu = "";
            // The loop starts at 1, so the padding is one space shorter than the currency label.
            // For "EUR" that is 2 spaces, and for a one-character symbol it is none. The padding
            // keeps the column headers aligned when they end in "(currency)".
            for (int textintv = 1; textintv < Constants.vratiValutuPoDatumu(racun.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA).Length; textintv++)
            {
                razmakZaValutu += " ";
            }
            bool imaPopusta = false;
            int brojPopusta = 0;
            // The flag starts true and only a mismatch clears it. It matters only together with
            // `imaPopusta` and `brojPopusta` in the discount section.
            bool sviPopustiIsti = true;
            double popustFromDB = 0.0;

            // The two-or-more-row item layout is used when either multi-row setting is on, but
            // never for delivery notes or orders.
            if ((PodaciOTvrtci.ISPIS_STAVKI_RACUN_NA_POS_U_VISE_REDOVA || PodaciOTvrtci.ispisStavkiRacunaNaPosU2Redka) && vrstaDokumenta != Konstante.ponudaVrstaDokumentaOtpremnica && vrstaDokumenta != Konstante.ponudaVrstaDokumentaNarudzba)
            {
                this.w32prn.PrintText("------------------------------------------");
                // Column names for the multi-row layout are printed between two 42-dash
                // separators.
                vratiStringOd42znakaIspisStavkiU2redaNaziviStupaca(this.w32prn, razmakZaValutu, racun.datum);
                this.w32prn.PrintText("------------------------------------------");


                for (int intv = 0; intv < postavke.Length; intv++)
                {
                    // Each discounted goods line is compared with the discount of the line just
                    // before it, even if that line has none. With discounts 10, 0, 10, the third
                    // line compares against 0 and the "all same" flag is cleared.
                    if (postavke[intv].Popust > 0.0)
                    {
                        if (intv > 0)
                        {
                            // provjera popusta na racunu
                            popustFromDB = postavke[intv - 1].Popust;

                            if (postavke[intv].Popust != (popustFromDB))
                            {
                                sviPopustiIsti = false;
                            }
                            // provjera popusta na racunu
                        }
                        else
                        {
                            popustFromDB = postavke[intv].Popust;
                        }
                        brojPopusta++;
                        imaPopusta = true;
                    }
                    // Each item prints its ID and name (wrapped when long), then a row with unit
                    // price, discount, quantity, unit and line total, then any item note, 41
                    // characters wide.
                    ispisStavkiU2iliViseRedaka(this.w32prn, postavke[intv].MaterijalID, postavke[intv].Naziv, 42);

                    this.w32prn.PrintText(vratiStringOd42znakaIspisStavkiU2red(vratiPojedinacnuSaPDVomiNaknadom(postavke[intv]), postavke[intv].Popust, postavke[intv].Kolicina, postavke[intv].JedinicaMjere, postavke[intv].CijenaUkupnoSPDViPopustom));
                    ispisNapomeneKodStavkeRacuna(postavke[intv], null, null, 41);
                }

                // On the first works line there is no previous works line. If goods exist, its
                // discount is compared with the last value `popustFromDB` kept from the goods
                // loop. With no goods, nothing is compared.
                for (int intv = 0; intv < postavkeRadova.Length; intv++)
                {
                    if (postavkeRadova[intv].Popust > 0.0)
                    {
                        if (intv > 0)
                        {
                            // provjera popusta na racunu
                            popustFromDB = postavkeRadova[intv - 1].Popust;

                            if (postavkeRadova[intv].Popust != (popustFromDB))
                            {
                                sviPopustiIsti = false;
                            }
                            // provjera popusta na racunu
                        }
                        else if (postavke.Length > 0)
                        {
                            //ne racunaj u ovom slucaju jer je vec racunao na stavci robe

                            if (postavkeRadova[intv].Popust != (popustFromDB))
                            {
                                sviPopustiIsti = false;
                            }
                        }

                        brojPopusta++;
                        imaPopusta = true;
                    }

                    ispisStavkiU2iliViseRedaka(this.w32prn, postavkeRadova[intv].RadID.ToString(), postavkeRadova[intv].Naziv, 42);

                    // A works line's unit price is its price with VAT divided by quantity, for
                    // example 30.00 for 3 units gives 10.00.
                    this.w32prn.PrintText(vratiStringOd42znakaIspisStavkiU2red(postavkeRadova[intv].CijenaSPDV / postavkeRadova[intv].Kolicina, postavkeRadova[intv].Popust, postavkeRadova[intv].Kolicina, postavkeRadova[intv].JedinicaMjere, postavkeRadova[intv].CijenaUkupnoSPDViPopustom));
                    ispisNapomeneKodStavkeRacuna(null, postavkeRadova[intv], null, 41);
                }
            }
            else
            {
                // Delivery notes and orders list only the name, unit and quantity, with no prices.
                if (vrstaDokumenta == Konstante.ponudaVrstaDokumentaOtpremnica || vrstaDokumenta == Konstante.ponudaVrstaDokumentaNarudzba)
                {
                    this.w32prn.PrintText("------------------------------------------");
                    this.w32prn.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("NameGoods"), Konstante.GetTranslation("Quantity")));
                    this.w32prn.PrintText("------------------------------------------");

                    for (int i = 0; i < postavke.Length; i++)
                    {
                        if (postavke[i].Naziv != null)
                        { 
                        
                            // Names longer than 15 characters are cut to 15 so the unit and
                            // quantity fit on the line. The assignment writes into the caller's
                            // array element, so the shortened name persists after this call.
                            if (postavke[i].Naziv.Length > 15)
                            {
                                postavke[i].Naziv = postavke[i].Naziv.Substring(0, 15);
                            }
                        }

                        // Quantities are shown with three decimals.
                        this.w32prn.PrintText(vratiStringOd42znaka(postavke[i].Naziv + " (" + postavke[i].JedinicaMjere + ")", Konstante.vratiStringSTriDecimale(postavke[i].Kolicina, false)));
                    }

                    for (int i = 0; i < postavkeRadova.Length; i++)
                    {
                        if (postavkeRadova[i].Naziv != null)
                        {
                            if (postavkeRadova[i].Naziv.Length > 15)
                            {
                                postavkeRadova[i].Naziv = postavkeRadova[i].Naziv.Substring(0, 15);
                            }
                        }


                        this.w32prn.PrintText(vratiStringOd42znaka(postavkeRadova[i].Naziv + " (" + postavkeRadova[i].JedinicaMjere + ")", Konstante.vratiStringSTriDecimale(postavkeRadova[i].Kolicina, false)));
                    }
                }
                else
                {
                    this.w32prn.PrintText("------------------------------------------");
                    // The header text is chosen by language flag. If none of the three flags is
                    // set, no header line is printed.
                    if (PodaciOTvrtci.jezikHrvatski)
                    {
                        this.w32prn.PrintText("Naziv artikla " + razmakZaValutu + "      Cijena Kol. Svota(" + Constants.vratiValutuPoDatumu(racun.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA) + ")");
                    }
                    else if (PodaciOTvrtci.jezikSlovenski)
                    {
                        this.w32prn.PrintText("Artikel       " + razmakZaValutu + "       Cena Kol  Skupaj(" + Constants.vratiValutuPoDatumu(racun.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA) + ")");
                    }
                    else if (PodaciOTvrtci.jezikEngleski)
                    {
                        this.w32prn.PrintText("Product       " + razmakZaValutu + "     Rate   Qty  Amount(" + Constants.vratiValutuPoDatumu(racun.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA) + ")");
                    }

                    this.w32prn.PrintText("------------------------------------------");

                    // The single-row layout does the same discount tracking as the multi-row
                    // branch. Name, unit price with VAT and fee, quantity and line total share one
                    // 42-character line.
                    for (int intv = 0; intv < postavke.Length; intv++)
                    {
                        if (postavke[intv].Popust > 0.0)
                        {
                            if (intv > 0)
                            {
                                // provjera popusta na racunu
                                popustFromDB = postavke[intv - 1].Popust;

                                if (postavke[intv].Popust != (popustFromDB))
                                {
                                    sviPopustiIsti = false;
                                }
                                // provjera popusta na racunu
                            }
                            else
                            {
                                popustFromDB = postavke[intv].Popust;
                            }
                            brojPopusta++;
                            imaPopusta = true;
                        }

                        this.w32prn.PrintText(vratiStringOd42znaka(postavke[intv].Naziv, vratiPojedinacnuSaPDVomiNaknadom(postavke[intv]), postavke[intv].Kolicina, postavke[intv].CijenaUkupnoSPDViPopustom));
                        ispisNapomeneKodStavkeRacuna(postavke[intv], null, null, 41);
                    }

                    for (int intv = 0; intv < postavkeRadova.Length; intv++)
                    {
                        if (postavkeRadova[intv].Popust > 0.0)
                        {
                            if (intv > 0)
                            {
                                // provjera popusta na racunu
                                popustFromDB = postavkeRadova[intv - 1].Popust;

                                if (postavkeRadova[intv].Popust != (popustFromDB))
                                {
                                    sviPopustiIsti = false;
                                }
                                // provjera popusta na racunu
                            }
                            else if (postavke.Length > 0)
                            {
                                // ne racunaj jer je jos na stavci robe

                                if (postavkeRadova[intv].Popust != (popustFromDB))
                                {
                                    sviPopustiIsti = false;
                                }
                            }

                            brojPopusta++;
                            imaPopusta = true;
                        }


                        this.w32prn.PrintText(vratiStringOd42znaka(postavkeRadova[intv].Naziv, postavkeRadova[intv].CijenaSPDV / postavkeRadova[intv].Kolicina, postavkeRadova[intv].Kolicina, postavkeRadova[intv].CijenaUkupnoSPDViPopustom));

                        ispisNapomeneKodStavkeRacuna(null, postavkeRadova[intv], null, 41);
                    }
                }
            }
            this.w32prn.PrintText("------------------------------------------");

            // A delivery note gets the "affirmed by" label and three empty lines for a signature.
            if (vrstaDokumenta == Konstante.ponudaVrstaDokumentaOtpremnica)
            {
                this.w32prn.PrintText(Konstante.GetTranslation("AffirmedBy"));
                this.w32prn.PrintText("");
                this.w32prn.PrintText("");
                this.w32prn.PrintText("");
            }

            // Totals, discounts, taxes and the packaging fee are printed only for documents other
            // than delivery notes and orders.
            if (vrstaDokumenta != Konstante.ponudaVrstaDokumentaOtpremnica && vrstaDokumenta != Konstante.ponudaVrstaDokumentaNarudzba)
            {
                // The total uses the enlarged font and is laid out against 21, half of the
                // 42-character width.
                setirajFont(true, true);
                this.w32prn.PrintText(vratiStringVelikiPolaZnakova(Konstante.GetTranslation("TOTAL") + ":", Konstante.vratiStringSDvijeDecimale(racun.Ukupno, false) + " " + Constants.vratiValutuPoDatumu(racun.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA), 21));

                // When dual prices apply on the invoice date, the total is also converted at the
                // fixed rate: to kn when the main currency is euro, otherwise to euro. The
                // conversion text follows.
                if (Constants.prikazujDvojneCijene(racun.datum))
                {
                    setirajFont(false, true);
                    this.w32prn.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("TOTAL") + ":", Konstante.vratiStringSDvijeDecimale(Constants.glavnaValutaEuro(racun.datum) ? Constants.vratiIznosUknPoFiksnomTecaju((double)racun.Ukupno) : Constants.vratiIznosUeurPoFiksnomTecaju((double)racun.Ukupno), false) + " " + Constants.vratiKontraValutuPoDatumu(racun.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA)));
                    setirajFont(false, true);
                    this.w32prn.PrintText(Constants.tecajTekstKonverzije(PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA));
                }
                else
                {

                    // Without dual prices but with a positive foreign rate, an informative total
                    // is shown as the total divided by the rate. For example, 100.00 at 7.5 gives
                    // 13.33 in the foreign currency.
                    if (PodaciOTvrtci.valutaStranaTecajPremaDomacoj > 0)
                    {
                        this.w32prn.PrintText("------------------------------------------");

                        this.w32prn.PrintText(Konstante.GetTranslation("InfoCalculation") + ":");
                        this.w32prn.PrintText(vratiStringOd42znaka("TOTAL:", Konstante.vratiStringSDvijeDecimale(racun.Ukupno / (decimal)PodaciOTvrtci.valutaStranaTecajPremaDomacoj, false) + " " + PodaciOTvrtci.VALUTA_STRANA));
                        this.w32prn.PrintText(vratiStringOd42znaka("EXCHANGE RATE:",  "1 " + PodaciOTvrtci.VALUTA_STRANA + " = " + Konstante.vratiStringSDvijeDecimale(PodaciOTvrtci.valutaStranaTecajPremaDomacoj, false) + " " + Konstante.VALUTA));

                    }
                }

                // The normal font is restored after the enlarged total.
                setirajFont(false, true);

                this.w32prn.PrintText("------------------------------------------");

                if (imaPopusta)
                {

                    // One whole-invoice discount line appears only when every goods and works line
                    // is discounted and no mismatch was seen. Its rate is taken from the first
                    // goods line, or from the first works line when there are no goods. Offers use
                    // the pro forma wording.
                    if (brojPopusta == postavke.Length + postavkeRadova.Length && sviPopustiIsti)
                    {
                        if (postavke.Length + postavkeRadova.Length > 0)
                        {

                            if (vrstaDokumenta == Konstante.ponudaVrstaDokumentaPonuda)
                            {
                                this.w32prn.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("DiscountOnWholeProformaInvoice"), Konstante.vratiStringSDvijeDecimale(postavke.Length > 0 ? postavke[0].Popust : postavkeRadova[0].Popust, false) + "%"));
                            }
                            else
                            {
                                this.w32prn.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("DiscountOnWholeInvoice"), Konstante.vratiStringSDvijeDecimale(postavke.Length > 0 ? postavke[0].Popust : postavkeRadova[0].Popust, false) + "%"));
                            }
                        }
                    }
                    else
                    {
                        // Otherwise each discounted item gets its own line. The format string
                        // depends on the language flag and stays empty if no flag is set.
                        string popust = "";

                        if (PodaciOTvrtci.jezikHrvatski)
                        {
                            popust = "Popust na {0}. stavku:";
                        }
                        else if (PodaciOTvrtci.jezikSlovenski)
                        {
                            popust = "Popust na {0}. postavko:";

                        }
                        else if (PodaciOTvrtci.jezikEngleski)
                        {
                            popust = "Discount on {0}. item:";

                        }

                        // Item numbering runs on from goods into works. With two goods lines, the
                        // first works line is item 3.
                        int brojStavkeUNarudzbi = 0;


                        for (int i = 0; i < postavke.Length; i++)
                        {
                            brojStavkeUNarudzbi++;

                            if (postavke[i].Popust > 0)
                            {
                                this.w32prn.PrintText(vratiStringOd42znaka(string.Format(popust, brojStavkeUNarudzbi), Konstante.vratiStringSDvijeDecimale(postavke[i].Popust, false) + "%"));
                            }
                        }


                        for (int i = 0; i < postavkeRadova.Length; i++)
                        {
                            brojStavkeUNarudzbi++;

                            if (postavkeRadova[i].Popust > 0)
                            {
                                this.w32prn.PrintText(vratiStringOd42znaka(string.Format(popust, brojStavkeUNarudzbi), Konstante.vratiStringSDvijeDecimale(postavkeRadova[i].Popust, false) + "%"));
                            }
                        }

                    }

                }

                // Discounts already calculated and stored for this invoice are listed by name and
                // amount in the invoice currency.
                List<ODS.ODS_ObracunatiPopusti> listaPopusta = new RacunManager().vratiPopusteNaRacunu(racun.ID, null);

                if (listaPopusta.Count > 0)
                {
                    this.w32prn.PrintText("");

                    foreach (ODS.ODS_ObracunatiPopusti obp in listaPopusta)
                    {
                        this.w32prn.PrintText(vratiStringOd42znaka(obp.naziv, Konstante.vratiStringSDvijeDecimale(obp.iznos, false) + " " + Constants.vratiValutuPoDatumu(racun.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA)));
                    }
                }

                this.w32prn.PrintText("");

                double iznosPovrNak = 0;
                // Taxes are totalled from the goods and works lines. The packaging return fee
                // total comes back through the out parameter for use at the end of this section.
                Porezi porezi = vratiPorezeObicniRacuni(racun.datum, postavke, postavkeRadova, out iznosPovrNak);

                List<Porez> mojaLista = porezi.vratiPorezeUListi();
                // The tax table, with basis, rate and amount per tax, appears only when at least
                // one tax exists.
                if (mojaLista.Count > 0)
                {
                    this.w32prn.PrintText(Konstante.GetTranslation("TAXES") + ":");

                    if (PodaciOTvrtci.jezikHrvatski)
                    {
                        this.w32prn.PrintText("Naziv    " + razmakZaValutu + "   Osnovica   Stopa(%) Iznos(" + Constants.vratiValutuPoDatumu(racun.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA) + ")");
                    }
                    else if (PodaciOTvrtci.jezikSlovenski)
                    {
                        this.w32prn.PrintText("Naziv    " + razmakZaValutu + "   Osnova  Stopnja(%) Znesek(" + Constants.vratiValutuPoDatumu(racun.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA) + ")");

                    }
                    else if (PodaciOTvrtci.jezikEngleski)
                    {
                        this.w32prn.PrintText("Name     " + razmakZaValutu + "   Basis      Rate(%) Amount(" + Constants.vratiValutuPoDatumu(racun.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA) + ")");

                    }

                    for (int i = 0; i < mojaLista.Count; i++)
                    {
                        Porez porez = mojaLista[i];
                        this.w32prn.PrintText(vratiStringOd42znakaPorezi(porez.naziv, porez.osnovica, porez.stopa, porez.iznos));
                    }

                }

                //provjera je li bivsi R2 obveznik
                if (racun.R1_2)
                {
                    ispisNapomenuZaBivseR2obveznike(42);
                }
                else
                {
                    //napomenu za bivseR2 treba ispisati ako nije u sustavu PDV
                    if (!PodaciOTvrtci.objektUSustavuPDVa)
                    {
                        ispisNapomenuZaBivseR2obveznike(42);
                    }
                }

                this.w32prn.PrintText("------------------------------------------");

                if (PodaciOTvrtci.jezikHrvatski)
                {
                    // Only the Croatian layout shows the included packaging return fee. The count
                    // is the total fee divided by the per-unit fee; 0.20 at 0.10 each prints "2 x
                    // 0.10" and 0.20.
                    if (iznosPovrNak != 0)
                    {
                        this.w32prn.PrintText("Uključena povratna naknada za ambalažu:");
                        this.w32prn.PrintText(vratiStringOd42znaka("                 " + (iznosPovrNak / Konstante.povratnaNaknadaPojedinacno(racun.datum)) + " x " + Konstante.vratiStringSDvijeDecimale(Konstante.povratnaNaknadaPojedinacno(racun.datum), false), Konstante.vratiStringSDvijeDecimale(iznosPovrNak, false)));
                    }
                }
            }

            this.w32prn.PrintText("");
            if (racun.Napomena != string.Empty)
            {
                this.w32prn.PrintText("__________________________________________");
                this.w32prn.PrintText(Konstante.GetTranslation("Notice") + ": ");

                // Notes are split first on the configured separator and then on "|". Each trimmed
                // piece is wrapped separately to 42 characters.
                string[] splitanStraing2 = racun.Napomena.Split(new string[] { Konstante.separator }, StringSplitOptions.None);

                foreach (string tekstic in splitanStraing2)
                {
                    string[] splitanStraing = tekstic.Split(new string[] { "|" }, StringSplitOptions.None);

                    foreach (string tekst in splitanStraing)
                    {
                        ispisRazdvojiTekst_u_vise_redaka_ispisNapomene(tekst.Trim(), 42);
                    }
                }

                this.w32prn.PrintText("__________________________________________");
            }

            // A tip line is printed only for a non-zero tip amount.
            if (racun.iznosNapojnice != 0)
            {
                this.w32prn.PrintText("");
                this.w32prn.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("Tip") + ":", Konstante.vratiStringSDvijeDecimale(racun.iznosNapojnice, true) + " " + Constants.vratiValutuPoDatumu(racun.datum, false)));
                this.w32prn.PrintText("");
            }

            // Configured footer messages are centred; empty ones are skipped, and ones longer than
            // 42 characters are cut to their first 42.
            for (int i = 0; i < PodaciOTvrtci.porukeNaRacunu.Length; i++)
            {
                if (PodaciOTvrtci.porukeNaRacunu[i] == string.Empty)
                    continue;

                if (PodaciOTvrtci.porukeNaRacunu[i].Length <= 42)
                {
                    this.w32prn.PrintText(vratiStringOd42znakaCentriraj(PodaciOTvrtci.porukeNaRacunu[i]));
                }
                else
                {
                    this.w32prn.PrintText(vratiStringOd42znakaCentriraj(PodaciOTvrtci.porukeNaRacunu[i].Substring(0,42)));
                }
            }

            // Typed documents printed under Croatian fiscalization carry the "not a fiscalized
            // invoice" notice, but only when that constant has text.
            if (!string.IsNullOrEmpty(vrstaDokumenta) && PodaciOTvrtci.jezikHrvatski && PodaciOTvrtci.FISKALIZACIJA )
            {
                if (!string.IsNullOrEmpty(Common.Constants.OVO_NIJE_FISKALIZIRANI_RACUN))
                {
                    this.w32prn.PrintText(string.Empty);
                    this.w32prn.PrintText(vratiStringOd42znakaCentriraj(Common.Constants.OVO_NIJE_FISKALIZIRANI_RACUN));
                    this.w32prn.PrintText(string.Empty);
                }
            }

            if (PodaciOTvrtci.ugostiteljstvoIspisiDruguSliku)
            {
                this.w32prn.PrintImage(Konstante.appFolder + "\\ugostRacunSlika2.bmp");
            }

            // Under Bixolon emulation the drawer opens here. Other printers get it only at the
            // end, and only when the job is finished in this call.
            if (PodaciOTvrtci.bixolonEmulacija)
            {
                this.w32prn.OpenCashdrawer((short)2);
            }

            // The advertisement block is printed at 42 characters before the fiscal codes.
            ispisiReklamu(42);

            if (PodaciOTvrtci.jezikHrvatski)
            {
                // A QR code is needed only for plain invoices and only when the payment method,
                // date and R1/R2 flag require it.
                bool ispisQRKod = Fiskalizacija.FiskalizacijaHRV.QRobavezan(racun.NacinPlacanja, racun.datum, racun.R1_2) && string.IsNullOrEmpty(vrstaDokumenta);

                //ispisi ovdje qr kod ili bar kod. ispisi pod formi bara u donji lijevi kut
                string str = "";

                // For payment methods that want a 2D code, a model 00 payment reference is
                // computed from the serial number and year. From it a HUB3A payload is built with
                // total, customer ID, IBAN, references, and a description holding the invoice
                // number (year taken from `racun.Godina`) and due date. That payload is rendered
                // as a 56 by 26 PDF417 image with L4 error correction, and its file name is
                // prefixed for printing.
                if (PodaciOTvrtci.Ispisi2DZaPlacanja(racun.NacinPlacanja))
                {
                    string pozivNaBrojDecrypted = "";
                    string pozivNaBrojPuni = Konstante.izracunajIVratiPozivNaBrojZaModel00((int)racun.redniBroj, racun.Godina, out pozivNaBrojDecrypted, false);

                    str = "";
                    str = Konstante.ReportImageFileURLPrefix + BarCodeHelper.HUB3A_BarCodeVratiFileName(BarCodeHelper.sastaviHUB3Acode(Konstante.vratiStringSDvijeDecimale(racun.Ukupno, false), racun.StrankaID, PodaciOTvrtci.IBAN_cisti, pozivNaBrojDecrypted, pozivNaBrojPuni, "Račun " + Fiskalizacija.FiskalizacijaHRV.vratiBrojRacuna(racun.redniBroj.ToString(), racun.oznakaPoslovnogProstora, racun.oznakaNaplatnogUredjaja, racun.Godina, false) + ", Dospijeće: " + racun.DatumDospijeca.ToShortDateString(), racun.datum, Konstante.SifraNamjene(false)), 56, 26, PDF417ErrorCorrectionLevel.L4);
                }

                // Typed documents paid by transfer have their ZKI cleared on the passed invoice
                // object before printing, so no ZKI is shown and the caller's object keeps the
                // empty value.
                if (!string.IsNullOrEmpty(vrstaDokumenta) && racun.NacinPlacanja == Konstante.nacinaPlacanjaVIRMAN)
                {
                    racun.ZKI = string.Empty;
                }

                // Croatian receipts print JIR and ZKI, the paragon label, the QR code (computed
                // from ZKI, print time and total only when required) and the 2D barcode path,
                // using the configured width.
                ispisiJIRiIZKI_HR(w32prn, racun.JIR, racun.ZKI, racun.oznakaParagonRacuna, ispisQRKod, ispisQRKod ? Fiskalizacija.FiskalizacijaHRV.IzracunajQRKod(racun.ZKI, racun.DatumIspisa, racun.Ukupno) : "" /*qr*/, PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu, str /*2d barkod*/);
            }
            else if (PodaciOTvrtci.jezikSlovenski)
            {
                // Slovenian receipts compute their QR from ZKI and print time, and also print the
                // paragon set, book serial number and book issue date.
                ispisiJIRiIZKI_SLO(w32prn, racun.JIR, racun.ZKI, Fiskalizacija.FiskalizacijaSLO.IzracunajQRKod(racun.ZKI, racun.DatumIspisa), racun.oznakaParagonRacuna, racun.oznakaParagonRacunaSetNumber, racun.oznakaParagonRacunaSerialNumberOfBook, racun.oznakaParagonRacunaDateIssueOfBookBill, 42);
            }

            if (zavrsiIspisNaKrajuRacuna)
            {
                // Finishing the job is followed by the drawer open for non-Bixolon printers and by
                // `IspisBona` with the invoice ID.
                this.zavrsiIspis(false, 42);

                if (PodaciOTvrtci.bixolonEmulacija == false)
                {
                    OpenCashDrawer();
                }

                IspisBona(racun.ID.ToString());
            }
        }
        
    }
}
