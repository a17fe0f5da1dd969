/*
 * Prints restaurant order tickets on up to four receipt printers: a bar ticket for items whose
 * tax-group label matches none of the printer 2–4 labels, and station tickets for items whose
 * label contains the label set up for printers 2, 3 or 4. Both entry points first sort the items
 * in place by course, so course headers can be printed when the course number changes. One shared
 * printer object carries the selected printer name and the current font from call to call. Each
 * ticket is built by choosing the printer, switching fonts and printing lines, then closed by
 * zavrsiIspis, which calls EndDoc. The padding helpers centre or justify text to 21 or 42 columns,
 * or 20 and 38 on printers set up for 38 characters per line.
 */
namespace AlmeNix
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using PrinterClassDll;

    class IspisUgostiteljstvoNarudzbe
    {
        /// <summary>
        /// Single printer object shared by every method here; the printer chosen by setirajPrinter
        /// and the last font set stay in effect until changed, so the order of calls decides what
        /// each line looks like.
        /// </summary>
        Win32PrintClassSumnici w32prnN = new Win32PrintClassSumnici();

        /// <summary>
        /// Looks up the tax-group label of a normative; that label decides which printer an item
        /// goes to.
        /// </summary>
        NormativiManager normativiManager = new NormativiManager();

        /// <summary>
        /// Resolves a table's display name from the order's StrankaID for the table line of the
        /// ticket.
        /// </summary>
        GumbStolManager managerGS = new GumbStolManager();

        /// <summary>
        /// Default sizes and font names; the constructor replaces them with values from
        /// PodaciOTvrtci.
        /// </summary>
        private float fontSize = 8.5f;
        /// <summary>
        /// Double-size font for headings and item lines, kept at twice fontSize; the constructor
        /// recomputes it after loading the configured size.
        /// </summary>
        private float fontSizeBig = 2 * 8.5f;
        private string fontName = "MS Gothic";

        /// <summary>
        /// Device font names used in Bixolon emulation mode instead of a point size and font name;
        /// the x1 font is normal width and the x2 font is double size.
        /// </summary>
        private string font_oznaka_x1 = "FontA1x1";
        private string font_oznaka2_x2 = "FontA2x2";
        private bool bold = true;
        /// <summary>
        /// Records the bold flag last passed to setirajFont.
        /// </summary>
        private bool boldFontPrinting = false;

        public IspisUgostiteljstvoNarudzbe()
        {
            // Loads sizes and Bixolon font names from company settings, then selects printer 2 as
            // the starting printer, so a print method that does not call setirajPrinter first
            // writes to printer 2.
            fontSize = PodaciOTvrtci.velicinaFonta;
            fontSizeBig = 2 * fontSize;
            font_oznaka_x1 = PodaciOTvrtci.bixolonFontMali;
            font_oznaka2_x2 = PodaciOTvrtci.bixolonFontVeliki;
            setirajPrinter(2);
        }

        /// <summary>
        /// Maps a printer number to a configured printer name and applies it to the shared printer
        /// object. Number 1 goes to the separate bar printer instead when the table belongs to one
        /// of the special table groups. Numbers outside 1–4 leave the current printer unchanged.
        /// </summary>
        private void setirajPrinter(int redniBrojPOSprintera, bool posebnaGrupaStolovaZaIspisNaDrugomSanku = false)
        {
            if (redniBrojPOSprintera == 1)
            {
                if (!posebnaGrupaStolovaZaIspisNaDrugomSanku)
                {
                    Konstante.loggerAlmeNix.Debug(string.Format("setirajPrinter({0}):{1}", redniBrojPOSprintera, PodaciOTvrtci.NARUDZBE_1_PRINTER));
                    this.w32prnN.SetPrinterName(PodaciOTvrtci.NARUDZBE_1_PRINTER);
                }
                else
                {
                    Konstante.loggerAlmeNix.Debug(string.Format("setirajPrinter({0}):{1}", redniBrojPOSprintera, PodaciOTvrtci.NARUDZBE_ISPIS_NA_POSEBNI_SANK_PRINTER_ZA_OVE_GRUPE_STOLOVA_NAZIV_PISACA));
                    this.w32prnN.SetPrinterName(PodaciOTvrtci.NARUDZBE_ISPIS_NA_POSEBNI_SANK_PRINTER_ZA_OVE_GRUPE_STOLOVA_NAZIV_PISACA);
                }
            }
            else if (redniBrojPOSprintera == 2)
            {
                Konstante.loggerAlmeNix.Debug(string.Format("setirajPrinter({0}):{1}", redniBrojPOSprintera, PodaciOTvrtci.NARUDZBE_2_PRINTER));
                this.w32prnN.SetPrinterName(PodaciOTvrtci.NARUDZBE_2_PRINTER);
            }
            else if (redniBrojPOSprintera == 3)
            {
                Konstante.loggerAlmeNix.Debug(string.Format("setirajPrinter({0}):{1}", redniBrojPOSprintera, PodaciOTvrtci.NARUDZBE_3_PRINTER));
                this.w32prnN.SetPrinterName(PodaciOTvrtci.NARUDZBE_3_PRINTER);
            }
            else if (redniBrojPOSprintera == 4)
            {
                Konstante.loggerAlmeNix.Debug(string.Format("setirajPrinter({0}):{1}", redniBrojPOSprintera, PodaciOTvrtci.NARUDZBE_4_PRINTER));
                this.w32prnN.SetPrinterName(PodaciOTvrtci.NARUDZBE_4_PRINTER);
            }
        }

        /// <summary>
        /// Cuts a line to 20 characters so a double-size item line fits on one row; for example a
        /// 30-character "2.00 x ..." text keeps its first 20 characters.
        /// </summary>
        private string skratiStringNa20znakova(string s1)
        {
            return Konstante.skratiStringNaNznakova(s1, 20);
        }

        /// <summary>
        /// Prints a course header above an item when courses are in use. Item 0 always gets its
        /// header; later items get one only when their course differs from the last one printed,
        /// and the new course is handed back through sljedeciSljed. Example with courses 1,1,2:
        /// index 0 prints "SLIJED 1", index 1 prints nothing, index 2 prints "SLIJED 2" and returns
        /// 2. Callers pass the array index, so when item 0 is filtered out, the first printed item
        /// gets a header only if its course differs from the first item's course.
        /// </summary>
        public static void ispisiSljed(PrinterClassDll.Win32PrintClass w32prn, bool sljedoviSuUpisani, int brojStavke, int prviSljed, RacunUgostPostavkaNormativ postavka, string oznakaSljedova, out int sljedeciSljed)
        {
            // Starts the output equal to the input, so the caller's running course stays the same
            // when nothing is printed.
            sljedeciSljed = prviSljed;
            if (sljedoviSuUpisani)
            {
                if (brojStavke == 0)
                {
                    // oznakaSlijedaNaracunu is a format string with one {0} placeholder, filled
                    // with the course number.
                    w32prn.PrintText(String.Format(oznakaSljedova, postavka.slijed));
                }
                else
                {
                    if (prviSljed != postavka.slijed)
                    {
                        prviSljed = postavka.slijed;
                        sljedeciSljed = prviSljed;
                        w32prn.PrintText(String.Format(oznakaSljedova, postavka.slijed));
                    }
                }
            }
        }

        /// <summary>
        /// Prints each add-on name of an item between asterisks, wrapped to the line width minus 2
        /// for the two asterisks. With a width of 21, "*" + add-on + "*" is split into pieces of at
        /// most 19 characters. Items with a null or empty add-on list print nothing.
        /// </summary>
        public static void ispisiDodatak(PrinterClassDll.Win32PrintClass w32prn, RacunUgostPostavkaNormativ postavka, int brojSlovaUliniji)
        {
            if (postavka.dodaciNaziv != null && postavka.dodaciNaziv.Length > 0)
            {
                foreach (string dodatak in postavka.dodaciNaziv)
                {
                    List<string> tabelaZaIspis = Konstante.RastaviStringUTabeluSaNajvecomDuzinomStringaN("*" + dodatak + "*", brojSlovaUliniji - 2);
                    foreach (string s1 in tabelaZaIspis)
                        w32prn.PrintText(s1);
                }
            }
        }

        /// <summary>
        /// Bubble-sorts the items in place by ascending course; items are swapped only on a strict
        /// greater-than, so items in the same course keep their order. It returns the course-header
        /// format for the active language and letter size, whether any course is set, and the first
        /// course. The array must not be empty: the indexes after the sort would throw
        /// IndexOutOfRangeException.
        /// </summary>
        public static void sortirajPremaSljedovima(RacunUgostPostavkaNormativ[] postavke, out string oznakaSlijedaNaracunu, out bool sljedoviSuUpisani, out int prviSljed)
        {
            string s1;
            if (postavke.Length > 1)
            {
                for (int i = 1; i <= postavke.Length - 1; i++)
                {
                    for (int j = 0; j <= postavke.Length - 2; j++)
                    {
                        if (postavke[j].slijed > postavke[j + 1].slijed)
                        {
                            RacunUgostPostavkaNormativ temp = postavke[j + 1];
                            postavke[j + 1] = postavke[j];
                            postavke[j] = temp;
                        }
                    }
                }
            }

            // After the sort the last item has the highest course, so courses count as in use when
            // any item has a course above 0.
            sljedoviSuUpisani = postavke[postavke.Length - 1].slijed > 0;
            // The lowest course seeds the running course that ispisiSljed compares against.
            prviSljed = postavke[0].slijed;

            // The assignments override each other in order, so English wins if both language flags
            // are set, and the big-letter flag swaps in shorter lines that fit a double-width row.
            s1 = "::::::::::::::::::SLIJED {0}:::::::::::::::::";

            if (PodaciOTvrtci.jezikSlovenski)
                s1 = "::::::::::::::::::HOD {0}::::::::::::::::::";

            if (PodaciOTvrtci.jezikEngleski)
                s1 = ":::::::::::::::::COURSE {0}::::::::::::::::";

            if (PodaciOTvrtci.ispisNarudzbiVelikimSlovima)
            {
                s1 = "::::::SLIJED {0}:::::::";

                if (PodaciOTvrtci.jezikSlovenski)
                    s1 = ":::::::HOD {0}:::::::";

                if (PodaciOTvrtci.jezikEngleski)
                    s1 = "::::::COURSE {0}::::::";
            }

            oznakaSlijedaNaracunu = s1;
        }

        /// <summary>
        /// Switches the given printer to the double-size font: the Bixolon x2 device font at a
        /// fixed 9.5, or the configured font at fontSizeBig, bold as set.
        /// </summary>
        private void velikaSlova(PrinterClassDll.Win32PrintClass instance)
        {
            if (PodaciOTvrtci.bixolonEmulacija)
                instance.SetDeviceFont(9.5f, this.font_oznaka2_x2, false, false);
            else
                instance.SetDeviceFont(this.fontSizeBig, fontName, this.bold);
        }

        /// <summary>
        /// Switches back to the normal-size font, mirroring velikaSlova.
        /// </summary>
        private void malaSlova(PrinterClassDll.Win32PrintClass instance)
        {
            if (PodaciOTvrtci.bixolonEmulacija)
                instance.SetDeviceFont(9.5f, this.font_oznaka_x1, false, false);
            else
                instance.SetDeviceFont(this.fontSize, this.fontName, this.bold);
        }

        /// <summary>
        /// Prints the company header. Without Bixolon emulation it uses the point-size fonts in
        /// ispisiGlavuDirektniFontovi. With emulation it uses the *1 variants of the company fields
        /// and the device fonts, and sends control-font text before and after the header.
        /// </summary>
        public void ispisiGlavu(bool ispisiZiroRacun)
        {
            if (!PodaciOTvrtci.bixolonEmulacija)
            {
                ispisiGlavuDirektniFontovi(ispisiZiroRacun);
            }
            else
            {
                // Prints a single character in the "FontControl" device font before the header
                // body; the matching block at the end does the same with another character.
                this.w32prnN.SetDeviceFont(9.5f, "FontControl");
                this.w32prnN.PrintText("x");
                this.w32prnN.SetDeviceFont(9.5f, this.font_oznaka_x1);
                // Optional logo bitmap from the application folder, printed before the text.
                if (PodaciOTvrtci.ugostiteljstvoIspisiPrvuSliku)
                {
                    this.w32prnN.PrintImage(Konstante.appFolder + "\\ugostRacunSlika1.bmp");
                }
                this.w32prnN.PrintText(PodaciOTvrtci.Naziv1.Trim());
                this.w32prnN.PrintText(PodaciOTvrtci.AdresaIKucniBrojIDodatakBezSumnika.Trim() + ", " + PodaciOTvrtci.Posta.Trim() + " " + PodaciOTvrtci.Grad1.Trim());
                // The account line is printed only when the caller asks for it and the setting
                // holds something other than whitespace.
                if (ispisiZiroRacun)
                {
                    if (PodaciOTvrtci.ZiroRacun.Trim().Length > 0)
                    {
                        this.w32prnN.PrintText(PodaciOTvrtci.ZiroRacun.Trim());
                    }
                }
                this.w32prnN.PrintText(PodaciOTvrtci.OIB1.Trim());
                this.w32prnN.PrintText("");
                // Business-unit lines are printed in the double-size device font.
                this.w32prnN.SetDeviceFont(9.5f, this.font_oznaka2_x2, false, true);
                for (int i = 0; i < PodaciOTvrtci.PogonTabela1.Length; i++)
                {
                    // When set, the first business-unit line is printed small and centred, and the
                    // font then goes back to double size for the rest.
                    if (PodaciOTvrtci.PRVA_STAVKA_POGON_MALA_SLOVA && i == 0)
                    {
                        this.w32prnN.SetDeviceFont(9.5f, this.font_oznaka_x1);
                        this.w32prnN.PrintText(vratiStringOd42znakaCentriraj(PodaciOTvrtci.PogonTabela1[i].Trim()));
                        this.w32prnN.SetDeviceFont(9.5f, this.font_oznaka2_x2, false, true);
                    }
                    else
                    {
                        this.w32prnN.PrintText(PodaciOTvrtci.PogonTabela1[i].Trim());
                    }
                }
                // Back to the normal font for the address and the rule line.
                this.w32prnN.SetDeviceFont(9.5f, this.font_oznaka_x1);
                this.w32prnN.PrintText(PodaciOTvrtci.AdresaPogon1.Trim());
                this.w32prnN.PrintText("==========================================");
                this.w32prnN.SetDeviceFont(9.5f, "FontControl");
                this.w32prnN.PrintText("w");
                this.w32prnN.SetDeviceFont(9.5f, this.font_oznaka_x1);
            }
        }

        /// <summary>
        /// Sets normal or double size through one call, picking device fonts in Bixolon mode (where
        /// the bold flag has no effect) or the configured font and size otherwise. Both inner
        /// branches pass boldFont through unchanged.
        /// </summary>
        private void setirajFont(bool veliki, bool boldFont)
        {
            boldFontPrinting = boldFont;

            if (veliki)
            {
                if (PodaciOTvrtci.bixolonEmulacija)
                {
                    this.w32prnN.SetDeviceFont(9.5f, this.font_oznaka2_x2);
                }
                else
                {
                    if (boldFont)
                        this.w32prnN.SetDeviceFont(fontSizeBig, fontName, boldFont);
                    else
                        this.w32prnN.SetDeviceFont(fontSizeBig, fontName, boldFont);
                }
            }
            else
            {
                if (PodaciOTvrtci.bixolonEmulacija)
                {
                    this.w32prnN.SetDeviceFont(9.5f, this.font_oznaka_x1);
                }
                else
                {
                    if (boldFont)
                        this.w32prnN.SetDeviceFont(this.fontSize, this.fontName, boldFont);
                    else
                        this.w32prnN.SetDeviceFont(this.fontSize, this.fontName, boldFont);
                }
            }
        }

        /// <summary>
        /// Builds the company header with point-size fonts: small centred lines for name, address,
        /// optional account and tax number, then centred business-unit lines in double size, then
        /// the unit address and a rule sized to the configured line width.
        /// </summary>
        public void ispisiGlavuDirektniFontovi(bool ispisiZiroRacun)
        {
            setirajFont(false, true);

            if (PodaciOTvrtci.ugostiteljstvoIspisiPrvuSliku)
            {
                this.w32prnN.PrintImage(Konstante.appFolder + "\\ugostRacunSlika1.bmp");
            }

            this.w32prnN.PrintText(vratiStringOd42znakaCentriraj(PodaciOTvrtci.Naziv.Trim()));
            this.w32prnN.PrintText(vratiStringOd42znakaCentriraj(PodaciOTvrtci.AdresaIKucniBrojIDodatak.Trim() + ", " + PodaciOTvrtci.Posta.Trim() + " " + PodaciOTvrtci.Grad.Trim()));

            if (ispisiZiroRacun)
            {
                if (PodaciOTvrtci.ZiroRacun.Trim().Length > 0)
                {
                    this.w32prnN.PrintText(vratiStringOd42znakaCentriraj(PodaciOTvrtci.ZiroRacun.Trim()));
                }
            }
            this.w32prnN.PrintText(vratiStringOd42znakaCentriraj(PodaciOTvrtci.OIB.Trim()));

            setirajFont(true, true);
            // Each business-unit line is centred to 21 columns, the width of a double-size row,
            // unless PRVA_STAVKA_POGON_MALA_SLOVA puts the first line in small type centred to 42.
            for (int i = 0; i < PodaciOTvrtci.PogonTabela.Length; i++)
            {
                if (PodaciOTvrtci.PRVA_STAVKA_POGON_MALA_SLOVA && i == 0)
                {
                    setirajFont(false, true);
                    this.w32prnN.PrintText(vratiStringOd42znakaCentriraj(PodaciOTvrtci.PogonTabela[i]));
                    setirajFont(true, true);
                }
                else
                {
                    this.w32prnN.PrintText(vratiStringOd21znakaCentriraj(PodaciOTvrtci.PogonTabela[i]));
                }
            }

            setirajFont(false, true);
            this.w32prnN.PrintText(vratiStringOd42znakaCentriraj(PodaciOTvrtci.AdresaPogon.Trim()));

            // A 38-character rule on 38-column printers, otherwise 42.
            if (PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu == 38)
            {
                this.w32prnN.PrintText("======================================");
            }
            else
            {
                this.w32prnN.PrintText("==========================================");
            }
        }

        /// <summary>
        /// Returns true when an item belongs on the bar ticket, which means its tax-group label,
        /// compared in lower case, contains none of the labels set up for printers 2, 3 and 4. For
        /// example, with a printer 2 label of "kuh", an item labelled "Kuhinja" returns false and
        /// goes to that station.
        /// </summary>
        private bool provjeriAkoImaBaremJednaStavkaZaSanka(long sifraNormativa)
        {
            Konstante.loggerAlmeNix.Debug("provjeriAkoImaBaremJednaStavkaZaSanka(): sifraNormativa=" + sifraNormativa);
            string oznakaPorezneGrupe = normativiManager.vratiOznakuPorezneGrupe(sifraNormativa).ToLower();
            Konstante.loggerAlmeNix.Debug("provjeriAkoImaBaremJednaStavkaZaSanka(): oznaka porezne grupe=" + oznakaPorezneGrupe);
            Konstante.loggerAlmeNix.Debug("provjeriAkoImaBaremJednaStavkaZaSanka(): oznaka porezne grupe=" + oznakaPorezneGrupe);

            if (oznakaPorezneGrupe.Contains(PodaciOTvrtci.NARUDZBE_OZNAKA_POR_GRUPE_ZA_ISPIS_NA_2_PRINTER.ToLower()))
                return false;

            if (oznakaPorezneGrupe.Contains(PodaciOTvrtci.NARUDZBE_OZNAKA_POR_GRUPE_ZA_ISPIS_NA_3_PRINTER.ToLower()))
                return false;

            if (oznakaPorezneGrupe.Contains(PodaciOTvrtci.NARUDZBE_OZNAKA_POR_GRUPE_ZA_ISPIS_NA_4_PRINTER.ToLower()))
                return false;

            return true;
        }

        /// <summary>
        /// Prints the bar ticket for an order and reports its header through obradjujeSeINaSanku.
        /// Items are sorted by course before the enable check, so the caller's array comes back
        /// reordered even when nothing is printed. Only items that pass
        /// provjeriAkoImaBaremJednaStavkaZaSanka are listed. The layout is chosen by
        /// ispisNarudzbiVelikimSlovima, and the ticket ends with zavrsiIspis.
        /// </summary>
        public void ispisNarudzbe(RacunUgostiteljstvo racUg, RacunUgostPostavkaNormativ[] postavke, string zaposleniImePrezime, out string obradjujeSeINaSanku, int redniBrojPOSprintera = 1, bool orderChanged = false, int brojKopija = 1)
        {
            string oznakaSlijedaNaracunu = "";
            int sljedeciSljed = 1;
            bool sljedoviSuUpisani = false;

            // Sorting is skipped for an empty order because sortirajPremaSljedovima indexes the
            // array.
            if (postavke.Length > 0)
                IspisUgostiteljstvoNarudzbe.sortirajPremaSljedovima(postavke, out oznakaSlijedaNaracunu, out sljedoviSuUpisani, out sljedeciSljed);

            Konstante.loggerAlmeNix.Debug("ispisNarudzbe(): PodaciOTvrtci.ISPIS_NARUDZBE_SANK=" + PodaciOTvrtci.ISPIS_NARUDZBE_SANK.ToString());
            // Cleared before the early return so that callers get an empty string when bar
            // printing is off.
            obradjujeSeINaSanku = "";
            if (!PodaciOTvrtci.ISPIS_NARUDZBE_SANK)
            {
                return;
            }

            Boolean posebnaGrupaStolova = false;
            // POSEBNA PRD ZA SANK NA DRUGOM MJESTU
            if (redniBrojPOSprintera == 1 && !String.IsNullOrEmpty(PodaciOTvrtci.NARUDZBE_ISPIS_NA_POSEBNI_SANK_PRINTER_ZA_OVE_GRUPE_STOLOVA))
            {
                Konstante.loggerAlmeNix.Debug("ispisNarudzbe(): redniBrojPOSprintera == 1 && !string.IsNullOrEmpty(" + PodaciOTvrtci.NARUDZBE_ISPIS_NA_POSEBNI_SANK_PRINTER_ZA_OVE_GRUPE_STOLOVA + ")");
                // The setting is a comma-separated list; single quotes are doubled and each comma
                // becomes "','" so every name is a separate quoted IN item. For example
                // "Terasa,Vrt" becomes IN('Terasa','Vrt').
                String sql = "SELECT COUNT(*) FROM GUMB_STOLOVI WHERE TAB_PAGE_TEXT IN('" + PodaciOTvrtci.NARUDZBE_ISPIS_NA_POSEBNI_SANK_PRINTER_ZA_OVE_GRUPE_STOLOVA.Replace("'", "''").Replace(",", "','") + "') AND  STOL_ID = " + racUg.StrankaID;
                Konstante.loggerAlmeNix.Debug("ispisNarudzbe(): provjeri ako je posebna grupa sql: " + sql);
                posebnaGrupaStolova = DataManager.SelectInt(sql) > 0;
            }
            // Must run before any printing so the bar ticket goes to the separate bar printer when
            // the table is in a special group.
            setirajPrinter(redniBrojPOSprintera, posebnaGrupaStolova);

            // Despite its name, this flag stays true when the order has no bar items, in which
            // case nothing is printed; the loop clears it at the first bar item it finds.
            bool ispisNarudzbeNaSank = true;
            for (int cp = 0; cp < postavke.Length; cp++)
            {
                if (provjeriAkoImaBaremJednaStavkaZaSanka(postavke[cp].sifraNormativa))
                {
                    Konstante.loggerAlmeNix.Debug("ispisNarudzbe(): ispis stavke na sanku");
                    ispisNarudzbeNaSank = false;
                    break;
                }
            }

            if (brojKopija > 1)
                obradjujeSeINaSanku = Konstante.GetTranslation("Copy") + " " + brojKopija + " ";

            if (!ispisNarudzbeNaSank)
            {
                // With bar items the result becomes printer 1's header label, plus the copy text
                // for copies above 1, for example "label Copy 2 ".
                obradjujeSeINaSanku = PodaciOTvrtci.NARUDZBE_OZNAKA_ZAGLAVLJA_ZA_ISPIS_NA_1_PRINTER;

                if (brojKopija > 1)
                    obradjujeSeINaSanku += " " + Konstante.GetTranslation("Copy") + " " + brojKopija + " ";

                Konstante.loggerAlmeNix.Debug("ispisNarudzbe(): obradjujeSeINaSanku: " + obradjujeSeINaSanku);

                // The company header is optional on orders; R1_2 decides whether the account
                // number is included.
                if (PodaciOTvrtci.ispisujHeaderINaNarudzbama)
                {
                    this.ispisiGlavu(racUg.R1_2);
                }
                this.setirajFont(false, true);

                // A changed order is marked by a label and the order note between two pairs of
                // dashed lines.
                if (orderChanged)
                {
                    w32prnN.PrintText(IspisUgostiteljstvo.vratiCrtuCrtkanu(42));
                    w32prnN.PrintText(IspisUgostiteljstvo.vratiCrtuCrtkanu(42));
                    w32prnN.PrintText(Konstante.GetTranslation("OrderChanged") + " ::: " + racUg.Napomena);
                    w32prnN.PrintText(IspisUgostiteljstvo.vratiCrtuCrtkanu(42));
                    w32prnN.PrintText(IspisUgostiteljstvo.vratiCrtuCrtkanu(42));
                }

                // Big-letter layout: headings and item lines use the double-size font, so item
                // text is wrapped or cut to half the line width.
                if (PodaciOTvrtci.ispisNarudzbiVelikimSlovima)
                {
                    // PRVA STAVKANARUDZBE - OZNAKA NA ISPISU
                    if (PodaciOTvrtci.bixolonEmulacija)
                        this.w32prnN.SetDeviceFont(9.5f, this.font_oznaka2_x2);
                    else
                        this.w32prnN.SetDeviceFont(this.fontSizeBig, this.fontName, this.bold);

                    // The "BAR" key is translated, and the result is passed through GetTranslation
                    // again before being centred to 21 columns.
                    w32prnN.PrintText(vratiStringOd21znakaCentriraj(Konstante.GetTranslation(Konstante.GetTranslation("BAR"))));
                    if (PodaciOTvrtci.bixolonEmulacija)
                        this.w32prnN.SetDeviceFont(9.5f, this.font_oznaka_x1);
                    else
                        this.w32prnN.SetDeviceFont(this.fontSize, this.fontName, this.bold);

                    if (brojKopija > 1)
                    {
                        w32prnN.PrintText(vratiStringOd42znakaCentriraj(Konstante.GetTranslation("Copy") + " " + brojKopija));
                    }

                    w32prnN.PrintText("");

                    // The order number is double size and centred to 21 columns, or small and
                    // centred to 42.
                    if (PodaciOTvrtci.ISPIS_OZNAKE_NARUDZBE_VELIKIM_SLOVIMA)
                    {
                        this.setirajFont(true, true);
                        w32prnN.PrintText(vratiStringOd21znakaCentriraj(Konstante.GetTranslation("Order").ToUpper() + " " + racUg.redniBroj));
                        this.setirajFont(false, true);
                    }
                    else
                    {
                        w32prnN.PrintText(vratiStringOd42znakaCentriraj(Konstante.GetTranslation("Order").ToUpper() + " " + racUg.redniBroj));
                    }
                    String nazivStola = this.managerGS.vratiNazivStola(racUg.StrankaID);
                    // The table block is left out when the order note contains the configured
                    // marker text.
                    if (!racUg.Napomena.Contains(PodaciOTvrtci.ISPIS_NARUDZBE_NAZIV_STOLA_BEZ_ISPISA_STOLA))
                    {
                        w32prnN.PrintText(IspisUgostiteljstvo.vratiCrtu(42));
                        // With a known table name, the name is printed large and the note small
                        // below it; without one, the note itself is printed large as the table.
                        if (!String.IsNullOrEmpty(nazivStola))
                        {
                            this.velikaSlova(this.w32prnN);
                            w32prnN.PrintText("STOL: " + nazivStola);
                            this.malaSlova(this.w32prnN);
                            w32prnN.PrintText(racUg.Napomena);
                        }
                        else
                        {
                            this.velikaSlova(this.w32prnN);
                            w32prnN.PrintText("STOL: " + racUg.Napomena);
                            this.malaSlova(this.w32prnN);
                        }
                    }
                    w32prnN.PrintText(IspisUgostiteljstvo.vratiCrtu(42));
                    // Date on the left and time on the right, padded to 42 columns.
                    w32prnN.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("Date") + ": " + racUg.datum.ToShortDateString(),
                                                            Konstante.GetTranslation("Time") + ": " + Konstante.vratiVrijemeZaBazu(racUg.vrijeme, false)));
                    w32prnN.PrintText(PodaciOTvrtci.nazivOsobljaNaRacunu + zaposleniImePrezime);
                    w32prnN.PrintText(IspisUgostiteljstvo.vratiCrtuCrtkanu(42));
                    w32prnN.PrintText("Kolicina x Naziv artikla");
                    // PRVA STAVKANARUDZBE - OZNAKA NA ISPISU
                    if (PodaciOTvrtci.bixolonEmulacija)
                        this.w32prnN.SetDeviceFont(9.5f, this.font_oznaka2_x2);
                    else
                        this.w32prnN.SetDeviceFont(this.fontSizeBig, this.fontName, this.bold);

                    // Item lines are printed in the double-size font set just above.
                    w32prnN.PrintText(IspisUgostiteljstvo.vratiCrtu21(21));
                    for (int cp = 0; cp < postavke.Length; cp++)
                    {
                        // Only bar items are listed here, so items for printers 2–4 do not repeat
                        // on the bar ticket.
                        if (provjeriAkoImaBaremJednaStavkaZaSanka(postavke[cp].sifraNormativa))
                        {
                            ispisiSljed(w32prnN, sljedoviSuUpisani, cp, sljedeciSljed, postavke[cp], oznakaSlijedaNaracunu, out sljedeciSljed);
                            if (PodaciOTvrtci.ISPIS_STAVKI_RACUN_NA_POS_U_VISE_REDOVA)
                            {
                                // Half the configured line width because double-size characters
                                // take two columns; with 42 characters per line, each wrapped
                                // piece holds at most 21 characters.
                                ispisStavkiUViseRedova(w32prnN, Konstante.vratiStringSDvijeDecimale(postavke[cp].kolicina, false) + " x " + postavke[cp].naziv, PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu / 2);
                            }
                            else
                            {
                                w32prnN.PrintText(this.skratiStringNa20znakova(Konstante.vratiStringSDvijeDecimale(postavke[cp].kolicina, false) + " x " + postavke[cp].naziv));
                            }

                            // Add-ons wrap to the separate big-letter width setting, not the
                            // halved width used for the item line.
                            ispisiDodatak(w32prnN, postavke[cp], PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomReduVelikaSlova);
                            if (postavke[cp].popust != 0.0d)
                            {
                                // The discount is shown as a percentage line justified to 21
                                // columns under its item.
                                w32prnN.PrintText(vratiStringOd21znaka(Konstante.GetTranslation("Discount") + ":", Konstante.vratiStringSDvijeDecimale(postavke[cp].popust, false) + "%"));
                            }
                        }
                    }
                    w32prnN.PrintText(IspisUgostiteljstvo.vratiCrtuCrtkanu21(21));

                    // (ukupno) druga stavka na ispisu
                    if (PodaciOTvrtci.bixolonEmulacija)
                        this.w32prnN.SetDeviceFont(9.5f, this.font_oznaka_x1);
                    else
                        this.w32prnN.SetDeviceFont(this.fontSize, this.fontName, this.bold);
                    // The total is printed only when the language is not Croatian.
                    if (!PodaciOTvrtci.jezikHrvatski)
                    {
                        w32prnN.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("TOTAL") + ":", Konstante.vratiStringSDvijeDecimale(racUg.ukupno, false)));
                    }
                    w32prnN.PrintText("");
                }
                else
                {
                    // PRVA STAVKANARUDZBE - OZNAKA NA ISPISU
                    if (PodaciOTvrtci.bixolonEmulacija)
                        this.w32prnN.SetDeviceFont(9.5f, this.font_oznaka2_x2);
                    else
                        this.w32prnN.SetDeviceFont(this.fontSizeBig, this.fontName, this.bold);

                    // Normal layout: only the "BAR" heading and the table block are in the
                    // double-size font; the item list uses the small font and 42-column lines.
                    w32prnN.PrintText(vratiStringOd21znakaCentriraj(Konstante.GetTranslation("BAR")));
                    if (brojKopija > 1)
                    {
                        // The copy line is dropped to small type and the font goes back to double
                        // size, so the table block that follows is printed large.
                        if (PodaciOTvrtci.bixolonEmulacija)
                            this.w32prnN.SetDeviceFont(9.5f, this.font_oznaka_x1);
                        else
                            this.w32prnN.SetDeviceFont(this.fontSize, this.fontName, this.bold);

                        w32prnN.PrintText(vratiStringOd42znakaCentriraj(Konstante.GetTranslation("Copy") + " " + brojKopija));

                        if (PodaciOTvrtci.bixolonEmulacija)
                            this.w32prnN.SetDeviceFont(9.5f, this.font_oznaka2_x2);
                        else
                            this.w32prnN.SetDeviceFont(this.fontSizeBig, this.fontName, this.bold);
                    }

                    String nazivStola = this.managerGS.vratiNazivStola(racUg.StrankaID);
                    if (!racUg.Napomena.Contains(PodaciOTvrtci.ISPIS_NARUDZBE_NAZIV_STOLA_BEZ_ISPISA_STOLA))
                    {
                        if (!String.IsNullOrEmpty(nazivStola))
                        {
                            w32prnN.PrintText("STOL: " + nazivStola);
                            w32prnN.PrintText(racUg.Napomena);
                        }
                        else
                        {
                            w32prnN.PrintText("STOL: " + racUg.Napomena);
                        }
                    }
                    if (PodaciOTvrtci.bixolonEmulacija)
                        this.w32prnN.SetDeviceFont(9.5f, this.font_oznaka_x1);
                    else
                        this.w32prnN.SetDeviceFont(this.fontSize, this.fontName, this.bold);
                    w32prnN.PrintText("");

                    if (PodaciOTvrtci.ISPIS_OZNAKE_NARUDZBE_VELIKIM_SLOVIMA)
                    {
                        this.setirajFont(true, true);
                        w32prnN.PrintText(vratiStringOd21znakaCentriraj(Konstante.GetTranslation("Order").ToUpper() + " " + racUg.redniBroj));
                        this.setirajFont(false, true);
                    }
                    else
                    {
                        w32prnN.PrintText(vratiStringOd42znakaCentriraj(Konstante.GetTranslation("Order").ToUpper() + " " + racUg.redniBroj));
                    }

                    w32prnN.PrintText(IspisUgostiteljstvo.vratiCrtu(42));
                    w32prnN.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("Date") + ": " + racUg.datum.ToShortDateString(),
                                                            Konstante.GetTranslation("Time") + ": " + Konstante.vratiVrijemeZaBazu(racUg.vrijeme, false)));
                    w32prnN.PrintText(PodaciOTvrtci.nazivOsobljaNaRacunu + zaposleniImePrezime);
                    w32prnN.PrintText(IspisUgostiteljstvo.vratiCrtuCrtkanu(42));
                    // Column header matching the item line format chosen below: wrapped quantity
                    // and name, or name, price, quantity and amount columns.
                    if (PodaciOTvrtci.ISPIS_STAVKI_RACUN_NA_POS_U_VISE_REDOVA)
                    {
                        w32prnN.PrintText("Kolicina x Naziv artikla");
                    }
                    else
                    {
                        w32prnN.PrintText("Naziv artikla         Cijena  Kol.  Svota");
                    }

                    w32prnN.PrintText(IspisUgostiteljstvo.vratiCrtuCrtkanu(42));
                    for (int cp = 0; cp < postavke.Length; cp++)
                    {
                        if (provjeriAkoImaBaremJednaStavkaZaSanka(postavke[cp].sifraNormativa))
                        {
                            ispisiSljed(w32prnN, sljedoviSuUpisani, cp, sljedeciSljed, postavke[cp], oznakaSlijedaNaracunu, out sljedeciSljed);
                            if (PodaciOTvrtci.ISPIS_STAVKI_RACUN_NA_POS_U_VISE_REDOVA)
                            {
                                // Full line width here because the item list is in the small font.
                                ispisStavkiUViseRedova(w32prnN, Konstante.vratiStringSDvijeDecimale(postavke[cp].kolicina, false) + " x " + postavke[cp].naziv, PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu);
                            }
                            else
                            {
                                // Uses the four-value column formatter from IspisUgostiteljstvo,
                                // not the two-string helper in this class.
                                w32prnN.PrintText(IspisUgostiteljstvo.vratiStringOd42znaka(postavke[cp].naziv, postavke[cp].cijena, postavke[cp].kolicina, postavke[cp].svota));
                            }
                            ispisiDodatak(w32prnN, postavke[cp], PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu);
                            if (postavke[cp].popust != 0.0d)
                            {
                                w32prnN.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("DiscountOnPreviousItem") + " ", Konstante.vratiStringSDvijeDecimale(postavke[cp].popust, false) + "%"));
                            }
                        }
                    }
                    w32prnN.PrintText(IspisUgostiteljstvo.vratiCrtuCrtkanu(42));
                    if (!PodaciOTvrtci.jezikHrvatski)
                    {
                        w32prnN.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("TOTAL") + " ", Konstante.vratiStringSDvijeDecimale(racUg.ukupno, false)));
                    }
                    w32prnN.PrintText("");
                }
                // Closes the bar ticket; runs only when bar items were printed.
                this.zavrsiIspis();
            }
        }

        /// <summary>
        /// Prints a station ticket for printer 2, 3 or 4. It lists the items whose tax group routes
        /// to that printer, under a header that names every station group present in the order plus
        /// the group name passed in. When ispisPosebnoSvakeStavkeNaNarudzbi is set, each matching
        /// item becomes its own ticket; otherwise one ticket holds them all. Either way each ticket
        /// ends with zavrsiIspis.
        /// </summary>
        public void ispisNarudzbePosebneGrupa(RacunUgostiteljstvo racUg, RacunUgostPostavkaNormativ[] postavke, string zaposleniImePrezime, int redniBrojPOSprintera, string obradjujeSeINaSankuNazivGrupe, string redniBrojRacuna = "", bool orderChanged = false)
        {
            string oznakaSlijedaNaracunu = "";
            int sljedeciSljed = 1;
            bool sljedoviSuUpisani = false;
            // Sorts the caller's array in place by course; it needs at least one item, as noted at
            // sortirajPremaSljedovima.
            IspisUgostiteljstvoNarudzbe.sortirajPremaSljedovima(postavke, out oznakaSlijedaNaracunu, out sljedoviSuUpisani, out sljedeciSljed);

            // The printer's own heading; printer 2's label is the default for any number other
            // than 3 or 4.
            String NV_OZNAKA_ZAGLAVLJA = PodaciOTvrtci.NARUDZBE_OZNAKA_ZAGLAVLJA_ZA_ISPIS_NA_2_PRINTER;
            if (redniBrojPOSprintera == 3)
            {
                NV_OZNAKA_ZAGLAVLJA = PodaciOTvrtci.NARUDZBE_OZNAKA_ZAGLAVLJA_ZA_ISPIS_NA_3_PRINTER;
            }
            if (redniBrojPOSprintera == 4)
            {
                NV_OZNAKA_ZAGLAVLJA = PodaciOTvrtci.NARUDZBE_OZNAKA_ZAGLAVLJA_ZA_ISPIS_NA_4_PRINTER;
            }

            // Printing for stations 2–4 is switched off as a whole by ISPIS_NARUDZBE_KUHINJA.
            if (!PodaciOTvrtci.ISPIS_NARUDZBE_KUHINJA)
            {
                return;
            }
            // True means this printer has nothing to print; each of the three scans below clears
            // it only when the group it finds belongs to the requested printer.
            bool ispisNarudzbeNaSank = true;
            string oznakaZaglavlja = "";
            // Each scan stops at the first item of its group and adds that group's header label,
            // so the header lists each group present once, in printer order 2, 3, 4.
            for (int cp = 0; cp < postavke.Length; cp++)
            {
                if (normativiManager.vratiOznakuPorezneGrupe(postavke[cp].sifraNormativa).ToLower().Contains(PodaciOTvrtci.NARUDZBE_OZNAKA_POR_GRUPE_ZA_ISPIS_NA_2_PRINTER.ToLower()))
                {
                    oznakaZaglavlja = PodaciOTvrtci.NARUDZBE_OZNAKA_ZAGLAVLJA_ZA_ISPIS_NA_2_PRINTER;
                    if (redniBrojPOSprintera == 2)
                    {
                        ispisNarudzbeNaSank = false;
                    }
                    break;
                }
            }
            for (int cp = 0; cp < postavke.Length; cp++)
            {
                if (normativiManager.vratiOznakuPorezneGrupe(postavke[cp].sifraNormativa).ToLower().Contains(PodaciOTvrtci.NARUDZBE_OZNAKA_POR_GRUPE_ZA_ISPIS_NA_3_PRINTER.ToLower()))
                {
                    oznakaZaglavlja += " - " + PodaciOTvrtci.NARUDZBE_OZNAKA_ZAGLAVLJA_ZA_ISPIS_NA_3_PRINTER;
                    if (redniBrojPOSprintera == 3)
                    {
                        ispisNarudzbeNaSank = false;
                    }
                    break;
                }
            }
            for (int cp = 0; cp < postavke.Length; cp++)
            {
                if (normativiManager.vratiOznakuPorezneGrupe(postavke[cp].sifraNormativa).ToLower().Contains(PodaciOTvrtci.NARUDZBE_OZNAKA_POR_GRUPE_ZA_ISPIS_NA_4_PRINTER.ToLower()))
                {
                    oznakaZaglavlja += " - " + PodaciOTvrtci.NARUDZBE_OZNAKA_ZAGLAVLJA_ZA_ISPIS_NA_4_PRINTER;
                    if (redniBrojPOSprintera == 4)
                    {
                        ispisNarudzbeNaSank = false;
                    }
                    break;
                }
            }
            // Nothing is printed and no printer is selected when the order has no items for this
            // station.
            if (ispisNarudzbeNaSank)
            {
                return;
            }

            oznakaZaglavlja += " - " + obradjujeSeINaSankuNazivGrupe;
            // Trimming spaces and dashes from both ends removes the separator left when printer
            // 2's group is absent or the group name is empty. Example: only group 3 present with
            // name "Terasa" gives " - L3 - Terasa", which trims to "L3 - Terasa".
            oznakaZaglavlja = oznakaZaglavlja.Trim(new char[] { ' ', '-' });

            // The station printer is selected only after the checks, so an early return leaves the
            // printer choice unchanged.
            setirajPrinter(redniBrojPOSprintera);

            if (orderChanged)
            {
                w32prnN.PrintText(IspisUgostiteljstvo.vratiCrtuCrtkanu(42));
                w32prnN.PrintText(IspisUgostiteljstvo.vratiCrtuCrtkanu(42));
                w32prnN.PrintText(Konstante.GetTranslation("OrderChanged") + " ::: " + racUg.Napomena);
                w32prnN.PrintText(IspisUgostiteljstvo.vratiCrtuCrtkanu(42));
                w32prnN.PrintText(IspisUgostiteljstvo.vratiCrtuCrtkanu(42));
            }

            if (PodaciOTvrtci.bixolonEmulacija)
                this.w32prnN.SetDeviceFont(9.5f, this.font_oznaka_x1);
            else
                this.w32prnN.SetDeviceFont(this.fontSize, this.fontName, false);
            // When an invoice number is given, the ticket notes which invoice the order belongs
            // to, between dashed lines.
            if (!String.IsNullOrEmpty(redniBrojRacuna))
            {
                w32prnN.PrintText(IspisUgostiteljstvo.vratiCrtuCrtkanu(42));
                w32prnN.PrintText(Konstante.GetTranslation("OrderForInvoice") + " " + redniBrojRacuna);
                w32prnN.PrintText(IspisUgostiteljstvo.vratiCrtuCrtkanu(42));
            }

            if (PodaciOTvrtci.ispisNarudzbiVelikimSlovima)
            {
                // One ticket per item: the printer is selected again and the full header is
                // repeated before each item, and each ticket is finished with its own EndDoc.
                if (PodaciOTvrtci.ispisPosebnoSvakeStavkeNaNarudzbi)
                {
                    for (int cp = 0; cp < postavke.Length; cp++)
                    {
                        // In the per-item modes, items are filtered only by
                        // provjeriAkoJeUPosebnojGrupi, so with
                        // NARUDZBE_ISPIS_SVIH_STAVKI_NA_SVE_PISACE_BEZ_ODVAJANJA set every item
                        // gets its own ticket.
                        if (provjeriAkoJeUPosebnojGrupi(postavke[cp].sifraNormativa, redniBrojPOSprintera))
                        {
                            setirajPrinter(redniBrojPOSprintera);
                            // PRVA STAVKANARUDZBE - OZNAKA NA ISPISU
                            if (PodaciOTvrtci.bixolonEmulacija)
                                this.w32prnN.SetDeviceFont(9.5f, this.font_oznaka2_x2);
                            else
                                this.w32prnN.SetDeviceFont(this.fontSizeBig, this.fontName, this.bold);

                            w32prnN.PrintText(vratiStringOd21znakaCentriraj(NV_OZNAKA_ZAGLAVLJA));
                            w32prnN.PrintText(vratiStringOd21znakaCentriraj("NARUDŽBA Br. " + racUg.redniBroj));
                            w32prnN.PrintText(oznakaZaglavlja);

                            String nazivStola = this.managerGS.vratiNazivStola(racUg.StrankaID);
                            if (!racUg.Napomena.Contains(PodaciOTvrtci.ISPIS_NARUDZBE_NAZIV_STOLA_BEZ_ISPISA_STOLA))
                            {
                                // The table line is large; the order note under a known table name
                                // is dropped to small non-bold type and the font is then restored
                                // to large non-bold.
                                this.velikaSlova(w32prnN);
                                if (!String.IsNullOrEmpty(nazivStola))
                                {
                                    w32prnN.PrintText("STOL: " + nazivStola);
                                    this.setirajFont(false, false);
                                    w32prnN.PrintText(racUg.Napomena);
                                    this.setirajFont(true, false);
                                }
                                else
                                {
                                    w32prnN.PrintText("STOL: " + racUg.Napomena);
                                }
                            }
                            w32prnN.PrintText("____________________");
                            w32prnN.PrintText(vratiStringOd42znaka("Datum: " + racUg.datum.ToShortDateString(),
                                                                 "Vrijeme: " + Konstante.vratiVrijemeZaBazu(racUg.vrijeme, false)));
                            w32prnN.PrintText("Sastavio: " + zaposleniImePrezime);
                            // The index and running course are threaded through each per-item
                            // ticket, so a course header appears on an item's ticket only under
                            // ispisiSljed's rules.
                            ispisiSljed(w32prnN, sljedoviSuUpisani, cp, sljedeciSljed, postavke[cp], oznakaSlijedaNaracunu, out sljedeciSljed);
                            w32prnN.PrintText("---------------------");
                            w32prnN.PrintText("Kolicina x Naziv artikla");
                            w32prnN.PrintText("---------------------");
                            // PRVA STAVKANARUDZBE - OZNAKA NA ISPISU
                            if (PodaciOTvrtci.bixolonEmulacija)
                                this.w32prnN.SetDeviceFont(9.5f, this.font_oznaka2_x2);
                            else
                                this.w32prnN.SetDeviceFont(this.fontSizeBig, this.fontName, false);

                            if (PodaciOTvrtci.ISPIS_STAVKI_RACUN_NA_POS_U_VISE_REDOVA)
                            {
                                // Item text wraps at half the line width because it is printed in
                                // the double-size font set just above.
                                ispisStavkiUViseRedova(w32prnN, Konstante.vratiStringSDvijeDecimale(postavke[cp].kolicina, false) + " x " + postavke[cp].naziv, PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu / 2);
                            }
                            else
                            {
                                w32prnN.PrintText(this.skratiStringNa20znakova(Konstante.vratiStringSDvijeDecimale(postavke[cp].kolicina, false) + " x " + postavke[cp].naziv));
                            }
                            ispisiDodatak(w32prnN, postavke[cp], PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomReduVelikaSlova);
                            w32prnN.PrintText("____________________");
                            this.zavrsiIspis();
                        }
                    }
                }
                else
                {
                    // PRVA STAVKANARUDZBE - OZNAKA NA ISPISU
                    if (PodaciOTvrtci.bixolonEmulacija)
                        this.w32prnN.SetDeviceFont(9.5f, this.font_oznaka2_x2);
                    else
                        this.w32prnN.SetDeviceFont(this.fontSizeBig, this.fontName, this.bold);

                    // Combined big-letter ticket: the heading is large, the header block is mostly
                    // small, and the item list goes back to double size.
                    w32prnN.PrintText(vratiStringOd21znakaCentriraj(NV_OZNAKA_ZAGLAVLJA));
                    if (PodaciOTvrtci.bixolonEmulacija)
                        this.w32prnN.SetDeviceFont(9.5f, this.font_oznaka_x1);
                    else
                        this.w32prnN.SetDeviceFont(this.fontSize, this.fontName, this.bold);

                    if (PodaciOTvrtci.ISPIS_OZNAKE_NARUDZBE_VELIKIM_SLOVIMA)
                    {
                        this.setirajFont(true, true);
                        w32prnN.PrintText(vratiStringOd21znakaCentriraj(Konstante.GetTranslation("Order").ToUpper() + " " + racUg.redniBroj));
                        this.setirajFont(false, true);
                    }
                    else
                    {
                        w32prnN.PrintText(vratiStringOd42znakaCentriraj(Konstante.GetTranslation("Order").ToUpper() + " " + racUg.redniBroj));
                    }
                    w32prnN.PrintText(oznakaZaglavlja);
                    String nazivStola = this.managerGS.vratiNazivStola(racUg.StrankaID);
                    if (!racUg.Napomena.Contains(PodaciOTvrtci.ISPIS_NARUDZBE_NAZIV_STOLA_BEZ_ISPISA_STOLA))
                    {
                        this.velikaSlova(w32prnN);
                        if (!String.IsNullOrEmpty(nazivStola))
                        {
                            w32prnN.PrintText("STOL: " + nazivStola);
                            this.setirajFont(false, false);
                            w32prnN.PrintText(racUg.Napomena);
                            this.setirajFont(true, false);
                        }
                        else
                        {
                            w32prnN.PrintText("STOL: " + racUg.Napomena);
                        }
                        this.malaSlova(w32prnN);
                    }
                    w32prnN.PrintText("__________________________________________");
                    // Date and time are justified to 21 columns here, while the other layouts use
                    // 42.
                    w32prnN.PrintText(vratiStringOd21znaka(
                        Konstante.GetTranslation("Date") + " " + racUg.datum.ToShortDateString(),
                        Konstante.GetTranslation("Time") + " " + Konstante.vratiVrijemeZaBazu(racUg.vrijeme, false)));
                    w32prnN.PrintText("Sastavio: " + zaposleniImePrezime);
                    w32prnN.PrintText("------------------------------------------");
                    w32prnN.PrintText("Kolicina x Naziv artikla");
                    w32prnN.PrintText("------------------------------------------");
                    // PRVA STAVKANARUDZBE - OZNAKA NA ISPISU
                    if (PodaciOTvrtci.bixolonEmulacija)
                        this.w32prnN.SetDeviceFont(9.5f, this.font_oznaka2_x2);
                    else
                        this.w32prnN.SetDeviceFont(this.fontSizeBig, this.fontName, this.bold);

                    for (int cp = 0; cp < postavke.Length; cp++)
                    {
                        if (provjeriAkoJeUPosebnojGrupi(postavke[cp].sifraNormativa, redniBrojPOSprintera))
                        {
                            // In this layout bar items are also skipped, so under the
                            // print-everything setting only non-bar items appear on the combined
                            // big-letter ticket.
                            if (!provjeriAkoImaBaremJednaStavkaZaSanka(postavke[cp].sifraNormativa))
                            {
                                ispisiSljed(w32prnN, sljedoviSuUpisani, cp, sljedeciSljed, postavke[cp], oznakaSlijedaNaracunu, out sljedeciSljed);
                                if (PodaciOTvrtci.ISPIS_STAVKI_RACUN_NA_POS_U_VISE_REDOVA)
                                {
                                    Konstante.loggerAlmeNix.Debug("ispisNarudzbePosebneGrupa(velika slova zajedno) u vise redova; printer = " + redniBrojPOSprintera);
                                    Konstante.loggerAlmeNix.Debug("ispisNarudzbePosebneGrupa(velika slova zajedno) u vise redova; proizvod = " + postavke[cp].naziv);
                                    ispisStavkiUViseRedova(w32prnN, Konstante.vratiStringSDvijeDecimale(postavke[cp].kolicina, false) + " x " + postavke[cp].naziv, PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu / 2);
                                }
                                else
                                {
                                    w32prnN.PrintText(this.skratiStringNa20znakova(Konstante.vratiStringSDvijeDecimale(postavke[cp].kolicina, false) + " x " + postavke[cp].naziv));
                                }
                                ispisiDodatak(w32prnN, postavke[cp], PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomReduVelikaSlova);
                                // Adds the configured number of blank lines after each item; zero
                                // or a negative count adds none.
                                if (PodaciOTvrtci.brojPraznihRedakaIspodSvakeStavkeNarudzbe > 0)
                                {
                                    for (int i = 0; i < PodaciOTvrtci.brojPraznihRedakaIspodSvakeStavkeNarudzbe; i++)
                                    {
                                        w32prnN.PrintText(string.Empty);
                                    }
                                }
                            }
                        }
                    }
                    w32prnN.PrintText("______________________");
                    this.zavrsiIspis();
                }
            }
            else
            {
                // Small-letter layouts for the station ticket; the per-item branch repeats the
                // header and table block for each matching item, as in the big-letter branch.
                if (PodaciOTvrtci.ispisPosebnoSvakeStavkeNaNarudzbi)
                {
                    for (int cp = 0; cp < postavke.Length; cp++)
                    {
                        if (provjeriAkoJeUPosebnojGrupi(postavke[cp].sifraNormativa, redniBrojPOSprintera))
                        {
                            setirajPrinter(redniBrojPOSprintera);

                            // PRVA STAVKANARUDZBE - OZNAKA NA ISPISU
                            if (PodaciOTvrtci.bixolonEmulacija)
                                this.w32prnN.SetDeviceFont(9.5f, this.font_oznaka2_x2);
                            else
                                this.w32prnN.SetDeviceFont(this.fontSizeBig, this.fontName, this.bold);

                            w32prnN.PrintText(vratiStringOd21znakaCentriraj(NV_OZNAKA_ZAGLAVLJA));
                            String nazivStola = this.managerGS.vratiNazivStola(racUg.StrankaID);
                            if (!racUg.Napomena.Contains(PodaciOTvrtci.ISPIS_NARUDZBE_NAZIV_STOLA_BEZ_ISPISA_STOLA))
                            {
                                this.velikaSlova(w32prnN);
                                if (!String.IsNullOrEmpty(nazivStola))
                                {
                                    w32prnN.PrintText("STOL: " + nazivStola);
                                    this.setirajFont(false, false);
                                    w32prnN.PrintText(racUg.Napomena);
                                    this.setirajFont(true, false);
                                }
                                else
                                {
                                    w32prnN.PrintText("STOL: " + racUg.Napomena);
                                }
                                this.malaSlova(w32prnN);
                            }
                            // PRVA STAVKANARUDZBE - OZNAKA NA ISPISU
                            if (PodaciOTvrtci.bixolonEmulacija)
                                this.w32prnN.SetDeviceFont(9.5f, this.font_oznaka_x1);
                            else
                                this.w32prnN.SetDeviceFont(this.fontSize, this.fontName, this.bold);

                            if (PodaciOTvrtci.ISPIS_OZNAKE_NARUDZBE_VELIKIM_SLOVIMA)
                            {
                                this.setirajFont(true, true);
                                w32prnN.PrintText(vratiStringOd21znakaCentriraj(Konstante.GetTranslation("Order").ToUpper() + " " + racUg.redniBroj));
                                this.setirajFont(false, true);
                            }
                            else
                            {
                                w32prnN.PrintText(vratiStringOd42znakaCentriraj(Konstante.GetTranslation("Order").ToUpper() + " " + racUg.redniBroj));
                            }
                            w32prnN.PrintText(oznakaZaglavlja);
                            w32prnN.PrintText("_________________________________________");
                            w32prnN.PrintText(vratiStringOd42znaka(Konstante.GetTranslation("Date") + ": " + racUg.datum.ToShortDateString(),
                                                                     Konstante.GetTranslation("Time") + ": " + Konstante.vratiVrijemeZaBazu(racUg.vrijeme, false)));
                            w32prnN.PrintText("Sastavio: " + zaposleniImePrezime);
                            ispisiSljed(w32prnN, sljedoviSuUpisani, cp, sljedeciSljed, postavke[cp], oznakaSlijedaNaracunu, out sljedeciSljed);

                            w32prnN.PrintText("------------------------------------------");
                            // Column header and item line use the same format: wrapped "quantity x
                            // name" over the full width, or name on the left and quantity on the
                            // right across 42 columns.
                            if (PodaciOTvrtci.ISPIS_STAVKI_RACUN_NA_POS_U_VISE_REDOVA)
                            {
                                w32prnN.PrintText(vratiStringOd42znaka("Kolicina x", "Naziv"));
                                w32prnN.PrintText("------------------------------------------");
                                ispisStavkiUViseRedova(w32prnN, Konstante.vratiStringSDvijeDecimale(postavke[cp].kolicina, false) + " x " + postavke[cp].naziv, PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu);
                            }
                            else
                            {
                                w32prnN.PrintText(vratiStringOd42znaka("Naziv", "Kolicina"));
                                w32prnN.PrintText("------------------------------------------");
                                w32prnN.PrintText(vratiStringOd42znaka(postavke[cp].naziv, Konstante.vratiStringSDvijeDecimale(postavke[cp].kolicina, false)));
                            }

                            ispisiDodatak(w32prnN, postavke[cp], PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu);
                            w32prnN.PrintText("------------------------------------------");
                            this.zavrsiIspis();
                        }
                    }
                }
                else
                {
                    // PRVA STAVKANARUDZBE - OZNAKA NA ISPISU
                    if (PodaciOTvrtci.bixolonEmulacija)
                        this.w32prnN.SetDeviceFont(9.5f, this.font_oznaka2_x2);
                    else
                        this.w32prnN.SetDeviceFont(this.fontSizeBig, this.fontName, this.bold);

                    w32prnN.PrintText(vratiStringOd21znakaCentriraj(NV_OZNAKA_ZAGLAVLJA));
                    if (PodaciOTvrtci.bixolonEmulacija)
                        this.w32prnN.SetDeviceFont(9.5f, this.font_oznaka_x1);
                    else
                        this.w32prnN.SetDeviceFont(this.fontSize, this.fontName, this.bold);
                    if (PodaciOTvrtci.ISPIS_OZNAKE_NARUDZBE_VELIKIM_SLOVIMA)
                    {
                        this.setirajFont(true, true);
                        w32prnN.PrintText(vratiStringOd21znakaCentriraj(Konstante.GetTranslation("Order").ToUpper() + " " + racUg.redniBroj));
                        this.setirajFont(false, true);
                    }
                    else
                    {
                        w32prnN.PrintText(vratiStringOd42znakaCentriraj(Konstante.GetTranslation("Order").ToUpper() + " " + racUg.redniBroj));
                    }
                    w32prnN.PrintText(oznakaZaglavlja);
                    String nazivStola = this.managerGS.vratiNazivStola(racUg.StrankaID);
                    if (!racUg.Napomena.Contains(PodaciOTvrtci.ISPIS_NARUDZBE_NAZIV_STOLA_BEZ_ISPISA_STOLA))
                    {
                        if (!String.IsNullOrEmpty(nazivStola))
                        {
                            w32prnN.PrintText("STOL: " + nazivStola);
                            w32prnN.PrintText(racUg.Napomena);
                        }
                        else
                        {
                            w32prnN.PrintText("STOL: " + racUg.Napomena);
                        }
                    }
                    w32prnN.PrintText("__________________________________________");
                    w32prnN.PrintText(vratiStringOd42znaka("Datum: " + racUg.datum.ToShortDateString(),
                                                            "Vrijeme: " + Konstante.vratiVrijemeZaBazu(racUg.vrijeme, false)));
                    w32prnN.PrintText("Sastavio: " + zaposleniImePrezime);
                    w32prnN.PrintText("------------------------------------------");
                    if (PodaciOTvrtci.ISPIS_STAVKI_RACUN_NA_POS_U_VISE_REDOVA)
                    {
                        w32prnN.PrintText("Kolicina x Naziv");
                    }
                    else
                    {
                        w32prnN.PrintText(vratiStringOd42znaka("Naziv", "Kol"));
                    }
                    w32prnN.PrintText("------------------------------------------");
                    // Combined small-letter ticket: every item in this printer's group is listed,
                    // with course headers, add-ons and optional blank lines.
                    for (int cp = 0; cp < postavke.Length; cp++)
                    {
                        if (provjeriAkoJeUPosebnojGrupi(postavke[cp].sifraNormativa, redniBrojPOSprintera))
                        {
                            ispisiSljed(w32prnN, sljedoviSuUpisani, cp, sljedeciSljed, postavke[cp], oznakaSlijedaNaracunu, out sljedeciSljed);
                            if (PodaciOTvrtci.ISPIS_STAVKI_RACUN_NA_POS_U_VISE_REDOVA)
                            {
                                ispisStavkiUViseRedova(w32prnN, Konstante.vratiStringSDvijeDecimale(postavke[cp].kolicina, false) + " x " + postavke[cp].naziv, PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu);
                            }
                            else
                            {
                                w32prnN.PrintText(vratiStringOd42znaka(postavke[cp].naziv, Konstante.vratiStringSDvijeDecimale(postavke[cp].kolicina, false)));
                            }
                            ispisiDodatak(w32prnN, postavke[cp], PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu);
                            if (PodaciOTvrtci.brojPraznihRedakaIspodSvakeStavkeNarudzbe > 0)
                            {
                                for (int i = 0; i < PodaciOTvrtci.brojPraznihRedakaIspodSvakeStavkeNarudzbe; i++)
                                {
                                    w32prnN.PrintText(string.Empty);
                                }
                            }
                        }
                    }
                    w32prnN.PrintText("------------------------------------------");
                    this.zavrsiIspis();
                }
            }
        }

        /// <summary>
        /// Decides whether an item goes to the given station printer: every item does when
        /// NARUDZBE_ISPIS_SVIH_STAVKI_NA_SVE_PISACE_BEZ_ODVAJANJA is set. Otherwise the item's
        /// lower-cased tax-group label must contain the label of that same printer, 2, 3 or 4. A
        /// label that contains several printers' labels matches each of those printers, so the item
        /// is printed on each. Printer number 1 returns false unless the print-everything setting
        /// is on.
        /// </summary>
        private bool provjeriAkoJeUPosebnojGrupi(long sifraNormativa, int redniBrojPOSprintera)
        {
            if (PodaciOTvrtci.NARUDZBE_ISPIS_SVIH_STAVKI_NA_SVE_PISACE_BEZ_ODVAJANJA)
            {
                return true;
            }
            string oznakaPorezneGrupe = normativiManager.vratiOznakuPorezneGrupe(sifraNormativa).ToLower();

            if (oznakaPorezneGrupe.Contains(PodaciOTvrtci.NARUDZBE_OZNAKA_POR_GRUPE_ZA_ISPIS_NA_2_PRINTER.ToLower()) && redniBrojPOSprintera == 2)
                return true;

            if (oznakaPorezneGrupe.Contains(PodaciOTvrtci.NARUDZBE_OZNAKA_POR_GRUPE_ZA_ISPIS_NA_3_PRINTER.ToLower()) && redniBrojPOSprintera == 3)
                return true;

            if (oznakaPorezneGrupe.Contains(PodaciOTvrtci.NARUDZBE_OZNAKA_POR_GRUPE_ZA_ISPIS_NA_4_PRINTER.ToLower()) && redniBrojPOSprintera == 4)
                return true;

            return false;
        }

        /// <summary>
        /// Splits text into lines of at most brojSlovaURedku characters using the Konstante helper
        /// and prints each piece in the current font.
        /// </summary>
        public static void ispisStavkiUViseRedova(PrinterClassDll.Win32PrintClass print, String tekst, int brojSlovaURedku)
        {
            List<string> tabelaZaIspis = Konstante.RastaviStringUTabeluSaNajvecomDuzinomStringaN(tekst, brojSlovaURedku);
            foreach (string s1 in tabelaZaIspis)
                print.PrintText(s1);
        }

        /// <summary>
        /// Centres text in 21 columns, or 20 on 38-column printers. Leading spaces number razmaci/2
        /// rounded down and the rest go at the end: "BAR" gives 9 spaces on each side, and a
        /// 4-character text gets 8 before and 9 after. Text already as wide as the row or wider
        /// comes back unchanged, because the loop does not run.
        /// </summary>
        private string vratiStringOd21znakaCentriraj(string s1)
        {
            int razmaci = 21 - s1.Length;
            if (PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu == 38)
            {
                razmaci = 20 - s1.Length;
            }
            int brojZaNapred = (int)(razmaci / 2);
            for (int i = 1; i <= razmaci; i++)
            {
                if (i <= brojZaNapred)
                {
                    s1 = " " + s1;
                }
                else
                {
                    s1 = s1 + " ";
                }
            }
            return s1;
        }

        /// <summary>
        /// Centres text in 42 columns, handing off to the 38-column version on 38-column printers.
        /// The strict "&lt;" puts one space fewer in front than razmaci/2: a 10-character text has
        /// 32 spaces to place, with 15 leading and 17 trailing. Text of 42 characters or more is
        /// returned as is.
        /// </summary>
        private string vratiStringOd42znakaCentriraj(string s1)
        {
            if (PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu == 38)
            {
                return this.vratiStringOd38znakaCentriraj(s1);
            }
            int razmaci = 42 - s1.Length;
            int brojZaNapred = (int)(razmaci / 2);
            for (int i = 1; i <= razmaci; i++)
            {
                if (i < brojZaNapred)
                {
                    s1 = " " + s1;
                }
                else
                {
                    s1 = s1 + " ";
                }
            }
            return s1;
        }

        /// <summary>
        /// Same centring rule over 38 columns: a 10-character text gets 13 leading and 15 trailing
        /// spaces.
        /// </summary>
        private string vratiStringOd38znakaCentriraj(string s1)
        {
            int razmaci = 38 - s1.Length;
            int brojZaNapred = (int)(razmaci / 2);
            for (int i = 1; i <= razmaci; i++)
            {
                if (i < brojZaNapred)
                {
                    s1 = " " + s1;
                }
                else
                {
                    s1 = s1 + " ";
                }
            }
            return s1;
        }
    
        /// <summary>
        /// Closes a ticket. In Croatian with fiscalization on, and when the notice text is set, a
        /// centred small bold "not a fiscalized receipt" notice is printed between blank lines.
        /// EndDoc then ends the print job, so the next print starts a new document.
        /// </summary>
        private void zavrsiIspis()
        {
            if (PodaciOTvrtci.jezikHrvatski && PodaciOTvrtci.FISKALIZACIJA)
            {
                if (!String.IsNullOrEmpty(Common.Constants.OVO_NIJE_FISKALIZIRANI_RACUN))
                {
                    setirajFont(false, true);
                    w32prnN.PrintText(String.Empty);
                    w32prnN.PrintText(vratiStringOd42znakaCentriraj(Common.Constants.OVO_NIJE_FISKALIZIRANI_RACUN));
                    w32prnN.PrintText(String.Empty);
                }
            }
            w32prnN.EndDoc();
        }

        /// <summary>
        /// Joins a left and a right text with spaces between them so the line is 21 characters
        /// wide: "Popust:" (7) and "10.00%" (6) get 8 spaces. When the two texts together reach 21
        /// or more, they are joined with no space.
        /// </summary>
        private string vratiStringOd21znaka(string s1, string s2)
        {
            int razmaci = 21 - s1.Length - s2.Length;
            string s3 = "";
            for (int i = 1; i <= razmaci; i++)
            {
                s3 = s3 + " ";
            }
            return s1 + s3 + s2;
        }

        /// <summary>
        /// The 42-column version of the left/right join; for example a 16-character date text and a
        /// 14-character time text get 12 spaces between them.
        /// </summary>
        private string vratiStringOd42znaka(string s1, string s2)
        {
            int razmaci = 42 - s1.Length - s2.Length;
            string s3 = "";
            for (int i = 1; i <= razmaci; i++)
            {
                s3 = s3 + " ";
            }
            return s1 + s3 + s2;
        }
    }
}
