/*
 * Turns invoice item lines into tax summaries (Porezi) and lays out fixed-width text lines for
 * receipt printers. The two static tax methods walk their item arrays once, add one tax entry per
 * item through Porezi.dodajPorez, and return the summed return-fee amount through an out
 * parameter. The other methods pad, cut, center and column-align strings to a printer width: 42 by
 * default, 38, 32 or a caller-given n. Some of them print straight to a Win32PrintClass. Behaviour
 * depends on static PodaciOTvrtci settings, which every call reads and none changes: the
 * VAT-system flag, the language flags, the multi-line item flag, the custom POS class flag and the
 * printer line width.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;
using eRacun;
using Common;
using Aktivacija;
using PrinterClassDll;

namespace AlmeNix
{
    public partial class IspisUgostiteljstvo
    {
        /// <summary>
        /// Builds the tax summary for ordinary (material and work) invoices. Each item adds one
        /// dodajPorez entry with a label, rate, base and tax, where the base is taken back out of
        /// the VAT-inclusive discounted price. iznosPovratne returns the return fee summed over
        /// material items only. Either array may be null, and a null array is skipped.
        /// </summary>
        public static Porezi vratiPorezeObicniRacuni(DateTime datumDokumenta,RacunPostavkaMaterijal[] postavke, RacunPostavkaRad[] postavkeRadova, out double iznosPovratne)
        {
            // The out value starts at zero, so a call with no return-fee items, or with both
            // arrays null, reports 0.
            iznosPovratne = 0;
            Porezi p = new Porezi();
            double iznosPDVa;
            MaterijaliManager mm = new MaterijaliManager();
            double x;
            double povratnaNaknadaIznos = 0;
            // A null material array adds nothing, and the work items below are still processed.
            if (postavke != null)
            {
                for (int i = 0; i < postavke.Length; i++)
                {
                    // The rate is copied into a double, so x / 100 below is a fractional division.
                    x = postavke[i].stopaPDV;
                    String napomenaPoreznaGrupa = "";
                    if (postavke[i].materijal != null && postavke[i].materijal.PoreznaGrupaObject != null && !String.IsNullOrEmpty(postavke[i].materijal.PoreznaGrupaObject.NapomenaNaRacunu))
                    {
                        napomenaPoreznaGrupa = postavke[i].materijal.PoreznaGrupaObject.NapomenaNaRacunu;
                    }
                    // For items carrying a return fee, the fee is not part of the taxable amount.
                    // It is subtracted from the gross before the base is derived, and it is added
                    // to iznosPovratne.
                    if (postavke[i].PovratnaNaknada)
                    {
                        // Reset for each item so that one item's fee never carries over into the
                        // next item's base. Because of this reset, the += in the else branch works
                        // the same as an assignment.
                        povratnaNaknadaIznos = 0;
                        // An explicit per-line fee amount takes precedence. A zero amount falls
                        // back to the quantity times the per-unit fee that Konstante gives for the
                        // document date.
                        if (postavke[i].iznosPovratneNaknade != 0)
                        {
                            iznosPovratne +=postavke[i].iznosPovratneNaknade ;
                            povratnaNaknadaIznos = postavke[i].iznosPovratneNaknade;
                        }
                        else
                        {
                            iznosPovratne += postavke[i].Kolicina*Konstante.povratnaNaknadaPojedinacno(datumDokumenta);
                            povratnaNaknadaIznos += postavke[i].Kolicina * Konstante.povratnaNaknadaPojedinacno(datumDokumenta);
                        }

                        // The fee has already been added to iznosPovratne at this point, so it is
                        // reported even when the company is outside the VAT system. Only the tax
                        // entries depend on this flag.
                        if (PodaciOTvrtci.objektUSustavuPDVa == true)
                        {
                            // Despite its name, iznosPDVa holds the tax base. For example, a gross
                            // of 12.50 with a fee of 0.50 at a rate of 25 gives (12.50 - 0.50) /
                            // 1.25 = 9.60 as the base and 9.60 * 25 / 100 = 2.40 as the tax.
                            iznosPDVa = (postavke[i].CijenaUkupnoSPDViPopustom - povratnaNaknadaIznos) / ((x / 100) + 1);
                           
                            // Item branches are checked in order. A normal taxable item uses its
                            // own rate. An item flagged neoporezivo is entered at rate 0, and that
                            // flag wins if oslobodjenjePDV is also set. The base is still derived
                            // with the item's stopaPDV in both zero-rate cases.
                            if (!postavke[i].neoporezivo && !postavke[i].oslobodjenjePDV)
                                p.dodajPorez(Konstante.GetTranslation("VAT_LABEL"), postavke[i].stopaPDV, iznosPDVa, iznosPDVa * postavke[i].stopaPDV / 100, napomenaPoreznaGrupa);
                            else if (postavke[i].neoporezivo)
                                p.dodajPorez(Konstante.GetTranslation("VAT_LABEL_DEDUCTIBLE"), 0, iznosPDVa, 0, napomenaPoreznaGrupa);
                            else if (postavke[i].oslobodjenjePDV)
                                p.dodajPorez(Konstante.GetTranslation("VAT_LABEL_VAT_RELEASED"), 0, iznosPDVa, 0, napomenaPoreznaGrupa);
                        }
                    }
                    else
                    {
                        if (PodaciOTvrtci.objektUSustavuPDVa == true)
                        {
                            // Without a return fee, the whole discounted VAT-inclusive price is
                            // divided back by 1 + rate/100.
                            iznosPDVa = postavke[i].CijenaUkupnoSPDViPopustom / ((x / 100) + 1);


                            if (!postavke[i].neoporezivo && !postavke[i].oslobodjenjePDV)
                                p.dodajPorez(Konstante.GetTranslation("VAT_LABEL"), postavke[i].stopaPDV, iznosPDVa, iznosPDVa * postavke[i].stopaPDV / 100, napomenaPoreznaGrupa);
                            else if (postavke[i].neoporezivo)
                                p.dodajPorez(Konstante.GetTranslation("VAT_LABEL_DEDUCTIBLE"), 0, iznosPDVa, 0, napomenaPoreznaGrupa);
                            else if (postavke[i].oslobodjenjePDV)
                                p.dodajPorez(Konstante.GetTranslation("VAT_LABEL_VAT_RELEASED"), 0, iznosPDVa, 0, napomenaPoreznaGrupa);
                        }
                    }
                   
                }
            }
            // Work lines have no return fee, so they only add tax entries and never touch
            // iznosPovratne.
            if (postavkeRadova != null)
            {
                for (int i = 0; i < postavkeRadova.Length; i++)
                {
                    if (PodaciOTvrtci.objektUSustavuPDVa == true)
                    {
                        // Same base formula as for materials, read from the work item's own rate
                        // and price.
                        iznosPDVa = postavkeRadova[i].CijenaUkupnoSPDViPopustom/ ((postavkeRadova[i].stopaPDV / 100) + 1);
                        String napomena = "";
                        // The note from the work's tax group is passed to the entry only when the
                        // work, its group and the note are all present. Otherwise an empty note is
                        // passed.
                        if (postavkeRadova[i].rad != null && postavkeRadova[i].rad.PoreznaGrupaObject != null && !String.IsNullOrEmpty(postavkeRadova[i].rad.PoreznaGrupaObject.NapomenaNaRacunu))
                        {
                            napomena = postavkeRadova[i].rad.PoreznaGrupaObject.NapomenaNaRacunu;
                        }
                        if (!postavkeRadova[i].neoporezivo && !postavkeRadova[i].oslobodjenjePDV)
                            p.dodajPorez(Konstante.GetTranslation("VAT_LABEL"), postavkeRadova[i].stopaPDV, iznosPDVa, iznosPDVa * postavkeRadova[i].stopaPDV / 100,napomena);
                        else if (postavkeRadova[i].neoporezivo)
                            p.dodajPorez(Konstante.GetTranslation("VAT_LABEL_DEDUCTIBLE"), 0, iznosPDVa, 0, napomena);
                        else if (postavkeRadova[i].oslobodjenjePDV)
                            p.dodajPorez(Konstante.GetTranslation("VAT_LABEL_VAT_RELEASED"), 0, iznosPDVa, 0, napomena);
                       
                    }
                }
            }
            return p;
        }

        /// <summary>
        /// Builds the tax summary for hospitality norm items. Each item's sum includes both VAT
        /// (stopaPDV) and the consumption tax (stopaPNP). One shared base is derived by dividing by
        /// the combined rate, and each tax is then applied to that base. The return-fee total is
        /// reported through iznosPovratne.
        /// </summary>
        public static Porezi vratiPoreze(RacunUgostPostavkaNormativ[] postavke, out double iznosPovratne)
        {
            iznosPovratne = 0;
            PoreznaGrupa[] porezneGrupe = pgm.vratiPorezneGrupe();
            Porezi p = new Porezi();
            double iznosPDVa;
            // Unlike vratiPorezeObicniRacuni, postavke is indexed without a null check, so callers
            // must pass an array. An empty array returns an empty Porezi and a zero fee.
            for (int i = 0; i < postavke.Length; i++)
            {
                // The base is first computed from the full sum. It is recomputed below when the
                // item carries a return fee.
                iznosPDVa = postavke[i].svota / ((postavke[i].stopaPDV + postavke[i].stopaPNP) / 100 + 1);
                if (postavke[i].povratnaNaknada)
                {
                    iznosPovratne += postavke[i].povratnaNaknadaIznos;
                    // The fee is removed from the sum before the combined rate is divided out, and
                    // the fee total grows by the item's povratnaNaknadaIznos.
                    iznosPDVa = (postavke[i].svota - postavke[i].povratnaNaknadaIznos) / ((postavke[i].stopaPDV + postavke[i].stopaPNP) / 100 + 1);
                }
                // VAT entries are only recorded when the company is in the VAT system. The branch
                // order matches vratiPorezeObicniRacuni, with neoporezivo checked before
                // oslobodjenoPoreza.
                if (PodaciOTvrtci.objektUSustavuPDVa == true)
                {
                    if (!postavke[i].neoporezivo && !postavke[i].oslobodjenoPoreza)
                        p.dodajPorez(Konstante.GetTranslation("VAT_LABEL"), postavke[i].stopaPDV, iznosPDVa, iznosPDVa * postavke[i].stopaPDV / 100, "");
                    else if (postavke[i].neoporezivo)
                        p.dodajPorez(Konstante.GetTranslation("VAT_LABEL_DEDUCTIBLE"), 0, iznosPDVa, 0, "");
                    else if (postavke[i].oslobodjenoPoreza)
                        p.dodajPorez(Konstante.GetTranslation("VAT_LABEL_VAT_RELEASED"), 0, iznosPDVa, 0, "");
                }
                // The consumption-tax entry sits outside the VAT-system check, so it is added
                // whenever the item's stopaPNP is positive. It uses the same base as VAT, not a
                // base that includes VAT.
                if (postavke[i].stopaPNP > 0)
                {
                    p.dodajPorez(Konstante.PNP, postavke[i].stopaPNP, iznosPDVa, iznosPDVa * postavke[i].stopaPNP / 100, "");
                }
            }
            return p;
        }


        #region "String formatiranja za fiskalne račune"

            /// <summary>
            /// Pads s1 with spaces on both sides to n columns. When the printer is configured for
            /// 38 characters per line, the call goes to the 38-column variant and n is ignored.
            /// </summary>
            private String vratiStringOdNznakaCentriraj(String s1, int n)
            {
                if (PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu == 38)
                    return vratiStringOd38znakaCentriraj(s1);
                // If s1 is as long as n or longer, n1 is zero or negative, the loop does not run,
                // and s1 comes back unchanged. It is not cut.
                int n1 = n - s1.Length;
                int polovicaN1 = n1 / 2;
                // The strict i < polovicaN1 test puts one space fewer on the left than half. For
                // example, n = 42 and a 10-character text give n1 = 32 and a half of 16, so 15
                // spaces go on the left and 17 on the right.
                for (int i = 1; i <= n1; i++)
                {
                    if (i < polovicaN1)
                        s1 = " " + s1;
                    else
                        s1 += " ";
                }
                return s1;
            }

            /// <summary>
            /// Same centering as vratiStringOdNznakaCentriraj with the width fixed at 42. It also
            /// switches to 38 columns under the same printer setting.
            /// </summary>
            private String vratiStringOd42znakaCentriraj(String s1)
            {
                if (PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu == 38)
                    return vratiStringOd38znakaCentriraj(s1);
                int n = 42- s1.Length;
                String prvi = "";
                int polovicaN = n / 2;
                for (int i = 1; i <= n; i++)
                {
                    if (i < polovicaN)
                        s1 = " " + s1;
                    else
                        s1 += " ";
                }
                return s1;
            }


            /// <summary>
            /// Centers to n columns without consulting the printer width setting. The left side
            /// gets one space fewer than half the padding, and a text longer than n is returned as
            /// is.
            /// </summary>
            private String vratiStringOdNznakovaCentriraj(String s1,int n)
            {
                int n1 = n - s1.Length;
                String prvi = "";
                int polovicaN1 = n1 / 2;
                for (int i = 1; i <= n1; i++)
                {
                    if (i < polovicaN1)
                        s1 = " " + s1;
                    else
                        s1 += " ";
                }
                return s1;
            }

            /// <summary>
            /// Fixed 38-column centering, which the other centering methods fall back to when the
            /// printer line is 38 characters wide.
            /// </summary>
            private String vratiStringOd38znakaCentriraj(String s1)
            {
                int n = 38 - s1.Length;
                String prvi = "";
                int polovicaN = n / 2;
                for (int i = 1; i <= n; i++)
                {
                    if (i < polovicaN)
                        s1 = " " + s1;
                    else
                        s1 += " ";
                }
                return s1;
            }


            /// <summary>
            /// With the custom POS class flag set, centering is done on twice n plain columns (42
            /// for the default 21). Otherwise n itself is used.
            /// </summary>
            private String vratiStringVelikiNznakovaCentriraj(String s1, int n=21)
            {
                if (PodaciOTvrtci.POS_COMMAND_USE_CUSTOM_CLASS == true)
                    return vratiStringOdNznakovaCentriraj(s1,n*2);
                int n1 = n - s1.Length;
                String prvi = "";
                int polovicaN1 = n1 / 2;
                for (int i = 1; i <= n1; i++)
                {
                    // This variant uses <=, so the left side gets exactly half of the padding. For
                    // example, n = 21 and a 5-character text give 8 spaces on the left and 8 on
                    // the right.
                    if ((i <= polovicaN1))
                        s1 = " " + s1;
                    else
                        s1 += " ";
                }
                return s1;
            }

            /// <summary>
            /// Places s1 at the left edge and s2 at the right edge of a 42-column line. When the
            /// two together reach 42 or more, they are joined with no space and the line is longer
            /// than 42.
            /// </summary>
            private String vratiStringOd42znaka(String s1, String s2)
            {
                int n = 42 - s1.Length - s2.Length;
                String praznina = "";
                for (int i = 1; i <= n; i++)
                {
                    praznina = praznina + " ";
                }
                return s1 + praznina + s2;
            }


            /// <summary>
            /// Same left/right split as the 42-column version, but for n columns.
            /// </summary>
            private String vratiStringOdNznakova(String s1, String s2, int n)
            {
                int n1 = n - s1.Length - s2.Length;
                String praznina = "";
                for (int i = 1; i <= n1; i++)
                {
                    praznina = praznina + " ";
                }
                return s1 + praznina + s2;
            }




            /// <summary>
            /// Prints two column-header lines for item listings at 42 columns. Languages are
            /// checked in the order Croatian, Slovenian, English, and nothing is printed if none of
            /// their flags is set. The first line shows the code in brackets when items are printed
            /// across several lines, matching the "(code) name" text of ispisStavkiUViseRedova.
            /// </summary>
            private void vratiStringOd42znakaIspisStavkiU2redaNaziviStupaca(Win32PrintClass w32,string dist, DateTime datumDokumenta)
            {
                if (PodaciOTvrtci.jezikHrvatski)
                {
                       if (PodaciOTvrtci.ISPIS_STAVKI_RACUN_NA_POS_U_VISE_REDOVA == true)
                           w32.PrintText("(Šifra)       Naziv robe/usluge");
                       else
                           w32.PrintText("Šifra         Naziv robe/usluge");
                       // dist is inserted into the second header line as given. The currency label
                       // comes from Constants.vratiValutuPoDatumu for the document date, so the
                       // header follows the currency in force on that date.
                       w32.PrintText("Jed.cijena -popust x " +dist + " kol(j.mj) Svota(" + Constants.vratiValutuPoDatumu(datumDokumenta,PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA) + ")");
                }
                else if (PodaciOTvrtci.jezikSlovenski)
                {
                    if (PodaciOTvrtci.ISPIS_STAVKI_RACUN_NA_POS_U_VISE_REDOVA == true)
                           w32.PrintText("(Šifra)       Naziv artikla/storitve");
                    else
                           w32.PrintText("Šifra         Naziv artikla/storitve");
                    w32.PrintText("Cena       x " + dist + " kol. (en.mere)   Skupaj(" + Constants.vratiValutuPoDatumu(datumDokumenta, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA) + ")");
                }
                else if (PodaciOTvrtci.jezikEngleski)
                {
                    if (PodaciOTvrtci.ISPIS_STAVKI_RACUN_NA_POS_U_VISE_REDOVA == true)
                           w32.PrintText("(Product ID)    Product description");
                    else
                           w32.PrintText("Product ID      Product description");
                    w32.PrintText("Rate       x " + dist + " Qty. (UoM)       Amount(" + Constants.vratiValutuPoDatumu(datumDokumenta, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA) + ")");
                }
            }

            /// <summary>
            /// The n-column form of the item headers. The first line puts the code label at the
            /// left edge and the name label at the right edge through vratiStringOdNznakova.
            /// </summary>
            private void vratiStringOdNznakovaIspisStavkiU2redaNaziviStupaca(Win32PrintClass w32, string dist, int n, DateTime datumDokumenta)
            {
                // Below 42 columns, the dist spacer is dropped so that the second header line fits
                // the narrower paper.
                if (n < 42)
                {
                    dist = "";
                }
                if (PodaciOTvrtci.jezikHrvatski)
                {
                    if (PodaciOTvrtci.ISPIS_STAVKI_RACUN_NA_POS_U_VISE_REDOVA == true)
                        w32.PrintText(this.vratiStringOdNznakova("(Šifra)", "Naziv robe/usluge", n));
                    else
                        w32.PrintText(this.vratiStringOdNznakova("Šifra", "Naziv robe/usluge", n));
                    // At exactly 32 columns, a shortened label set is printed. Other widths use
                    // the full labels with dist.
                    if (n == 32)
                        w32.PrintText("Jed.cij.-popust x kol(jm)Svota(" + Constants.vratiValutuPoDatumu(datumDokumenta, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA) + ")");
                    else
                        w32.PrintText("Jed.cijena -popust x " + dist + " kol(j.mj) Svota(" + Constants.vratiValutuPoDatumu(datumDokumenta, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA) + ")");
                }
                else if (PodaciOTvrtci.jezikSlovenski)
                {
                    if (PodaciOTvrtci.ISPIS_STAVKI_RACUN_NA_POS_U_VISE_REDOVA == true)
                        w32.PrintText(this.vratiStringOdNznakova("(Šifra)", "Naziv artikla/storitve", n));
                    else
                        w32.PrintText(this.vratiStringOdNznakova("Šifra", "Naziv artikla/storitve", n));
                    if (n == 32)
                        w32.PrintText("Cena -popust x kol.(em) Skupaj(" + Constants.vratiValutuPoDatumu(datumDokumenta, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA) + ")");
                    else
                        w32.PrintText("Cena-popust x " + dist + " kol. (en.mere)   Skupaj(" + Constants.vratiValutuPoDatumu(datumDokumenta, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA) + ")");
                }
                else if (PodaciOTvrtci.jezikEngleski)
                {
                    if (PodaciOTvrtci.ISPIS_STAVKI_RACUN_NA_POS_U_VISE_REDOVA == true)
                        w32.PrintText(this.vratiStringOdNznakova("(Product ID)", "Product description", n));
                    else
                        w32.PrintText(this.vratiStringOdNznakova("Product ID", "Product description", n));
                    if (n== 32)
                        w32.PrintText("Rate - disc x Qty (UoM) Amount(" + Constants.vratiValutuPoDatumu(datumDokumenta, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA) + ")");
                    else
                        w32.PrintText("Rate -disc x " + dist + " Qty. (UoM)       Amount(" + Constants.vratiValutuPoDatumu(datumDokumenta, PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA) + ")");
                }
            }

            /// <summary>
            /// Prints an item's code and name for a 42-column (default) printer. With the
            /// multi-line setting, the text wraps across lines. Otherwise both are forced onto one
            /// line split into a code column and a name column.
            /// </summary>
            private void ispisStavkiU2iliViseRedaka(Win32PrintClass print, String sifra,String naziv, int brojZnakova=42)
            {
                if (PodaciOTvrtci.ISPIS_STAVKI_RACUN_NA_POS_U_VISE_REDOVA == true)
                    ispisStavkiUViseRedova(print, sifra, naziv, brojZnakova);
                else
                {
                    // brojZnakova / 3 is integer division, so the rounding that follows changes
                    // nothing. 42 gives a code column of 14 and a name column of 28.
                    double besteffortTake = brojZnakova / 3;
                    int sifraOffset = (int)Math.Round(besteffortTake, 0);
                    int nazivOffset = brojZnakova - sifraOffset;
                    // The code is cut to one character less than its column and then padded to the
                    // full column, which leaves at least one space before the name.
                    sifra = Konstante.skratiStringNaNznakova(sifra, sifraOffset - 1);
                    int diff = sifraOffset - sifra.Length;
                    String temp = "";
                    for (int i = 1; i <= diff; i++)
                    {
                        temp = temp + " ";
                    }
                    sifra = sifra + temp;
                    naziv = Konstante.skratiStringNaNznakova(naziv, nazivOffset);
                    diff = nazivOffset - naziv.Length;
                    temp = "";
                    for (int i = 1; i <= diff; i++)
                    {
                        temp = temp + " ";
                    }
                    // The name is cut to its column but printed without trailing padding, so the
                    // printed line can be shorter than brojZnakova.
                    print.PrintText(sifra + naziv);
                }
            }

            /// <summary>
            /// Single-line code and name at n columns. The code column is n/3 (10 for 32). The code
            /// is cut to one character less than its column and the name to the rest of n.
            /// </summary>
            private void ispisStavkiU2iliViseRedakaNznakova(Win32PrintClass print, String sifra, String naziv, int n)
            {
                if (PodaciOTvrtci.ISPIS_STAVKI_RACUN_NA_POS_U_VISE_REDOVA == true)
                    ispisStavkiUViseRedovaNznakova(print, sifra, naziv, n);
                else
                {
                    // Here nazivOffset is the width of the code column, and sifraOffset is then
                    // reused as a padding count. n / 3 is integer division, for example 32 gives
                    // 10.
                    int nazivOffset = (int)Math.Round((double)(n / 3), 0);
                    sifra = Konstante.skratiStringNaNznakova(sifra, nazivOffset - 1);
                    int sifraOffset = nazivOffset - sifra.Length;
                    String temp = "";
                    for (int i = 1; i <= sifraOffset; i++)
                    {
                        temp = temp + " ";
                    }
                    sifra = sifra + temp;                    
                    naziv = Konstante.skratiStringNaNznakova(naziv, n - nazivOffset);
                    sifraOffset = n - nazivOffset - naziv.Length;
                    temp = "";
                    for (int i = 1; i <= sifraOffset; i++)
                    {
                        temp = temp + " ";
                    }
                    print.PrintText(sifra + naziv);
                }
            }
            
            /// <summary>
            /// Wraps "(code) name" into pieces of at most n characters using
            /// Konstante.RastaviStringUTabeluSaNajvecomDuzinomStringaN, and prints each piece as
            /// its own line in order.
            /// </summary>
            public static void ispisStavkiUViseRedovaNznakova(Win32PrintClass print, String sifra, String naziv, int n)
            {
                List<String> test = Konstante.RastaviStringUTabeluSaNajvecomDuzinomStringaN("(" + sifra + ") " + naziv,n);
                foreach (String z in test)
                    print.PrintText(z);
            }

            /// <summary>
            /// Same wrapping as ispisStavkiUViseRedovaNznakova, with the width defaulting to 42.
            /// </summary>
            public static void ispisStavkiUViseRedova(Win32PrintClass print, String sifra, String naziv, int brojZnakova=42)
            {
                List<String> test = Konstante.RastaviStringUTabeluSaNajvecomDuzinomStringaN("(" + sifra + ") " + naziv,brojZnakova);
                foreach (String z in test)
                    print.PrintText(z);
            }


            /// <summary>
            /// Builds the second line of an item at 42 columns. The widths are price 8, discount 8,
            /// "x " 2, quantity 8, space 1, unit 3, " = " 3 and total 9, which adds up to exactly
            /// 42. A value wider than its field is not cut, so it pushes the rest of the line to
            /// the right.
            /// </summary>
            private String vratiStringOd42znakaIspisStavkiU2red(double cijenaJed, double popust, double kolicina, String jedMj,double ukupno)
            {
                String prvi = Konstante.vratiStringSDvijeDecimale(ukupno,true);
                // The total is right-aligned in 9 columns, using two decimals with Konstante's
                // formatting flag set to true.
                int n = 9 - prvi.Length;
                String praznina = "";
                for (int i = 1; i <= n; i++)
                {
                    praznina = praznina + " ";
                }
                prvi = praznina + prvi;
                // The unit of measure is cut to 3 characters and right-aligned. Quantity uses four
                // decimals, and the price uses two.
                jedMj = Konstante.skratiStringNaNznakova(jedMj, 3);
                n = 3 - jedMj.Length;
                praznina = "";
                for (int i = 1; i <= n; i++)
                {
                    praznina = praznina + " ";
                }
                jedMj = praznina + jedMj;
                String drugi = Konstante.vratiStringSCetiriDecimale(kolicina,true);
                n = 8 - drugi.Length;
                praznina = "";
                for (int i = 1; i <= n; i++)
                {
                    praznina = praznina + " ";
                }
                drugi = praznina + drugi;
                String treci = Konstante.vratiStringSDvijeDecimale(cijenaJed, true);
                n = 8 - treci.Length;
                praznina = "";
                for (int i = 1; i <= n; i++)
                {
                    praznina = praznina + " ";
                }
                treci = praznina + treci;

                String cetvrti = "";
                // A zero discount leaves the field blank. A positive popust is shown with a
                // leading "-" and a negative one with "+", followed by its three-decimal text and
                // "%".
                if (popust != 0)
                {
                    cetvrti = popust > 0 ? "-" : "+";
                    cetvrti = cetvrti + Konstante.vratiStringSTriDecimale(popust, false) + "%";
                }
                n = 8 - cetvrti.Length;
                praznina = "";
                for (int i = 1; i <= n; i++)
                {
                    praznina = praznina + " ";
                }
                cetvrti = praznina + cetvrti;
                String s = treci + cetvrti + "x " + drugi + " " + jedMj + " = " + prvi;
                int nnn = s.Length;
                return s;
            }

            /// <summary>
            /// The n-column form of the item's second line. Price, discount, quantity and total
            /// each get the same width n2. The unit gets 3 columns, and the fixed separators use 6.
            /// </summary>
            private String vratiStringOdNznakovaIspisStavkiU2red(double cijenaJed,double popust, double kolicina, String jedMj, double ukupno,int n)
            {
                const int velicinaTreceNazivJedMjere = 3;
                // The whole expression is integer arithmetic, so the rounding changes nothing. n =
                // 42 gives (42 - 3 - 6) / 4 = 8, and the line is then 4*8 + 9 = 41 wide. n = 32
                // gives 5 and a width of 29.
                double nn = (n - velicinaTreceNazivJedMjere - ("x   = ".Length)) / 4;
                int n2 = (int)Math.Round(nn, 0);
                String prvi = Konstante.vratiStringSDvijeDecimale( ukupno,true);
                int razlika = n2 - prvi.Length;
                String temp = "";
                for (int i = 1; i <= razlika; i++)
                {
                    temp += " ";
                }
                prvi = temp + prvi;
                jedMj = Konstante.skratiStringNaNznakova(jedMj, velicinaTreceNazivJedMjere);
                razlika = velicinaTreceNazivJedMjere - jedMj.Length;
                temp = "";
                for (int i = 1; i <= razlika; i++)
                {
                    temp = temp + " ";
                }
                jedMj = temp + jedMj;
                String drugi = Konstante.vratiStringSCetiriDecimale(kolicina,true);
                razlika = n2 - drugi.Length;
                temp = "";
                for (int i = 1; i <= razlika; i++)
                {
                    temp = temp + " ";
                }
                drugi = temp + drugi;
                String treci = Konstante.vratiStringSDvijeDecimale(cijenaJed,true);
                razlika = n2 - treci.Length;
                temp = "";
                for (int i = 1; i <= razlika; i++)
                {
                    temp = temp + " ";
                }
                treci = temp + treci;

                String cetvrti = "";
                if (popust != 0)
                {
                    // The sign prefix here starts with a space, and the discount uses two
                    // decimals, unlike the three in the 42-column version.
                    cetvrti = popust > 0 ? " -" : " +";
                    cetvrti = cetvrti +  Konstante.vratiStringSDvijeDecimale(popust,false) + "%";
                }
                razlika = n2 - cetvrti.Length;
                temp = "";
                for (int i = 1; i <= razlika; i++)
                {
                    temp = temp + " ";
                }
                cetvrti = temp + cetvrti;
                String s = treci + cetvrti + "x " + drugi + " " + jedMj + " = " + prvi;
                int nnn = s.Length;
                return s;
            }

            /// <summary>
            /// Left/right split of s1 and s2 on a 38-column line. Text that is too long is joined
            /// without a gap, as in the 42-column version.
            /// </summary>
            private String vratiStringOd38znaka(String s1, String s2)
            {
                int n = 38 - s1.Length - s2.Length;
                String praznina = "";
                for (int i = 1; i <= n; i++)
                {
                    praznina = praznina + " ";
                }
                return s1 + praznina + s2;
            }


            /// <summary>
            /// Left/right split for a line of n columns, 21 by default. When the custom POS class
            /// is in use, it works on twice n plain columns instead.
            /// </summary>
            private String vratiStringVelikiPolaZnakova(String s1, String s2, int n = 21)
            {
                if (PodaciOTvrtci.POS_COMMAND_USE_CUSTOM_CLASS == true)
                    return vratiStringOdNznakova(s1, s2, n * 2);
                int n1 = n - s1.Length - s2.Length;
                String praznina = "";
                for (int i = 1; i <= n1; i++)
                {
                    praznina = praznina + " ";
                }
                return s1 + praznina + s2;
            }

            /// <summary>
            /// Delegates the cut to 20 characters to Konstante.skratiStringNaNznakova.
            /// </summary>
            private String skratiStringNa20znakova(String s1)
            {
                return Konstante.skratiStringNaNznakova(s1, 20);
            }

            /// <summary>
            /// One 42-column line with the code left-aligned in 8, the name left-aligned in 25 and
            /// the quantity (three decimals) right-aligned in 9.
            /// </summary>
            private String vratiStringOd42znakaSifraNazivKolicina(String sifra, String naziv, double kolicina)
            {
                String dvijeDecimale = Konstante.vratiStringSTriDecimale(kolicina,false);
                int diff = 9 - dvijeDecimale.Length;
                String temp = "";
                for (int i = 1; i <= diff; i++)
                {
                    temp = temp + " ";
                }
                dvijeDecimale = temp + dvijeDecimale;
                diff = 25 - naziv.Length;
                // A name of 25 characters or more is cut to exactly 25, and the padding loop then
                // adds nothing. The code is handled the same way at 8 characters.
                if (diff <= 0)
                    naziv = naziv.Substring(0, 25);
                temp = "";
                for (int i = 1; i <= diff; i++)
                {
                    temp = temp + " ";
                }
                naziv = naziv + temp;

                diff = 8 - sifra.Length;
                if (diff <= 0)
                    sifra = sifra.Substring(0, 8);
                temp = "";
                for (int i = 1; i <= diff; i++)
                {
                    temp = temp + " ";
                }
                sifra = sifra + temp;

                return sifra + naziv + dvijeDecimale;
            }

            /// <summary>
            /// Splits n columns so that the name gets n/2 and the rest is shared equally by the
            /// code and the quantity. n = 42 gives 21 for the name and 10 each for the others, a
            /// 41-character line. n = 32 gives 16, 8 and 8.
            /// </summary>
            private String vratiStringOdNznakovaSifraNazivKolicina(String sifra, String naziv, double kolicina,int n)
            {

                // n / 2 is integer division before the conversion to double, so the rounding that
                // follows keeps that value.
                double polovicaPostavki = n / 2;
                int polovicaPostavkiZaokruzeno = (int)Math.Round(polovicaPostavki,0);
                int polovicaPos2Postavki = (n - polovicaPostavkiZaokruzeno)/2;

                String dvijeDecimale = Konstante.vratiStringSTriDecimale(kolicina,false);
                int diff = polovicaPos2Postavki - dvijeDecimale.Length;
                String temp = "";
                for (int i = 1; i <= diff; i++)
                {
                    temp = temp + " ";
                }
                dvijeDecimale = temp + dvijeDecimale;
                diff = polovicaPostavkiZaokruzeno - naziv.Length;
                if (diff <= 0)
                    naziv = naziv.Substring(0, polovicaPostavkiZaokruzeno);
                temp = "";
                for (int i = 1; i <= diff; i++)
                {
                    temp = temp + " ";
                }
                naziv = naziv + temp;

                diff = polovicaPos2Postavki - sifra.Length;
                if (diff <= 0)
                    sifra = sifra.Substring(0, polovicaPos2Postavki);
                temp = "";
                for (int i = 1; i <= diff; i++)
                {
                    temp = temp + " ";
                }
                sifra = sifra + temp;

                return sifra + naziv + dvijeDecimale;
            }

            /// <summary>
            /// Same column split as the numeric overload, but the quantity arrives already
            /// formatted and is only right-aligned.
            /// </summary>
            private String vratiStringOdNznakovaSifraNazivKolicina(String sifra, String naziv, String kolicina, int n)
            {

                double polovicaPostavki = n / 2;
                int polovicaPostavkiZaokruzeno = (int)Math.Round(polovicaPostavki, 0);
                int polovicaPos2Postavki = (n - polovicaPostavkiZaokruzeno) / 2;

                String dvijeDecimale = kolicina;
                int diff = polovicaPos2Postavki - dvijeDecimale.Length;
                String temp = "";
                for (int i = 1; i <= diff; i++)
                {
                    temp = temp + " ";
                }
                dvijeDecimale = temp + dvijeDecimale;
                diff = polovicaPostavkiZaokruzeno - naziv.Length;
                if (diff <= 0)
                    naziv = naziv.Substring(0, polovicaPostavkiZaokruzeno);
                temp = "";
                for (int i = 1; i <= diff; i++)
                {
                    temp = temp + " ";
                }
                naziv = naziv + temp;

                diff = polovicaPos2Postavki - sifra.Length;
                if (diff <= 0)
                    sifra = sifra.Substring(0, polovicaPos2Postavki);
                temp = "";
                for (int i = 1; i <= diff; i++)
                {
                    temp = temp + " ";
                }
                sifra = sifra + temp;

                return sifra + naziv + dvijeDecimale;
            }
        
            /// <summary>
            /// Builds an item line with price, quantity, unit and total across exactly n columns.
            /// The unit is cut to 3 and right-aligned. The three numbers get n2 columns each, with
            /// any leftover added to the total.
            /// </summary>
            private String vratiStringOdNznakovaArtikli(String jedinicaMjere, double cijena, double kolicina,double ukupno, int n)
            {
                const int velicinaTroznamenkastogLabelaUlazneCijene = 3;
                if (jedinicaMjere.Length > 3)
                {
                    jedinicaMjere = jedinicaMjere.Substring(0, velicinaTroznamenkastogLabelaUlazneCijene);
                }
                // (n - 3) / 3 is integer division. n = 32 gives n2 = 9 and a leftover of 32 - 27 -
                // 3 = 2, so the total is 11 wide. n = 42 gives 13 with no leftover.
                double ppp = (n - velicinaTroznamenkastogLabelaUlazneCijene) / 3;
                int n2 = (int)Math.Round(ppp,0);
                int ostatakNaDesno = n - n2 * 3 - velicinaTroznamenkastogLabelaUlazneCijene;
                String prvi = Konstante.vratiStringSDvijeDecimale(ukupno, false); 
                int razlika = n2 + ostatakNaDesno - prvi.Length;
                String temp = "";
                for (int i = 1; i <= razlika; i++)
                {
                    temp += " ";
                }
                prvi = temp +  prvi;
                String drugi = Konstante.vratiStringSDvijeDecimale(kolicina,false);
                razlika = n2 - drugi.Length;
                temp = "";
                for (int i = 1; i <= razlika; i++)
                {
                    temp += " ";
                }
                drugi = temp + drugi ;
                String treci = Konstante.vratiStringSDvijeDecimale(cijena,false);
                razlika = n2  - treci.Length;
                temp = "";
                for (int i = 1; i <= razlika; i++)
                {
                    temp += " ";
                }
                treci = temp + treci;
                String cetvrti = jedinicaMjere;
                razlika = velicinaTroznamenkastogLabelaUlazneCijene - cetvrti.Length;
                temp = "";
                for (int i = 1; i <= razlika; i++)
                {
                    temp += " ";
                }
                cetvrti =  temp + cetvrti;
                // The unit is placed between the quantity and the total. The numeric overloads
                // with a norm column put it right after the norm column instead.
                return treci + drugi +  cetvrti + prvi;
            }

            /// <summary>
            /// Norm row of n columns built from preformatted strings. The norm name is left-aligned
            /// in n/4 columns, followed by the unit (3), price, quantity and total in n2 columns
            /// each.
            /// </summary>
            private String vratiStringOdNznakovaArtikli(String normativ,String jedinicaMjere, String cijena, String kolicina, String ukupno, int n)
            {
                const int velicinaTroznamenkastogLabelaUlazneCijene = 3;
                if (jedinicaMjere.Length > 3)
                {
                    jedinicaMjere = jedinicaMjere.Substring(0, velicinaTroznamenkastogLabelaUlazneCijene);
                }
                // Both divisions are integer. n = 42 gives n0 = 10 and n2 = 29 / 3 = 9, a
                // 40-character line. n = 32 gives 8 and 7, exactly 32.
                double ppp0 = n / 4;
                int n0 = (int)Math.Round(ppp0, 0);
                double ppp = (n - n0 - velicinaTroznamenkastogLabelaUlazneCijene ) / 3;
                int n2 = (int)Math.Round(ppp, 0);
                String prvi = ukupno;
                int razlika = n2 - prvi.Length;
                String temp = "";
                for (int i = 1; i <= razlika; i++)
                {
                    temp += " ";
                }
                prvi = temp + prvi;
                String drugi = kolicina;
                razlika = n2 - drugi.Length;
                temp = "";
                for (int i = 1; i <= razlika; i++)
                {
                    temp += " ";
                }
                drugi = temp + drugi  ;
                String treci = cijena;
                razlika = n2 - treci.Length;
                temp = "";
                for (int i = 1; i <= razlika; i++)
                {
                    temp += " ";
                }
                treci = temp + treci  ;
                String cetvrti = jedinicaMjere;
                razlika = velicinaTroznamenkastogLabelaUlazneCijene - cetvrti.Length;
                temp = "";
                for (int i = 1; i <= razlika; i++)
                {
                    temp += " ";
                }
                cetvrti = temp + cetvrti  ;

                // A norm name as long as n0 or longer is cut to n0. Shorter names are padded on
                // the right.
                razlika = n0 - normativ.Length;
                if (razlika <= 0)
                    normativ = normativ.Substring(0, n0);
                temp = "";
                for (int i = 1; i <= razlika; i++)
                {
                    temp = temp + " ";
                }
                normativ = normativ + temp;


                return normativ  + cetvrti + treci +  drugi  + prvi;
            }

            /// <summary>
            /// Same layout as the string overload, but the price, quantity and total are formatted
            /// here with two decimals.
            /// </summary>
            private String vratiStringOdNznakovaArtikli(String normativ, String jedinicaMjere, double cijena, double kolicina, double ukupno, int n)
            {
                const int velicinaTroznamenkastogLabelaUlazneCijene = 3;
                if (jedinicaMjere.Length > 3)
                {
                    jedinicaMjere = jedinicaMjere.Substring(0, velicinaTroznamenkastogLabelaUlazneCijene);
                }
                double ppp0 = n / 4;
                int n0 = (int)Math.Round(ppp0, 0);
                double ppp = (n - n0 - velicinaTroznamenkastogLabelaUlazneCijene) / 3;
                int n2 = (int)Math.Round(ppp, 0);
                String prvi = Konstante.vratiStringSDvijeDecimale(ukupno,false);
                int razlika = n2  - prvi.Length;
                String temp = "";
                for (int i = 1; i <= razlika; i++)
                {
                    temp += " ";
                }
                prvi = temp + prvi;
                String drugi = Konstante.vratiStringSDvijeDecimale(kolicina,false);
                razlika = n2  - drugi.Length;
                temp = "";
                for (int i = 1; i <= razlika; i++)
                {
                    temp += " ";
                }
                drugi = temp + drugi;
                String treci = Konstante.vratiStringSDvijeDecimale(cijena,false);
                razlika = n2 - treci.Length;
                temp = "";
                for (int i = 1; i <= razlika; i++)
                {
                    temp += " ";
                }
                treci = temp + treci;
                String cetvrti = jedinicaMjere;
                razlika = velicinaTroznamenkastogLabelaUlazneCijene - cetvrti.Length;
                temp = "";
                for (int i = 1; i <= razlika; i++)
                {
                    temp += " ";
                }
                cetvrti = temp + cetvrti;

                razlika = n0 - normativ.Length;
                if (razlika <= 0)
                    normativ = normativ.Substring(0, n0);
                temp = "";
                for (int i = 1; i <= razlika; i++)
                {
                    temp = temp + " ";
                }
                normativ = normativ + temp;


                return normativ + cetvrti + treci + drugi + prvi;
            }

            /// <summary>
            /// Fixed 42-column norm row: norm name 9 (cut or padded), unit right-aligned in 9,
            /// price 7, quantity 8 and total 9. Only the norm name is cut, so a longer number or
            /// unit widens the line.
            /// </summary>
            private String vratiStringOd42znakaArtikli(String normativ,String jedinicaMjere, double cijena, double kolicina, double ukupno)
            {
                String prvi = Konstante.vratiStringSDvijeDecimale(ukupno,false);
                int n = 9 - prvi.Length;
                String praznina = "";
                for (int i = 1; i <= n; i++)
                {
                    praznina = praznina + " ";
                }
                prvi = praznina + prvi;
                String drugi = Konstante.vratiStringSDvijeDecimale(kolicina,false);
                n = 8 - drugi.Length;
                praznina = "";
                for (int i = 1; i <= n; i++)
                {
                    praznina = praznina + " ";
                }
                drugi = praznina + drugi;
                String treci = Konstante.vratiStringSDvijeDecimale(cijena,false);
                n = 7 - treci.Length;
                praznina = "";
                for (int i = 1; i <= n; i++)
                {
                    praznina = praznina + " ";
                }
                treci = praznina + treci;
                String cetvrti = jedinicaMjere;
                n = 9 - cetvrti.Length;
                praznina = "";
                for (int i = 1; i <= n; i++)
                {
                    praznina = praznina + " ";
                }
                cetvrti = praznina + cetvrti;

                n = 9 - normativ.Length;
                if (n <= 0)
                    normativ = normativ.Substring(0, 9);
                praznina = "";
                for (int i = 1; i <= n; i++)
                {
                    praznina = praznina + " ";
                }
                normativ = normativ + praznina;

                return normativ + cetvrti + treci + drugi + prvi;
            }

            /// <summary>
            /// 42-column norm row from string values. Price, quantity and total go through
            /// Konstante.vratiStringSDvijeDecimale before alignment. The widths are norm name 12,
            /// unit 8, price 7, quantity 6 and total 9.
            /// </summary>
            private String vratiStringOd42znakaNormativi(String normativ, String jedinicaMjere, String cijena, String kolicina, String ukupno)
            {
                String prvi = Konstante.vratiStringSDvijeDecimale(ukupno);
                int n = 9 - prvi.Length;
                String praznina = "";
                for (int i = 1; i <= n; i++)
                {
                    praznina = praznina + " ";
                }
                prvi = praznina + prvi;
                String drugi = Konstante.vratiStringSDvijeDecimale(kolicina);
                n = 6 - drugi.Length;
                praznina = "";
                for (int i = 1; i <= n; i++)
                {
                    praznina = praznina + " ";
                }
                drugi = praznina + drugi;
                String treci = Konstante.vratiStringSDvijeDecimale(cijena);
                n = 7 - treci.Length;
                praznina = "";
                for (int i = 1; i <= n; i++)
                {
                    praznina = praznina + " ";
                }
                treci = praznina + treci;
                String cetvrti = jedinicaMjere;
                n = 8 - cetvrti.Length;
                praznina = "";
                for (int i = 1; i <= n; i++)
                {
                    praznina = praznina + " ";
                }
                cetvrti = praznina + cetvrti;

                // The norm name is the only field that is cut. Anything of 12 characters or more
                // becomes exactly 12.
                n = 12 - normativ.Length;
                if (n <= 0)
                    normativ = normativ.Substring(0, 12);
                praznina = "";
                for (int i = 1; i <= n; i++)
                {
                    praznina = praznina + " ";
                }
                normativ = normativ + praznina;

                return normativ  + cetvrti + treci + drugi + prvi;
            }

            /// <summary>
            /// Lays five preformatted strings across 42 columns from left to right in the order
            /// iznos1 to iznos5. iznos1 is left-aligned in 9 and cut if longer. The others are
            /// right-aligned in 9, 7, 8 and 9 columns.
            /// </summary>
            private String vratiStringOd42znaka(String iznos1, String iznos2, String iznos3, String iznos4, String iznos5)
            {
                // Empty or all-whitespace values are printed as "0", so every column shows a
                // value. A null argument is not handled here, because Trim is called on it.
                if (iznos1.Trim() == String.Empty)
                    iznos1 = "0";
                if (iznos2.Trim() == String.Empty)
                    iznos2 = "0";
                if (iznos3.Trim() == String.Empty)
                    iznos3 = "0";
                if (iznos4.Trim() == String.Empty)
                    iznos4 = "0";
                if (iznos5.Trim() == String.Empty)
                    iznos5 = "0";
                String prvi = iznos5;
                int n = 9 - prvi.Length;
                String praznina = "";
                for (int i = 1; i <= n; i++)
                {
                    praznina = praznina + " ";
                }
                prvi = praznina + prvi;
                String drugi = iznos4;
                n = 8 - drugi.Length;
                praznina = "";
                for (int i = 1; i <= n; i++)
                {
                    praznina = praznina + " ";
                }
                drugi = praznina + drugi;
                String treci = iznos3;
                n = 7 - treci.Length;
                praznina = "";
                for (int i = 1; i <= n; i++)
                {
                    praznina = praznina + " ";
                }
                treci = praznina + treci;
                String cetvrti = iznos2;
                n = 9 - cetvrti.Length;
                praznina = "";
                for (int i = 1; i <= n; i++)
                {
                    praznina = praznina + " ";
                }
                cetvrti = praznina + cetvrti;
                // Only this first column is cut. The right-aligned columns keep their full text
                // even when it is wider than the column.
                String peti = iznos1.ToString();
                n = 9 - peti.Length;
                if (n <= 0)
                    peti = peti.Substring(0, 9);
                praznina = "";
                for (int i = 1; i <= n; i++)
                {
                    praznina = praznina + " ";
                }
                peti = peti + praznina;

                return peti + cetvrti + treci + drugi + prvi;
            }

        #endregion
        }
    }
