/*
 * Prints an ordinary invoice, or an order or delivery-type document, as fixed-width text lines on
 * a receipt printer through w32prn. The main method runs a fixed sequence: header, document
 * number, optional customer block, payment methods, date and staff, item lines in one of three
 * layouts, totals, discounts, taxes, notes and messages, then fiscal codes and the finishing
 * steps. While it prints items it records discount state in local variables, and later this state
 * decides between one whole-invoice discount line and one line for each discounted item. A helper
 * prints the tax-group note under an item, loading the item's material, work or norm record when
 * it is missing and storing it on the item. A caller can turn off the finishing steps to add more
 * output before ending the print job.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ODS = AlmeNix.ODS;

namespace AlmeNix
{
    public partial class IspisUgostiteljstvo
    {
        /// <summary>
        /// Prints the whole document for racun. Material items (postavke) are listed before work
        /// items (postavkeRadova), and every item numbering and discount check keeps that order. A
        /// non-empty vrstaDokumenta both replaces the invoice label and picks the document layout.
        /// When zavrsiIspisNaKrajuRacuna is false the method stops after the fiscal codes, and the
        /// caller must end the print job itself.
        /// </summary>
        public void ispisRacunaObicnihNSlovaUretku(Racun racun, RacunPostavkaMaterijal[] postavke, RacunPostavkaRad[] postavkeRadova, string imePrezime, bool kopija = false, List<ODS.NacinPlacanjaRacuna> listaNacinaPlacanja = null, string vrstaDokumenta = "", bool zavrsiIspisNaKrajuRacuna = true, int brojZnakova = 42)
        {
            // Every line below is laid out to this width from the company settings, whatever value
            // the caller passed in.
            brojZnakova = PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu;

            // The header gets a true flag for R1_2 invoices and for the VIRMAN payment method.
            ispisiGlavu(racun.R1_2 || racun.NacinPlacanja == Konstante.nacinaPlacanjaVIRMAN, brojZnakova);

            string detaljiIspisaRacuna = "";

            // A document type given by the caller becomes the label in front of the number.
            // Otherwise the translated invoice label is used, and for R1_2 invoices the company's
            // R2 mark is added.
            if (!string.IsNullOrEmpty(vrstaDokumenta))
            {
                detaljiIspisaRacuna = vrstaDokumenta + " ";
            }
            else
            {
                string R2 = "";
                if (racun.R1_2) R2 = PodaciOTvrtci.R2oznaka;
                detaljiIspisaRacuna = Konstante.GetTranslation("Invoice") + R2;

                // In Bixolon emulation the label stays joined to the R2 mark and the device font
                // is changed. Without emulation the label is rebuilt with a space before the mark.
                if (PodaciOTvrtci.bixolonEmulacija)
                {
                    w32prn.SetDeviceFont((float)9.5, font_oznaka_x1);
                }
                else
                {
                    detaljiIspisaRacuna = Konstante.GetTranslation("Invoice") + " " + R2;
                }
            }

            // The customer record is loaded here so the loyalty card number can be printed. The
            // customer block further down loads the record again, or reuses Posrednik.fizicka.
            AlmeNix.Stranka fizicka = fizickaManager.vratiFizicku(racun.StrankaID);

            if (!string.IsNullOrEmpty(fizicka.KarticaKupca))
            {
                w32prn.PrintText(Konstante.GetTranslation("CustomerCardNumber") + ": " + fizicka.KarticaKupca);
            }

            w32prn.PrintText("");


            // A copy counter above zero adds a line with that count, such as the translated copy
            // label followed by 2.
            if (racun.brojKopijeRacuna > 0)
            {
                w32prn.PrintText(Konstante.GetTranslation("Copy") + " " + racun.brojKopijeRacuna);
            }

            // The number line has the label, then for R1_2 invoices the company R1_2 text, then
            // the number that vratiBrojRacuna builds from the sequence number, premises mark,
            // device mark and invoice year.
            if (racun.R1_2)//R1 računi
            {
                if (PodaciOTvrtci.FISKALIZACIJA)
                {
                    w32prn.PrintText(detaljiIspisaRacuna + PodaciOTvrtci.R1_2 + " " + Fiskalizacija.FiskalizacijaHRV.vratiBrojRacuna(racun.redniBroj.ToString(), racun.oznakaPoslovnogProstora, racun.oznakaNaplatnogUredjaja, racun.datum.Year, false));
                }
                else
                {
                    w32prn.PrintText(detaljiIspisaRacuna + PodaciOTvrtci.R1_2 + " " + Fiskalizacija.FiskalizacijaHRV.vratiBrojRacuna(racun.redniBroj.ToString(), racun.oznakaPoslovnogProstora, racun.oznakaNaplatnogUredjaja, racun.datum.Year, false));
                }
            }
            else//R2 računi 
            {
                if (PodaciOTvrtci.FISKALIZACIJA)
                {
                    w32prn.PrintText(detaljiIspisaRacuna + " " + Fiskalizacija.FiskalizacijaHRV.vratiBrojRacuna(racun.redniBroj.ToString(), racun.oznakaPoslovnogProstora, racun.oznakaNaplatnogUredjaja, racun.datum.Year, false));
                }
                else
                {
                    w32prn.PrintText(detaljiIspisaRacuna + " " + Fiskalizacija.FiskalizacijaHRV.vratiBrojRacuna(racun.redniBroj.ToString(), racun.oznakaPoslovnogProstora, racun.oznakaNaplatnogUredjaja, racun.datum.Year, false));
                }
            }

            // The customer block is printed for R1_2 invoices and for the Narudzba document type.
            // It is enclosed by two solid lines.
            if (racun.R1_2 || Konstante.ponudaVrstaDokumentaNarudzba == vrstaDokumenta)
            {
                w32prn.PrintText(vratiCrtu(brojZnakova));
                w32prn.PrintText("");

                AlmeNix.Stranka fizickaStranka;
                // When the cached Posrednik.fizicka is the same customer, it is reused and no
                // second lookup is made.
                if (Posrednik.fizicka != null && Posrednik.fizicka.Id == racun.StrankaID)
                {
                    fizickaStranka = Posrednik.fizicka;
                }
                else
                {
                    fizickaStranka = fizickaManager.vratiFizicku(racun.StrankaID);
                }

                w32prn.PrintText(Konstante.GetTranslation("Customer").ToUpper() + ":");

                // Only one tax identifier is printed, and VAT_ID comes before OIB. When both are
                // empty no identifier line appears.
                if (!string.IsNullOrEmpty(fizickaStranka.VAT_ID))
                {
                    w32prn.PrintText(Konstante.GetTranslation("VAT_ID") + ": " + fizickaStranka.VAT_ID);
                }
                else if (!string.IsNullOrEmpty(fizickaStranka.OIB))
                {
                    w32prn.PrintText(Konstante.GetTranslation("TaxNumberLabel") + ": " + fizickaStranka.OIB);
                }

                w32prn.PrintText(Konstante.GetTranslation("CustomerTitleNameLabel") + ": " + fizickaStranka.ImePrezimeNaziv);

                // The address line is skipped when street and house number together are empty or
                // only spaces.
                if (!string.IsNullOrEmpty((fizickaStranka.Ulica + fizickaStranka.KucniBroj).Trim()))
                {
                    w32prn.PrintText(Konstante.GetTranslation("Address") + ": " + fizickaStranka.Ulica + " " + fizickaStranka.KucniBroj);
                }

                Posta posta = postaManagere.vratiPostuPoID(fizickaStranka.Posta);

                // The post office line is printed only if some text is left after the "0 _"
                // sequence is removed and the result is trimmed. Otherwise an empty post record
                // would print a placeholder line.
                if (!string.IsNullOrEmpty((posta.Broj + " " + posta.Ime + " " + posta.Drzava).Replace("0 _", "").Trim()))
                {
                    w32prn.PrintText(posta.Broj + " " + posta.Ime + " " + posta.Drzava);
                }

                if (!string.IsNullOrEmpty(fizickaStranka.Tel1))
                {
                    w32prn.PrintText("TEL: " + fizickaStranka.Tel1);
                }

                w32prn.PrintText(vratiCrtu(brojZnakova));
            }


            // The payment method line, or the list of methods, comes before the date block.
            ispisNacinaPlacanjaFiskalizacija(racun.NacinPlacanja, listaNacinaPlacanja, brojZnakova);

            // With time printing or fiscalization on, the issue timestamp DatumIspisa is used.
            // Otherwise only the date part of racun.datum is printed, which is a different field.
            if (PodaciOTvrtci.ispisujVrijemeNaRacunu || PodaciOTvrtci.FISKALIZACIJA)
            {
                string datumIvrijeme = Konstante.GetTranslation("Date") + " " + racun.DatumIspisa.ToShortDateString() + Konstante.GetTranslation("Time") + ":" + Konstante.vratiVrijemeZaBazu(racun.DatumIspisa.TimeOfDay, false);

                // A date and time text longer than the width is wrapped over several lines.
                // Otherwise the date is placed as the first part and the time as the second part
                // of one width-formatted line.
                if (datumIvrijeme.Length > brojZnakova)
                {
                    ispisRazdvojiTekst_u_vise_redaka_ispisNapomene(datumIvrijeme, brojZnakova);
                }
                else
                {
                    w32prn.PrintText(vratiStringOdNznakova(Konstante.GetTranslation("Date") + " " + racun.DatumIspisa.ToShortDateString(), Konstante.GetTranslation("Time") + ":" + Konstante.vratiVrijemeZaBazu(racun.DatumIspisa.TimeOfDay, false), brojZnakova));
                }
            }
            else
            {
                w32prn.PrintText(Konstante.GetTranslation("Date") + " " + racun.datum.ToShortDateString());
            }

            // The due date is printed only when it falls on a different calendar day from the
            // invoice date, whatever the clock times are.
            if (!Konstante.provjeraDatumaAkoJeIstiDanNeGledeNaSat(racun.datum, racun.DatumDospijeca))
            {
                w32prn.PrintText(Konstante.GetTranslation("MaturityDateLabel") + ": " + racun.DatumDospijeca.ToShortDateString());
            }

            //ispisuje se sva dodatna polja na računu
            if ((PodaciOTvrtci.nazivOsobljaNaRacunu + imePrezime).Length > brojZnakova)
            {
                ispisRazdvojiTekst_u_vise_redaka_ispisNapomene(PodaciOTvrtci.nazivOsobljaNaRacunu + " " + imePrezime, brojZnakova);
            }
            else
            {
                w32prn.PrintText(PodaciOTvrtci.nazivOsobljaNaRacunu + imePrezime);
            }

            // valuta is padding with one space fewer than the currency label is long. A
            // three-character label gives two spaces, and a label of one character or none gives
            // an empty string. The padding goes only to the column header of the multi-line
            // layout.
            string valuta = "";
            for (int i = 1; i < Common.Constants.vratiValutuPoDatumu(racun.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA).Length; i++)
            {
                valuta += " ";
            }

            // Discount tracking used by the discount summary after the totals: whether any item
            // has a discount, how many do, and whether each discounted item matched the discount
            // of the item printed before it.
            bool imaPopusta = false;
            int brojacStavkiSaPopustom = 0;

            bool stavkaImaIstiPopustOdPrije = true;
            double pretprozniPopust = 0;

            // Multi-line item layout, used when either multi-row setting is on and the document is
            // neither Otpremnica nor Narudzba. Each item gets a name line, a wrapped price line
            // and its tax-group note.
            if ((PodaciOTvrtci.ISPIS_STAVKI_RACUN_NA_POS_U_VISE_REDOVA || PodaciOTvrtci.ispisStavkiRacunaNaPosU2Redka) && vrstaDokumenta != Konstante.ponudaVrstaDokumentaOtpremnica && vrstaDokumenta != Konstante.ponudaVrstaDokumentaNarudzba)
            {
                w32prn.PrintText(vratiCrtuCrtkanu(brojZnakova));
                vratiStringOdNznakovaIspisStavkiU2redaNaziviStupaca(w32prn, valuta, brojZnakova, racun.datum);
                w32prn.PrintText(vratiCrtuCrtkanu(brojZnakova));

                for (int i = 0; i < postavke.Length; i++)
                {
                    // A discounted item is compared with the item just before it, even if that
                    // item had no discount. Discounts 10, 10, 10 keep the flag true, while 0, 10
                    // clear it at the second item. The first item just seeds pretprozniPopust.
                    if (postavke[i].Popust > 0)
                    {
                        if (i > 0)
                        {
                            pretprozniPopust = postavke[i - 1].Popust;
                            if (postavke[i].Popust != pretprozniPopust)
                            {
                                stavkaImaIstiPopustOdPrije = false;
                            }
                        }
                        else
                        {
                            pretprozniPopust = postavke[i].Popust;
                        }
                        brojacStavkiSaPopustom++;
                        imaPopusta = true;
                    }

                    //umjesto bcode-a dati ispis u kojem je jasno da koja stavka
                    ispisStavkiU2iliViseRedaka(w32prn, postavke[i].MaterijalID, postavke[i].Naziv, brojZnakova);
                    // The unit price with VAT and fee, the discount, the quantity, the unit and
                    // the discounted total are formatted into one text. That text is then wrapped
                    // to the width.
                    ispisRazdvojiTekst_u_vise_redaka_ispisNapomene(vratiStringOdNznakovaIspisStavkiU2red(vratiPojedinacnuSaPDVomiNaknadom(postavke[i]), postavke[i].Popust, postavke[i].Kolicina, postavke[i].JedinicaMjere, postavke[i].CijenaUkupnoSPDViPopustom, brojZnakova), brojZnakova);
                    ispisNapomeneKodStavkeRacuna(postavke[i], null, null, brojZnakova);
                }

                for (int j = 0; j < postavkeRadova.Length; j++)
                {
                    if (postavkeRadova[j].Popust > 0)
                    {
                        if (j > 0)
                        {
                            // Work items compare with the work item before them. The first work
                            // item compares with pretprozniPopust, which the material loop left
                            // set only when a material had a discount. Materials 5, 5 and work 5
                            // keep the flag true.
                            pretprozniPopust = postavkeRadova[j - 1].Popust;

                            if (postavkeRadova[j].Popust != pretprozniPopust)
                            {
                                stavkaImaIstiPopustOdPrije = false;
                            }
                        }
                        else if (postavke.Length > 0)
                        {
                            if (postavkeRadova[j].Popust != pretprozniPopust)
                            {
                                stavkaImaIstiPopustOdPrije = false;
                            }
                        }
                        brojacStavkiSaPopustom++;
                        imaPopusta = true;
                    }
                    ispisStavkiU2iliViseRedaka(w32prn, postavkeRadova[j].RadID.ToString(), postavkeRadova[j].Naziv, brojZnakova);
                    // The work unit price is derived as total with VAT divided by quantity. For
                    // example, 30 for a quantity of 3 prints 10 as the unit price.
                    ispisRazdvojiTekst_u_vise_redaka_ispisNapomene(vratiStringOdNznakovaIspisStavkiU2red(postavkeRadova[j].CijenaSPDV / postavkeRadova[j].Kolicina, postavkeRadova[j].Popust, postavkeRadova[j].Kolicina, postavkeRadova[j].JedinicaMjere, postavkeRadova[j].CijenaUkupnoSPDViPopustom, brojZnakova), brojZnakova);
                    ispisNapomeneKodStavkeRacuna(null, postavkeRadova[j], null, brojZnakova);
                }
            }
            else
            {
                // Otpremnica and Narudzba documents list only name, unit and quantity, with no
                // prices and no discount tracking.
                if (vrstaDokumenta == Konstante.ponudaVrstaDokumentaOtpremnica || vrstaDokumenta == Konstante.ponudaVrstaDokumentaNarudzba)
                {
                    //važi i za ponudu i otpremnicu

                    w32prn.PrintText(vratiCrtuCrtkanu(brojZnakova));
                    w32prn.PrintText(vratiStringOdNznakova(Konstante.GetTranslation("NameGoods"), Konstante.GetTranslation("Quantity"), brojZnakova));
                    w32prn.PrintText(vratiCrtuCrtkanu(brojZnakova));

                    for (int i = 0; i < postavke.Length; i++)
                    {
                        if (postavke[i].Naziv != null)
                        {
                            // Names are cut to 15 characters so the name, unit and quantity fit on
                            // one line. The cut is written into the array element, so the caller's
                            // postavke holds the shortened name after printing.
                            if (postavke[i].Naziv.Length > 15)
                            {
                                postavke[i].Naziv = postavke[i].Naziv.Substring(0, 15);
                            }
                        }
                        // Quantities are shown with three decimals. The unit is shown in
                        // parentheses after the name.
                        w32prn.PrintText(vratiStringOdNznakova(postavke[i].Naziv + " (" + postavke[i].JedinicaMjere + ")", Konstante.vratiStringSTriDecimale(postavke[i].Kolicina, false), brojZnakova));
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
                        w32prn.PrintText(vratiStringOdNznakova(postavkeRadova[i].Naziv + " (" + postavkeRadova[i].JedinicaMjere + ")", Konstante.vratiStringSTriDecimale(postavkeRadova[i].Kolicina, false), brojZnakova));
                    }
                }
                else
                {
                    w32prn.PrintText(vratiCrtuCrtkanu(brojZnakova));

                    // Column headers are chosen by the language flags. If none of the three flags
                    // is set, no header line is printed between the dashed lines.
                    if (PodaciOTvrtci.jezikHrvatski)
                    {
                        w32prn.PrintText(vratiStringOdNznakova("Artikal", "Cijena", "Kol.", "Svota(" + Common.Constants.vratiValutuPoDatumu(racun.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA) + ")", brojZnakova));
                    }
                    else if (PodaciOTvrtci.jezikSlovenski)
                    {
                        w32prn.PrintText(vratiStringOdNznakova("Artikel", "Cena", "Kol", "Skupaj(" + Common.Constants.vratiValutuPoDatumu(racun.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA) + ")", brojZnakova));
                    }
                    else if (PodaciOTvrtci.jezikEngleski)
                    {
                        w32prn.PrintText(vratiStringOdNznakova("Product", "Rate", "Qty", "Amount(" + Common.Constants.vratiValutuPoDatumu(racun.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA) + ")", brojZnakova));
                    }

                    w32prn.PrintText(vratiCrtuCrtkanu(brojZnakova));

                    // The discount tracking here follows the same rules as the multi-line layout.
                    // The summary after the totals then behaves the same whichever layout printed
                    // the items.
                    for (int i = 0; i < postavke.Length; i++)
                    {
                        if (postavke[i].Popust > 0)
                        {
                            if (i > 0)
                            {
                                pretprozniPopust = postavke[i - 1].Popust;
                                if (postavke[i].Popust != pretprozniPopust)
                                {
                                    stavkaImaIstiPopustOdPrije = false;
                                }
                            }
                            else
                            {
                                pretprozniPopust = postavke[i].Popust;
                            }
                            brojacStavkiSaPopustom++;
                            imaPopusta = true;
                        }
                        // Single-line row: name, unit price with VAT and fee, quantity and
                        // discounted line total, laid out to the width.
                        w32prn.PrintText(vratiStringOdNznakova
                            (postavke[i].Naziv,
                             vratiPojedinacnuSaPDVomiNaknadom(postavke[i]),
                             postavke[i].Kolicina,
                             postavke[i].CijenaUkupnoSPDViPopustom, brojZnakova));

                        ispisNapomeneKodStavkeRacuna(postavke[i], null, null, brojZnakova);
                    }

                    // Work rows use the same discount rules as the work loop of the multi-line
                    // layout. A work unit price is again total with VAT divided by quantity.
                    for (int i = 0; i < postavkeRadova.Length; i++)
                    {
                        if (postavkeRadova[i].Popust > 0)
                        {
                            if (i > 0)
                            {
                                pretprozniPopust = postavkeRadova[i - 1].Popust;
                                if (postavkeRadova[i].Popust != pretprozniPopust)
                                {
                                    stavkaImaIstiPopustOdPrije = false;
                                }
                            }
                            else if (postavke.Length > 0)
                            {
                                if (postavkeRadova[i].Popust != pretprozniPopust)
                                {
                                    stavkaImaIstiPopustOdPrije = false;
                                }
                            }
                            brojacStavkiSaPopustom++;
                            imaPopusta = true;
                        }

                        w32prn.PrintText(vratiStringOdNznakova
                            (postavkeRadova[i].Naziv,
                             postavkeRadova[i].CijenaSPDV / postavkeRadova[i].Kolicina,
                             postavkeRadova[i].Kolicina,
                             postavkeRadova[i].CijenaUkupnoSPDViPopustom, brojZnakova));

                        ispisNapomeneKodStavkeRacuna(null, postavkeRadova[i], null, brojZnakova);
                    }

                }
            }
            w32prn.PrintText(vratiCrtuCrtkanu(brojZnakova));

            // Otpremnica and Narudzba documents get no total. An Otpremnica ends with the
            // translated AffirmedBy label followed by three blank lines.
            if (vrstaDokumenta == Konstante.ponudaVrstaDokumentaOtpremnica || vrstaDokumenta == Konstante.ponudaVrstaDokumentaNarudzba)
            {
                if (vrstaDokumenta == Konstante.ponudaVrstaDokumentaOtpremnica)
                {
                    w32prn.PrintText(Konstante.GetTranslation("AffirmedBy"));
                    w32prn.PrintText("");
                    w32prn.PrintText("");
                    w32prn.PrintText("");
                }
            }
            else
            {
                // The length of the full total text decides the layout. If it exceeds half the
                // width (21 of 42), the label is printed in normal font and the amount follows
                // alone in the large font. Otherwise label and amount share one large-font line
                // laid out to half the width.
                string formatIspisa = Konstante.GetTranslation("TOTAL") + ":" + Konstante.vratiStringSDvijeDecimale(racun.Ukupno, false) + " " + Common.Constants.vratiValutuPoDatumu(racun.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA);
                if (formatIspisa.Length > brojZnakova / 2)
                {
                    w32prn.PrintText(Konstante.GetTranslation("TOTAL") + ":");
                    setirajFont(true, true);
                    w32prn.PrintText(vratiStringVelikiPolaZnakova("", Konstante.vratiStringSDvijeDecimale(racun.Ukupno, false) + " " + Common.Constants.vratiValutuPoDatumu(racun.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA), brojZnakova / 2));
                    // When dual prices apply to the invoice date, the total is converted to the
                    // counter-currency. glavnaValutaEuro picks the conversion direction, and the
                    // line after the amount prints the conversion text.
                    if (Common.Constants.prikazujDvojneCijene(racun.datum))
                    {
                        setirajFont(false, true);
                        w32prn.PrintText(vratiStringOdNznakova(Konstante.GetTranslation("TOTAL") + ":", Konstante.vratiStringSDvijeDecimale(
                            Common.Constants.glavnaValutaEuro(racun.datum) ? Common.Constants.vratiIznosUknPoFiksnomTecaju((double)racun.Ukupno) : Common.Constants.vratiIznosUeurPoFiksnomTecaju((double)racun.Ukupno)
                            , false) + " " + Common.Constants.vratiKontraValutuPoDatumu(racun.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA), brojZnakova));
                        setirajFont(false, true);
                        w32prn.PrintText(Common.Constants.tecajTekstKonverzije(PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA));
                    }
                    setirajFont(false, true);
                }
                else
                {
                    setirajFont(true, true);
                    w32prn.PrintText(vratiStringVelikiPolaZnakova(Konstante.GetTranslation("TOTAL") + ":", Konstante.vratiStringSDvijeDecimale(racun.Ukupno, false) + " " + Common.Constants.vratiValutuPoDatumu(racun.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA), brojZnakova / 2));
                    if (Common.Constants.prikazujDvojneCijene(racun.datum))
                    {
                        w32prn.PrintText(vratiStringVelikiPolaZnakova("", Konstante.vratiStringSDvijeDecimale(
                        Common.Constants.glavnaValutaEuro(racun.datum) ? Common.Constants.vratiIznosUknPoFiksnomTecaju((double)racun.Ukupno) : Common.Constants.vratiIznosUeurPoFiksnomTecaju((double)racun.Ukupno)
                            , false) + " " + Common.Constants.vratiKontraValutuPoDatumu(racun.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA), brojZnakova / 2));
                        setirajFont(false, true);
                        w32prn.PrintText(Common.Constants.tecajTekstKonverzije(PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA));
                    }
                    setirajFont(false, true);
                }


            }

            // The normal font is set again so that none of the following sections prints in the
            // large total font.
            setirajFont(false, true);

            if (vrstaDokumenta != Konstante.ponudaVrstaDokumentaOtpremnica && vrstaDokumenta != Konstante.ponudaVrstaDokumentaNarudzba)
            {
                // The informative foreign-currency block is printed only when dual prices are off
                // and a positive rate is configured. The amount is Ukupno divided by the rate, so
                // 100 at a rate of 2 prints 50 in VALUTA_STRANA.
                if (!Common.Constants.prikazujDvojneCijene(racun.datum) && PodaciOTvrtci.valutaStranaTecajPremaDomacoj > 0)
                {
                    w32prn.PrintText(vratiCrtuCrtkanu(brojZnakova));
                    w32prn.PrintText(Konstante.GetTranslation("InfoCalculation") + ":");
                    w32prn.PrintText(vratiStringOdNznakova("TOTAL:", Konstante.vratiStringSDvijeDecimale(racun.Ukupno / (decimal)PodaciOTvrtci.valutaStranaTecajPremaDomacoj, false) + " " + PodaciOTvrtci.VALUTA_STRANA, brojZnakova));
                    w32prn.PrintText(vratiStringOdNznakova("EXCHANGE RATE:", "1" + PodaciOTvrtci.VALUTA_STRANA + "=" + Konstante.vratiStringSDvijeDecimale(PodaciOTvrtci.valutaStranaTecajPremaDomacoj, false) + Common.Constants.vratiValutuPoDatumu(racun.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA), brojZnakova));
                }

                w32prn.PrintText(vratiCrtuCrtkanu(brojZnakova));

                //ispis svih popusta
                if (imaPopusta)
                {
                    // One whole-invoice discount line is printed only when every item has a
                    // discount and each matched the item before it. The rate shown is that of the
                    // first material, or of the first work item when there are no materials.
                    // Ponuda documents use the proforma label.
                    if ((brojacStavkiSaPopustom == postavke.Length + postavkeRadova.Length) && stavkaImaIstiPopustOdPrije)
                    {
                        if ((postavke.Length + postavkeRadova.Length) > 0)
                        {
                            if (vrstaDokumenta == Konstante.ponudaVrstaDokumentaPonuda)
                            {
                                w32prn.PrintText(vratiStringOdNznakova(Konstante.GetTranslation("DiscountOnWholeProformaInvoice"),
                             Konstante.vratiStringSDvijeDecimale((postavke.Length > 0) ? postavke[0].Popust : postavkeRadova[0].Popust, false) + "%", brojZnakova));
                            }
                            else
                            {
                                w32prn.PrintText(vratiStringOdNznakova(Konstante.GetTranslation("DiscountOnWholeInvoice"),
                                 Konstante.vratiStringSDvijeDecimale((postavke.Length > 0) ? postavke[0].Popust : postavkeRadova[0].Popust, false) + "%", brojZnakova));
                            }
                        }
                    }
                    else
                    {
                        // Otherwise each discounted item gets its own line. The template has no
                        // text unless one of the three language flags is set.
                        string dummyStringPretPopustaIspis = "";
                        if (PodaciOTvrtci.jezikHrvatski)
                        {
                            dummyStringPretPopustaIspis = "Popust na {0}. stavku:";
                        }
                        else if (PodaciOTvrtci.jezikSlovenski)
                        {
                            dummyStringPretPopustaIspis = "Popust na {0}. postavko:";
                        }
                        else if (PodaciOTvrtci.jezikEngleski)
                        {
                            dummyStringPretPopustaIspis = "Discount on {0}. item:";
                        }

                        // The position counts every item, discounted or not, materials first.
                        // Materials 0, 10 and work 5 print lines for items 2 and 3.
                        int redniBrojStavkeSPopustom = 0;

                        for (int i = 0; i < postavke.Length; i++)
                        {
                            redniBrojStavkeSPopustom++;
                            if (postavke[i].Popust > 0)
                            {
                                w32prn.PrintText(vratiStringOdNznakova(string.Format(dummyStringPretPopustaIspis, redniBrojStavkeSPopustom),
                                   Konstante.vratiStringSDvijeDecimale(postavke[i].Popust, false) + "%", brojZnakova));
                            }
                        }

                        for (int i = 0; i < postavkeRadova.Length; i++)
                        {
                            redniBrojStavkeSPopustom++;
                            if (postavkeRadova[i].Popust > 0)
                            {
                                w32prn.PrintText(vratiStringOdNznakova(string.Format(dummyStringPretPopustaIspis, redniBrojStavkeSPopustom),
                                      Konstante.vratiStringSDvijeDecimale(postavkeRadova[i].Popust, false) + "%", brojZnakova));
                            }
                        }
                    }
                }

                //ispis svih popusta koji se nalaze na odgovarajućem računu
                List<ODS.ODS_ObracunatiPopusti> opc;
                // Discounts saved for this invoice ID are listed by name and amount in the invoice
                // currency, after a blank line.
                opc = new RacunManager().vratiPopusteNaRacunu(racun.ID);

                if (opc.Count > 0)
                {
                    w32prn.PrintText("");

                    foreach (ODS.ODS_ObracunatiPopusti item in opc)
                    {
                        w32prn.PrintText(vratiStringOdNznakova(item.naziv, Konstante.vratiStringSDvijeDecimale(item.iznos, false) + " " + Common.Constants.vratiValutuPoDatumu(racun.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA), brojZnakova));
                    }
                }


                w32prn.PrintText("");



                double povratnaAmbalaza = 0;
                // Taxes are computed from the item arrays for the invoice date. The returnable
                // packaging total comes back through the out parameter and is used for the
                // packaging line below.
                Porezi porez = vratiPorezeObicniRacuni(racun.datum, postavke, postavkeRadova, out povratnaAmbalaza);

                List<Porez> poreziU_Listi = porez.vratiPorezeUListi();


                // The tax table is printed only when at least one tax entry exists. Each row shows
                // name, basis, rate and amount.
                if (poreziU_Listi.Count > 0)
                {
                    w32prn.PrintText(Konstante.GetTranslation("TAXES") + ":");

                    if (PodaciOTvrtci.jezikHrvatski)
                    {
                        w32prn.PrintText(vratiStringOdNznakova("Naziv", "Osnovica", "Stopa(%)", "Iznos(" + Common.Constants.vratiValutuPoDatumu(racun.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA) + ")", brojZnakova));
                    }
                    else if (PodaciOTvrtci.jezikSlovenski)
                    {
                        w32prn.PrintText(vratiStringOdNznakova("Naziv", "Osnova", "Stopnja(%)", "Znesek(" + Common.Constants.vratiValutuPoDatumu(racun.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA) + ")", brojZnakova));
                    }
                    else if (PodaciOTvrtci.jezikEngleski)
                    {
                        w32prn.PrintText(vratiStringOdNznakova("Name", "Basis", "Rate(%)", "Amount(" + Common.Constants.vratiValutuPoDatumu(racun.datum, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA) + ")", brojZnakova));
                    }

                    Porez porezJedan;
                    for (int i = 0; i < poreziU_Listi.Count; i++)
                    {
                        porezJedan = poreziU_Listi[i];
                        w32prn.PrintText(vratiStringOdNznakovaPorezi(porezJedan.naziv, porezJedan.osnovica, porezJedan.stopa, porezJedan.iznos, brojZnakova));
                    }
                }




                // The note is printed for every R1_2 invoice. For other invoices it is printed
                // only when the company is outside the VAT system.
                if (racun.R1_2)
                {
                    ispisNapomenuZaBivseR2obveznike(brojZnakova);
                }
                else
                {
                    if (!PodaciOTvrtci.objektUSustavuPDVa)
                    {
                        ispisNapomenuZaBivseR2obveznike(brojZnakova);
                    }
                }


                w32prn.PrintText(vratiCrtuCrtkanu(brojZnakova));

                // The packaging fee line is printed only in Croatian and only when the fee is not
                // zero. The count is the total divided by the per-unit fee for the date, so 0.30
                // at 0.10 prints 3 x 0.10 with 0.30.
                if (PodaciOTvrtci.jezikHrvatski)
                {
                    if (povratnaAmbalaza != 0)
                    {
                        ispisRazdvojiTekst_u_vise_redaka_ispisNapomene("Uključena povratna naknada za ambalažu:", brojZnakova);
                        w32prn.PrintText(vratiStringOdNznakova((povratnaAmbalaza / Konstante.povratnaNaknadaPojedinacno(racun.datum)) + " x " + Konstante.vratiStringSDvijeDecimale(Konstante.povratnaNaknadaPojedinacno(racun.datum), false), Konstante.vratiStringSDvijeDecimale(povratnaAmbalaza, false), brojZnakova));
                    }
                }
            }


            w32prn.PrintText("");

            // The notice is split on Konstante.separator. Each part has "|" turned into line
            // breaks before it is wrapped to the width.
            if (racun.Napomena != String.Empty)
            {
                w32prn.PrintText(vratiCrtu(brojZnakova));
                w32prn.PrintText(Konstante.GetTranslation("Notice") + ": ");

                string[] nizNapomena = racun.Napomena.Split(new string[] { Konstante.separator }, StringSplitOptions.None);

                foreach (string text in nizNapomena)
                {
                    string trimano = text.Replace("|", Environment.NewLine);
                    ispisRazdvojiTekst_u_vise_redaka_ispisNapomene(trimano, brojZnakova);
                }
                w32prn.PrintText(vratiCrtu(brojZnakova));
            }

            // Empty company messages are skipped. Longer ones are cut to the width, and each is
            // centred on its own line.
            for (int i = 0; i < PodaciOTvrtci.porukeNaRacunu.Length; i++)
            {
                if (PodaciOTvrtci.porukeNaRacunu[i] == String.Empty)
                {
                    continue;
                }
                else
                {
                    if (PodaciOTvrtci.porukeNaRacunu[i].Length <= brojZnakova)
                    {
                        w32prn.PrintText(vratiStringOdNznakovaCentriraj(PodaciOTvrtci.porukeNaRacunu[i], brojZnakova));
                    }
                    else
                    {
                        w32prn.PrintText(vratiStringOdNznakovaCentriraj(PodaciOTvrtci.porukeNaRacunu[i].Substring(0, brojZnakova), brojZnakova));
                    }
                }
            }

            // The not-fiscalised notice appears only for documents with a type, in Croatian with
            // fiscalization on, and only if the notice text exists.
            if (!string.IsNullOrEmpty(vrstaDokumenta))
            {
                if (PodaciOTvrtci.jezikHrvatski && PodaciOTvrtci.FISKALIZACIJA)
                {
                    if (!String.IsNullOrEmpty(Common.Constants.OVO_NIJE_FISKALIZIRANI_RACUN))
                    {
                        w32prn.PrintText(String.Empty);
                        w32prn.PrintText(vratiStringOdNznakovaCentriraj(Common.Constants.OVO_NIJE_FISKALIZIRANI_RACUN, brojZnakova));
                        w32prn.PrintText(String.Empty);
                    }
                }
            }

            if (PodaciOTvrtci.ugostiteljstvoIspisiDruguSliku)
            {
                w32prn.PrintImage(Konstante.appFolder + "\\ugostRacunSlika2.bmp");
            }

            // In Bixolon emulation the cash drawer opens here, even when the finishing steps are
            // turned off. Without emulation it opens only in the finishing block.
            if (PodaciOTvrtci.bixolonEmulacija)
            {
                w32prn.OpenCashdrawer(2);
            }

            ispisiReklamu(brojZnakova);

            if (PodaciOTvrtci.jezikHrvatski)
            {
                // The QR code is needed only for plain invoices without a document type, when
                // QRobavezan allows it for the payment method, date and R1_2 flag.
                bool ispisiQrkod = (Fiskalizacija.FiskalizacijaHRV.QRobavezan(racun.NacinPlacanja, racun.datum, racun.R1_2) && string.IsNullOrEmpty(vrstaDokumenta));

                string filenameFor2DCode = "";

                // When 2D payment code printing is on for this payment method, a fixed temporary
                // bitmap path in the application folder goes to the fiscal printing call.
                // Otherwise an empty path is passed.
                if(PodaciOTvrtci.Ispisi2DZaPlacanja(racun.NacinPlacanja))
                {
                    string pozivNaBroj2D = "";
                    string pozivNaBroj = Konstante.izracunajIVratiPozivNaBrojZaModel00((int)racun.redniBroj, racun.Godina, out pozivNaBroj2D);
                    filenameFor2DCode = PodaciOTvrtci.appFolder + "/HUB3A_Temp.bmp";
                }

                // Clearing ZKI changes the racun object the caller holds. This branch needs a
                // document type and the QR code needs none, so the QR code is never computed from
                // a cleared ZKI.
                if (!string.IsNullOrEmpty(vrstaDokumenta) && racun.NacinPlacanja == Konstante.nacinaPlacanjaVIRMAN)
                {
                    racun.ZKI = String.Empty;//kada se ispisuje otpremnica ako je način plačanja virman da se ne ispisuje ZKI
                }

                // JIR, ZKI, the paragon mark and the optional QR text are printed by the Croatian
                // fiscal block. The QR text is computed from ZKI, the issue time and the total
                // only when ispisiQrkod is true.
                ispisiJIRiIZKI_HR(w32prn, racun.JIR, racun.ZKI, racun.oznakaParagonRacuna, ispisiQrkod, ispisiQrkod ? Fiskalizacija.FiskalizacijaHRV.IzracunajQRKod(racun.ZKI, racun.DatumIspisa, racun.Ukupno) : "", brojZnakova, filenameFor2DCode);
            }
            else if (PodaciOTvrtci.jezikSlovenski)
            {
                // The Slovenian block computes the QR text from ZKI and the issue time for every
                // invoice. It also receives all four paragon book fields.
                ispisiJIRiIZKI_SLO(w32prn, racun.JIR, racun.ZKI, Fiskalizacija.FiskalizacijaSLO.IzracunajQRKod(racun.ZKI, racun.DatumIspisa), racun.oznakaParagonRacuna, racun.oznakaParagonRacunaSetNumber, racun.oznakaParagonRacunaSerialNumberOfBook, racun.oznakaParagonRacunaDateIssueOfBookBill, brojZnakova);
            }

            // The finishing steps end the print job, open the drawer when not in emulation and
            // print the voucher for the invoice ID, in that order.
            if (zavrsiIspisNaKrajuRacuna)
            {
                zavrsiIspis(false);
                if (!PodaciOTvrtci.bixolonEmulacija)
                {
                    OpenCashDrawer();  //porukica da se otvori ladica.
                }

                IspisBona(racun.ID.ToString());
            }
        }

        /// <summary>
        /// For each of the three items that is not null, the note of the item's tax group is
        /// printed with a leading "*" and wrapped to the width. An item whose record is missing has
        /// it loaded and stored on the item, so later calls skip the lookup. Nothing is printed
        /// when the tax group ID is -1, the group object is null or its note is empty.
        /// </summary>
        private void ispisNapomeneKodStavkeRacuna(RacunPostavkaMaterijal stavkaMat, RacunPostavkaRad stavkaRad, RacunUgostPostavkaNormativ stavkaNormativ, int brojZnakova = 41)
        {
            if (stavkaMat != null)
            {
                if (stavkaMat.materijal == null) { stavkaMat.materijal = new MaterijaliManager().vratiMaterijalKaoObjekt(stavkaMat.MaterijalID); }
                if (stavkaMat.materijal.PoreznaGrupaID != -1)
                {
                    if (stavkaMat.materijal.PoreznaGrupaObject != null)
                    {
                        if (!String.IsNullOrEmpty(stavkaMat.materijal.PoreznaGrupaObject.NapomenaNaRacunu))
                        {
                            ispisRazdvojiTekst_u_vise_redaka_ispisNapomene("*" + stavkaMat.materijal.PoreznaGrupaObject.NapomenaNaRacunu, brojZnakova);
                        }
                    }
                }
            }

            if (stavkaRad != null)
            {
                if (stavkaRad.rad == null) { stavkaRad.rad = new RadoviManager().vratiRadKaoObjekt(stavkaRad.RadID); }
                if (stavkaRad.rad.PoreznaGrupaID != -1)
                {
                    if (stavkaRad.rad.PoreznaGrupaObject != null)
                    {
                        if (!String.IsNullOrEmpty(stavkaRad.rad.PoreznaGrupaObject.NapomenaNaRacunu))
                        {
                            ispisRazdvojiTekst_u_vise_redaka_ispisNapomene("*" + stavkaRad.rad.PoreznaGrupaObject.NapomenaNaRacunu, brojZnakova);
                        }
                    }
                }
            }

            if (stavkaNormativ != null)
            {
                if (stavkaNormativ.normativ == null) { stavkaNormativ.normativ = new NormativiManager().vratiNormativ(stavkaNormativ.sifraNormativa); }
                if (stavkaNormativ.normativ.poreznaGrupaId != -1)
                {
                    if (stavkaNormativ.normativ.poreznaGrupaObject != null)
                    {
                        if (!String.IsNullOrEmpty(stavkaNormativ.normativ.poreznaGrupaObject.NapomenaNaRacunu))
                        {
                            ispisRazdvojiTekst_u_vise_redaka_ispisNapomene("*" + stavkaNormativ.normativ.poreznaGrupaObject.NapomenaNaRacunu, brojZnakova);
                        }
                    }
                }
            }
        }

    }
}
