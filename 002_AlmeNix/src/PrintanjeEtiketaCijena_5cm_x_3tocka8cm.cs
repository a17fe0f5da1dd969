/*
 * Prints price labels onto a sheet laid out as a grid of 4 columns by 7 rows, with each cell 5 by
 * 3.8 units in size. The caller calls print once per page with the same instance. The instance
 * keeps the index of the next material between calls, so each page continues where the previous
 * one stopped. Each material gets one cell. A cell is drawn either as a small label with code,
 * description and price, or, in shelf mode, as a label with a large price and the receipt number.
 * The price part of a cell picks one of three layouts: dual currency, anchor price, or a single
 * price. Every measurement passes through normiraj before it reaches the Graphics calls.
 */
using System;
using System.Linq;
using System.Collections;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms;
using ZXing;

namespace AlmeNix
{
    class PrintanjeEtiketaCijena_5cm_x_3tocka8cm
    {
        /// <summary>
        /// Items to print, in order. Each element is cast to Materijal when it is printed.
        /// </summary>
        private ArrayList materijali;
        /// <summary>
        /// 1-based slot on the sheet where the next label goes. Slot 1 is row 1, column 1, and slot
        /// 28 is row 7, column 4.
        /// </summary>
        private int odBroja;
        /// <summary>
        /// Receipt number printed on shelf labels. When it is null or empty, each label looks up
        /// its own number.
        /// </summary>
        private string brojPrimke;

        private Font font = new Font("Arial", 9, FontStyle.Regular);
        private Font fontMali = new Font("Arial", 8, FontStyle.Regular);
        private Font fontOpis = new Font("Arial", 12, FontStyle.Regular);
        private Font fontOpisDvojneCijene = new Font("Arial", 6, FontStyle.Regular);

        /// <summary>
        /// Count of pages printed so far. The starting slot given to the constructor applies only
        /// while this is 1.
        /// </summary>
        int stranica = 0;
        double inch = Konstante.INCH;
        double stotinka = Konstante.STOTINKA;

        private Font redFont = new Font("Arial", 23, FontStyle.Bold);
        private Font redFontDvojneCijene = new Font("Arial", 12, FontStyle.Bold);
        private Font redFontVeliki55 = new Font("Arial Narrow", 55, FontStyle.Regular);
        private Font redFontVeliki40 = new Font("Arial Narrow", 40, FontStyle.Regular);
        private Font redFontVeliki30 = new Font("Arial Narrow", 30, FontStyle.Regular);

        private Font redFontVeliki55DvojneCijene = new Font("Arial Narrow", 27, FontStyle.Regular);
        private Font redFontVeliki40DvojneCijene = new Font("Arial Narrow", 20, FontStyle.Regular);
        private Font redFontVeliki30DvojneCijene = new Font("Arial Narrow", 15, FontStyle.Regular);

        /// <summary>
        /// Margins from the page edge to the top-left corner of the grid, in the same units as the
        /// cell size.
        /// </summary>
        private double xOffset = 0.53;
        private double yOffset = 0.90;

        private PrimkaManager pm = new PrimkaManager();

        private Bitmap logo = null;

        /// <summary>
        /// Cell width and height. Cell positions, the drawn grid lines and the wrap width on shelf
        /// labels are all derived from these.
        /// </summary>
        double xVelicina = 5;
        double yVelicina = 3.8;

        /// <summary>
        /// Index into materijali of the next item to print. It persists across print calls and is
        /// never reset, so each instance prints its list once.
        /// </summary>
        int trenutniIndexMaterijala = 0;
        /// <summary>
        /// Selects shelf mode: drawn grid lines and the large-price layout instead of the small
        /// label.
        /// </summary>
        bool samoJednaEtiketaZaPolice = false;
        bool ispisBarcoda = false;

        /// <summary>
        /// Date passed to the currency helpers. It decides whether dual prices are shown and which
        /// currency comes first.
        /// </summary>
        DateTime datumZaValutu = DateTime.Now;

        /// <summary>
        /// Starts filling at slot odBrojaN on the first page, so a partly used sheet can be reused.
        /// Slots outside 1 to 28 make vratiRedakIStupac return null.
        /// </summary>
        public PrintanjeEtiketaCijena_5cm_x_3tocka8cm(int odBrojaN, ArrayList materijalii, bool ispisBarcoda, DateTime datumValute)
        {
            datumZaValutu = datumValute;

            // The logo is loaded only when a path is set. Otherwise logo stays null and
            // ispisiUPolje skips it.
            if (PodaciOTvrtci.putDoLogoCijene != null && PodaciOTvrtci.putDoLogoCijene != string.Empty)
            {
                logo = new Bitmap(PodaciOTvrtci.putDoLogoCijene);
            }
            this.ispisBarcoda = ispisBarcoda;
            odBroja = odBrojaN;
            materijali = materijalii;
        }

        /// <summary>
        /// Shelf-mode constructor. Filling always starts at slot 1, and the receipt number is
        /// stored for every label.
        /// </summary>
        public PrintanjeEtiketaCijena_5cm_x_3tocka8cm(ArrayList materijalii, bool samoJednaEtiketaZaPolice1, string brojPrimke, bool ispisBarcoda, DateTime datumValute)
        {
            datumZaValutu = datumValute;

            this.brojPrimke = brojPrimke;

            if (PodaciOTvrtci.putDoLogoCijene != null && PodaciOTvrtci.putDoLogoCijene != string.Empty)
            {
                logo = new Bitmap(PodaciOTvrtci.putDoLogoCijene);
            }
            odBroja = 1;
            materijali = materijalii;
            samoJednaEtiketaZaPolice = samoJednaEtiketaZaPolice1;
            this.ispisBarcoda = ispisBarcoda;
        }

        /// <summary>
        /// Fills slots from odBroja through 28 with consecutive materials. It returns true while
        /// materials remain, so the caller knows another page is needed.
        /// </summary>
        public bool print(PrintPageEventArgs e)
        {
            stranica++;
            // On every page after the first, filling restarts at slot 1, because only the first
            // sheet can be partly used.
            if (stranica != 1)
            {
                odBroja = 1;
            }
            if (samoJednaEtiketaZaPolice)
            {
                // Draws the cell borders. Five vertical lines at x = offset + 5 * i cover 4
                // columns, and eight horizontal lines at y = offset + 3.8 * j cover 7 rows.
                Pen pen = new Pen(Brushes.Black, 2);
                for (int i = 0; i <= 4; i++)
                {
                    Point p1 = new Point((int)normiraj(xVelicina * i + xOffset), (int)normiraj(yOffset));
                    Point p2 = new Point((int)normiraj(xVelicina * i + xOffset), (int)normiraj(yVelicina * 7 + yOffset));
                    e.Graphics.DrawLine(pen, p1, p2);
                }

                for (int j = 0; j <= 7; j++)
                {
                    Point p1 = new Point((int)normiraj(xOffset), (int)normiraj(yOffset + yVelicina * j));
                    Point p2 = new Point((int)normiraj(xVelicina * 4 + xOffset), (int)normiraj(yOffset + yVelicina * j));
                    e.Graphics.DrawLine(pen, p1, p2);
                }
            }

            // The loop stops either at the end of the sheet (slot 28) or when the list runs out.
            // When the list runs out first, the remaining cells stay empty.
            while (odBroja <= 7 * 4 && trenutniIndexMaterijala < materijali.Count)
            {
                int[] redak = vratiRedakIStupac(odBroja);
                if (samoJednaEtiketaZaPolice)
                {
                    ispisiUPoljeSamoZaJednuEtiketuSVelikomCijenom((Materijal)materijali[trenutniIndexMaterijala], redak[0], redak[1], e.Graphics, brojPrimke);
                }
                else
                {
                    ispisiUPolje((Materijal)materijali[trenutniIndexMaterijala], redak[0], redak[1], e.Graphics);
                }
                // Both counters advance together, so the slot and the material stay in step across
                // pages.
                odBroja++;
                trenutniIndexMaterijala++;
            }
            
            if (trenutniIndexMaterijala < materijali.Count)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Draws one small label in the cell at the given 1-based row and column. Text is placed at
        /// fixed offsets from the cell's top-left corner.
        /// </summary>
        private void ispisiUPolje(Materijal m, int redak, int stupac, Graphics g)
        {
            // A position outside the 7 by 4 grid is ignored and nothing is drawn.
            if (redak > 7 || stupac > 4)
            { return; }

            // Converts row and column to a corner position. For example, column 3 and row 2 give x
            // = 0.53 + 5 * 2 = 10.53 and y = 0.90 + 3.8 * 1 = 4.70.
            double x = xOffset + xVelicina * (stupac - 1);
            double y = yOffset + yVelicina * (redak - 1);

            g.DrawString(Konstante.GetTranslation("CodeItem"), font, Brushes.Black, normiraj(x + 0.1), normiraj(y + 0.1)); //šifra
            g.DrawString(m.MaterijalID.ToString(), font, Brushes.Black, normiraj(x + 0.1), normiraj(y + 0.7));

            int brZnakovaOpisa = 20;
            // Line breaks become spaces so the description prints on one line. Then it is cut to
            // 20 characters, so a 25-character description keeps its first 20.
            string opis = m.MaterijalOpis.Replace(Environment.NewLine, " ");
            if (opis.Length >= brZnakovaOpisa)
            {
                opis = opis.Substring(0, brZnakovaOpisa);
            }
            g.DrawString(opis, fontOpis, Brushes.Blue, normiraj(x + 0.1), normiraj(y + 1.1));

            if (logo != null)
            {
                // The logo is scaled into a 2 by 0.7 box near the top right of the cell, beside
                // the code.
                g.DrawImage(logo, normiraj(x + 2.3), normiraj(y + 0.1), Konstante.normiraj(2f), Konstante.normiraj(0.7));
            }

            if (ispisBarcoda)
            {
                Image myBitmap = Konstante.BarCodeWriterHeight20.Write(m.MaterijalID);
                g.DrawImage(myBitmap, normiraj(x + 0.1), normiraj(y + 1.6));
            }

            //cijena za jedinicu mjere
            string naziv = ((PodaciOTvrtci.objektUSustavuPDVa) ? Konstante.GetTranslation("PriceWithVAT") : Konstante.GetTranslation("Price")) + " / " + m.JedinicaMjere;
            g.DrawString(naziv, fontMali, Brushes.Black, normiraj(x + 0.1), normiraj(y + 2.1));

            // Three price layouts are possible. Dual currency wins when it applies for the date.
            // Next comes the anchor price, but only if it is enabled and the material requires
            // one. Otherwise a single large price is drawn.
            if (Common.Constants.prikazujDvojneCijene(datumZaValutu))
            {
                string prvaCijena;
                string drugaCijena = "";

                // The first line is always the stored price in the date's currency. The second
                // line converts that price with the fixed-rate helper that goes in the opposite
                // direction, chosen by which currency is the main one.
                if (Common.Constants.glavnaValutaEuro(datumZaValutu))
                {
                    prvaCijena = Konstante.vratiStringSDvijeDecimale(m.CijenaSPDV, false) + " " + (Common.Constants.vratiValutuPoDatumu(datumZaValutu, false));
                    drugaCijena = Konstante.vratiStringSDvijeDecimale(Common.Constants.vratiIznosUknPoFiksnomTecaju(m.CijenaSPDV), false) + " " + (Common.Constants.vratiKontraValutuPoDatumu(datumZaValutu, false));
                }
                else
                {
                    prvaCijena = Konstante.vratiStringSDvijeDecimale(m.CijenaSPDV, false) + " " + (Common.Constants.vratiValutuPoDatumu(datumZaValutu, false));
                    drugaCijena = Konstante.vratiStringSDvijeDecimale(Common.Constants.vratiIznosUeurPoFiksnomTecaju(m.CijenaSPDV), false) + " " + (Common.Constants.vratiKontraValutuPoDatumu(datumZaValutu, false));
                }

                g.DrawString(prvaCijena, redFontDvojneCijene, Brushes.Red, normiraj(x + 0.1), normiraj(y + 2.5));
                g.DrawString(drugaCijena, redFontDvojneCijene, Brushes.Red, normiraj(x + 0.1), normiraj(y + 3.0));
            }
            else if (Common.Constants.prikazSidrenihCijena() && (m.SidrenaCijenaObavezna || m.SidrenaCijenaObavezna_10_09_2026))
            {
                string cijenaUEurima = Konstante.vratiStringSDvijeDecimale(m.CijenaSPDV, false) + " " + Common.Constants.vratiValutuPoDatumu(datumZaValutu, false);
                g.DrawString(cijenaUEurima, redFontDvojneCijene, Brushes.Red, normiraj(x + 0.1), normiraj(y + 2.5));
                // Builds the anchor line by joining the anchoring date text, the anchor price, the
                // currency and a closing parenthesis. It is drawn below the current price.
                string sidrenaCijena = m.ZadnjiDatumSidrenja + vratiStringSDvijeDecimale(m.CijenaNaSidreniDatum.ToString()) + Common.Constants.vratiValutuPoDatumu(DateTime.Now, false) + ")";
                g.DrawString(sidrenaCijena, font, Brushes.Black, normiraj(x + 0.1), normiraj(y + 3.0));
            }
            else
            {
                g.DrawString(vratiStringSDvijeDecimale(m.CijenaSPDV.ToString()) + " " + Common.Constants.vratiValutuPoDatumu(DateTime.Now, false), redFont, Brushes.Red, normiraj(x + 0.1), normiraj(y + 2.5));
            }
        }

        /// <summary>
        /// Draws a shelf label in the given cell. It holds the description wrapped to two lines,
        /// the receipt number, an optional barcode and a large price whose font shrinks for higher
        /// amounts.
        /// </summary>
        private void ispisiUPoljeSamoZaJednuEtiketuSVelikomCijenom(Materijal m, int redak, int stupac, Graphics g, string brojPrimke)
        {
            if (redak > 7 || stupac > 4)
            { return; }

            double x = xOffset + xVelicina * (stupac - 1);
            double y = yOffset + yVelicina * (redak - 1);

            int brZnakovaOpisa = 17;
            string opis = m.MaterijalOpis.Replace(Environment.NewLine, " ");

            string[] rijeciOpisa = opis.Split(' ');
            string opis1 = "";
            string opis2 = "";
            foreach (string s in rijeciOpisa)
            {
                if (g.MeasureString(opis1 + " " + s, fontOpis).Width < normiraj(xVelicina - 0.2))
                {
                    opis1 = opis1 + " " + s;
                }
                else
                {
                    if (g.MeasureString(opis2 + " " + s, fontOpis).Width < normiraj(xVelicina - 0.2))
                    {
                        opis2 = opis2 + " " + s;
                    }
                }
            }


            bool zadnjaPrimka = false;
            // With no receipt number given, the label looks up the last receipt containing this
            // material. zadnjaPrimka records that the number came from this lookup.
            if (string.IsNullOrEmpty(brojPrimke))
            {
                brojPrimke = pm.vratiBrojIGodinuZadnjePrimkeNaKojojJeArtikal(m.MaterijalID);
                zadnjaPrimka = true;
            }

            g.DrawString(opis1, fontOpis, Brushes.Blue, normiraj(x), normiraj(y + 0.2));
            g.DrawString(opis2, fontOpis, Brushes.Blue, normiraj(x), normiraj(y + 0.5));
            g.DrawString(Konstante.GetTranslation("Receipt") + " " + brojPrimke, fontOpis, Brushes.Blue, normiraj(x + 0.1), normiraj(y + 0.85));
            if (ispisBarcoda)
            {
                Image myBitmap = Konstante.BarCodeWriterHeight7.Write(m.MaterijalID);
                g.DrawImage(myBitmap, normiraj(x + 0.1), normiraj(y + 0.1));
            }
            if (zadnjaPrimka)
                brojPrimke = string.Empty;

            // In every branch, the price font depends on the amount. Below 1000 uses the largest
            // font, above 1000 a smaller one, and exactly 1000 falls to the last branch. For
            // example, 999.99 uses the 27-point font, 1500 the 20-point font, and 1000 the
            // 15-point font.
            if (Common.Constants.prikazujDvojneCijene(datumZaValutu))
            {
                string prvaCijena;
                string drugaCijena;

                string prviRacunica;
                string drugiRacunica = "";

                if (Common.Constants.glavnaValutaEuro(datumZaValutu))
                {
                    prvaCijena = Konstante.vratiStringSDvijeDecimale(m.CijenaSPDV, false) + " " + (Common.Constants.vratiValutuPoDatumu(datumZaValutu, false));
                    drugaCijena = Konstante.vratiStringSDvijeDecimale(Common.Constants.vratiIznosUknPoFiksnomTecaju(m.CijenaSPDV), false) + " " + (Common.Constants.vratiKontraValutuPoDatumu(datumZaValutu, false));

                    // Unit-price lines divide the price by the original quantity in its unit. For
                    // example, 4.00 over 0.5 gives 8.00 per that unit. They are drawn only when
                    // that quantity is positive.
                    prviRacunica = Konstante.vratiStringSDvijeDecimale(m.CijenaSPDV / m.OriginalnaKolicinaUjediniciMjere, false) + " " + (Common.Constants.vratiValutuPoDatumu(datumZaValutu, false)) + "/" + m.OriginalnaKolicinaJedinicaMjere;
                    drugiRacunica = Konstante.vratiStringSDvijeDecimale(Common.Constants.vratiIznosUknPoFiksnomTecaju(m.CijenaSPDV / m.OriginalnaKolicinaUjediniciMjere), false) + " " + (Common.Constants.vratiKontraValutuPoDatumu(datumZaValutu, false)) + "/" + m.OriginalnaKolicinaJedinicaMjere;
                }
                else
                {
                    prvaCijena = Konstante.vratiStringSDvijeDecimale(m.CijenaSPDV, false) + " " + (Common.Constants.vratiValutuPoDatumu(datumZaValutu, false));
                    drugaCijena = Konstante.vratiStringSDvijeDecimale(Common.Constants.vratiIznosUeurPoFiksnomTecaju(m.CijenaSPDV), false) + " " + (Common.Constants.vratiKontraValutuPoDatumu(datumZaValutu, false));

                    prviRacunica = Konstante.vratiStringSDvijeDecimale(m.CijenaSPDV / m.OriginalnaKolicinaUjediniciMjere, false) + " " + (Common.Constants.vratiValutuPoDatumu(datumZaValutu, false)) + "/" + m.OriginalnaKolicinaJedinicaMjere;
                    drugiRacunica = Konstante.vratiStringSDvijeDecimale(Common.Constants.vratiIznosUeurPoFiksnomTecaju(m.CijenaSPDV / m.OriginalnaKolicinaUjediniciMjere), false) + " " + (Common.Constants.vratiKontraValutuPoDatumu(datumZaValutu, false)) + "/" + m.OriginalnaKolicinaJedinicaMjere;
                }

                // The second price moves up as the font gets smaller, to 2.2, 2.0 or 1.8 below the
                // cell top, so it sits under the first line.
                if (m.CijenaSPDV < 1000)
                {
                    g.DrawString(prvaCijena, redFontVeliki55DvojneCijene, Brushes.Red, normiraj(x - 0.2), normiraj(y + 1.2));
                    g.DrawString(drugaCijena, redFontVeliki55DvojneCijene, Brushes.Red, normiraj(x - 0.2), normiraj(y + 2.2));
                }
                else if (m.CijenaSPDV > 1000)
                {
                    g.DrawString(prvaCijena, redFontVeliki40DvojneCijene, Brushes.Red, normiraj(x - 0.2), normiraj(y + 1.2));
                    g.DrawString(drugaCijena, redFontVeliki40DvojneCijene, Brushes.Red, normiraj(x - 0.2), normiraj(y + 2.0));

                }
                else
                {
                    g.DrawString(prvaCijena, redFontVeliki30DvojneCijene, Brushes.Red, normiraj(x - 0.2), normiraj(y + 1.2));
                    g.DrawString(drugaCijena, redFontVeliki30DvojneCijene, Brushes.Red, normiraj(x - 0.2), normiraj(y + 1.8));
                }

                if (m.OriginalnaKolicinaUjediniciMjere > 0)
                {
                    g.DrawString(prviRacunica, fontOpisDvojneCijene, Brushes.Black, normiraj(x), normiraj(y + 3.1));
                    g.DrawString(drugiRacunica, fontOpisDvojneCijene, Brushes.Black, normiraj(x), normiraj(y + 3.5));
                }
            }
            else if (Common.Constants.prikazSidrenihCijena() && (m.SidrenaCijenaObavezna || m.SidrenaCijenaObavezna_10_09_2026))
            {
                string prvaCijenaUEuri = "";
                string drugaCijenaSidrenaCijena = "";

                string prviRacunica = "";
                string drugiRacunica = "";


                // The current price is shown large and in red. The anchor price and the per-unit
                // anchor value are shown small and in black, each followed by the currency and a
                // closing parenthesis.
                prvaCijenaUEuri = Konstante.vratiStringSDvijeDecimale(m.CijenaSPDV, false) + " " + (Common.Constants.vratiValutuPoDatumu(datumZaValutu, false));
                drugaCijenaSidrenaCijena = m.ZadnjiDatumSidrenja + vratiStringSDvijeDecimale(m.CijenaNaSidreniDatum.ToString()) + Common.Constants.vratiValutuPoDatumu(datumZaValutu, false) + ")";

                prviRacunica = Konstante.vratiStringSDvijeDecimale(m.CijenaSPDV / m.OriginalnaKolicinaUjediniciMjere, false) + " " + (Common.Constants.vratiValutuPoDatumu(datumZaValutu, false)) + "/" + m.OriginalnaKolicinaJedinicaMjere;
                drugiRacunica = Konstante.vratiStringSDvijeDecimale(m.CijenaNaSidreniDatum / m.OriginalnaKolicinaUjediniciMjere, false) + (Common.Constants.vratiValutuPoDatumu(datumZaValutu, false)) + ")/" + m.OriginalnaKolicinaJedinicaMjere;

                if (m.CijenaSPDV < 1000)
                {
                    g.DrawString(prvaCijenaUEuri, redFontVeliki55DvojneCijene, Brushes.Red, normiraj(x), normiraj(y + 1.2));
                    g.DrawString(drugaCijenaSidrenaCijena, fontOpisDvojneCijene, Brushes.Black, normiraj(x + 0.2), normiraj(y + 2.2));
                }
                else if (m.CijenaSPDV > 1000)
                {
                    g.DrawString(prvaCijenaUEuri, redFontVeliki40DvojneCijene, Brushes.Red, normiraj(x), normiraj(y + 1.2));
                    g.DrawString(drugaCijenaSidrenaCijena, fontOpisDvojneCijene, Brushes.Black, normiraj(x + 0.2), normiraj(y + 2.0));

                }
                else
                {
                    g.DrawString(prvaCijenaUEuri, redFontVeliki30DvojneCijene, Brushes.Red, normiraj(x), normiraj(y + 1.2));
                    g.DrawString(drugaCijenaSidrenaCijena, fontOpisDvojneCijene, Brushes.Black, normiraj(x + 0.2), normiraj(y + 1.8));
                }

                if (m.OriginalnaKolicinaUjediniciMjere > 0)
                {
                    g.DrawString(prviRacunica, fontOpisDvojneCijene, Brushes.Black, normiraj(x), normiraj(y + 3.1));
                    g.DrawString(drugiRacunica, fontOpisDvojneCijene, Brushes.Black, normiraj(x + 0.2), normiraj(y + 3.5));
                }
            }
            else
            {
                // Without dual or anchor prices, the amount is drawn with no currency. Currency
                // and unit go in a separate string near the bottom right, and the per-unit price
                // goes at the bottom left.
                if (m.CijenaSPDV < 1000)
                {
                    g.DrawString(vratiStringSDvijeDecimale(m.CijenaSPDV.ToString()), redFontVeliki55, Brushes.Red, normiraj(x - 0.2), normiraj(y + 1.2));
                }
                else if (m.CijenaSPDV > 1000)
                {
                    g.DrawString(vratiStringSDvijeDecimale(m.CijenaSPDV.ToString()), redFontVeliki40, Brushes.Red, normiraj(x - 0.2), normiraj(y + 1.2));
                }
                else
                {
                    g.DrawString(vratiStringSDvijeDecimale(m.CijenaSPDV.ToString()), redFontVeliki30, Brushes.Red, normiraj(x - 0.2), normiraj(y + 1.2));
                }

                g.DrawString(Common.Constants.vratiValutuPoDatumu(DateTime.Now, false) + "/" + m.JedinicaMjere, fontOpis, Brushes.Red, normiraj(x + 3.2), normiraj(y + 3.1));

                if (m.OriginalnaKolicinaUjediniciMjere > 0)
                {
                    g.DrawString(Konstante.vratiStringSDvijeDecimale(m.CijenaSPDV / m.OriginalnaKolicinaUjediniciMjere, false) + "/" + m.OriginalnaKolicinaJedinicaMjere, fontOpis, Brushes.Black, normiraj(x), normiraj(y + 3.1));
                }
            }
        }

        /// <summary>
        /// Turns a measurement into a drawing coordinate: divide by inch, multiply by stotinka,
        /// then round to a whole number with Convert.ToInt32. The result is returned as a float.
        /// </summary>
        private float normiraj(float mjeraUcm)
        {
            return System.Convert.ToInt32(mjeraUcm / inch * stotinka);
        }

        private float normiraj(double mjeraUcm)
        {
            return System.Convert.ToInt32(mjeraUcm / inch * stotinka);
        }

        /// <summary>
        /// Formats a price string to two decimals through the shared helper. The non-dual branches
        /// pass prices through ToString before calling it.
        /// </summary>
        private string vratiStringSDvijeDecimale(string s)
        {
            return Konstante.vratiStringSDvijeDecimale(s);
        }

        /// <summary>
        /// Maps a 1-based slot to {row, column} in row-major order over 7 rows of 4 columns. For
        /// example, slot 6 gives {2, 2}. Slots outside 1 to 28 return null, so callers must keep
        /// the slot in that range.
        /// </summary>
        private int[] vratiRedakIStupac(int pozicija)
        {
            int i = 0;
            for (int j = 1; j <= 7; j++)
            {
                for (int k = 1; k <= 4; k++)
                {
                    i++;
                    if (i == pozicija)
                    {
                        return new int[] { j, k };
                    }
                }
            }
            return null;
        }
    }
}
