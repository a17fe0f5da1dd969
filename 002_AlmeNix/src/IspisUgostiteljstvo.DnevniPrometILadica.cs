/*
 * Prints turnover and tax reports on the receipt printer through w32prn, and opens the cash
 * drawer. ispisDnevnogPrometa reads caller-supplied DataTables and prints these sections in order:
 * payment methods, optional per-employee and tip blocks, tax groups with a recap gathered in a
 * Porezi instance, a cash reconciliation, and cancelled invoices.
 * ispisKnjigePrometaSaPorezimaPoDanima and ispisPorezaPoDanima take a Hashtable keyed by date
 * strings, sort the keys with CompareDates, and print one block per day. Each report starts with
 * ispisiGlavu(false, 42) and ispisOznakeNaplatnogUredjaja and ends with zavrsiIspis(true, 42).
 * OpenCashDrawer picks one of three drawer paths from PodaciOTvrtci flags.
 */
using log4net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO.Ports;
using AlmeNix.Fiskalizacija;
using System.Linq;
using System.Windows.Forms;
using PrinterClassDll;
using RawPrinting;

namespace AlmeNix {
    public partial class IspisUgostiteljstvo {

        public void ispisDnevnogPrometa(DateTime datumOd, DateTime datumDo, DataTable prometPoNacinuPlacanja, DataTable prometPoOsoblje, DataTable prometPoGrupama,
        string sveukupno, string pologGotovine, string racuniOdDo, bool ispisPoOsoblju, double razduzenjeGotovine,
        DataTable storniraniRAcuni = null, bool rekapitulacijaPonuda = false, string vrstaDokumenta = null, DataTable prometPoZaposlenomePoNacinuPlacanja = null,
        DataTable napojnicePoZaposlenomePoNacinuPlacanja = null, double iznosNapojniceUgotovini = 0)
        {

            ispisiGlavu(false, 42);

            ispisOznakeNaplatnogUredjaja();

            // A recap prints the Recapitulation label followed by vrstaDokumenta. A null
            // vrstaDokumenta concatenates as an empty string, which leaves only a trailing space.
            if (rekapitulacijaPonuda)
            {
                w32prn.PrintText(Konstante.GetTranslation("Recapitulation") + " " + vrstaDokumenta);
            }
            else
            {
                w32prn.PrintText(Konstante.GetTranslation("Turnover"));
            }
            // When the Konstante helper returns true, only datumOd is printed. Otherwise the full
            // from–to range is printed. The same check later decides whether the cash
            // reconciliation appears.
            if (Konstante.provjeraDatumaAkoJeIstiDanNeGledeNaSat(datumOd, datumDo))
            {
                w32prn.PrintText(Konstante.GetTranslation("OnDate") + datumOd.ToShortDateString());
            }
            else
            {
                w32prn.PrintText(Konstante.GetTranslation("DateFrom") + " " + datumOd.ToShortDateString() + " " + Konstante.GetTranslation("to") + " " + datumDo.ToShortDateString());
            }
            
            // racuniOdDo is printed verbatim on its own line, with no formatting.
            w32prn.PrintText(racuniOdDo);

            ispisCrte(42);
            setirajFont(true, false);

            DataRow red;
            // Stays 0 unless a payment row's NACIN_PLACANJA equals
            // Konstante.nacinaPlacanjaGotovina. It feeds items 2 and 5 of the cash reconciliation
            // below.
            double iznosPazaGotovinu = 0;

            if (prometPoNacinuPlacanja != null)
            {
                w32prn.PrintText("");
                w32prn.PrintText(Konstante.GetTranslation("PerPaymentMethod"));
                setirajFont(false, true);
                w32prn.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("Description"), Konstante.GetTranslation("Amount")));
                ispisCrteCrtkane(42);
                for (int i = 0; i < prometPoNacinuPlacanja.Rows.Count; i++)
                {
                    red = prometPoNacinuPlacanja.Rows[i];
                    w32prn.PrintText(vratiStringOd42znaka(red["NACIN_PLACANJA"].ToString(), Konstante.vratiStringSDvijeDecimale(red["UKUPNO_GRUPIRANO_PO_NACINU_PLACANJA"].ToString())));
                    // The cash amount is assigned, not summed. If several rows name the cash
                    // method, the last row's amount is the one used.
                    if (red["NACIN_PLACANJA"].ToString() == Konstante.nacinaPlacanjaGotovina)
                    {
                        iznosPazaGotovinu = Convert.ToDouble(red["UKUPNO_GRUPIRANO_PO_NACINU_PLACANJA"].ToString());
                    }
                }
                ispisCrteCrtkane(42);
                // The total line prints sveukupno as passed in, not a sum of the rows above. A
                // mismatch between the two would show on paper without any error.
                w32prn.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("TOTAL_SUM"), sveukupno));
            }
            // Runs even when the payment block was skipped, so the font state entering the next
            // section is the same either way.
            setirajFont(false, true);
            
            if (ispisPoOsoblju)
            {
                ispisCrte(42);
                w32prn.PrintText("");
                setirajFont(true, false);
                w32prn.PrintText(Konstante.GetTranslation("RevenuePerEmployee"));
                setirajFont(false, true);
                w32prn.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("Name"), Konstante.GetTranslation("Amount")));
                ispisCrteCrtkane(42);
                for (int i = 0; i < prometPoOsoblje.Rows.Count; i++)
                {
                    red = prometPoOsoblje.Rows[i];
                    // The employee name is IME and PREZIME joined by a space. The amount comes
                    // from UKUPNO_PO_ZAPOSLENOME, formatted by
                    // Konstante.vratiStringSDvijeDecimale.
                    w32prn.PrintText(vratiStringOd42znaka(red["IME"].ToString() + " " + red["PREZIME"].ToString(), Konstante.vratiStringSDvijeDecimale(red["UKUPNO_PO_ZAPOSLENOME"].ToString())));
                }
                ispisCrteCrtkane(42);
                w32prn.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("TOTAL_SUM"), sveukupno));
                

                if (prometPoZaposlenomePoNacinuPlacanja != null)
                {
                    ispisCrte(42);
                    w32prn.PrintText("");
                    setirajFont(true, false);
                    w32prn.PrintText(Konstante.GetTranslation("RevenuePerEmployee"));
                    setirajFont(false, true);
                    w32prn.PrintText(" - " + Konstante.GetTranslation("PerPaymentMethod"));
                    w32prn.PrintText(Konstante.GetTranslation("Name"));
                    w32prn.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("Description"), Konstante.GetTranslation("Amount")));
                    ispisCrteCrtkane(42);
                    // Holds the last printed employee name so that a name header prints only when
                    // IME+PREZIME changes. The rows must therefore arrive grouped by employee. For
                    // example, rows A/cash, A/card, B/cash print A, cash, card, a blank line, B,
                    // cash. If A reappeared later, A would be printed again as a new header.
                    string zaposlenik = string.Empty;
                    for (int i = 0; i < prometPoZaposlenomePoNacinuPlacanja.Rows.Count; i++)
                    {
                        red = prometPoZaposlenomePoNacinuPlacanja.Rows[i];
                        if (zaposlenik != red["IME"].ToString() + " " + red["PREZIME"].ToString())
                        {
                            // The blank separator goes before every header except the first,
                            // because zaposlenik is still empty on the first row.
                            if (!string.IsNullOrEmpty(zaposlenik))
                            {
                                w32prn.PrintText(" ");
                            }
                            zaposlenik = red["IME"].ToString() + " " + red["PREZIME"].ToString();
                            w32prn.PrintText(zaposlenik);
                        }
                        w32prn.PrintText(vratiStringOd42znaka(red["NACIN_PLACANJA"].ToString(), Konstante.vratiStringSDvijeDecimale(red["UKUPNO_PO_ZAPOSLENOME"].ToString())));
                    }
                    ispisCrteCrtkane(42);
                    w32prn.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("TOTAL_SUM"), sveukupno));
                }

                // Unlike the section above, this one also requires at least one row. It ends with
                // a dashed line but prints no total.
                if (napojnicePoZaposlenomePoNacinuPlacanja != null && napojnicePoZaposlenomePoNacinuPlacanja.Rows.Count > 0)
                {
                    ispisCrte(42);
                    w32prn.PrintText("");
                    setirajFont(true, false);
                    w32prn.PrintText(Konstante.GetTranslation("RevenuePerEmployee") + " " + Konstante.GetTranslation("Tip"));
                    setirajFont(false, true);
                    w32prn.PrintText(" - " + Konstante.GetTranslation("PerPaymentMethod"));
                    w32prn.PrintText(Konstante.GetTranslation("Name"));
                    w32prn.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("Description"), Konstante.GetTranslation("Amount")));
                    ispisCrteCrtkane(42);
                    string zaposlenik = string.Empty;
                    for (int i = 0; i < napojnicePoZaposlenomePoNacinuPlacanja.Rows.Count; i++)
                    {
                        red = napojnicePoZaposlenomePoNacinuPlacanja.Rows[i];
                        if (zaposlenik != red["IME"].ToString() + " " + red["PREZIME"].ToString())
                        {
                            if (!string.IsNullOrEmpty(zaposlenik))
                            {
                                w32prn.PrintText(" ");
                            }
                            zaposlenik = red["IME"].ToString() + " " + red["PREZIME"].ToString();
                            w32prn.PrintText(zaposlenik);
                        }
                        double iznosNapojnice;
                        // Rows whose IZNOS_NAPOJNICE does not parse, or parses to 0, print
                        // nothing. The employee's name header has already been printed by then, so
                        // an employee with only zero tips still appears as a bare name.
                        if (double.TryParse(red["IZNOS_NAPOJNICE"].ToString(), out iznosNapojnice))
                        {
                            if (iznosNapojnice != 0)
                            {
                                w32prn.PrintText(vratiStringOd42znaka(red["NACIN_PLACANJA_NAPOJNICE"].ToString(), Konstante.vratiStringSDvijeDecimale(iznosNapojnice, false)));
                            }
                        }
                    }
                    ispisCrteCrtkane(42);
                }

            }


            ispisCrte(42);
            
            if (prometPoGrupama != null)
            {
                w32prn.PrintText("");
                setirajFont(true, false);
                w32prn.PrintText(Konstante.GetTranslation("RevenuePerTarrifGroups"));
                setirajFont(false, true);
                
                // The column header is a fixed literal per language. If none of the three language
                // flags is set, the dashed line follows with no header.
                if (PodaciOTvrtci.jezikHrvatski)
                    w32prn.PrintText("Naziv       Osnovica   PNP   PDV    Ukupno");
                else if (PodaciOTvrtci.jezikSlovenski)
                    w32prn.PrintText("Naziv       Osnova           DDV    Znesek");
                else if (PodaciOTvrtci.jezikEngleski)
                    w32prn.PrintText("Name        Basis            VAT    Amount");
                ispisCrteCrtkane(42);
                // Running sums for the grand-total row. povratnjaNaknadaProracun also drives the
                // separate fee line printed after the recap.
                double ukOsnovica = 0;
                double ukPNP = 0;
                double ukPDV = 0;
                double povratnjaNaknadaProracun = 0;

                double osnovica;
                double pnp;
                double pdv;
                double povratnaNaknada;
                double ukupno;
                // Collects every rate, base and amount seen in the rows. The recap table below is
                // printed from this collection, not from the DataTable.
                Porezi porezi = new Porezi();
                for (int i = 0; i < prometPoGrupama.Rows.Count; i++)
                {
                    red = prometPoGrupama.Rows[i];
                    osnovica = Convert.ToDouble(red["OSNOVICA"].ToString());
                    ukOsnovica += osnovica;
                    pnp = Convert.ToDouble(red["IZNOS_PNP"].ToString());
                    ukPNP += pnp;
                    pdv = Convert.ToDouble(red["IZNOS_PDV"].ToString());
                    ukPDV += pdv;
                    // Reset on every row so that a value cannot carry over. POVRATNA_NAKNADA is
                    // read only for turnover, never for a recap.
                    povratnaNaknada = 0;
                    if (!rekapitulacijaPonuda)
                    {
                        povratnaNaknada = Convert.ToDouble(red["POVRATNA_NAKNADA"].ToString());
                    }
                    povratnjaNaknadaProracun += povratnaNaknada;
                    // The row total excludes the fee. For example, UKUPNO_PO_POREZIMA 112.50 with
                    // a fee of 2.50 gives ukupno 110.00, and the fee gets its own line below.
                    ukupno = (Convert.ToDouble(red["UKUPNO_PO_POREZIMA"].ToString()) - povratnaNaknada);

                    if (PodaciOTvrtci.jezikHrvatski)
                    {
                        // The Croatian label also carries the PNP rate. When it is longer than
                        // brojSlovaNaPosPrinteruUJednomRedu, it is split over several lines by the
                        // note-wrapping helper.
                        string poreziString = red["IME"].ToString() + "(" + Konstante.PDV + red["STOPA_PDV"].ToString() + "%, PNP " + red["STOPA_PNP"].ToString() + "%)";
                        if (poreziString.Length > PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu)
                            ispisRazdvojiTekst_u_vise_redaka_ispisNapomene(poreziString, PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu);
                        else
                            w32prn.PrintText(poreziString);
                    }
                    else
                    {
                        w32prn.PrintText(red["IME"].ToString() + "(" + Konstante.PDV + red["STOPA_PDV"].ToString() + "%)");
                    }
                    // The jezikHrvatski flag is passed along with the values, and that overload
                    // formats the row from them.
                    w32prn.PrintText(vratiStringOd42znaka("", osnovica, pnp, pdv, ukupno, PodaciOTvrtci.jezikHrvatski));

                    // A PDV entry is added for every row, while a PNP entry is added only when its
                    // amount is nonzero. Both use osnovica as the base and take the rate rounded
                    // by Konstante.zaokruzi.
                    porezi.dodajPorez(Konstante.PDV,Konstante.zaokruzi(red["STOPA_PDV"].ToString()),osnovica,pdv,"");
                    if (pnp != 0)
                    {
                        porezi.dodajPorez(Konstante.PNP, Konstante.zaokruzi(red["STOPA_PNP"].ToString()), osnovica, pnp, "");
                    }
                    if (povratnaNaknada != 0)
                    {
                        // The fee is stored with rate 0 and the fee value as both base and amount.
                        // The recap loop uses its label to hold it apart.
                        porezi.dodajPorez(Konstante.povratnaNaknadaLabel, 0d, povratnaNaknada, povratnaNaknada, "");
                        w32prn.PrintText(vratiStringOd42znaka(Konstante.povratnaNaknadaLabel, Konstante.vratiStringSDvijeDecimale(povratnaNaknada, false)));
                    }
                }
                ispisCrteCrtkane(42);
                w32prn.PrintText(vratiStringOd42znaka("", ukOsnovica, ukPNP, ukPDV, Convert.ToDouble(sveukupno), PodaciOTvrtci.jezikHrvatski));


                w32prn.PrintText("");
                ispisCrte(42);

                if (PodaciOTvrtci.jezikHrvatski)
                    w32prn.PrintText("REKAPITULACIJA       OSNOVICA STOPA IZNOS");
                else if (PodaciOTvrtci.jezikSlovenski)
                    w32prn.PrintText("POVZETEK            OSNOVA STOPNJA ZNESEK");
                else if (PodaciOTvrtci.jezikEngleski)
                    w32prn.PrintText("SUMMARY             BASIS  RATE    AMOUNT");
                ispisCrteCrtkane(42);


                // The recap is printed in whatever order vratiPorezeUListi returns.
                List<Porez> popisSvihPoreza = porezi.vratiPorezeUListi();
                foreach (Porez porez in popisSvihPoreza)
                {
                    // Fee entries are excluded here and shown once more compactly below.
                    if (porez.naziv != Konstante.povratnaNaknadaLabel)
                        w32prn.PrintText(vratiStringOd42znaka(porez.naziv + " " + Konstante.vratiStringSDvijeDecimale(porez.stopa,false) + "%",porez.osnovica,porez.stopa,porez.iznos));
                }
                // The fee line shows count × unit value = total, with the count derived as total ÷
                // povratnaNaknadaPojedinacno(datumOd). For example, a total of 5 with a unit value
                // of 0.5 shows a count of 10. For a date range, the unit value is taken for the
                // start date only.
                if (povratnjaNaknadaProracun != 0)
                {
                    w32prn.PrintText(Konstante.povratnaNaknadaLabel);
                    w32prn.PrintText(vratiStringOd42znaka("", Konstante.vratiStringSDvijeDecimale(povratnjaNaknadaProracun / Konstante.povratnaNaknadaPojedinacno(datumOd),false) + " x " + Konstante.povratnaNaknadaPojedinacno(datumOd).ToString() + " = " + Konstante.vratiStringSDvijeDecimale(povratnjaNaknadaProracun, false)));
                }
                
                ispisCrte(42);
                w32prn.PrintText("");
            }
            
            // The cash reconciliation is printed only for turnover, not for a recap, and only when
            // the single-date condition above holds.
            if (!rekapitulacijaPonuda)
            {
                if (Konstante.provjeraDatumaAkoJeIstiDanNeGledeNaSat(datumOd, datumDo))
                {
                    w32prn.PrintText(vratiStringOd42znaka("1. " + Konstante.GetTranslation("CASH_DEPOSIT") + ":", pologGotovine));
                    w32prn.PrintText(vratiStringOd42znaka("2. " + Konstante.GetTranslation("CASH_AMOUNT") + ":", Konstante.vratiStringSDvijeDecimale(iznosPazaGotovinu, false)));
                    w32prn.PrintText(vratiStringOd42znaka("3. " + Konstante.GetTranslation("Tip").ToUpper() + " (" + Konstante.GetTranslation("Cash") + "):", Konstante.vratiStringSDvijeDecimale(iznosNapojniceUgotovini, false)));
                    w32prn.PrintText(vratiStringOd42znaka("4. " + Konstante.GetTranslation("CASH_DISCHARGED") + ":", Konstante.vratiStringSDvijeDecimale(razduzenjeGotovine, false)));
                    w32prn.PrintText(vratiStringOd42znaka("5. " + Konstante.GetTranslation("CASH_AMOUNT_IN_CASHREGISTER") + "(1+2+3-4)", Konstante.vratiStringSDvijeDecimale(Convert.ToDouble(pologGotovine) + iznosPazaGotovinu - razduzenjeGotovine + iznosNapojniceUgotovini, false)));
                    ispisCrte(42);
                    w32prn.PrintText("");
                }
            }
            // Columns are read by position: 0 is the number, 1 and 2 are extra parts for the
            // fiscal number, 3 is the date and 4 and 5 are printed in parentheses. Changing the
            // query's column order changes this output.
            if (storniraniRAcuni != null && storniraniRAcuni.Rows.Count > 0) {
                w32prn.PrintText(Konstante.GetTranslation("CanceledInvoices") + ": #" + storniraniRAcuni.Rows.Count);
                ispisCrte(42);
                string poreziCisti = "";
                foreach (DataRow r in storniraniRAcuni.Rows) {
                    // DateTime.Parse uses the current culture and throws if column 3 is not a
                    // readable date. The parsed year is also passed into the fiscal number.
                    DateTime dt = DateTime.Parse(r[3].ToString());
                    poreziCisti = r[0].ToString();
                    // Without a value in column 1, the plain column-0 text is printed. With a
                    // value, FiskalizacijaHRV.vratiBrojRacuna builds the number from columns 0–2
                    // and the year.
                    if (!string.IsNullOrEmpty(r[1].ToString()))
                        poreziCisti = FiskalizacijaHRV.vratiBrojRacuna(poreziCisti, r[1].ToString(), r[2].ToString(), dt.Year,false);

                    w32prn.PrintText(dt.ToShortDateString() + ": " + poreziCisti + " (" + r[4].ToString() + " " + r[5].ToString() + ")");
                }
                ispisCrte(42);
                w32prn.PrintText("");
            }

            zavrsiIspis(true, 42);
        }

        /// <summary>
        /// Prints the charge-device label only when PRIKAZI_PROMET_SAMO_ZA_TRENUTNU_BLAGAJNU and
        /// jezikHrvatski are both set, framed by blank lines. Otherwise it prints nothing.
        /// </summary>
        private void ispisOznakeNaplatnogUredjaja() {
            if (PodaciOTvrtci.PRIKAZI_PROMET_SAMO_ZA_TRENUTNU_BLAGAJNU) {
                if (PodaciOTvrtci.jezikHrvatski) {
                    w32prn.PrintText("");
                    w32prn.PrintText("Blagajna: " + PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(false, "",false,null));
                    w32prn.PrintText("");
                }
            }
        }

        /// <summary>
        /// ht maps date-string keys to Porezi objects. Only the Croatian and Slovenian branches
        /// print rows, so under any other language flag the report has a header and a footer only.
        /// </summary>
        public void ispisKnjigePrometaSaPorezimaPoDanima(Hashtable ht, DateTime datumOd, DateTime datumDo) {

            ispisiGlavu(false, 42);

            ispisOznakeNaplatnogUredjaja();

            if (PodaciOTvrtci.jezikHrvatski) {
                w32prn.PrintText(Konstante.GetTranslation("BookOfTraffic") + " " + Konstante.GetTranslation("from") + " " + datumOd.ToShortDateString() + " " + Konstante.GetTranslation("to") + " " + datumDo.ToShortDateString());
                ispisCrte(42);
                // A Hashtable has no defined key order, so the keys are copied out and sorted with
                // CompareDates to print the days in date order.
                ArrayList keys = new ArrayList();
                foreach (string key in ht.Keys) {
                    keys.Add(key);
                }
                keys.Sort(new CompareDates());
                w32prn.PrintText("Datum");
                // The year of datumOd alone picks which lower-rate labels are matched, so a range
                // crossing that year uses the start year's labels. Either way the lower rate lands
                // in pdv13J and pnp13J.
                if (datumOd.Year >= 2014)
                    w32prn.PrintText("PDV13  PDV13+PNP  PDV25  PDV25+PNP  UKUPNO");
                else
                    w32prn.PrintText("PDV10  PDV10+PNP  PDV25  PDV25+PNP  UKUPNO");
                foreach (string key in keys) {
                    ispisCrte(42);
                    Porezi porezi = (ht[key] as Porezi);
                    w32prn.PrintText(key);
                    List<Porez> popisSvihPoreza = porezi.vratiPorezeUListi();
                    double pdv13J = 0;
                    double pnp13J = 0;
                    double pdv25J = 0;
                    double pnp25J = 0;
                    foreach (Porez porez in popisSvihPoreza) {
                        if (datumOd.Year >= 2014) {
                            // Tax names are matched by substring. The "%" form goes to the plain
                            // column and the "+" form to the PNP column. Each value is gross
                            // (osnovica + iznos), and a later match overwrites an earlier one
                            // instead of adding to it.
                            if (porez.naziv.Contains("13,00%")) {
                                pdv13J = (double)porez.osnovica + (double)porez.iznos;
                            } else if (porez.naziv.Contains("13,00+")) {
                                pnp13J = (double)porez.osnovica + (double)porez.iznos;
                            }
                            if (porez.naziv.Contains("25,00%")) {
                                pdv25J = (double)porez.osnovica + (double)porez.iznos;
                            } else if (porez.naziv.Contains("25,00+")) {
                                pnp25J = (double)porez.osnovica + (double)porez.iznos;
                            }
                        } else {
                            if (porez.naziv.Contains("10,00%")) {
                                pdv13J = (double)porez.osnovica + (double)porez.iznos;
                            } else if (porez.naziv.Contains("10,00+")) {
                                pnp13J = (double)porez.osnovica + (double)porez.iznos;
                            }
                            if (porez.naziv.Contains("25,00%")) {
                                pdv25J = (double)porez.osnovica + (double)porez.iznos;
                            } else if (porez.naziv.Contains("25,00+")) {
                                pnp25J = (double)porez.osnovica + (double)porez.iznos;
                            }
                        }
                    }
                    // The total adds only the four columns. A tax entry whose name matches none of
                    // the patterns is left out of both the columns and the total.
                    w32prn.PrintText(vratiStringOd42znaka(pdv13J, pnp13J, pdv25J, pnp25J, (pdv13J + pnp13J + pdv25J + pnp25J)));
                }
            } else if (PodaciOTvrtci.jezikSlovenski) {
                w32prn.PrintText("Knjiga prometa od " + datumOd.ToShortDateString() + " do " + datumDo.ToShortDateString());
                ispisCrte(42);
                ArrayList keys = new ArrayList();
                foreach (string key in ht.Keys) {
                    keys.Add(key);
                }
                keys.Sort(new CompareDates());
                w32prn.PrintText("Datum                  DDV9,5% DDV22% VSOTA");
                foreach (string key in keys) {
                    ispisCrte(42);
                    Porezi porezi = (ht[key] as Porezi);
                    List<Porez> popisSvihPoreza = porezi.vratiPorezeUListi();
                    double pdv3J = 0;
                    double pdv5J = 0;
                    foreach (Porez porez in popisSvihPoreza) {
                        // Only the two Slovenian rate names are matched. Any other entry is
                        // dropped from this day's row and from its sum.
                        if (porez.naziv.Contains("9,50%")) {
                            pdv3J = (double)porez.osnovica + (double)porez.iznos;
                        } else if (porez.naziv.Contains("22,00%")) {
                            pdv5J = (double)porez.osnovica + (double)porez.iznos;
                        }
                    }
                    w32prn.PrintText(vratiStringOd42znaka(key, (pdv3J), (pdv5J), (pdv3J + pdv5J)));
                }
            }

            zavrsiIspis(true, 42);
        }

        /// <summary>
        /// Every ht value must be an object[] with a Porezi at index 0 and a boxed double at index
        /// 1. Any other type at index 1 makes the unboxing cast throw an InvalidCastException.
        /// </summary>
        public void ispisPorezaPoDanima(Hashtable ht) {

            ispisiGlavu(false, 42);

            ispisOznakeNaplatnogUredjaja();

            w32prn.PrintText(Konstante.GetTranslation("TurnoverAndTaxesPerDays"));
            ispisCrte(42);
            ArrayList keys = new ArrayList();
            foreach (string key in ht.Keys) {
                keys.Add(key);
            }
            keys.Sort(new CompareDates());
            if (PodaciOTvrtci.jezikHrvatski) {
                w32prn.PrintText("Naziv              Osnovica Stopa(%) Iznos");
            } else if (PodaciOTvrtci.jezikSlovenski) {
                w32prn.PrintText("Naziv             Osnova Stopnja(%) Znesek");
            } else {
                w32prn.PrintText("Name              Basis  Rate(%)    Amount");
            }
            double ukupnoPnp = 0;
            double ukupnoPDV = 0;
            double ukupnoPNP = 0;
            foreach (string key in keys) {
                ispisCrte(42);
                object[] values = (ht[key] as object[]);
                Porezi porezi = (values[0] as Porezi);
                double iznosDana = (double)values[1];
                // The day total printed here is the caller's stored amount from values[1], not a
                // sum of the tax lines below.
                w32prn.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("Date") + " " + key, Konstante.GetTranslation("TOTAL_SUM") + "= " + Konstante.vratiStringSDvijeDecimale(iznosDana,false)));
                List<Porez> popisSvihPoreza = porezi.vratiPorezeUListi();

                foreach (Porez porez in popisSvihPoreza) {
                    // Fee entries with a nonzero amount print as count × unit value, with the unit
                    // value looked up for the date parsed from the key via Convert.ToDateTime. A
                    // zero-amount fee entry falls through to the ordinary row format.
                    if (porez.naziv == Konstante.povratnaNaknadaLabel && porez.iznos != 0) {
                        w32prn.PrintText(Konstante.povratnaNaknadaLabel);
                        w32prn.PrintText(vratiStringOd42znaka("", Konstante.vratiStringSDvijeDecimale(porez.iznos / (decimal)Konstante.povratnaNaknadaPojedinacno(Convert.ToDateTime(key)), false) + " x " + Konstante.povratnaNaknadaPojedinacno(Convert.ToDateTime(key)).ToString() + " = " + Konstante.vratiStringSDvijeDecimale(porez.iznos, false)));
                    } else {
                        w32prn.PrintText(vratiStringOd42znaka(porez.naziv, porez.osnovica, porez.stopa, porez.iznos));
                    }
                    if (porez.naziv == Konstante.PDV) ukupnoPDV += (double)porez.iznos;
                    if (porez.naziv == Konstante.PNP) ukupnoPNP += (double)porez.iznos;

                    ukupnoPnp += (double)porez.osnovica + (double)porez.iznos;
                }
            }
            zavrsiIspis(true, 42);
        }


        
        /// <summary>
        /// The flags are tested in order and the first one set wins. If none is set, the method
        /// does nothing. The custom path casts w32prn through object to Win32PrintClassCustom,
        /// which throws an InvalidCastException if w32prn is not that type.
        /// </summary>
        public void OpenCashDrawer() {
            if (PodaciOTvrtci.POS_COMMAND_USE_CUSTOM_CLASS)
            {
                ((AlmeNix.Win32PrintClassCustom)(object)(w32prn)).OpenCashDrawer1();
            }
            else if (PodaciOTvrtci.USE_COMMAND_PRINTER)
            {
                // The command-printer path sends openCashDrawerCommand as a raw string to
                // COMMAND_PRINTER_NAME, bypassing w32prn.
                RawPrinterHelper.SendStringToPrinter(PodaciOTvrtci.COMMAND_PRINTER_NAME, openCashDrawerCommand);
            }
            else if (PodaciOTvrtci.bixolonEmulacija)
            {
                // Only the emulation path goes through w32prn, and it finishes with
                // zavrsiIspis(true, 42) after the drawer call.
                w32prn.OpenCashdrawer(2);
                zavrsiIspis(true, 42);
            }
        }

        /// <summary>
        /// Delegates to OpenCashDrawer with no added behaviour.
        /// </summary>
        public void otvoriLadicu() {
            OpenCashDrawer();            
        }


        /// <summary>
        /// Under bixolonEmulacija, a fixed size of 9.5 with font_oznaka2_x2 and no bold is used.
        /// Otherwise fontSizeBig, fontName and bold are used. It acts on the instance passed in,
        /// not on w32prn.
        /// </summary>
        private void velikaSlova(Win32PrintClass instance) {
            if (PodaciOTvrtci.bixolonEmulacija)
                instance.SetDeviceFont(9.5f, font_oznaka2_x2, false, false);
            else
                instance.SetDeviceFont(fontSizeBig, fontName, bold, false);
        }
        /// <summary>
        /// This is the small-font counterpart of velikaSlova. It uses font_oznaka_x1 under
        /// emulation, and fontSize otherwise.
        /// </summary>
        private void malaSlova(Win32PrintClass instance) {
            if (PodaciOTvrtci.bixolonEmulacija)
                instance.SetDeviceFont(9.5f, font_oznaka_x1, false, false);
            else
                instance.SetDeviceFont(fontSize, fontName, bold, false);
        }
    }
}
