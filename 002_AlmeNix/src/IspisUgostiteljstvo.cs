/*
 * Formats receipt sections and sends them to a POS printer: fiscal codes (JIR/ZKI for Croatian,
 * EOR/ZOI for Slovenian), paragon-block marks, QR codes, payment method lines and free-text
 * messages. The constructor reads comma-separated control codes from PodaciOTvrtci. It then either
 * swaps in a custom print class or only names the printer on the default one. Most printing goes
 * through the shared w32prn field, and narrow layouts pass through a greedy word wrapper that
 * prints each line as soon as it is built. ispisPoruke shows the usual call order: select printer,
 * set font, print text, draw dashed rules, then zavrsiIspis.
 */
namespace AlmeNix
{
    using log4net;
    using Newtonsoft.Json;
    using PrinterClassDll;
    using RawPrinting;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Management;
    using System.Net.Http;
    using ZXing.Common;
    using ZXing.QrCode.Internal;

    public partial class IspisUgostiteljstvo
    {
        /// <summary>
        /// Holds the translated "MethodOfPayment" text followed by ": ". It is built once in the
        /// constructor and used as the prefix of every payment line.
        /// </summary>
        private string nacinPlacanjaLabel;

        /// <summary>
        /// Both font tags are defaults only; the constructor always overwrites them with the values
        /// from PodaciOTvrtci.
        /// </summary>
        private string font_oznaka_x1 = "FontA1x1";
        private string font_oznaka2_x2 = "FontA2x2";

        /// <summary>
        /// Default print class. The constructor replaces it with Win32PrintClassCustom when
        /// POS_COMMAND_USE_CUSTOM_CLASS is set, so code that uses this field must not rely on its
        /// concrete type.
        /// </summary>
        private PrinterClassDll.Win32PrintClass w32prn = new Win32PrintClassSumnici();
        private StrankaManager fizickaManager = new StrankaManager();
        private PosteManager postaManagere = new PosteManager();
        /// <summary>
        /// Overwritten in the constructor by PodaciOTvrtci.velicinaFonta, and fontSizeBig is then
        /// set to twice that value, e.g. 8.5 gives 17.
        /// </summary>
        private float fontSize = 8.5f;
        private float fontSizeBig = 17f;
        private string fontName = "MS Gothic";
        /// <summary>
        /// Stays null until the constructor builds the printer init sequence followed by the cash
        /// drawer sequence.
        /// </summary>
        private string openCashDrawerCommand = null;

        private bool boldFontPrinting = false;
        private bool bold = true;

        public IspisUgostiteljstvo()
        {
            fontSize = PodaciOTvrtci.velicinaFonta;
            fontSizeBig = 2 * fontSize;
            font_oznaka_x1 = PodaciOTvrtci.bixolonFontMali; //za GE80
            font_oznaka2_x2 = PodaciOTvrtci.bixolonFontVeliki; //za GE80

            string[] POS_COMMAND_OPEN_CASH_DRAWERS_CODES = PodaciOTvrtci.POS_COMMAND_OPEN_CASH_DRAWERS_CODES.Split(',');
            // Only the first five comma-separated values are used, so the setting must contain at
            // least five integers. Any extra values are ignored here.
            int[] cashDrawerCodes = new int[] { Convert.ToInt32(POS_COMMAND_OPEN_CASH_DRAWERS_CODES[0]), Convert.ToInt32(POS_COMMAND_OPEN_CASH_DRAWERS_CODES[1]), Convert.ToInt32(POS_COMMAND_OPEN_CASH_DRAWERS_CODES[2]), Convert.ToInt32(POS_COMMAND_OPEN_CASH_DRAWERS_CODES[3]), Convert.ToInt32(POS_COMMAND_OPEN_CASH_DRAWERS_CODES[4]) };
            // The printer init sequence goes first so the drawer command is sent to a freshly
            // initialised printer.
            openCashDrawerCommand = CommandHelper.InitializePrinter(null) + CommandHelper.OpenCashDrawer(cashDrawerCodes);

            nacinPlacanjaLabel = Konstante.GetTranslation("MethodOfPayment") + ": ";

            // The custom class receives raw command codes for init, Latin-2, cut, feed and cash
            // drawer. The default class only receives the printer name. Every code list is parsed
            // with Convert.ToInt32, so a non-numeric entry throws during construction.
            if (PodaciOTvrtci.POS_COMMAND_USE_CUSTOM_CLASS)
            {
                string[] POS_COMMAND_CUT_CODES = PodaciOTvrtci.POS_COMMAND_CUT_CODES.Split(',');
                int[] cutCodes = new int[POS_COMMAND_CUT_CODES.Length];
                for (int i = 0; i < POS_COMMAND_CUT_CODES.Length; i++)
                {
                    cutCodes[i] = Convert.ToInt32(POS_COMMAND_CUT_CODES[i]);
                }

                string[] POS_COMMAND_LATIN2_CODE = PodaciOTvrtci.POS_COMMAND_LATIN2_CODE.Split(',');
                int[] latin2Codes = new int[POS_COMMAND_LATIN2_CODE.Length];
                for (int i = 0; i < POS_COMMAND_LATIN2_CODE.Length; i++)
                {
                    latin2Codes[i] = Convert.ToInt32(POS_COMMAND_LATIN2_CODE[i]);
                }

                string[] POS_COMMAND_INIT_CODE = PodaciOTvrtci.POS_COMMAND_INIT_CODE.Split(',');
                int[] initCodes = new int[POS_COMMAND_INIT_CODE.Length];
                for (int i = 0; i < POS_COMMAND_INIT_CODE.Length; i++)
                {
                    initCodes[i] = Convert.ToInt32(POS_COMMAND_INIT_CODE[i]);
                }

                string[] POS_COMMAND_OPEN_CASH_DRAWERS_CODES1 = PodaciOTvrtci.POS_COMMAND_OPEN_CASH_DRAWERS_CODES.Split(',');
                int[] cashDrawerCodes1 = new int[POS_COMMAND_OPEN_CASH_DRAWERS_CODES1.Length];
                for (int i = 0; i < POS_COMMAND_OPEN_CASH_DRAWERS_CODES1.Length; i++)
                {
                    cashDrawerCodes1[i] = Convert.ToInt32(POS_COMMAND_OPEN_CASH_DRAWERS_CODES1[i]);
                }

                string[] POS_COMMAND_FEED_CODES = PodaciOTvrtci.POS_COMMAND_FEED_CODES.Split(',');
                int[] feedCodes = new int[POS_COMMAND_FEED_CODES.Length];
                for (int i = 0; i < POS_COMMAND_FEED_CODES.Length; i++)
                {
                    feedCodes[i] = Convert.ToInt32(POS_COMMAND_FEED_CODES[i]);
                }

                // Replaces the field instance, so all later PrintText calls go through the custom
                // class.
                w32prn = new Win32PrintClassCustom();
                ((Win32PrintClassCustom)w32prn).SetPrinter(PodaciOTvrtci.IME_POS_PRINTERA, initCodes, latin2Codes, cutCodes, feedCodes, cashDrawerCodes1, PodaciOTvrtci.POS_COMMAND_REMOVE_CAROTS);
            }
            else
            {
                // Without a custom class, the printer name is the only configuration applied.
                this.setirajPrinter();
            }
        }

        /// <summary>
        /// Ukoliko nije specificirano ime printera, ime printera se vadi iz App.Config
        /// Ukoliko je specificirano ime printera, koristi se to ime
        /// </summary>
        /// <param name="imePrintera"></param>
        private void setirajPrinter(string imePrintera = null)
        {
            //ako je poznat naziv posa ide se ispis po nazivu printera, kako je definiran
            if (string.IsNullOrEmpty(imePrintera))
            {
                // A null or empty name falls back to the configured POS printer. Callers that pass
                // no name therefore reset any printer chosen by an earlier call.
                w32prn.SetPrinterName(PodaciOTvrtci.IME_POS_PRINTERA);
            }
            else
            {
                w32prn.SetPrinterName(imePrintera);
            }
        }

        /// <summary>
        /// Ulazni parametar jir generiran u backendu, a broj znakova je prirodno 42 znaka u regularnom font_type=0 ispisu
        /// </summary>
        /// <param name="w32print"></param>
        /// <param name="JIR"></param>
        /// <param name="brojZnakova"></param>
        private void ispisiJIR(Win32Print w32print, string JIR, int brojZnakova = 42)
        {
            // Prints nothing unless the Croatian or Slovenian language flag is set. Croatian takes
            // precedence if both are set, and an empty JIR prints nothing either way.
            if (PodaciOTvrtci.jezikHrvatski)
            {
                if (!string.IsNullOrEmpty(JIR))
                {
                    //42 je defaut broj znakova po retku u normalnom font_tipe=0 ispisu
                    if (brojZnakova < 42)
                    {
                        // Below 42 columns, a space is inserted after character 31 so the wrapper
                        // has a break point inside the code. For example, with 32 columns and a
                        // 36-character code, "JIR:" prints alone, then the first 31 characters,
                        // then the last 5. This branch prints through the w32prn field, not the
                        // w32print argument.
                        ispisRazdvojiTekst_u_vise_redaka_ispisNapomene("JIR: " + JIR.Substring(0, 31) + " " + JIR.Substring(31, JIR.Length - 31), brojZnakova);
                    }
                    else
                    {
                        // At 42 or more columns the whole code fits on one line, so it is sent
                        // straight to the passed printer object.
                        w32print.PrintText("JIR: " + JIR);
                    }
                }
            }
            else if (PodaciOTvrtci.jezikSlovenski)
            {
                if (!string.IsNullOrEmpty(JIR))
                {
                    //42 je defaut broj znakova po retku u normalnom font_tipe=0 ispisu
                    if (brojZnakova < 42)
                    {
                        ispisRazdvojiTekst_u_vise_redaka_ispisNapomene("EOR: " + JIR.Substring(0, 31) + " " + JIR.Substring(31, JIR.Length - 31), brojZnakova);
                    }
                    else
                    {
                        w32print.PrintText("EOR: " + JIR);
                    }
                }
            }

        }

        /// <summary>
        /// Ulazni parametar ZKI izaračnat na backendu, a broj znakova se prirodno 42 znaka u regularnim font_type=0 ispisu
        /// </summary>
        /// <param name="w32print"></param>
        /// <param name="ZKI"></param>
        /// <param name="brojZnakova"></param>
        private void ispisiZKI(Win32Print w32print, string ZKI, int brojZnakova = 42)
        {
            // Follows the same language and width rules as ispisiJIR, with labels ZKI for Croatian
            // and ZOI for Slovenian.
            if (PodaciOTvrtci.jezikHrvatski)
            {
                if (!string.IsNullOrEmpty(ZKI))
                {
                    if (brojZnakova < 42)
                    {
                        ispisRazdvojiTekst_u_vise_redaka_ispisNapomene("ZKI: " + ZKI.Substring(0, 32) + " " + ZKI.Substring(31, ZKI.Length - 32), brojZnakova);
                    }
                    else
                    {
                        w32print.PrintText("ZKI: " + ZKI);
                    }
                }
            }
            else if (PodaciOTvrtci.jezikSlovenski)
            {
                if (!string.IsNullOrEmpty(ZKI))
                {
                    if (brojZnakova < 42)
                    {
                        ispisRazdvojiTekst_u_vise_redaka_ispisNapomene("ZOI: " + ZKI.Substring(0, 32) + " " + ZKI.Substring(31, ZKI.Length - 32), brojZnakova);
                    }
                    else
                    {
                        w32print.PrintText("ZOI: " + ZKI);
                    }
                }
            }
        }

        /// <summary>
        /// Prints the translated paragon-block label followed by the mark, wrapped to the given
        /// width. Nothing is printed when the mark is null or empty.
        /// </summary>
        private void ispisiOznakuParagonRacuna(Win32Print w32print, string opr, int brojZnakova = 42)
        {
            if (!string.IsNullOrEmpty(opr))
            {
                ispisRazdvojiTekst_u_vise_redaka_ispisNapomene(Konstante.GetTranslation("ParagonBlockLabel") + opr, brojZnakova);
            }
        }

        /// <summary>
        /// Builds a four-line block for the Slovenian bound-book case, with the date formatted as
        /// dd.MM.yyyy, and sends it through the wrapper. The wrapper splits only on spaces, so the
        /// embedded newlines stay inside words and count toward line length.
        /// </summary>
        private void ispisiOznakuParagonRacunaSLO(Win32Print w32print, string opr, string setNumber, string serialNumber, DateTime datumIspisaNaParagonu, int brojZnakova = 42)
        {
            if (!string.IsNullOrEmpty(opr))
            {
                string text = "Št. računa iz VK: " + opr + Environment.NewLine;
                text += "Št.seta računa izvezane knjige " + setNumber + Environment.NewLine;
                text += "Serijska št. vezane knj.: " + serialNumber + Environment.NewLine;
                text += "Datum ispisa iz vezane knj.: " + datumIspisaNaParagonu.ToString("dd.MM.yyyy") + Environment.NewLine;

                ispisRazdvojiTekst_u_vise_redaka_ispisNapomene(text, brojZnakova);
            }
        }

        /// <summary>
        /// Croatian fiscal footer, in this order: separator line, paragon mark, JIR, ZKI, then an
        /// optional QR code.
        /// </summary>
        private void ispisiJIRiIZKI_HR(Win32Print w32print, string JIR, string ZKI, string oznakaParagonRacuna, bool ispisiQRCode, string qrCode, int brojZnakova = 42, string PDF417Path = "")
        {
            PDF417Path = PDF417Path.Replace("file:\\\\\\", "");

            // When JIR, ZKI and the paragon mark are all empty, the separator is skipped too, so
            // no empty section appears.
            if (string.IsNullOrEmpty(JIR) && string.IsNullOrEmpty(ZKI) && string.IsNullOrEmpty(oznakaParagonRacuna))
            {
                //ne printati crte ukoliko nema ništa za ispis
            }
            else
            {
                ispisCrte(brojZnakova);
                this.ispisiOznakuParagonRacuna(w32print, oznakaParagonRacuna, brojZnakova);
                if (JIR != null)
                {
                    // The marker text is removed before printing. If the JIR consisted only of
                    // that marker, it becomes empty and ispisiJIR prints nothing.
                    this.ispisiJIR(w32print, JIR.Replace("NIJE-DOBIVEN", ""), brojZnakova);
                }
                if (ZKI != null)
                {
                    this.ispisiZKI(w32print, ZKI, brojZnakova);
                }

                // The QR code needs both a non-empty value and the ispisiQRCode flag. It is
                // printed at 100 by 100 with error correction level L.
                if (!string.IsNullOrEmpty(qrCode) && ispisiQRCode)
                {
                    this.ispisiQR(qrCode, ErrorCorrectionLevel.L, 100, 100);
                }
            }
        }

     

        /// <summary>
        /// Slovenian fiscal footer. It prints the bound-book block first, then EOR, then ZOI only
        /// when there is no paragon mark, and finally a QR code at level M.
        /// </summary>
        private void ispisiJIRiIZKI_SLO(Win32Print w32print, string JIR, string ZKI, string qrCode, string oznakaParagonRacuna, string setNumber, string serialNumber, DateTime datumIspisaNaParagonu, int brojZnakova = 42)
        {
            if (string.IsNullOrEmpty(JIR) && string.IsNullOrEmpty(ZKI) && string.IsNullOrEmpty(oznakaParagonRacuna))
            {
                //ne printati crte ukoliko nema ništa za ispis
            }
            else
            {
                ispisCrte(brojZnakova);

                // Iz vezane knjige ispis
                this.ispisiOznakuParagonRacunaSLO(w32print, oznakaParagonRacuna, setNumber, serialNumber, datumIspisaNaParagonu, brojZnakova);

                // Normalan ispis.
                this.ispisiJIR(w32print, JIR, brojZnakova);

                // A receipt copied from the bound book carries no ZOI line.
                if (string.IsNullOrEmpty(oznakaParagonRacuna))
                {
                    this.ispisiZKI(w32print, ZKI, brojZnakova);
                }

                // Unlike the Croatian footer, this call depends neither on a flag nor on an empty
                // check of qrCode.
                this.ispisiQR(qrCode, ErrorCorrectionLevel.M, 100, 100);
            }
        }

        /// <summary>
        /// Ispis nacina placanja -- dodatak za fiskalizaciju
        /// </summary>
        /// <param name="nacin"></param>
        /// <param name="listaNacinaPlacanja"></param>
        /// <param name="brojZnakova"></param>
        public void ispisNacinaPlacanjaFiskalizacija(string nacin, List<AlmeNix.ODS.NacinPlacanjaRacuna> listaNacinaPlacanja, int brojZnakova = 42)
        {
            // With fiscalization on, known methods are mapped to fixed labels. With it off, the
            // raw method text is printed after the label.
            if (PodaciOTvrtci.FISKALIZACIJA)
            {
                // Under Bixolon emulation, each line is passed through Utils.zamijeniSumnike
                // before printing; otherwise the same text is printed unchanged.
                if (PodaciOTvrtci.bixolonEmulacija)
                {
                    if (nacin == Konstante.nacinaPlacanjaGotovina)
                    {
                        w32prn.PrintText(Utils.zamijeniSumnike(nacinPlacanjaLabel + Konstante.nacinaPlacanjaGotovina));
                    }
                    else if (Konstante.naciniPlacanjaKartice.Contains(nacin))
                    {
                        w32prn.PrintText(Utils.zamijeniSumnike(nacinPlacanjaLabel + Konstante.GetTranslation("PaymentMethodCreditCard")));

                        if (!PodaciOTvrtci.NACIN_PLACANJA_KARTICE_SAMO_1_KARTICA)
                        {
                            w32prn.PrintText(Konstante.GetTranslation("CreditCardType") + " " + nacin);
                        }
                    }
                    else if (nacin == Konstante.nacinaPlacanjaCEKOVI)
                    {
                        w32prn.PrintText(Utils.zamijeniSumnike(nacinPlacanjaLabel + Konstante.nacinaPlacanjaCEKOVI));
                    }
                    else if (nacin == Konstante.nacinaPlacanjaVIRMAN)
                    {
                        w32prn.PrintText(Utils.zamijeniSumnike(nacinPlacanjaLabel + Konstante.nacinaPlacanjaVIRMAN));
                    }
                    else if (nacin == Konstante.nacinaPlacanjaGLOVO)
                    {
                        // Delivery platforms print as the "other" method followed by the platform
                        // name, e.g. the OSTALO label, " - ", then the GLOVO label.
                        w32prn.PrintText(Utils.zamijeniSumnike(nacinPlacanjaLabel + Konstante.nacinaPlacanjaOSTALO + " - " + Konstante.nacinaPlacanjaGLOVO));
                    }
                    else if (nacin == Konstante.nacinaPlacanjaBoltFood)
                    {
                        w32prn.PrintText(Utils.zamijeniSumnike(nacinPlacanjaLabel + Konstante.nacinaPlacanjaOSTALO + " - " + Konstante.nacinaPlacanjaBoltFood));
                    }
                    else
                    {
                        w32prn.PrintText(Utils.zamijeniSumnike(nacinPlacanjaLabel + Konstante.nacinaPlacanjaOSTALO));
                        if (nacin != Konstante.nacinaPlacanjaOSTALO)
                        {
                            w32prn.PrintText("[" + nacin + "]");
                        }
                    }
                }
                else
                {
                    if (nacin == Konstante.nacinaPlacanjaGotovina)
                    {
                        w32prn.PrintText(nacinPlacanjaLabel + Konstante.nacinaPlacanjaGotovina);
                    }
                    else if (Konstante.naciniPlacanjaKartice.Contains(nacin))
                    {
                        w32prn.PrintText(nacinPlacanjaLabel + Konstante.GetTranslation("PaymentMethodCreditCard"));

                        if (!PodaciOTvrtci.NACIN_PLACANJA_KARTICE_SAMO_1_KARTICA)
                        {
                            w32prn.PrintText(Konstante.GetTranslation("CreditCardType") + " " + nacin);
                        }
                    }
                    else if (nacin == Konstante.nacinaPlacanjaCEKOVI)
                    {
                        w32prn.PrintText(nacinPlacanjaLabel + Konstante.nacinaPlacanjaCEKOVI);
                    }
                    else if (nacin == Konstante.nacinaPlacanjaVIRMAN)
                    {
                        w32prn.PrintText(nacinPlacanjaLabel + Konstante.nacinaPlacanjaVIRMAN);
                    }
                    else if (nacin == Konstante.nacinaPlacanjaGLOVO)
                    {
                        w32prn.PrintText(nacinPlacanjaLabel + Konstante.nacinaPlacanjaOSTALO + " - " + Konstante.nacinaPlacanjaGLOVO);
                    }
                    else if (nacin == Konstante.nacinaPlacanjaBoltFood)
                    {
                        w32prn.PrintText(nacinPlacanjaLabel + Konstante.nacinaPlacanjaOSTALO + " - " + Konstante.nacinaPlacanjaBoltFood);
                    }
                    else
                    {
                        w32prn.PrintText(nacinPlacanjaLabel + Konstante.nacinaPlacanjaOSTALO);
                        if (nacin != Konstante.nacinaPlacanjaOSTALO)
                        {
                            w32prn.PrintText("[" + nacin + "]");
                        }
                    }
                }
            }
            else
            {
                if (PodaciOTvrtci.bixolonEmulacija)
                {
                    w32prn.PrintText(Utils.zamijeniSumnike(nacinPlacanjaLabel + nacin));
                }
                else
                {
                    w32prn.PrintText(nacinPlacanjaLabel + nacin);
                }
            }

            // For a split payment, each part prints as a row with its name on the left and its
            // amount with two decimals on the right, aligned to brojZnakova. A dashed rule closes
            // the list. A null or empty list prints nothing here.
            if (listaNacinaPlacanja != null && listaNacinaPlacanja.Count > 0)
            {
                foreach (var item in listaNacinaPlacanja)
                    w32prn.PrintText(this.vratiStringOdNznakova(item.nacin + ": ", Konstante.vratiStringSDvijeDecimale(item.iznos), brojZnakova));

                ispisCrteCrtkane(brojZnakova);
            }
        }

        /// <summary>
        /// Ispis napomene u više redaka kako bi se prilagodila veličini fonta koji se koristi
        /// </summary>
        /// <param name="napomena"></param>
        /// <param name="brojStupaca"></param>
        private void ispisRazdvojiTekst_u_vise_redaka_ispisNapomene(string napomena, int brojStupaca = 42)
        {
            // Greedy word wrap. Words are added until the next one would exceed brojStupaca, then
            // the line is printed. For example, "aa bb cc" with 5 columns prints "aa bb" (exactly
            // 5) and then "cc".
            string[] splitanaNapomena = napomena.Split(' ');
            int poSKojiToSplitad = 0;

            bool petlja = true;

            int i = 0;

            while (petlja)
            {
                // Caps the number of printed lines at 200, which bounds the loop even for very
                // long input.
                if (++i > 200) break;

                string ispisuj = "";

                int j = poSKojiToSplitad;
                for (; j < splitanaNapomena.Length; j++)
                {
                    // The first word of a line is always accepted, so a single word longer than
                    // brojStupaca is printed whole on its own line.
                    if (ispisuj.Length > 0 && ((ispisuj + " " + splitanaNapomena[j]).TrimStart()).Length > brojStupaca)
                    {
                        // Stores the rejected word's index so the next line starts with it.
                        poSKojiToSplitad = j;
                        break;
                    }
                    else
                    {
                        ispisuj += " " + splitanaNapomena[j];
                        // Trimming removes the leading space added before the first word. It also
                        // drops the empty tokens that Split produces from repeated spaces.
                        ispisuj = ispisuj.Trim();
                        poSKojiToSplitad = j; //svaki put kada prodje privjeru onda se pomakni za jedan!!!!!
                    }
                }

                // The loop ends only after the inner loop has consumed the last word. An empty
                // note therefore prints one empty line.
                if (!(j < splitanaNapomena.Length))
                {
                    petlja = false;
                }

                w32prn.PrintText(ispisuj);
            }
        }

        /// <summary>
        /// Prints a standalone message: optional centred title, dashed rule, the text wrapped to
        /// the printer width, another dashed rule, then zavrsiIspis.
        /// </summary>
        public void ispisPoruke(string tekst, string naslov = "", string printer = null, bool ispisiPorukuVelikimSlovima = false)
        {
            // The printer name is set on every call, so a printer chosen for one message does not
            // carry over to the next call without a name.
            if (!string.IsNullOrEmpty(printer))
            {
                setirajPrinter(printer);
            }
            else
            {
                setirajPrinter();
            }

            //ispis naslova
            if (!string.IsNullOrEmpty(naslov))
            {
                // The large-text option switches the title to full-width centring. The normal case
                // centres it within 21 characters.
                if (ispisiPorukuVelikimSlovima)
                {
                    setirajFont(false, true);
                    w32prn.PrintText(vratiStringOdNznakovaCentriraj(naslov, (int)PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu));
                }
                else
                {
                    setirajFont(true, false);
                    w32prn.PrintText(vratiStringVelikiNznakovaCentriraj(naslov, 21));
                }
            }

            setirajFont(false, false);

            ispisCrteCrtkane(42);

            List<string> poruka = new List<string>();

            if (ispisiPorukuVelikimSlovima)
            {
                setirajFont(true, false);
                // Large text is wrapped to half the row width, e.g. 42 characters per row gives
                // 21-character lines.
                poruka = Konstante.RastaviStringUTabeluSaNajvecomDuzinomStringaN(tekst, Convert.ToInt32((PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu / 2)));
            }
            else
            {
                setirajFont(false, false);
                poruka = Konstante.RastaviStringUTabeluSaNajvecomDuzinomStringaN(tekst, PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu);
            }

            foreach (string item in poruka)
            {
                w32prn.PrintText(item);
            }

            // The font is reset before the closing rule, so the rule and later output use the
            // normal font even after large text.
            setirajFont(false, false);

            ispisCrteCrtkane(42);

            zavrsiIspis(true, 42);
        }
    }
}
