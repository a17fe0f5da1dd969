/*
 * Prints a hospitality receipt, a pro-forma, a dispatch note or a write-off to the shared POS
 * printer object w32prn as one document, in a fixed top-to-bottom order. That order is header,
 * document title and number, table and seat note, customer block, payment methods, dates and
 * staff, item table, whole-document discount, total with optional second currency, tax breakdown,
 * refundable deposit, tip, configured messages and the Croatian or Slovenian fiscal codes. Layout
 * is built for 42-character lines, with half that width whenever double-size text is active. A
 * missing ZKI is computed during printing and saved at once through the invoice manager. When
 * asked to finish, ispisRacuna calls zavrsiIspis to feed blank lines and end the document, then
 * IspisBona prints the optional voucher and ends it with its own EndDoc.
 */
using AlmeNix.Fiskalizacija;
using Newtonsoft.Json;
using PrinterClassDll;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using ZXing;
using ZXing.PDF417.Internal;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Xml.Serialization;
using System.Xml.Schema;
using Newtonsoft.Json.Linq;
using eRacun;
using FiskalizacijaHR.Utils;
using FiskalizacijaHR;
using Common;
using AlmeNix.ODS;
using System.Runtime.CompilerServices;

namespace AlmeNix
{
    public partial class IspisUgostiteljstvo
    {
        /// <summary>
        /// Passing setirajPrinterNaPocetku as false lets a caller keep the printer it has already
        /// selected. Passing zavrsiIspisNaKrajuRacuna as false leaves the document open, so that no
        /// feed, EndDoc, cash drawer or voucher follows and the caller can append more output. The
        /// order of postavke matters, because the discount check compares neighbouring rows and the
        /// first row of each menu decides where that menu is printed.
        /// </summary>
        public void ispisRacuna(RacunUgostiteljstvo racUg, RacunUgostPostavkaNormativ[] postavke, string zaposleniImePrezime, bool ispisPonude = false, List<ODS.NacinPlacanjaRacuna> listaNacinaPlacanja = null, bool zavrsiIspisNaKrajuRacuna = true, bool setirajPrinterNaPocetku = true, string imePrintera = null)
        {
            if (setirajPrinterNaPocetku)
            {
                // The imePrintera argument is passed straight on to setirajPrinter, so a null name
                // is handled there.
                setirajPrinter(imePrintera); //ODS - multiple printers
            }
            
            // The header flag is true for R1/R2 invoices and for bank-transfer payments. Any other
            // document gets false.
            ispisiGlavu(racUg.R1_2 || racUg.NacinPlacanja == Konstante.nacinaPlacanjaVIRMAN);

            string oznakaRacuna = "";
            if (racUg.R1_2) oznakaRacuna = PodaciOTvrtci.R2oznaka;

            // The version with Č replaced by C is kept only under Bixolon emulation. The else
            // branch rebuilds the title from the untouched translation.
            string invoice = Konstante.GetTranslation("Invoice").Replace("Č", "C") + " " + oznakaRacuna;

            if (PodaciOTvrtci.bixolonEmulacija)
            {
                w32prn.SetDeviceFont(9.5f, font_oznaka_x1, false, false);
            }
            else
            {
                w32prn.SetDeviceFont(fontSize, fontName, true, false);
                invoice = Konstante.GetTranslation("Invoice") + " " + oznakaRacuna;
            }
            w32prn.PrintText("");

            // For pro-formas with offer tracking on, the title depends on vrstaDokumenta
            // (dispatch, write-off, otherwise pro-forma) and carries a number built with the last
            // argument true. With tracking off, only the word is printed and there is no number.
            if (ispisPonude)
            {
                if (PodaciOTvrtci.ugostiteljstvoEvidentirajPonude)
                {
                    //OTPREMNICA NA PONUDU (LIJEVO)
                    if (racUg.vrstaDokumenta == Konstante.ponudaVrstaDokumentaOtpremnica)
                    {                        
                        w32prn.PrintText(Konstante.GetTranslation("Dispatch") + " " + Fiskalizacija.FiskalizacijaHRV.vratiBrojRacuna(racUg.redniBroj.ToString(), racUg.oznakaPoslovnogProstora, racUg.oznakaNaplatnogUredjaja, racUg.datum.Year, true));
                    }
                    else if (racUg.vrstaDokumenta == Konstante.ponudaVrstaDokumentaOtpis)
                    {
                        w32prn.PrintText(Konstante.GetTranslation("WriteOff") + " " + Fiskalizacija.FiskalizacijaHRV.vratiBrojRacuna(racUg.redniBroj.ToString(), racUg.oznakaPoslovnogProstora, racUg.oznakaNaplatnogUredjaja, racUg.datum.Year, true));
                    }
                    else
                    {
                        w32prn.PrintText(Konstante.GetTranslation("ProformaInvoice") + " " + Fiskalizacija.FiskalizacijaHRV.vratiBrojRacuna(racUg.redniBroj.ToString(), racUg.oznakaPoslovnogProstora, racUg.oznakaNaplatnogUredjaja, racUg.datum.Year, true));
                    }
                }
                else
                {
                    w32prn.PrintText(Konstante.GetTranslation("ProformaInvoice"));
                }
            }
            else
            {
                // A copy counter of 0 means the original, so no copy line is printed. A counter of
                // 3, for example, prints the copy label followed by 3 above the title.
                if (racUg.brojKopijeRacuna > 0)
                {
                    w32prn.PrintText(Konstante.GetTranslation("Copy") + " " + racUg.brojKopijeRacuna);
                }
                if (racUg.R1_2)
                {
                    // For R1/R2 the configured R1_2 text goes directly after invoice, which
                    // already ends with the R2 label from oznakaRacuna and a space.
                    w32prn.PrintText(invoice + PodaciOTvrtci.R1_2 + " " + Fiskalizacija.FiskalizacijaHRV.vratiBrojRacuna(racUg.redniBroj.ToString(), racUg.oznakaPoslovnogProstora, racUg.oznakaNaplatnogUredjaja, racUg.datum.Year, false));
                }
                else
                {
                    w32prn.PrintText(invoice + " " + Fiskalizacija.FiskalizacijaHRV.vratiBrojRacuna(racUg.redniBroj.ToString(), racUg.oznakaPoslovnogProstora, racUg.oznakaNaplatnogUredjaja, racUg.datum.Year, false));
                }
            }

            // The seat text is built once, so it can be printed either inside the table-name block
            // or on its own.
            string r_sm = "";
            if (racUg.stolica != null)
            {
                r_sm = Konstante.GetTranslation("Seat") + ": " + racUg.stolica.naziv;
            }

            // Napomena holds table-name parts joined by Konstante.separator, and each part is
            // wrapped separately. In large letters the wrap width is halved because each character
            // takes double width, so a 42-character printer wraps at 21.
            if (PodaciOTvrtci.ispisNazivaStolaNaRacunu && racUg.Napomena != string.Empty)
            {
                w32prn.PrintText("__________________________________________");
                string[] naziv_stola = racUg.Napomena.Split(new string[] { Konstante.separator }, StringSplitOptions.None);

                if (PodaciOTvrtci.ISPISI_NAZIV_STOLA_VELIKIM_SLOVIMA)
                {
                    velikaSlova(w32prn);
                    foreach (string naziv in naziv_stola)
                    {
                        ispisRazdvojiTekst_u_vise_redaka_ispisNapomene(naziv, PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu / 2);
                    }
                    if (!string.IsNullOrEmpty(r_sm))
                    {
                        w32prn.PrintText(r_sm);
                    }
                    // Normal size is restored before the closing rule line, so everything after
                    // this block prints small.
                    malaSlova(w32prn);
                }
                else
                {
                    malaSlova(w32prn);
                    foreach (string naziv in naziv_stola)
                    {
                        ispisRazdvojiTekst_u_vise_redaka_ispisNapomene(naziv, PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu);
                    }
                    if (!string.IsNullOrEmpty(r_sm))
                    {
                        w32prn.PrintText(r_sm);
                    }
                }

                w32prn.PrintText("__________________________________________");
                
            }
            else
            {
                if (!string.IsNullOrEmpty(r_sm))
                {
                    w32prn.PrintText(r_sm);
                }
            }

            // The customer block appears for R1/R2 invoices and for any document with a positive
            // customer ID. If the customer held in Posrednik.fizicka has the same ID, it is reused
            // instead of being loaded again.
            if (racUg.R1_2 || racUg.StrankaID > 0)
            {
                w32prn.PrintText("__________________________________________");
                w32prn.PrintText("");
                Stranka kupac;
                if (Posrednik.fizicka != null && Posrednik.fizicka.Id == racUg.StrankaID)
                {
                    kupac = Posrednik.fizicka;
                }
                else
                {
                    kupac = fizickaManager.vratiFizicku(racUg.StrankaID);
                }
                w32prn.PrintText(Konstante.GetTranslation("Customer").ToUpper() + ":");
                // Only one tax identifier is printed. A VAT ID wins over the OIB, and nothing is
                // printed when both are empty.
                if (!string.IsNullOrEmpty(kupac.VAT_ID))
                {
                    w32prn.PrintText(Konstante.GetTranslation("VAT_ID") + ": " + kupac.VAT_ID);
                }
                else if (!string.IsNullOrEmpty(kupac.OIB))
                {
                    w32prn.PrintText(Konstante.GetTranslation("TaxNumberLabel") + ": " + kupac.OIB);
                }
                w32prn.PrintText(Konstante.GetTranslation("CustomerTitleNameLabel") + ": " + kupac.Naziv);
                w32prn.PrintText(Konstante.GetTranslation("Address") + ": " + kupac.Ulica + " " + kupac.KucniBroj);
                // The postal code, place and country come from a separate lookup by the customer's
                // postal ID.
                Posta posta = postaManagere.vratiPostuPoID(kupac.Posta);
                w32prn.PrintText("        " + posta.Broj + " " + posta.Ime + " " + posta.Drzava);
                w32prn.PrintText("__________________________________________");
            }
            // The single payment code and the optional list of split payments are both handed to
            // the payment printer, which decides how to show them.
            ispisNacinaPlacanjaFiskalizacija(racUg.NacinPlacanja, listaNacinaPlacanja);

            // The time is printed when it is enabled or when fiscalization is on. If the entry
            // date and the issue date fall on the same day regardless of hour, one line shows date
            // and time. Otherwise the entry date gets its own line and the issue date shares a
            // line with the time, which in both cases comes from racUg.vrijeme.
            if (PodaciOTvrtci.ispisujVrijemeNaRacunu || PodaciOTvrtci.FISKALIZACIJA)
            {
                if (Konstante.provjeraDatumaAkoJeIstiDanNeGledeNaSat(racUg.datum, racUg.DatumIspisa))
                {
                    w32prn.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("Date") + " " + racUg.datum.ToShortDateString(), Konstante.GetTranslation("Time") + ": " + Konstante.vratiVrijemeZaBazu(racUg.vrijeme, false)));
                }
                else
                {
                    w32prn.PrintText(Konstante.GetTranslation("EntryDateK") + ": " + racUg.datum.ToShortDateString());
                    w32prn.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("IssueDate") + ": " + racUg.DatumIspisa.ToShortDateString(), Konstante.GetTranslation("Time") + ": " + Konstante.vratiVrijemeZaBazu(racUg.vrijeme, false)));
                }
            }
            else
            {
                w32prn.PrintText(Konstante.GetTranslation("Date") + " " + racUg.datum.ToShortDateString());
            }
            // The due date appears only when its day differs from the entry date. For pro-formas
            // it appears only when offer tracking is on.
            if (!ispisPonude || PodaciOTvrtci.ugostiteljstvoEvidentirajPonude)
            {
                if (!Konstante.provjeraDatumaAkoJeIstiDanNeGledeNaSat(racUg.datum, racUg.DatumDospijeca))
                {
                    w32prn.PrintText(Konstante.GetTranslation("MaturityDateLabel") + ": " + racUg.DatumDospijeca.ToShortDateString());
                }
            }

            w32prn.PrintText(PodaciOTvrtci.nazivOsobljaNaRacunu + zaposleniImePrezime);

            w32prn.PrintText("------------------------------------------");
            // The column headers get one extra space when the currency label is two characters
            // long and none when it is one character, so the header columns stay aligned with the
            // numbers below.
            string r_valuta = "";
            if (Common.Constants.vratiValutuPoDatumu(racUg.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA).Length == 2)
            {
                r_valuta = " ";
            }
            if (Common.Constants.vratiValutuPoDatumu(racUg.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA).Length == 1)
            {
                r_valuta = "";
            }

            // sviPopustiJednaki starts true and turns false as soon as two neighbouring rows
            // differ in discount. With discounts 10, 10, 5, for example, the pair (10, 5) clears
            // it, so each discounted item gets its own line. While it stays true, a single
            // whole-document line is printed after the table instead.
            bool sviPopustiJednaki = true;
            // The multi-line item layout is used when either setting asks for it, except on
            // dispatch notes, which always use the name and quantity table below.
            if ((PodaciOTvrtci.ISPIS_STAVKI_RACUN_NA_POS_U_VISE_REDOVA || PodaciOTvrtci.ispisStavkiRacunaNaPosU2Redka) && racUg.vrstaDokumenta != Konstante.ponudaVrstaDokumentaOtpremnica)
            {
                vratiStringOd42znakaIspisStavkiU2redaNaziviStupaca(w32prn, r_valuta, racUg.datum);
                w32prn.PrintText("------------------------------------------");
                if (postavke.Length > 1)
                {
                    for (int i = 1; i < postavke.Length; i++)
                    {
                        if (postavke[i - 1].popust != postavke[i].popust)
                        {
                            sviPopustiJednaki = false;
                            break;
                        }
                    }
                }

                List<long> listaMenija = new List<long>();
                MenuManager mmanager = new MenuManager();
                for (int i = 0; i < postavke.Length; i++)
                {
                    // A row is left out only when its item ID is on the configured list and its
                    // rounded amount is 0. The skip is logged, and no discount line is printed for
                    // that row.
                    if (PodaciOTvrtci.NE_ISPISUJ_NA_RACUNU_ID_NORMATIVA_SA_CIJENOM_0 != null
                        && PodaciOTvrtci.NE_ISPISUJ_NA_RACUNU_ID_NORMATIVA_SA_CIJENOM_0.Contains(postavke[i].sifraNormativa)
                        && Konstante.zaokruzi(postavke[i].svota) == 0)
                    {
                        Konstante.loggerAlmeNix.Debug("PodaciOTvrtci.NE_ISPISUJ_NA_RACUNU_ID_NORMATIVA_SA_CIJENOM_0=" + string.Join(",", Array.ConvertAll(PodaciOTvrtci.NE_ISPISUJ_NA_RACUNU_ID_NORMATIVA_SA_CIJENOM_0, Convert.ToString)));
                        Konstante.loggerAlmeNix.Debug("Preskačem ispis trenutne stavke " + postavke[i].sifraNormativa + ";" + postavke[i].naziv + "; svota = " + postavke[i].svota);
                    }
                    else
                    {
                        // Rows that belong to a menu share sifraMenija. The first such row prints
                        // the menu once at the menu price, and later rows of the same menu hit
                        // continue, which also skips their discount line. The number of menus is
                        // the row quantity divided by how much of this item one menu holds. For
                        // example, 6 units at 2 per menu gives 3 menus, priced at 3 ×
                        // menij.cijena.
                        if (postavke[i].sifraMenija > 0)
                        {
                            if (!listaMenija.Contains(postavke[i].sifraMenija))
                            {
                                MenuManager.Menu menij = mmanager.vratiMenuKaoObjekt(postavke[i].sifraMenija);
                                listaMenija.Add(postavke[i].sifraMenija);
                                double kolMenijInorm = mmanager.vratiKolicinuZaMeniINormativ(postavke[i].sifraMenija, postavke[i].sifraNormativa);
                                // The code and name are wrapped over as many 42-character lines as
                                // needed. Price, discount, quantity, unit and amount then follow
                                // on their own line.
                                ispisStavkiU2iliViseRedaka(w32prn, postavke[i].sifraMenija.ToString(), menij.naziv, 42);
                                w32prn.PrintText(vratiStringOd42znakaIspisStavkiU2red(menij.cijena, postavke[i].popust, postavke[i].kolicina / kolMenijInorm, postavke[i].jedicaMjere, (postavke[i].kolicina / kolMenijInorm) * menij.cijena));
                            }
                            else
                            {
                                continue;
                            }
                        }
                        else
                        {
                            ispisStavkiU2iliViseRedaka(w32prn, postavke[i].sifraNormativa.ToString(), postavke[i].naziv, 42);
                            w32prn.PrintText(vratiStringOd42znakaIspisStavkiU2red(postavke[i].cijena, postavke[i].popust, postavke[i].kolicina, postavke[i].jedicaMjere, postavke[i].svota));
                        }

                        // A per-item discount line is printed only when discounts differ across
                        // rows and this row's discount is not zero.
                        if (!sviPopustiJednaki && postavke[i].popust != 0)
                        {
                            w32prn.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("DiscountOnPreviousItem"), Konstante.vratiStringSDvijeDecimale(postavke[i].popust) + "%"));
                        }

                    }

                }
            }
            else
            {
                // Dispatch notes list only the name with its unit and the quantity to three
                // decimals. They have no prices, no menu grouping and no zero-price skipping, and
                // they never run the discount scan, so sviPopustiJednaki stays true for them.
                if (racUg.vrstaDokumenta == Konstante.ponudaVrstaDokumentaOtpremnica)
                {
                    w32prn.PrintText("------------------------------------------");

                    w32prn.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("NameGoods"), Konstante.GetTranslation("Quantity")));

                    w32prn.PrintText("------------------------------------------");

                    for (int i = 0; i < postavke.Length; i++)
                    {
                        w32prn.PrintText(vratiStringOd42znaka(postavke[i].naziv + " (" + postavke[i].jedicaMjere + ")", Konstante.vratiStringSTriDecimale(postavke[i].kolicina, false)));
                    }
                }
                else
                {
                    // The header comes in Croatian, Slovenian or English, in that order of
                    // precedence. No header line is printed if none of the three language flags is
                    // set.
                    if (PodaciOTvrtci.jezikHrvatski)
                    {
                        w32prn.PrintText("Naziv artikla " + r_valuta + "      Cijena Kol. Svota(" + Common.Constants.vratiValutuPoDatumu(racUg.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA) + ")");
                    }
                    else if (PodaciOTvrtci.jezikSlovenski)
                    {
                        w32prn.PrintText("Artikel       " + r_valuta + "       Cena Kol  Skupaj(" + Common.Constants.vratiValutuPoDatumu(racUg.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA) + ")");
                    }
                    else if (PodaciOTvrtci.jezikEngleski)
                    {
                        w32prn.PrintText("Product       " + r_valuta + "     Rate   Qty  Amount(" + Common.Constants.vratiValutuPoDatumu(racUg.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA) + ")");
                    }
                    w32prn.PrintText("------------------------------------------");

                    if (postavke.Length > 1)
                    {
                        for (int i = 1; i < postavke.Length; i++)
                        {
                            if (postavke[i - 1].popust != postavke[i].popust)
                            {
                                sviPopustiJednaki = false;
                                break;
                            }
                        }
                    }

                    List<long> listaMenija = new List<long>();
                    MenuManager mmanager = new MenuManager();
                    for (int i = 0; i < postavke.Length; i++)
                    {
                        if (PodaciOTvrtci.NE_ISPISUJ_NA_RACUNU_ID_NORMATIVA_SA_CIJENOM_0 != null
                            && PodaciOTvrtci.NE_ISPISUJ_NA_RACUNU_ID_NORMATIVA_SA_CIJENOM_0.Contains(postavke[i].sifraNormativa)
                            && Konstante.zaokruzi(postavke[i].svota) == 0)
                        {
                            Konstante.loggerAlmeNix.Debug("PodaciOTvrtci.NE_ISPISUJ_NA_RACUNU_ID_NORMATIVA_SA_CIJENOM_0=" + string.Join(",", Array.ConvertAll(PodaciOTvrtci.NE_ISPISUJ_NA_RACUNU_ID_NORMATIVA_SA_CIJENOM_0, Convert.ToString)));
                            Konstante.loggerAlmeNix.Debug("Preskačem ispis trenutne stavke " + postavke[i].sifraNormativa + ";" + postavke[i].naziv + "; svota = " + postavke[i].svota);
                        }
                        else
                        {
                            if (postavke[i].sifraMenija > 0)
                            {
                                if (!listaMenija.Contains(postavke[i].sifraMenija))
                                {
                                    MenuManager.Menu menij = mmanager.vratiMenuKaoObjekt(postavke[i].sifraMenija);
                                    listaMenija.Add(postavke[i].sifraMenija);
                                    double kolMenijInorm = mmanager.vratiKolicinuZaMeniINormativ(postavke[i].sifraMenija, postavke[i].sifraNormativa);
                                    // In the single-line layout a menu prints as name, menu price,
                                    // menu count and amount, using the same count rule as the
                                    // multi-line branch.
                                    w32prn.PrintText(vratiStringOd42znaka(menij.naziv, menij.cijena, postavke[i].kolicina / kolMenijInorm, (postavke[i].kolicina / kolMenijInorm) * menij.cijena));
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                w32prn.PrintText(vratiStringOd42znaka(postavke[i].naziv, postavke[i].cijena, postavke[i].kolicina, postavke[i].svota));
                            }

                            if (!sviPopustiJednaki && postavke[i].popust != 0)
                            {
                                w32prn.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("DiscountOnPreviousItem"), Konstante.vratiStringSDvijeDecimale(postavke[i].popust) + "%"));
                            }

                        }
                    }
                }
            }

            w32prn.PrintText("------------------------------------------");


            // Because all discounts are equal here, the first row stands for the whole document.
            // The wording differs between pro-forma and invoice.
            if (sviPopustiJednaki && postavke[0].popust != 0)
            {
                if (ispisPonude)
                {
                    w32prn.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("DiscountOnWholeProformaInvoice"), Konstante.vratiStringSDvijeDecimale(postavke[0].popust) + "%"));
                }
                else
                {
                    w32prn.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("DiscountOnWholeInvoice"), Konstante.vratiStringSDvijeDecimale(postavke[0].popust) + "%"));
                }
                w32prn.PrintText("------------------------------------------");
            }

            if (PodaciOTvrtci.bixolonEmulacija)
            {
                w32prn.SetDeviceFont(9.5f, font_oznaka2_x2, false, true);
            }
            else
            {
                w32prn.SetDeviceFont(fontSizeBig, fontName, true, false);
            }

            // The total is printed in the big font, with label and amount spread over 21
            // positions, which is half of the 42-character line.
            w32prn.PrintText(vratiStringVelikiPolaZnakova(Konstante.GetTranslation("TOTAL") + ":", Konstante.vratiStringSDvijeDecimale(racUg.ukupno) + " " + Common.Constants.vratiValutuPoDatumu(racUg.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA), 21));


            // When dual prices apply on the invoice date, the total is converted at the fixed
            // rate. If the euro is the main currency at that date, it converts the other way;
            // otherwise it converts to euro. The conversion-rate text follows.
            if (Common.Constants.prikazujDvojneCijene(racUg.datum))
            {
                setirajFont(false, true);
                w32prn.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("TOTAL") + ":", Konstante.vratiStringSDvijeDecimale(Common.Constants.glavnaValutaEuro(racUg.datum) ? Common.Constants.vratiIznosUknPoFiksnomTecaju(racUg.ukupno) : Common.Constants.vratiIznosUeurPoFiksnomTecaju(racUg.ukupno)) + " " + Common.Constants.vratiKontraValutuPoDatumu(racUg.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA)));
                setirajFont(false, true);
                w32prn.PrintText(Common.Constants.tecajTekstKonverzije(PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA));
            }
            setirajFont(false, false);


            // The foreign-currency info block appears only without dual prices and with a positive
            // rate. The total is divided by the rate, so 150 at a rate of 7.5 prints 20.00.
            if (!Common.Constants.prikazujDvojneCijene(racUg.datum))
            {
                if (PodaciOTvrtci.valutaStranaTecajPremaDomacoj > 0)
                {
                    w32prn.PrintText("------------------------------------------");
                    w32prn.PrintText(Konstante.GetTranslation("InfoCalculation") + ":");
                    w32prn.PrintText(vratiStringOd42znaka("TOTAL:", Konstante.vratiStringSDvijeDecimale(racUg.ukupno / PodaciOTvrtci.valutaStranaTecajPremaDomacoj) + " " + PodaciOTvrtci.VALUTA_STRANA));
                    w32prn.PrintText(vratiStringOd42znaka("EXCHANGE RATE:", "1 " + PodaciOTvrtci.VALUTA_STRANA + " = " + Konstante.vratiStringSDvijeDecimale(PodaciOTvrtci.valutaStranaTecajPremaDomacoj) + " " + Konstante.VALUTA));
                }
            }
            w32prn.PrintText("------------------------------------------");
            w32prn.PrintText("");

            double iznosPovratneNaknade;
            // vratiPoreze returns the tax groups together with the refundable deposit total. The
            // deposit is subtracted from the rounded invoice total before the tax split, so the
            // breakdown covers only the remainder.
            Porezi porezi = vratiPoreze(postavke, out iznosPovratneNaknade);
            decimal osn = 0;
            List<Porez> porezNiz = porezi.vratiPorezeUListi(Konstante.zaokruzi((decimal)racUg.ukupno - (decimal)iznosPovratneNaknade), out osn);
            // The tax heading and column titles appear only when at least one tax row exists. The
            // rule line after the rows is printed in every case.
            if (porezNiz.Count > 0)
            {
                w32prn.PrintText(Konstante.GetTranslation("TAXES") + ":");
                if (PodaciOTvrtci.jezikHrvatski)
                {
                    w32prn.PrintText("Naziv    " + r_valuta + "   Osnovica   Stopa(%) Iznos(" + Common.Constants.vratiValutuPoDatumu(racUg.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA) + ")");
                }
                else if (PodaciOTvrtci.jezikSlovenski)
                {
                    w32prn.PrintText("Naziv    " + r_valuta + "   Osnova  Stopnja(%) Znesek(" + Common.Constants.vratiValutuPoDatumu(racUg.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA) + ")");
                }
                else if (PodaciOTvrtci.jezikEngleski)
                {
                    w32prn.PrintText("Name     " + r_valuta + "   Basis      Rate(%) Amount(" + Common.Constants.vratiValutuPoDatumu(racUg.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA) + ")");
                }
            }

            foreach (Porez p in porezNiz)
            {
                w32prn.PrintText(vratiStringOd42znakaPorezi(p.naziv, p.osnovica, p.stopa, p.iznos));
            }
            w32prn.PrintText("------------------------------------------");

            // The same note is printed for R1/R2 documents and for businesses outside the VAT
            // system.
            if (racUg.R1_2)
            {
                ispisNapomenuZaBivseR2obveznike();
            }
            else if (!PodaciOTvrtci.objektUSustavuPDVa)
            {
                ispisNapomenuZaBivseR2obveznike();
            }
            w32prn.PrintText("");

            if (PodaciOTvrtci.jezikHrvatski)
            {
                // The deposit line is printed only in Croatian. The unit count is the deposit
                // total divided by the per-unit deposit valid on the invoice date, so 0.50 at 0.10
                // each prints 5 x 0.10.
                if (iznosPovratneNaknade != 0)
                {
                    w32prn.PrintText(Konstante.GetTranslation("RefundableRebateIncluded"));
                    string stavkaSpovratnom = "                 " + iznosPovratneNaknade / Konstante.povratnaNaknadaPojedinacno(racUg.datum) + " x " + Konstante.vratiStringSDvijeDecimale(Konstante.povratnaNaknadaPojedinacno(racUg.datum));
                    w32prn.PrintText(vratiStringOd42znaka(stavkaSpovratnom, Konstante.vratiStringSDvijeDecimale(iznosPovratneNaknade)));
                    w32prn.PrintText("");
                }
            }

            // The tip is printed only when non-zero. Its currency label is fetched with false,
            // regardless of the euro-in-letters setting used elsewhere.
            if (racUg.iznosNapojnice!=0)
            {
                w32prn.PrintText("");
                w32prn.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("Tip") + ":", Konstante.vratiStringSDvijeDecimale(racUg.iznosNapojnice, true) +" "+ Common.Constants.vratiValutuPoDatumu(racUg.datum, false)));
                w32prn.PrintText("");
            }


            // Empty messages are skipped. Each remaining message is centred, and anything longer
            // than 42 characters is cut to its first 42.
            for (int i = 0; i < PodaciOTvrtci.porukeNaRacunu.Length; i++)
            {
                if (PodaciOTvrtci.porukeNaRacunu[i] == string.Empty)
                {
                    continue;
                }
                if (PodaciOTvrtci.porukeNaRacunu[i].Length <= 42)
                {
                    w32prn.PrintText(vratiStringOd42znakaCentriraj(PodaciOTvrtci.porukeNaRacunu[i]));
                }
                else
                {
                    w32prn.PrintText(vratiStringOd42znakaCentriraj(PodaciOTvrtci.porukeNaRacunu[i].Substring(0, 42)));
                }
            }
            //ispis poruke za ponudu
            if (ispisPonude && PodaciOTvrtci.jezikHrvatski && PodaciOTvrtci.FISKALIZACIJA)
            {
                // The not-fiscalized notice appears only on Croatian pro-formas when fiscalization
                // is on and the notice text is not empty.
                if (!string.IsNullOrEmpty(Common.Constants.OVO_NIJE_FISKALIZIRANI_RACUN))
                {
                    w32prn.PrintText(string.Empty);
                    w32prn.PrintText(vratiStringOd42znakaCentriraj(Common.Constants.OVO_NIJE_FISKALIZIRANI_RACUN));
                    w32prn.PrintText(string.Empty);
                }
            }

            if (PodaciOTvrtci.ugostiteljstvoIspisiDruguSliku)
            {
                w32prn.PrintImage(Konstante.appFolder + "\\ugostRacunSlika2.bmp");
            }

            if (PodaciOTvrtci.bixolonEmulacija)
            {
                // Under Bixolon emulation the cash drawer opens here, in the middle of the
                // receipt. Other printers open it only after the document ends, and only when the
                // caller asked for the receipt to be finished.
                w32prn.OpenCashdrawer(2);
            }

            // The advertisement is printed after any second image and before the fiscal codes.
            ispisiReklamu();

            #region hr
            if (PodaciOTvrtci.jezikHrvatski)
            {
                // The QR code is printed when the payment method, date and R1/R2 status require
                // it, and never on a pro-forma.
                bool ispisApp00 = FiskalizacijaHRV.QRobavezan(racUg.NacinPlacanja, racUg.datum, racUg.R1_2) && !ispisPonude;
                string pozivnaApp00 = "";
                // For payment methods that use a 2D payment code, a HUB3A barcode image is built
                // from the total, customer, IBAN, model, reference number and a description with
                // the invoice number and due date. Its file name, with the URL prefix added, goes
                // to the fiscal-code printer.
                if (PodaciOTvrtci.Ispisi2DZaPlacanja(racUg.NacinPlacanja))
                {
                    string modelAplikacije = "";
                    string pozivnaApp00bezModela = Konstante.izracunajIVratiPozivNaBrojZaModel00((int)racUg.redniBroj, racUg.datum.Year, out modelAplikacije, false);

                    pozivnaApp00 = "";
                    pozivnaApp00 = Konstante.ReportImageFileURLPrefix + BarCodeHelper.HUB3A_BarCodeVratiFileName(BarCodeHelper.sastaviHUB3Acode(Konstante.vratiStringSDvijeDecimale(racUg.ukupno), racUg.StrankaID, PodaciOTvrtci.IBAN_cisti, modelAplikacije, pozivnaApp00bezModela, "Račun " + Fiskalizacija.FiskalizacijaHRV.vratiBrojRacuna(racUg.redniBroj.ToString(), racUg.oznakaPoslovnogProstora, racUg.oznakaNaplatnogUredjaja, racUg.datum.Year, false) + ", Dospijeće: " + racUg.DatumDospijeca.ToShortDateString(), racUg.datum, Konstante.SifraNamjene(false)), 56, 26, PDF417ErrorCorrectionLevel.L4);
                }

                try
                {
                    {
                        // A ZKI equal to the error marker is cleared first, so it is computed
                        // again below.
                        if (!string.IsNullOrEmpty(racUg.ZKI))
                        {
                            if (racUg.ZKI == Konstante.greskaZKI)
                            {
                                racUg.ZKI = "";
                            }
                        }

                        // A missing ZKI is computed from the fiscal OIB, issue date, invoice
                        // number, premises, device, the total with dot decimals and the
                        // certificate, and it is saved immediately. Any error text returned in ctx
                        // is only logged. Exceptions are logged as well, and printing then
                        // continues with whatever ZKI the invoice holds.
                        if (string.IsNullOrEmpty(racUg.ZKI))
                        {
                            string ctx;
                            racUg.ZKI = ZKI.izracunajZKI(PodaciOTvrtci.FISKAL_OIB,
                            racUg.DatumIspisa, racUg.redniBroj.ToString(),
                            racUg.oznakaPoslovnogProstora, racUg.oznakaNaplatnogUredjaja,
                            Konstante.vratiStringSDvijeDecimaleSTockama(racUg.ukupno),
                            PodaciOTvrtci.FISKAL_CERT_PATH, PodaciOTvrtci.FISKAL_CERT_PASS, out ctx);
                            new RacunUgostiteljstvoManager().fiskalUpdateOdmahZKI(racUg, ispisPonude);
                            if (!string.IsNullOrEmpty(ctx))
                            {
                                Konstante.loggerAlmeNix.Error("Ispis računa ZKI greška:" + ctx);
                            }
                        }
                    }
                }
                catch (Exception ce)
                {
                    Konstante.loggerAlmeNix.Error("Ispis računa ZKI greška", ce);
                }

                if (ispisPonude && racUg.NacinPlacanja == Konstante.nacinaPlacanjaVIRMAN)
                {
                    // For bank-transfer pro-formas the ZKI is blanked only in this in-memory
                    // object, after any save above, so it is not printed.
                    racUg.ZKI = string.Empty;
                }
                // The QR payload is computed only when the QR will be printed. Otherwise an empty
                // string is passed.
                ispisiJIRiIZKI_HR(w32prn, racUg.JIR, racUg.ZKI, racUg.oznakaParagonRacuna, ispisApp00, ispisApp00 ? Fiskalizacija.FiskalizacijaHRV.IzracunajQRKod(racUg.ZKI, racUg.DatumIspisa, (decimal)racUg.ukupno) : "", PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu, pozivnaApp00);
            }
            #endregion
            #region slo
            else if (PodaciOTvrtci.jezikSlovenski)
            {
                // The Slovenian codes always use a 42-character width rather than the configured
                // printer width.
                int _brojSlovaNaRedu = 42;
                ispisiJIRiIZKI_SLO(w32prn, racUg.JIR, racUg.ZKI, Fiskalizacija.FiskalizacijaSLO.IzracunajQRKod(racUg.ZKI, racUg.DatumIspisa), racUg.oznakaParagonRacuna, racUg.oznakaParagonRacunaSetNumber, racUg.oznakaParagonRacunaSerialNumberOfBook, racUg.oznakaParagonRacunaDateIssueOfBookBill, _brojSlovaNaRedu);

            }
            #endregion

            

            if (zavrsiIspisNaKrajuRacuna)
            {
                // The document is ended without a print timestamp, then the drawer is opened for
                // non-Bixolon printers. The voucher, keyed by the invoice ID, is printed last.
                zavrsiIspis(false);
                if (!PodaciOTvrtci.bixolonEmulacija)
                {
                    OpenCashDrawer();
                }
                IspisBona(racUg.ID.ToString());
            }
        }

        /// <summary>
        /// If the QR helper returns no file name, nothing is printed at all. Otherwise a spacer
        /// line comes before the image.
        /// </summary>
        private void ispisiQR(string code, ZXing.QrCode.Internal.ErrorCorrectionLevel errorCorrectionLevel, int width = 100, int height = 100)
        {
            string qrDatoteka = BarCodeHelper.QRcodeVratiFileName(code, errorCorrectionLevel, width, height);
            if (string.IsNullOrEmpty(qrDatoteka))
            {
                return;
            }
            w32prn.PrintText(" ");
            w32prn.PrintImage(qrDatoteka);
        }

        /// <summary>
        /// The optional print timestamp is wrapped to brojZnakova characters. The configured number
        /// of blank lines is then fed, with zero or a negative value feeding none, and the document
        /// is ended.
        /// </summary>
        private void zavrsiIspis(bool ispisiVrijemeIspisa = true, int brojZnakova = 42)
        {
            if (ispisiVrijemeIspisa)
            {
                w32prn.PrintText("");
                string vrijemeIspisa = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
                ispisRazdvojiTekst_u_vise_redaka_ispisNapomene(Konstante.GetTranslation("DateAndTimeOfPrinting") + " " + vrijemeIspisa, brojZnakova);
            }

            int brojPraznihRedaka = PodaciOTvrtci.POS_COMMAND_FEED_NUMBER_ENDDOC;
            for (int i = 0; i < brojPraznihRedaka; i++)
            {
                w32prn.PrintText(" ");
            }
            w32prn.EndDoc();
        }

        private void IspisBona(string idRacuna = null)
        {
            // The voucher is printed only when its configured lines exist and are not empty.
            // Otherwise nothing is printed and the document stays untouched.
            if (PodaciOTvrtci.ISPIS_BONA_BON == null || PodaciOTvrtci.ISPIS_BONA_BON.Length == 0)
            {
                return;
            }

            setirajFont(true, true);
            foreach (string redak in PodaciOTvrtci.ISPIS_BONA_BON)
            {
                w32prn.PrintText(redak);
            }
            if (!string.IsNullOrEmpty(idRacuna))
            {
                w32prn.PrintText("");
                // The printed code is the hash code of the ID text, not the ID itself.
                w32prn.PrintText("BC: " + idRacuna.GetHashCode());
            }
            setirajFont(false, false);
            // The voucher font is reset to normal before EndDoc, so whatever is printed next
            // starts in normal size.
            w32prn.EndDoc();
        }
    }

}
