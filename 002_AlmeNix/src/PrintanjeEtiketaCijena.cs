/*
 * Prints price labels for a list of materials onto sheets of fixed-size stickers, drawing one page
 * per call to print. The constructor picks the grid geometry: 13 rows by 5 columns of small
 * labels, or 8 by 3 larger cells when barcodes are printed, with offsets and sizes taken from
 * company settings where they are set. print walks the list from an index that persists between
 * calls and maps each slot number to a row and column with vratiRedakIStupac. ispisiUPolje then
 * draws the code, description, logo or receipt number and price in that cell, and normiraj
 * converts every centimetre position to drawing units.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections;

namespace AlmeNix
{
    internal class PrintanjeEtiketaCijena
    {
        /// <summary>
        /// Items are cast to Materijal when printed, and the list is read from
        /// trenutniIndexMaterijala onward across pages.
        /// </summary>
        ArrayList materijali;
        /// <summary>
        /// This is the 1-based slot on the sheet where printing starts; only the first page uses
        /// the constructor value, and later pages reset it to 1.
        /// </summary>
        private int odBroja;

        private Font font = new Font("Arial", 6, FontStyle.Regular);
        private Font fontMali = new Font("Arial", 5, FontStyle.Regular);
        /// <summary>
        /// Counts calls to print, so the first page can be told apart from later ones.
        /// </summary>
        private Int32 stranica = 0;
        private double inch = Konstante.INCH;
        private double stotinka = Konstante.STOTINKA;

        private Font redFont = new Font("Arial", 20, FontStyle.Bold);
        private Font redFontDvojneCijene = new Font("Arial", 12, FontStyle.Bold);

        private double xOffset = 0.93; //Naljepnica ima 3,8cm x 2.12cm a u Word alatu se pravi razmak 3,6 cm x 1,9 cm
        private double yOffset = 0.8; //Pocetni offset 

        Bitmap logo = null;

        double xVelicina = 3.8;
        double yVelicina = 2.12;
        /// <summary>
        /// Index of the next material to print; it is kept between pages so each print call
        /// continues where the previous one stopped.
        /// </summary>
        private int trenutniIndexMaterijala = 0;

        bool ispisBarCoda = false;
        string primka = "";

        DateTime datumZaValutu = DateTime.Now;

        /// <summary>
        /// Number of label slots per page: 65 matches the 13 rows by 5 columns walked in
        /// vratiRedakIStupac, and barcode mode lowers it to 24 for 8 by 3.
        /// </summary>
        int maxBroj = 65;
        public PrintanjeEtiketaCijena(int odBrojaN, ArrayList materijalii, string primkaBroj, bool ispisBarCoda, DateTime datumValute)
        {
            datumZaValutu = datumValute;
            // The logo is loaded once here and reused for every label; without a configured path
            // no logo is drawn.
            if (PodaciOTvrtci.putDoLogoCijene != null && PodaciOTvrtci.putDoLogoCijene != string.Empty)
            {
                logo = new Bitmap(PodaciOTvrtci.putDoLogoCijene);
            }
            this.ispisBarCoda = ispisBarCoda;

            primka = primkaBroj;
            odBroja = odBrojaN;
            materijali = materijalii;

            // A configured offset of -100 or lower leaves the default in place; any higher value
            // replaces it, including a negative one.
            if(PodaciOTvrtci.X_OFFSET_NALJEPNICE_MALE > -100)
            {
                xOffset = PodaciOTvrtci.X_OFFSET_NALJEPNICE_MALE;
            }
            if (PodaciOTvrtci.Y_OFFSET_NALJEPNICE_MALE > -100)
            {
                yOffset = PodaciOTvrtci.Y_OFFSET_NALJEPNICE_MALE;
            }

            // Barcode labels use a larger cell that can be resized only with positive settings,
            // and fixed offsets that override any configured offsets set above.
            if(ispisBarCoda)
            {
                xVelicina = 6.46;
                yVelicina = 3.38;
                if(PodaciOTvrtci.ISPIS_ETIKETA_BARCODE_X_VELICINA_CM > 0)
                {
                    xVelicina = PodaciOTvrtci.ISPIS_ETIKETA_BARCODE_X_VELICINA_CM;
                }
                if(PodaciOTvrtci.ISPIS_ETIKETA_BARCODE_Y_VELICINA_CM > 0)
                {
                    yVelicina = PodaciOTvrtci.ISPIS_ETIKETA_BARCODE_Y_VELICINA_CM;
                }

                maxBroj = 24;
                yOffset = 1.1;
                xOffset = 0.87;
            }
            
        }

        /// <summary>
        /// Replaces the grid geometry after construction; the whole-number arguments are stored
        /// into the double fields.
        /// </summary>
        public void setirajVelicinu(int maxBroj, int xOffset, int yOffset, int xVelicina, int yVelicina)
        {
            this.maxBroj = maxBroj;
            this.xOffset = xOffset;
            this.yOffset = yOffset;
            this.xVelicina = xVelicina;
            this.yVelicina = yVelicina;
        }

        /// <summary>
        /// Draws one page and returns true while materials remain unprinted. For example, with the
        /// default grid and odBroja 63, slots 63, 64 and 65 fill row 13, columns 3 to 5. Three
        /// materials are printed, and the next call starts again at slot 1.
        /// </summary>
        public bool print(System.Drawing.Printing.PrintPageEventArgs e)
        {
            stranica++;
            if(stranica != 1)
            {
                odBroja = 1;
            }
            
            // Stops at the end of the page or the end of the list, whichever comes first.
            while(odBroja <= maxBroj && trenutniIndexMaterijala < materijali.Count)
            {
                int[] redakIStupac = vratiRedakIStupac(odBroja);

                ispisiUPolje((Materijal)materijali[trenutniIndexMaterijala], 
                                redakIStupac[0],
                                redakIStupac[1],
                                e.Graphics,
                                primka);
                odBroja++;
                trenutniIndexMaterijala++;
            }

            if (trenutniIndexMaterijala < materijali.Count) return true;
            else return false;

        }

        /// <summary>
        /// Draws one material in the cell at redak and stupac, both 1-based, placing every element
        /// in centimetres from the cell's top-left corner.
        /// </summary>
        private void ispisiUPolje(Materijal m, int redak, int stupac, Graphics g, string primka)
        {

            // Cells outside the sheet are skipped without drawing, and barcode mode narrows the
            // limit further.
            if (redak > 13 || stupac > 5)
            {
                return;
            }

            if(ispisBarCoda)
            {
                if(redak > 9 || stupac > 3)
                {
                    return;
                }
            }

            
            
            // Cell origin in centimetres: with the default layout, column 3 and row 2 give x =
            // 0.93 + 3.8 × 2 = 8.53 and y = 0.8 + 2.12 × 1 = 2.92.
            double x = xOffset + ((xVelicina) * (stupac-1));
            double y = yOffset + ((yVelicina) * (redak-1));

            if(ispisBarCoda)
            {

                // The barcode encodes the material ID and fills the top of the cell, so the ID
                // caption and value move down to 1.9 and 2.2 cm.
                Image slikaBarcodea = Konstante.BarCodeWriterHeight20.Write(m.MaterijalID);
                g.DrawImage(slikaBarcodea, normiraj(x+0.1), normiraj(y+0.1));

                g.DrawString(Konstante.GetTranslation("ArticleID"), font, Brushes.Black, normiraj(x + 0.1), normiraj(y + 1.9));
                g.DrawString(m.MaterijalID.ToString(), font, Brushes.Black, normiraj(x + 0.1), normiraj(y + 2.2));
            }
            else
            {
                g.DrawString(Konstante.GetTranslation("CodeItem"), font, Brushes.Black, normiraj(x+0.1), normiraj(y+0.1));
                g.DrawString(m.MaterijalID.ToString(), font, Brushes.Black, normiraj(x+0.1), normiraj(y+0.4));
            }

           
            
            
            int duljinaOpisMaterijalaDoPrijeloma = 30;
            // Line breaks become spaces and the text is cut to 30 characters so the description
            // stays on one line; a 45-character text keeps its first 30.
            string opis = m.MaterijalOpis.Replace(Environment.NewLine, " ");
            
            if(opis.Length >= duljinaOpisMaterijalaDoPrijeloma)
            {
                opis = opis.Substring(0, duljinaOpisMaterijalaDoPrijeloma);
            }

            g.DrawString(opis, font, Brushes.Blue, normiraj(x + 0.1), normiraj(y + 0.7));

            // The logo and the receipt number share the area at x + 1.7, so the logo appears only
            // when no receipt number is given and barcodes are off.
            if (string.IsNullOrEmpty(primka))
            {
                if(!ispisBarCoda)
                {
                    if (logo != null)
                    {
                        g.DrawImage(logo, normiraj(x + 1.7), normiraj(y + 0.1), Konstante.normiraj(1.5), Konstante.normiraj(0.5));
                    }
                }    
            }
            else
            {
                if(ispisBarCoda)
                {
                    
                    g.DrawString(Konstante.GetTranslation("Receipt") + " " + primka, fontMali, Brushes.Black, normiraj(x + 3.5), normiraj(y + 1.0));
                    
                }
                else
                {
                    g.DrawString(Konstante.GetTranslation("Receipt") + " ", fontMali, Brushes.Black, normiraj(x + 1.7), normiraj(y + 0.1));
                    g.DrawString(primka, fontMali, Brushes.Black, normiraj(x + 1.7), normiraj(y + 0.3));
                }
                
            }

            // The caption depends on whether the company is in the VAT system and ends with the
            // material's unit of measure.
            g.DrawString((PodaciOTvrtci.objektUSustavuPDVa ? Konstante.GetTranslation("PriceWithVAT") : Konstante.GetTranslation("Price")) + " / " + m.JedinicaMjere, fontMali, Brushes.Black, normiraj(x+0.1), normiraj(y+1.0));
            // There are three price layouts: two currencies in smaller type, an anchored price
            // with its reference line, or one large price.
            if(Common.Constants.prikazujDvojneCijene(datumZaValutu))
            {
                string prvaCijena;
                string drugaCijena = "";

                // Both branches print the same first line, and the second line always carries the
                // counter currency for the date. Only the helper that converts the second amount
                // differs.
                if(Common.Constants.glavnaValutaEuro(datumZaValutu))
                {
                    prvaCijena = Konstante.vratiStringSDvijeDecimale(m.CijenaSPDV, false) + " " + Common.Constants.vratiValutuPoDatumu(datumZaValutu, false);
                    drugaCijena = Konstante.vratiStringSDvijeDecimale(Common.Constants.vratiIznosUknPoFiksnomTecaju(m.CijenaSPDV), false) + " " + Common.Constants.vratiKontraValutuPoDatumu(datumZaValutu, false);
                }
                else
                {
                    prvaCijena = Konstante.vratiStringSDvijeDecimale(m.CijenaSPDV, false) + " " + Common.Constants.vratiValutuPoDatumu(datumZaValutu, false);
                    drugaCijena = Konstante.vratiStringSDvijeDecimale(Common.Constants.vratiIznosUeurPoFiksnomTecaju(m.CijenaSPDV), false) + " " + Common.Constants.vratiKontraValutuPoDatumu(datumZaValutu, false);
                }
                
                g.DrawString(prvaCijena, redFontDvojneCijene, Brushes.Red, normiraj(x + 0.1), normiraj(y + 1.15));
                g.DrawString(drugaCijena, redFontDvojneCijene, Brushes.Red, normiraj(x + 0.1), normiraj(y + 1.5));
            }
            else
            {
                // The reference line joins the last anchor date, the anchor price and a closing
                // parenthesis; its currency is looked up for the current date, not for
                // datumZaValutu.
                if (Common.Constants.prikazSidrenihCijena() &&
                (m.SidrenaCijenaObavezna || m.SidrenaCijenaObavezna_10_09_2026))
                {
                    string popunjjenaCijena = Konstante.vratiStringSDvijeDecimale(m.CijenaSPDV, false) + " " + Common.Constants.vratiValutuPoDatumu(datumZaValutu, false);
                    g.DrawString(popunjjenaCijena, redFontDvojneCijene, Brushes.Red, normiraj(x + 0.1), normiraj(y + 1.15));
                    g.DrawString(m.ZadnjiDatumSidrenja + vratiStringSDvijeDecimale(m.CijenaNaSidreniDatum.ToString()) + Common.Constants.vratiValutuPoDatumu(DateTime.Now, false) + ")",
                   font, Brushes.Black, normiraj(x + 0.1), normiraj(y + 1.6));
                }
                else
                {
                    g.DrawString(vratiStringSDvijeDecimale(m.CijenaSPDV.ToString()) + " " + Common.Constants.vratiValutuPoDatumu(datumZaValutu, false), 
                    redFont, Brushes.Red, normiraj(x + 0.1), normiraj(y + 1.2));
                }
            }
           
            
            
        }

        /// <summary>
        /// Converts centimetres to whole drawing units by dividing by inch and multiplying by
        /// stotinka. Convert.ToInt32 then rounds the result, sending exact halves to the nearest
        /// even number.
        /// </summary>
        private float normiraj(float mjeraUcm)
        {
            return Convert.ToInt32((mjeraUcm / inch) * stotinka);
        }

        private float normiraj(double mjeraUcm)
        {
            return Convert.ToInt32((mjeraUcm / inch) * stotinka);
        }

        private string vratiStringSDvijeDecimale(string s)
        {
            return Konstante.vratiStringSDvijeDecimale(s);
        }

        /// <summary>
        /// Maps a 1-based slot number to {row, column}, filling each row left to right. Slot 7
        /// gives row 2, column 2 on the 5-column sheet, and row 3, column 1 on the 3-column barcode
        /// sheet. Slots below 1 or beyond the grid give null.
        /// </summary>
        private int[] vratiRedakIStupac(int pozicija)
        {
            int counter = 0;
            if(ispisBarCoda)
            {
                for (int i = 1; i <= 8; i++)
                {
                    for (int j = 1; j <= 3; j++)
                    {
                        counter++;
                        if (counter == pozicija)
                        {
                            return new int[] { i, j };
                        }
                    }
                }
            }
            else
            {
                for (int i = 1; i <= 13; i++)
                {
                    for (int j = 1; j <= 5; j++)
                    {
                        counter++;
                        if (counter == pozicija)
                        {
                            return new int[] { i, j };
                        }
                    }
                }
            }   

            return null;
        }

    }
}
