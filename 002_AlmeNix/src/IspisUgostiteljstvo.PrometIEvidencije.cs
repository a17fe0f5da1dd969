/*
 * Prints receipt-printer reports through the shared w32prn printer: turnover by menu item, overall
 * or per employee or shift, turnover by article, the daily Z turnover, turnover by day and work
 * records. Each report follows the same sequence. It starts with ispisiGlavu, writes lines with
 * w32prn.PrintText padded by the vratiString… formatters, draws separators with the ispisCrte…
 * helpers and ends with zavrsiIspis. Line width is either fixed at 42 or read from
 * PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu, and that same width is passed to every helper
 * in one report. setirajFont and setirajFontReklama switch the device font and record the bold
 * choice in the shared boldFontPrinting field, so any text printed afterwards uses the last font
 * set.
 */
using System;
using System.Collections.Generic;
using AlmeNix.Models;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Data;
using System.Collections;
using Aktivacija;
using System.Diagnostics;
using FiskalizacijaSI;
using FiskalizacijaHR;

namespace AlmeNix
{
    public partial class IspisUgostiteljstvo
    {
        #region Maliracuni ispis
        #region Promet po normativu
        /// <summary>
        /// Prints turnover by menu item on a 42-column layout. Each row of prometUNormativu takes
        /// two lines: "ID : NAZIV", then unit, price, quantity and total. The grand total is the
        /// caller's preformatted sveukupno string and is not recomputed from the rows. Any
        /// exception is only logged and swallowed, and the printout stops at that point without
        /// zavrsiIspis being called. For example, a CIJENA value that does not convert to a double
        /// does this.
        /// </summary>
        public void ispisPrometaUNormativu(DateTime datumOd, DateTime datumDo, DataTable prometUNormativu, string sveukupno, string zaposleni,
            DataTable poNacinuPlacanja = null)
        {
            try
            {
                ispisiGlavu(false, 42);
                w32prn.PrintText(Konstante.GetTranslation("TrafficByMenuItems"));

                // The employee label, framed by blank lines, appears only when a non-empty label
                // is passed.
                if (!string.IsNullOrEmpty(zaposleni))
                {
                    w32prn.PrintText("");
                    w32prn.PrintText(zaposleni);
                    w32prn.PrintText("");
                }

                // The check compares dates and ignores the time of day. For example, 08:00 and
                // 23:30 on the same date give a single "OnDate" line, while any two different
                // dates give a from–to line.
                if (Konstante.provjeraDatumaAkoJeIstiDanNeGledeNaSat(datumOd, datumDo))
                {
                    w32prn.PrintText(Konstante.GetTranslation("OnDate") + ": " + datumOd.ToShortDateString());
                }
                else
                {
                    w32prn.PrintText(Konstante.GetTranslation("DateFrom") + " " + datumOd.ToShortDateString() + " " + Konstante.GetTranslation("to") + "  " + datumDo.ToShortDateString());
                }
            
                ispisCrte(42);
                w32prn.PrintText("");
                setirajFont(false, true);
                w32prn.PrintText("Šifra : Naziv");
                // The column header is printed only for the Croatian or Slovenian flag; if neither
                // is set, no header line appears under "Šifra : Naziv".
                if (PodaciOTvrtci.jezikHrvatski)
                {
                    w32prn.PrintText("Jed. mj.          Cijena     Kol     Svota");
                }
                else if (PodaciOTvrtci.jezikSlovenski)
                {
                    w32prn.PrintText("En. mere            Cena     Kol     Vsota");
                }

                ispisCrteCrtkane(42);
                DataRow r;
                for (int i = 0; i < prometUNormativu.Rows.Count; i++)
                {
                    r = prometUNormativu.Rows[i];
                    w32prn.PrintText(r["ID"].ToString() + " : " + r["NAZIV"].ToString());
                    w32prn.PrintText(vratiStringOd42znaka(r["JEDINICA_MJERE"].ToString(), Convert.ToDouble(r["CIJENA"].ToString()), Convert.ToDouble(r["KOLICINA_SVEUKUPNO"].ToString()), Convert.ToDouble(r["CIJENA_SVEUKUPNO"].ToString())));
                }
               
                ispisCrteCrtkane(42);
                // sveukupno is printed exactly as passed, so it can differ from the sum of the
                // printed rows.
                w32prn.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("TOTAL_SUM"), sveukupno));
 
                // The payment-method block is optional. When it is present, the same grand total
                // is repeated under it, between dashed lines.
                if (poNacinuPlacanja != null)
                {
                    w32prn.PrintText("");
                    ispisCrte(42);
                    ispisCrte(42);
                    w32prn.PrintText(Konstante.GetTranslation("PerPaymentMethod"));
                    ispisCrteCrtkane(42);
                    for (int i = 0; i < poNacinuPlacanja.Rows.Count; i++)
                    {
                        r = poNacinuPlacanja.Rows[i];
                        w32prn.PrintText(vratiStringOd42znaka(r["NACIN_PLACANJA"].ToString(), Konstante.vratiStringSDvijeDecimale(Convert.ToDouble(r["UKUPNO_GRUPIRANO_PO_NACINU_PLACANJA"].ToString()), true)));
                    }
                    ispisCrteCrtkane(42);
                    w32prn.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("TOTAL_SUM"), sveukupno));
                    ispisCrteCrtkane(42);
                    ispisCrteCrtkane(42);
                }
                zavrsiIspis(true, 42);
            }
            catch (Exception ex)
            {
                Konstante.loggerAlmeNix.Debug("IspisUgostiteljstvo.ispisPrometaUNormativu", ex);
            }
        }

        /// <summary>
        /// Prints turnover by menu item split by employee. It first loads the employee IDs found on
        /// receipts in the range, then runs one turnover query per employee and prints that
        /// employee's section with a subtotal. The subtotals are summed into a grand total printed
        /// in the large font. Unlike ispisPrometaUNormativu, this method has no try/catch, so
        /// exceptions reach the caller.
        /// </summary>
        public void ispisPrometaUNormativuPoZaposlenima(DateTime datumOd, DateTime datumDo, bool poDatumuIspisaUmjestoDatumuKnjizenja = false, string oznakaSmjene = "")
        {
            PrometManager pm = new PrometManager();
            DataTable zaposleniDT = (pm.vratiZaposleneIDjeveSaRacuna(datumOd, datumDo, poDatumuIspisaUmjestoDatumuKnjizenja));
            // If the query returns null or no rows, the method returns before ispisiGlavu, so
            // nothing at all is printed.
            if (!(zaposleniDT != null && zaposleniDT.Rows != null) || zaposleniDT.Rows.Count == 0) return;

            ispisiGlavu(false, 42);

            setirajFont(false, true);

            w32prn.PrintText(Konstante.GetTranslation("TrafficByMenuItems"));

            // The shift label is centred within 21 columns, half of the 42 used for normal text,
            // because it is printed in the large font. Dotted lines frame it, and the font is
            // switched back to normal bold immediately afterwards.
            if (!string.IsNullOrEmpty(oznakaSmjene))
            {
                ispisCrteTockaste(42);

                setirajFont(true, false);
                w32prn.PrintText(vratiStringVelikiNznakovaCentriraj(oznakaSmjene, 21));

                setirajFont(false, true);

                ispisCrteTockaste(42);
            }

            if (Konstante.provjeraDatumaAkoJeIstiDanNeGledeNaSat(datumOd, datumDo))
            {
                w32prn.PrintText(Konstante.GetTranslation("OnDate") + ": " + datumOd.ToShortDateString());
            }
            else
            {
                w32prn.PrintText(Konstante.GetTranslation("DateFrom") + " " + datumOd.ToShortDateString() + " " + Konstante.GetTranslation("to") + " " + datumDo.ToShortDateString());
            }

            // The time-of-day range is printed only for shift reports, where the bounds lie within
            // a day rather than covering whole dates.
            if (!string.IsNullOrEmpty(oznakaSmjene))
            {
                w32prn.PrintText(Konstante.GetTranslation("TimeFrom") + " " + Konstante.vratiVrijemeZaBazu(datumOd.TimeOfDay, false) + " " + Konstante.GetTranslation("to") + " " + Konstante.vratiVrijemeZaBazu(datumDo.TimeOfDay, false));
            }

            double sveukupno = 0;
            for (int j = 0; j < zaposleniDT.Rows.Count; j++)
            {
                w32prn.PrintText("");
                w32prn.PrintText("");
                // Employee rows are read by position: column 0 is converted to the integer ID used
                // in the query, and columns 1 and 2 are printed together as the section title.
                DataTable prometUNormativu = pm.vratiPrometPoNormativu(datumOd, datumDo, Convert.ToInt32(zaposleniDT.Rows[j][0].ToString()), poDatumuIspisaUmjestoDatumuKnjizenja);
                w32prn.PrintText(zaposleniDT.Rows[j][1].ToString() + " " + zaposleniDT.Rows[j][2].ToString());
                ispisCrte(42);
                w32prn.PrintText("");
                w32prn.PrintText("Šifra : Naziv");
                if (PodaciOTvrtci.jezikHrvatski)
                {
                    w32prn.PrintText("Jed. mj.          Cijena     Kol     Svota");
                }
                else if(PodaciOTvrtci.jezikSlovenski)
                {
                    w32prn.PrintText("En. mere            Cena     Kol     Vsota"); //za slo
                }

                ispisCrteCrtkane(42);
                DataRow r;
                // This subtotal is summed from the printed CIJENA_SVEUKUPNO values. For example,
                // rows of 12.50 and 7.50 print a subtotal of 20.00, which is then added to
                // sveukupno.
                double zaposleniMaIznos = 0;
                for (int i = 0; i < prometUNormativu.Rows.Count; i++)
                {
                    r = prometUNormativu.Rows[i];
                    w32prn.PrintText(r["ID"].ToString() + " : " + r["NAZIV"].ToString());
                    w32prn.PrintText(vratiStringOd42znaka(r["JEDINICA_MJERE"].ToString(), Convert.ToDouble(r["CIJENA"].ToString()), Convert.ToDouble(r["KOLICINA_SVEUKUPNO"].ToString()), Convert.ToDouble(r["CIJENA_SVEUKUPNO"].ToString())));

                    zaposleniMaIznos += Convert.ToDouble(r["CIJENA_SVEUKUPNO"].ToString());
                }

                ispisCrteCrtkane(42);
                w32prn.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("TOTAL") + ":", Konstante.vratiStringSDvijeDecimale(zaposleniMaIznos)));
                sveukupno += zaposleniMaIznos;
            }

            w32prn.PrintText("");
            w32prn.PrintText("");
            // The grand total is printed in the large non-bold font across 21 columns, and the
            // normal bold font is restored before zavrsiIspis.
            setirajFont(true, false);
            w32prn.PrintText(vratiStringVelikiPolaZnakova(Konstante.GetTranslation("TOTAL") + ":", Konstante.vratiStringSDvijeDecimale(sveukupno), 21));
            setirajFont(false, true);
            zavrsiIspis(true, 42);
        }
        #endregion

        /// <summary>
        /// Prints turnover by article on the configured printer width. Each row's description comes
        /// from a separate MaterijaliManager.vratiOpisMaterijal lookup on MaterijalId. On printers
        /// narrower than 42 columns, for example 32, the description gets its own line and the
        /// figures go on a second line. At 42 or wider, both fit on one line.
        /// </summary>
        public void ispisPrometaPoArtiklimaMaliRacuni(DataTable dt, DateTime dOd, DateTime dDo)
        {
            int maxBrojSlova = PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu;

            ispisiGlavu(false, maxBrojSlova);
            
            w32prn.PrintText(vratiStringOdNznakovaCentriraj(Konstante.GetTranslation("TrafficByMenuItems"), maxBrojSlova));

            // The period is always printed as a centred "from - to" pair, even when both dates
            // fall on the same day.
            w32prn.PrintText(vratiStringOdNznakovaCentriraj(dOd.ToShortDateString() + " - " + dDo.ToShortDateString(), maxBrojSlova));
            ispisCrte(maxBrojSlova);
            
            MaterijaliManager mm = new MaterijaliManager(); 
            DataRow r;
            for (int i=0;i<dt.Rows.Count;i++)
            {
                r = dt.Rows[i];

                if (maxBrojSlova < 42)
                {
                    w32prn.PrintText(mm.vratiOpisMaterijal(r["MaterijalId"].ToString()));
                    w32prn.PrintText(vratiStringOdNznakovaArtikli(r["JM"].ToString(), Convert.ToDouble(r["Cijena"]), Convert.ToDouble(r["Kolicina"]), Convert.ToDouble(r["CijenaUkupno"]), maxBrojSlova));
                }
                else
                {
                    w32prn.PrintText(vratiStringOdNznakovaArtikli(mm.vratiOpisMaterijal(r["MaterijalId"].ToString()), r["JM"].ToString(), Convert.ToDouble(r["Cijena"]), Convert.ToDouble(r["Kolicina"]), Convert.ToDouble(r["CijenaUkupno"]), maxBrojSlova));
                }
            }

            ispisCrte(maxBrojSlova);
            w32prn.PrintText("");

            zavrsiIspis(true, maxBrojSlova);
        }

        /// <summary>
        /// Prints the Z turnover report on the configured width, in this order: title, filter,
        /// dates, receipt range, payment methods, totals, employees with tips, a tip breakdown,
        /// taxes, optional bank-transfer and non-bank-transfer tax blocks, goods and services
        /// amounts, and a cash summary. Most amounts arrive as preformatted strings and are printed
        /// as given. porezi must not be null, because its list is read unconditionally.
        /// </summary>
        public void ispisDnevnogPrometaMaliRacuni(DateTime datumOd, DateTime datumDo, DataTable prometPoNacinuPlacanja,
            DataTable prometPoOsoblje,DataTable prometPoGrupama,string sveukupno, string pologGotovine,
            string racuniOdDo, string iznosPopusta, Porezi porezi, double povNak, string iznosRobe, string iznosUsluga, double iznosGotovine, double iznosRazduzenja,
            string nabavnaVrijednost, bool samoVirman, bool sveOsimVirmana, bool samoMP, bool samoVP, Porezi samoVirmanPorezi = null, Porezi sveOsimVirmanaPorezid = null,
            double iznosGotovinskihNapojnica = 0, DataTable iznosNapojnicePoNacinuPlacanjaPoZaposlenom = null)
        {
            int maxBrojSlova = PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu;

            ispisiGlavu(false, maxBrojSlova);

            string s = "";
            // When both samoMP and samoVP are true, the wholesale label wins because it is
            // assigned second.
            if (samoMP)
            {
                s = Konstante.GetTranslation("Retail");
            }
            if (samoVP)
            {
                s = Konstante.GetTranslation("Wholesale");
            }
            if (!string.IsNullOrEmpty(s))
            {
                s = ": " + s;
            }
            string turnover = Konstante.provjeraDatumaAkoJeIstiDanNeGledeNaSat(datumOd, datumDo) ? Konstante.GetTranslation("DailyTurnover") : Konstante.GetTranslation("Turnover");
            w32prn.PrintText(turnover + " (Z)" + s);
    
            string sto_vise = "";
            // Likewise, sveOsimVirmana overrides samoVirman when both are set, so at most one
            // payment-method filter line is printed.
            if (samoVirman)
            {
                sto_vise = nacinPlacanjaLabel + Konstante.GetTranslation("PaymentMethodBankTransfer"); 
            }
            if (sveOsimVirmana)
            {
                sto_vise = nacinPlacanjaLabel + Konstante.GetTranslation("PaymentMethodAllExceptBankTransfer"); ;
            }
            if (!string.IsNullOrEmpty(sto_vise))
            {
                w32prn.PrintText(sto_vise);
            }

            if (Konstante.provjeraDatumaAkoJeIstiDanNeGledeNaSat(datumOd, datumDo))
            {
                w32prn.PrintText(Konstante.GetTranslation("OnDate") + ": " + datumOd.ToShortDateString());
            }
            else
            {
                // The date range and the receipt-number range pass through the line-splitting
                // helper, so a long text wraps onto further lines instead of running past
                // maxBrojSlova.
                ispisRazdvojiTekst_u_vise_redaka_ispisNapomene(Konstante.GetTranslation("DateFrom") + " " + datumOd.ToShortDateString() + " " + Konstante.GetTranslation("to") + " " + datumDo.ToShortDateString(), maxBrojSlova);
            }
            ispisRazdvojiTekst_u_vise_redaka_ispisNapomene(racuniOdDo, maxBrojSlova);
            ispisCrte(maxBrojSlova);
            w32prn.PrintText("");

            w32prn.PrintText(Konstante.GetTranslation("PerPaymentMethod"));
            w32prn.PrintText(vratiStringOdNznakova(Konstante.GetTranslation("Description"), Konstante.GetTranslation("Amount"), maxBrojSlova));

            ispisCrteCrtkane(maxBrojSlova);
            DataRow r;
            for (int i = 0; i < prometPoNacinuPlacanja.Rows.Count; i++)
            {
                r = prometPoNacinuPlacanja.Rows[i];
                // Here the grouped amount goes to vratiStringSDvijeDecimale as a string, not a
                // double.
                w32prn.PrintText(vratiStringOdNznakova(r["NACIN_PLACANJA"].ToString(), Konstante.vratiStringSDvijeDecimale(r["UKUPNO_GRUPIRANO_PO_NACINU_PLACANJA"].ToString()), maxBrojSlova));
            }
            
            ispisCrteCrtkane(maxBrojSlova);
            ispisRazdvojiTekst_u_vise_redaka_ispisNapomene(vratiStringOdNznakova(Konstante.GetTranslation("TOTAL"), sveukupno, maxBrojSlova), maxBrojSlova);
            ispisRazdvojiTekst_u_vise_redaka_ispisNapomene(vratiStringOdNznakova(Konstante.GetTranslation("ApprovedDiscountOnProducts"), iznosPopusta, maxBrojSlova), maxBrojSlova);
            ispisRazdvojiTekst_u_vise_redaka_ispisNapomene(vratiStringOdNznakova(Konstante.GetTranslation("CostOfGoods"), nabavnaVrijednost, maxBrojSlova), maxBrojSlova);
            ispisCrte(maxBrojSlova);
            w32prn.PrintText("");
            w32prn.PrintText(Konstante.GetTranslation("RevenuePerEmployee"));
            w32prn.PrintText(vratiStringOdNznakova(Konstante.GetTranslation("Name"), Konstante.GetTranslation("Amount"), maxBrojSlova));
            ispisCrteCrtkane(maxBrojSlova);
            for (int i = 0; i < prometPoOsoblje.Rows.Count; i++)
            {
                r = prometPoOsoblje.Rows[i];
                w32prn.PrintText(vratiStringOdNznakova(r["IME"].ToString() + " " + r["PREZIME"].ToString(), Konstante.vratiStringSDvijeDecimale(r["UKUPNO_PO_ZAPOSLENOME"].ToString()), maxBrojSlova));

                double iznosNapojnice;
                // A tip line is added under an employee only when IZNOS_NAPOJNICE parses to a
                // non-zero number. An empty or DBNull cell fails TryParse and is skipped without
                // error.
                if (double.TryParse(r["IZNOS_NAPOJNICE"].ToString(), out iznosNapojnice))
                {
                    if (iznosNapojnice != 0)
                    {
                        w32prn.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("Tip"), Konstante.vratiStringSDvijeDecimale(iznosNapojnice)));
                    }
                }
            }

            ispisCrteCrtkane(maxBrojSlova);
            // The per-employee tip breakdown appears only when the table is given and has rows.
            // Each line shows the name followed by the tip's payment method in brackets.
            if (iznosNapojnicePoNacinuPlacanjaPoZaposlenom != null && iznosNapojnicePoNacinuPlacanjaPoZaposlenom.Rows.Count > 0)
            {
                ispisCrteCrtkane(maxBrojSlova);
                w32prn.PrintText(Konstante.GetTranslation("RevenuePerEmployee")+ " " + Konstante.GetTranslation("Tip"));
                for (int i = 0; i < iznosNapojnicePoNacinuPlacanjaPoZaposlenom.Rows.Count; i++)
                {
                    r = iznosNapojnicePoNacinuPlacanjaPoZaposlenom.Rows[i];
                    w32prn.PrintText(vratiStringOdNznakova(r["IME"].ToString() + " " + r["PREZIME"].ToString() + " [" + r["NACIN_PLACANJA_NAPOJNICE"].ToString() + "]", Konstante.vratiStringSDvijeDecimale(r["IZNOS_NAPOJNICE"].ToString()), maxBrojSlova));
                }
                ispisCrteCrtkane(maxBrojSlova);
            }

            w32prn.PrintText(vratiStringOdNznakova(Konstante.GetTranslation("TOTAL"), sveukupno, maxBrojSlova));
            ispisCrte(maxBrojSlova);
            w32prn.PrintText("");

            //Porezi

            if (PodaciOTvrtci.jezikHrvatski)
            {
                w32prn.PrintText("PO POREZIMA I POVR. NAKNADAMA:");
                w32prn.PrintText(vratiStringOdNznakova("Naziv", "Osnovica", "Stopa", "Iznos",maxBrojSlova));
            }
            else
            {
                w32prn.PrintText("PO DAVČNIH SKUPINAH:");
                w32prn.PrintText(vratiStringOdNznakovaPorezi("Naziv", "Osnova", "Stopnja", "Znesek", maxBrojSlova));
            }

            ispisCrteCrtkane(maxBrojSlova);
            List<Porez> p = porezi.vratiPorezeUListi();
            foreach (Porez el in p)
            {
                w32prn.PrintText(vratiStringOdNznakovaPorezi(el.naziv, el.osnovica, el.stopa, el.iznos, maxBrojSlova));
            }
            // The refund line is printed only when povNak is non-zero.
            if (povNak != 0)
            {
                w32prn.PrintText(vratiStringOdNznakova(Konstante.GetTranslation("Refunds") + ": ", Konstante.vratiStringSDvijeDecimale(povNak), maxBrojSlova));
            }
            ispisCrte(maxBrojSlova);

            // Each optional tax block is printed only when its Porezi argument is non-null, under
            // its own payment-method label.
            if (samoVirmanPorezi != null)
            {
                ispisCrteCrtkane(maxBrojSlova);
                w32prn.PrintText(Konstante.nacinaPlacanjaVIRMAN);
                List<Porez> virman = samoVirmanPorezi.vratiPorezeUListi();
                foreach (Porez el in virman)
                {
                    w32prn.PrintText(vratiStringOdNznakovaPorezi(el.naziv, el.osnovica, el.stopa, el.iznos, maxBrojSlova));
                }
                ispisCrte(maxBrojSlova);
            }

            if (sveOsimVirmanaPorezid != null)
            {
                ispisCrteCrtkane(maxBrojSlova);
                w32prn.PrintText(Konstante.nacinaPlacanjaOSTALO);
                List<Porez> sveosim = sveOsimVirmanaPorezid.vratiPorezeUListi();
                foreach (Porez el in sveosim)
                {
                    w32prn.PrintText(vratiStringOdNznakovaPorezi(el.naziv, el.osnovica, el.stopa, el.iznos, maxBrojSlova));
                }
                ispisCrte(maxBrojSlova);
            }

            w32prn.PrintText("");
            w32prn.PrintText(vratiStringOdNznakova(Konstante.GetTranslation("AmountOfGoods") + ": ", iznosRobe, maxBrojSlova));
            w32prn.PrintText(vratiStringOdNznakova(Konstante.GetTranslation("AmountOfServices") + ": ", iznosUsluga, maxBrojSlova));

            
            w32prn.PrintText("");
            if (Konstante.provjeraDatumaAkoJeIstiDanNeGledeNaSat(datumOd, datumDo))
            {
                // Narrow printers get these five lines printed directly, while wider ones route
                // each line through the wrapping helper.
                if (maxBrojSlova < 42)
                {
                    w32prn.PrintText(vratiStringOdNznakova("1. " + Konstante.GetTranslation("CASH_DEPOSIT") + ":", pologGotovine, maxBrojSlova));
                    w32prn.PrintText(vratiStringOdNznakova("2. " + Konstante.GetTranslation("CASH_AMOUNT") + ":", Konstante.vratiStringSDvijeDecimale(iznosGotovine), maxBrojSlova));
                    w32prn.PrintText(vratiStringOdNznakova("3. " + Konstante.GetTranslation("Tip").ToUpper() + " (" + Konstante.GetTranslation("Cash")+"):", Konstante.vratiStringSDvijeDecimale(iznosGotovinskihNapojnica), maxBrojSlova));
                    w32prn.PrintText(vratiStringOdNznakova("4. " + Konstante.GetTranslation("CASH_DISCHARGED") + ":", Konstante.vratiStringSDvijeDecimale(iznosRazduzenja), maxBrojSlova));
                    w32prn.PrintText(vratiStringOdNznakova("5. " + Konstante.GetTranslation("CASH_AMOUNT_IN_CASHREGISTER") + "(1+2+3-4)", Konstante.vratiStringSDvijeDecimale(Convert.ToDouble(pologGotovine) + iznosGotovine + iznosGotovinskihNapojnica- iznosRazduzenja), maxBrojSlova));
                }
                else
                {
                    ispisRazdvojiTekst_u_vise_redaka_ispisNapomene(vratiStringOdNznakova("1. " + Konstante.GetTranslation("CASH_DEPOSIT") + ":", pologGotovine, maxBrojSlova),maxBrojSlova);
                    ispisRazdvojiTekst_u_vise_redaka_ispisNapomene(vratiStringOdNznakova("2. " + Konstante.GetTranslation("CASH_AMOUNT") + ":", Konstante.vratiStringSDvijeDecimale(iznosGotovine), maxBrojSlova),maxBrojSlova);
                    ispisRazdvojiTekst_u_vise_redaka_ispisNapomene(vratiStringOdNznakova("3. " + Konstante.GetTranslation("Tip").ToUpper() + " ("+Konstante.GetTranslation("Cash")+"):", Konstante.vratiStringSDvijeDecimale(iznosGotovinskihNapojnica), maxBrojSlova), maxBrojSlova);
                    ispisRazdvojiTekst_u_vise_redaka_ispisNapomene(vratiStringOdNznakova("4. " + Konstante.GetTranslation("CASH_DISCHARGED") + ":", Konstante.vratiStringSDvijeDecimale(iznosRazduzenja), maxBrojSlova),maxBrojSlova);
                    ispisRazdvojiTekst_u_vise_redaka_ispisNapomene(vratiStringOdNznakova("5. " + Konstante.GetTranslation("CASH_AMOUNT_IN_CASHREGISTER") + "(1+2+3-4)", Konstante.vratiStringSDvijeDecimale(Convert.ToDouble(pologGotovine) + iznosGotovine + iznosGotovinskihNapojnica- iznosRazduzenja), maxBrojSlova),maxBrojSlova);
                }
                ispisCrte(maxBrojSlova);
                w32prn.PrintText("");
            }

            //visak teksta na kraju pri 58mm pisacu
            if (maxBrojSlova < 42)
            {
                ispisCrte(maxBrojSlova);
                w32prn.PrintText("");
            }
            else
            {
                ispisCrte(maxBrojSlova);
                w32prn.PrintText("");
            }

            zavrsiIspis(true, maxBrojSlova);
        }


        /// <summary>
        /// Prints turnover by day from a Hashtable. Each key must be a date string that
        /// DateTime.Parse accepts. Each value must be an object[] holding Porezi at index 0, the
        /// refund at 1 and the cost of goods at 2. For each day it prints the tax lines and a day
        /// total, accumulating VAT, refunds, cost and base plus tax into the closing sums.
        /// </summary>
        public void ispisDnevnogPrometaMaliRacuniPoDanima(Hashtable ht)
        {
            int maxBrojSlova = PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu;
         
            ispisiGlavu(false, maxBrojSlova);
            w32prn.PrintText("");
            w32prn.PrintText(Konstante.GetTranslation("TrafficByDays"));
            
            w32prn.PrintText("");

            if (PodaciOTvrtci.jezikHrvatski)
            {
                w32prn.PrintText(vratiStringOdNznakovaPorezi("Naziv", "Osnovica", "Stopa", "Iznos", maxBrojSlova));
            }
            else if(PodaciOTvrtci.jezikSlovenski)
            {
                w32prn.PrintText(vratiStringOdNznakovaPorezi("Naziv", "Osnova","Stopnja","Znesek", maxBrojSlova));
            }

            ispisCrteCrtkane(maxBrojSlova);
            double pdv = 0;
            double povratnaNaknada = 0;
            double ukupnoIznos = 0;
            double ukupnoNabavnaCijena = 0; double zpp;
            double zK= 0, zvirmanSK = 0, zkarticeSK = 0;
            ArrayList datumi = new ArrayList();
            // The keys are copied out and sorted with CompareDates because Hashtable enumeration
            // has no defined order. Any key that is not a string throws in this foreach.
            foreach (string s in ht.Keys)
            {
                datumi.Add(s);
            }

            datumi.Sort(new CompareDates());

            PrometManagerMaliRacuni pmmr = new PrometManagerMaliRacuni();
            ZapisnikOPromjeniCijeneManager zpc = new ZapisnikOPromjeniCijeneManager();

            foreach (string s in datumi)
            {
                ispisCrte(maxBrojSlova);
                w32prn.PrintText("Datum: " + s);

                object[] o = ht[s] as object[];
                List<Porez> p = (o[0] as Porezi).vratiPorezeUListi();
                double povNak = Convert.ToDouble(o[1]);

                povratnaNaknada += povNak;
                zpp = Convert.ToDouble(o[2]);
                ukupnoNabavnaCijena += zpp;
                // ukupnoporezi is the day's base plus tax over all tax lines. For example, a base
                // of 100 with a tax of 25 gives 125. The day line then adds povNak, but
                // ukupnoIznos accumulates only ukupnoporezi.
                double ukupnoporezi = 0;
                foreach (Porez i in p)
                {
                    w32prn.PrintText(vratiStringOdNznakovaPorezi(i.naziv, i.osnovica, i.stopa, i.iznos, maxBrojSlova));
                    pdv += Convert.ToDouble(i.iznos);
                    ukupnoporezi += Convert.ToDouble(i.osnovica) + Convert.ToDouble(i.iznos);
                }
                ukupnoIznos += ukupnoporezi;

                if (PodaciOTvrtci.jezikHrvatski)
                {
                    // In Croatian mode, each day's key is parsed and used as both bounds of a
                    // one-day query. The outputs overwrite zK, zvirmanSK and zkarticeSK on every
                    // pass, and only non-zero amounts are printed.
                    DateTime dt1 = DateTime.Parse(s);
                    pmmr.vratiPrometPoKarticamaVirmanimaR1(dt1, dt1, out zK, out zvirmanSK, out zkarticeSK);

                    if (zvirmanSK != 0)
                    {
                        w32prn.PrintText(vratiStringOdNznakova(Konstante.nacinaPlacanjaVIRMAN, Konstante.vratiStringSDvijeDecimale(zvirmanSK), maxBrojSlova));
                    }
                    if (zK != 0)
                    {
                        w32prn.PrintText(vratiStringOdNznakova(PodaciOTvrtci.R1_2original, Konstante.vratiStringSDvijeDecimale(zK), maxBrojSlova));
                    }
                    if (zkarticeSK != 0)
                    {
                        w32prn.PrintText(vratiStringOdNznakova("KARTICE", Konstante.vratiStringSDvijeDecimale(zkarticeSK), maxBrojSlova));
                    }
                    if (povNak != 0)
                    {
                        w32prn.PrintText(vratiStringOdNznakova("Ukupno povratna naknada: ", Konstante.vratiStringSDvijeDecimale(povNak), maxBrojSlova));
                    }

                    w32prn.PrintText(vratiStringOdNznakova("Ukupno: ", Konstante.vratiStringSDvijeDecimale(ukupnoporezi + povNak), maxBrojSlova));
                }
                else
                {
                    w32prn.PrintText(vratiStringOdNznakova("SKUPAJ: ", Konstante.vratiStringSDvijeDecimale(ukupnoporezi + povNak), maxBrojSlova));
                }

                DateTime dt = DateTime.Parse(s);
                // The approved discount is queried separately for each day and printed only when
                // non-zero.
                double zpc_total = zpc.VratiIznosPopustaNaDatum(dt, dt, false, false, false, false);

                if (zpc_total != 0)
                {
                    w32prn.PrintText(vratiStringOdNznakova("ODOBRENI POPUST ", Konstante.vratiStringSDvijeDecimale(zpc_total), maxBrojSlova));
                }

                w32prn.PrintText(vratiStringOdNznakova((PodaciOTvrtci.jezikHrvatski) ? "Ukupno nabavna cijena: " : "Nabavna cena: ", Konstante.vratiStringSDvijeDecimale(zpp), maxBrojSlova));

                ispisCrte(maxBrojSlova);
            }

            ispisCrteCrtkane(maxBrojSlova);

            // The closing sums cover every day. The Slovenian branch prints no refund sum.
            if (PodaciOTvrtci.jezikHrvatski)
            {
                w32prn.PrintText(vratiStringOdNznakova("SUMA PDV-a", Konstante.vratiStringSDvijeDecimale(pdv), maxBrojSlova));
                w32prn.PrintText(vratiStringOdNznakova("SUMA POVRATNE NAKNADE", Konstante.vratiStringSDvijeDecimale(povratnaNaknada), maxBrojSlova));
                w32prn.PrintText(vratiStringOdNznakova("SUMA NABAVNOG IZNOSA", Konstante.vratiStringSDvijeDecimale(ukupnoNabavnaCijena), maxBrojSlova));
                w32prn.PrintText(vratiStringOdNznakova("SUMA UKUPNIH IZNOSA", Konstante.vratiStringSDvijeDecimale(ukupnoIznos), maxBrojSlova));
            }
            else
            {
                w32prn.PrintText(vratiStringOdNznakova("VSOTA DDV-ja", Konstante.vratiStringSDvijeDecimale(pdv), maxBrojSlova));
                w32prn.PrintText(vratiStringOdNznakova("VOSTA NABAVNE CENE", Konstante.vratiStringSDvijeDecimale(ukupnoNabavnaCijena), maxBrojSlova));
                w32prn.PrintText(vratiStringOdNznakova("VSOTA ZNESKOV", Konstante.vratiStringSDvijeDecimale(ukupnoIznos), maxBrojSlova));
            }

            zavrsiIspis(true, maxBrojSlova);
        }

        /// <summary>
        /// Prints the work-record list on a fixed 42-column layout. The rows are read by position:
        /// 0 is the date, 1 and 2 are the name and surname, 3 and 4 are the first and last receipt,
        /// and 5 and 6 are login and logout. With Bixolon emulation, a control string is first sent
        /// through the "FontControl" device font, and then malaSlova switches to the small font.
        /// </summary>
        public void ispisEvidencijaRada(DateTime datumOd, DateTime datumDo, DataTable evid)
        {
            ispisiGlavu(false, 42);

            //ispis naslova
            if (PodaciOTvrtci.bixolonEmulacija)
            {
                w32prn.SetDeviceFont(9.5f, "FontControl");
                w32prn.PrintText("\x77");
            }

            //subscript malo slovo
            malaSlova(w32prn);
            
            ispisCrte(42);
            w32prn.PrintText(Konstante.GetTranslation("WorkRecords"));
            if (Konstante.provjeraDatumaAkoJeIstiDanNeGledeNaSat(datumOd, datumDo))
            {
                w32prn.PrintText(Konstante.GetTranslation("OnDate") + ": " + datumOd.ToShortDateString());
            }
            else
            {
                w32prn.PrintText(Konstante.GetTranslation("DateFrom") + " " + datumOd.ToShortDateString() + " " + Konstante.GetTranslation("to") + "  " + datumDo.ToShortDateString());
            }
            ispisCrte(42);
            w32prn.PrintText("Datum Ime-Prez.     Prvi rač.   Zadnji rač.");
            ispisCrteCrtkane(42);
            DataRow r;
            string ime, prez;
            for (int i = 0; i < evid.Rows.Count; i++)
            {
                r = evid.Rows[i];
                ime = r[1].ToString().Trim();
                prez = r[2].ToString().Trim();
                // The name is shortened only when name plus surname exceeds 11 characters. With a
                // surname, the surname is cut to 10 and the name becomes an initial plus "."; for
                // example, "Abcdef" and "Ghijklmnopqr" print as "A.Ghijklmnop". Without a surname,
                // the name is cut to 11 characters.
                if (ime.Length + prez.Length > 11)
                {
                    if (prez != string.Empty)
                    {
                        if (prez.Length > 10)
                        {
                            prez = prez.Substring(0, 10);
                        }
                        if (ime.Length > 1)
                        {
                            ime = ime.Substring(0, 1) + ".";
                        }
                    }
                    else {
                        if (ime.Length > 11)
                        {
                            ime = ime.Substring(0, 11);
                        }
                    }
                }
                // An empty receipt-time cell prints as nothing; otherwise the time part is shown
                // as hours and minutes.
                w32prn.PrintText(Convert.ToDateTime(r[0].ToString()).ToShortDateString() + ": " +ime + prez + " " + (string.IsNullOrEmpty(r[3].ToString()) ? "" : Konstante.vratiVrijemeSateIMinute(Convert.ToDateTime(r[3].ToString()).TimeOfDay)) + " " + (string.IsNullOrEmpty(r[4].ToString()) ? "" : Konstante.vratiVrijemeSateIMinute(Convert.ToDateTime(r[4].ToString()).TimeOfDay)));
 
                // The login/logout line is added only when at least one of the two cells has a
                // value.
                if (!string.IsNullOrEmpty(r[5].ToString()) || !string.IsNullOrEmpty(r[6].ToString()))
                {
                    w32prn.PrintText("   Prijava: " + (string.IsNullOrEmpty(r[5].ToString()) ? "" : Konstante.vratiVrijemeSateIMinute(Convert.ToDateTime(r[5].ToString()).TimeOfDay)) + " / Odjava: " + (string.IsNullOrEmpty(r[6].ToString()) ? "" : Konstante.vratiVrijemeSateIMinute(Convert.ToDateTime(r[6].ToString()).TimeOfDay)));

                }
            }
            zavrsiIspis(true, 42);
        }
        #endregion Maliracuni ispis

        #region reklamniIspis privatna
        /// <summary>
        /// Sets the large or normal font and stores the bold choice in boldFontPrinting. With
        /// Bixolon emulation, the size is fixed at 9.5, the font comes from font_oznaka2_x2 or
        /// font_oznaka_x1, and boldFont only updates the field. Otherwise, fontSizeBig or fontSize
        /// is used with fontName, and the bold overload is called only when boldFont is true.
        /// </summary>
        private void setirajFont(bool veliki, bool boldFont)
        {
            boldFontPrinting = boldFont;
            if (veliki)
            {
                if (PodaciOTvrtci.bixolonEmulacija)
                {
                    w32prn.SetDeviceFont(9.5f, font_oznaka2_x2);
                }
                else
                {
                    if (boldFont)
                        w32prn.SetDeviceFont(fontSizeBig, fontName, boldFont);
                    else
                        w32prn.SetDeviceFont(fontSizeBig, fontName);
                }
            }
            else
            {
                if (PodaciOTvrtci.bixolonEmulacija)
                {
                    w32prn.SetDeviceFont(9.5f, font_oznaka_x1);
                }
                else
                {
                    if (boldFont)
                        w32prn.SetDeviceFont(fontSize, fontName, boldFont);
                    else
                        w32prn.SetDeviceFont(fontSize, fontName);
                }
            }
        }

        /// <summary>
        /// Sets the advertising-text font: 8.5 with font_oznaka_x1 under Bixolon emulation,
        /// otherwise bold at one point below fontSize. It does not change boldFontPrinting.
        /// </summary>
        private void setirajFontReklama()
        {
            if (PodaciOTvrtci.bixolonEmulacija)
            {
                w32prn.SetDeviceFont(8.5f, font_oznaka_x1);
            }
            else
            {
                //posebno za citljivost
                w32prn.SetDeviceFont(fontSize - 1, fontName, true);
            }
        }
        #endregion
    }
}
