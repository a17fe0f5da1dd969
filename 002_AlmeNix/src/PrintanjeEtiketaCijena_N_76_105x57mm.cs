/*
 * Draws retail price labels, one Materijal per label, onto the Graphics of a PrintPageEventArgs,
 * on a sheet of two columns by five rows. Each call to print fills one page. It turns a slot
 * number into a row and column with vratiRedakIStupac, then passes the material to one of two
 * layouts: the normal label, or the shelf label with a very large price. Progress lives in
 * instance fields (page count, next slot, next material index), so one instance serves one print
 * run, and print must be called once per page, in order, until it returns false. All positions are
 * given in centimetres and are converted by normiraj just before drawing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

using System.Windows.Forms;
using AlmeNix.Properties;
using ZXing;
using ZXing.Common;
using System.Drawing.Printing;
using Common;


namespace AlmeNix
{
    class PrintanjeEtiketaCijena_N_76_105x57mm
    {


        /// <summary>
        /// Materials to print, read in order from trenutniIndexMaterijala and cast to Materijal
        /// when used, so every element must be a Materijal.
        /// </summary>
        private System.Collections.ArrayList materijali;


        /// <summary>
        /// Slot for the next label, counted 1 to maxBroj row by row. The constructor value applies
        /// only to the first page, which lets printing start part-way into an already used sheet.
        /// </summary>
        private int odBroja;
        /// <summary>
        /// When null or empty, normal labels leave the receipt line out and shelf labels look up a
        /// receipt per material instead.
        /// </summary>
        private string brojPrimke;


        //fontovi
        Font font = new Font("Arial", 13, FontStyle.Regular);
        Font fontMali = new Font("Arial", 11, FontStyle.Regular);
        Font fontOpis = new Font("Arial", 20, FontStyle.Regular);
        Font fontOpisDvojneCijene = new Font("Arial", 8, FontStyle.Regular);

        /// <summary>
        /// Pages drawn so far by this instance; print uses it to tell the first page from later
        /// ones.
        /// </summary>
        private int stranica = 0;

        private double inch = Konstante.INCH;
        private double stotinka = Konstante.STOTINKA;

        /// <summary>
        /// Labels per page: 5 rows times 2 columns gives 10. This bounds both the print loop and
        /// the search in vratiRedakIStupac.
        /// </summary>
        private static int maxBrojRedaka = 5;
        private static int maxBrojStupaca = 2;
        private static int maxBroj = maxBrojRedaka * maxBrojStupaca;

        Font redFont = new Font("Arial", 35, FontStyle.Bold);
        Font redFontVeliki = new Font("Arial", 60, FontStyle.Bold);
        Font redFontDvojneCijene = new Font("Arial", 16, FontStyle.Bold);
        Font redFontDvojneCijeneVeca = new Font("Arial", 25, FontStyle.Bold);

        /// <summary>
        /// Sizes for the large shelf price, chosen by comparing the price with 1000; the
        /// DvojneCijene set below is the smaller series used when a second price line must fit
        /// under it.
        /// </summary>
        Font redFontVeliki55 = new Font("Arial Narrow", 70, FontStyle.Regular);
        Font redFontVeliki40 = new Font("Arial Narrow", 50, FontStyle.Regular);
        Font redFontVeliki30 = new Font("Arial Narrow", 40, FontStyle.Regular);

        Font redFontVeliki55DvojneCijene = new Font("Arial Narrow", 35, FontStyle.Regular);
        Font redFontVeliki40DvojneCijene = new Font("Arial Narrow", 27, FontStyle.Regular);
        Font redFontVeliki30DvojneCijene = new Font("Arial Narrow", 20, FontStyle.Regular);

        /// <summary>
        /// Margin in centimetres before the first column and the first row; every label position is
        /// offset by it.
        /// </summary>
        double xOffset = 0.2;
        double yOffset = 0.5;

        /// <summary>
        /// Used only to look up a receipt number for shelf labels when none was given.
        /// </summary>
        PrimkaManager pm = new PrimkaManager();
        Bitmap logo = null;

        /// <summary>
        /// Label width and height in centimetres. The label at row r and column c starts at xOffset
        /// + xVelicina·(c−1), yOffset + yVelicina·(r−1).
        /// </summary>
        double xVelicina = 10.5;
        double yVelicina = 5.7;

        /// <summary>
        /// Index of the next material to print; it carries over between print calls, so a new page
        /// continues where the last one stopped.
        /// </summary>
        private int trenutniIndexMaterijala = 0;

        /// <summary>
        /// Chooses the shelf layout with grid lines and a large price instead of the normal label.
        /// </summary>
        private Boolean samoJednaEtiketaZaPolice = false;


        private Boolean ispisBarcoda = false;

        /// <summary>
        /// Date passed to the currency helpers; it decides whether dual prices are shown, which
        /// currency is the main one and which way amounts are converted.
        /// </summary>
        private DateTime datumZaValutu = DateTime.Now;
        /// <summary>
        /// Normal-label constructor; odBrojaN is the first slot on the first page, from 1 to 10.
        /// </summary>
        public PrintanjeEtiketaCijena_N_76_105x57mm(int odBrojaN, System.Collections.ArrayList materijalii, Boolean ispisBarcoda, DateTime datumValute, string brojPrimke)
        {
            datumZaValutu = datumValute;

            // new Bitmap throws if the file cannot be loaded, so a wrong logo path makes
            // construction fail.
            if (PodaciOTvrtci.putDoLogoCijene != null && !PodaciOTvrtci.putDoLogoCijene.Equals(String.Empty))
            {
                logo = new Bitmap(PodaciOTvrtci.putDoLogoCijene);
            }
            this.brojPrimke = brojPrimke;
            this.ispisBarcoda = ispisBarcoda;

            this.odBroja = odBrojaN;
            this.materijali = materijalii;
        }



        /// <summary>
        /// Shelf-label constructor; printing always starts at slot 1 on the first page.
        /// </summary>
        public PrintanjeEtiketaCijena_N_76_105x57mm(System.Collections.ArrayList materijalii, Boolean samoJednaEtiketaZaPolice1, string brojPrimke, Boolean ispisBarcoda,DateTime datumValute)
        {
            datumZaValutu = datumValute;
            this.brojPrimke = brojPrimke;
            if (PodaciOTvrtci.putDoLogoCijene != null && !PodaciOTvrtci.putDoLogoCijene.Equals(String.Empty))
            {
                logo = new Bitmap(PodaciOTvrtci.putDoLogoCijene);
            }

            this.odBroja = 1;
            this.materijali = materijalii;
            this.samoJednaEtiketaZaPolice = samoJednaEtiketaZaPolice1;
            this.ispisBarcoda = ispisBarcoda;
        }




        /// <summary>
        /// Draws one page and returns true while materials remain, so the caller knows to ask for
        /// another page. Every call moves the shared counters forward, so the same page cannot be
        /// drawn twice.
        /// </summary>
        public Boolean print(PrintPageEventArgs e)
        {

            stranica++;

            // Only the first page may start at a later slot; every following page starts filling
            // from the top-left label.
            if (stranica != 1)
            {
                odBroja = 1;
            }
            
 
            //ispis u svaku etiketu
            if (samoJednaEtiketaZaPolice)
            {

                // In shelf mode, cutting guides are drawn first so the labels are printed over
                // them.
                Pen p = new Pen(Brushes.Black, 2);
                Point p1;
                Point p2;


                // Five vertical lines, one label width apart, each running seven label heights
                // down from the top margin.
                for (int i = 0; i <= 4 ; i++)
                {
                    p1 = new Point((int)normiraj(xVelicina * i + xOffset), (int)normiraj(yOffset));
                    p2 = new Point((int)normiraj(xVelicina * i + xOffset), (int)normiraj(yVelicina * 7 + yOffset));
                    e.Graphics.DrawLine(p, p1, p2);
                }


               
                // Eight horizontal lines, one label height apart, each four label widths long.
                for (int j = 0 ; j <= 7 ; j++) {
                    p1 = new Point((int)normiraj(xOffset), (int)normiraj(yOffset + yVelicina * j));
                    p2 = new Point((int)normiraj(xVelicina * 4 + xOffset), (int)normiraj(yOffset + yVelicina * j));
                    e.Graphics.DrawLine(p, p1, p2);
                }		
		
            }



            // The loop stops at the end of the page or at the end of the list. For example,
            // starting at slot 7 with 10 materials, the first page puts materials 0–3 in slots
            // 7–10, and the next page starts at slot 1 with material 4.
            while (odBroja <= maxBroj &&  trenutniIndexMaterijala < materijali.Count)
            {
                // Converts the slot into a 1-based row and column, e.g. slot 4 becomes row 2,
                // column 2.
                int[] redakIStupac = vratiRedakIStupac(odBroja);


                if (samoJednaEtiketaZaPolice)
                {
                   
                    ispisiUPoljeSamoZaJednuEtiketuSVelikomCijenom((Materijal)materijali[trenutniIndexMaterijala], redakIStupac[0], redakIStupac[1], e.Graphics,brojPrimke);
                }
                else
                {

                 

                    ispisiUPolje((Materijal)materijali[trenutniIndexMaterijala], redakIStupac[0], redakIStupac[1], e.Graphics);
                }

         

                // Slot and material advance together, so each material takes exactly one label.
                odBroja++;
                trenutniIndexMaterijala++;

           
            }


            // True means materials are left for a further page.
            if (trenutniIndexMaterijala < materijali.Count)
            {
                return true;
            }
            else {
                return false;
            }
           

        }


        /**
            * 
            * 
            * redak i stupac idu pocinju od 1 a ne od 0, stupci se broje po redcima
            * 
            * tako da je redak 1, stupac 1 u praksi polje (0, 0) u CZ
            * 
        */
        private void ispisiUPolje(Materijal m, int redak, int stupac, System.Drawing.Graphics g)
        {




            // Rows and columns beyond the sheet are ignored, so nothing is drawn outside it.
            if (redak > maxBrojRedaka || stupac > maxBrojStupaca)
                return;

           

            // Top-left corner of the label in centimetres; for row 2, column 2 this is x = 0.2 +
            // 10.5 = 10.7 and y = 0.5 + 5.7 = 6.2.
            double xIspis = xOffset + xVelicina * (stupac - 1);
            double yIspis = yOffset + yVelicina * (redak - 1);

       




            //materijalID
            g.DrawString(Konstante.GetTranslation("CodeItem"), font, System.Drawing.Brushes.Black, normiraj(xIspis + 0.1), normiraj(yIspis + 0.1));
            // The captions are drawn at 0.1 cm and their values at 0.7 cm, one under the other.
            g.DrawString(m.MaterijalID.ToString(), font, System.Drawing.Brushes.Black, normiraj(xIspis + 0.1), normiraj(yIspis + 0.7));

            // The internal code column is drawn, at 5 cm, only when the material has one.
            if (!String.IsNullOrEmpty(m.SifraMaterijala))
            {
                g.DrawString(Konstante.GetTranslation("CodeItemInternal"), font, System.Drawing.Brushes.Black, normiraj(xIspis + 5), normiraj(yIspis + 0.1));
                g.DrawString(m.SifraMaterijala, font, System.Drawing.Brushes.Black, normiraj(xIspis + 5), normiraj(yIspis + 0.7));
            }

            //opis
            String opisZaSloziti = m.MaterijalOpis.Replace(Environment.NewLine, " ");
            // Line breaks in the description become spaces, then it is split into words and
            // wrapped into lines for fontOpis.
            List<String> opisi = new List<string>();
            String[] piecesOpisi = opisZaSloziti.Split(' ');
            String raniji = "";
            foreach (String piece in piecesOpisi)
            {
               
                // A word joins the current line, with a leading space, while the measured width
                // stays under the label width minus 0.2 cm, converted to print units.
                if (g.MeasureString(raniji + " " + piece, fontOpis).Width < normiraj(this.xVelicina - 0.2))
                {
                    raniji = raniji + " " + piece;

                }
                else
                {

                    opisi.Add(raniji);
                    raniji = "";
                }
            }
  



            // Adds the last, partly filled line, which the loop itself never stores.
            if (!String.IsNullOrEmpty(raniji))
            {
                opisi.Add(raniji);
                raniji = "";
            }




            // Only the first wrapped line is drawn, in blue, just below the codes.
            g.DrawString(opisi[0], fontOpis, System.Drawing.Brushes.Blue, normiraj(xIspis + 0.1), normiraj(yIspis + 1.2));

            //barkod
            if (ispisBarcoda)
            {
                // A barcode of the material ID is drawn 2 cm down from the label top.
                System.Drawing.Image barcode = Konstante.BarCodeWriterHeight20.Write(m.MaterijalID);
                g.DrawImage(barcode, normiraj(xIspis + 0.1), normiraj(yIspis + 2));

            }


           

            //€/kom
            g.DrawString((PodaciOTvrtci.objektUSustavuPDVa ? Konstante.GetTranslation("PriceWithVAT") : Konstante.GetTranslation("Price")) + " / " + m.JedinicaMjere, fontMali, System.Drawing.Brushes.Black, normiraj(xIspis + 0.1), normiraj(yIspis + 2.5));


            //primka
            if (!String.IsNullOrEmpty(brojPrimke))
            {
                g.DrawString(Konstante.GetTranslation("Receipt") + " / " + brojPrimke, fontMali, System.Drawing.Brushes.Black, normiraj(xIspis + 6), normiraj(yIspis + 2));
            }

        


            // On dates when dual prices apply, the price in the main currency is drawn large, with
            // the converted amount smaller below it at 4.9 cm.
            if (Common.Constants.prikazujDvojneCijene(datumZaValutu))
            {
           

                string iznosUValuti;
                string iznosUKontraValuti = string.Empty;

                // Which currency is main on that date decides the conversion direction: from euro
                // with vratiIznosUknPoFiksnomTecaju, otherwise to euro with
                // vratiIznosUeurPoFiksnomTecaju.
                if (Common.Constants.glavnaValutaEuro(datumZaValutu))
                {
                    iznosUValuti = Konstante.vratiStringSDvijeDecimale(m.CijenaSPDV, false) + Common.Constants.vratiValutuPoDatumu(datumZaValutu, false).Trim();
                    iznosUKontraValuti = Konstante.vratiStringSDvijeDecimale(Common.Constants.vratiIznosUknPoFiksnomTecaju(m.CijenaSPDV), true) + Common.Constants.vratiKontraValutuPoDatumu(datumZaValutu, false).Trim();
                }
                else
                {
                    iznosUValuti = Konstante.vratiStringSDvijeDecimale(m.CijenaSPDV, false) + Common.Constants.vratiValutuPoDatumu(datumZaValutu, false).Trim();
                    iznosUKontraValuti = Konstante.vratiStringSDvijeDecimale(Common.Constants.vratiIznosUeurPoFiksnomTecaju(m.CijenaSPDV), true) + Common.Constants.vratiKontraValutuPoDatumu(datumZaValutu, false).Trim();
                }

                g.DrawString(
                 iznosUValuti
                , redFontVeliki, System.Drawing.Brushes.Red, normiraj(xIspis + 0.1), normiraj(yIspis + 2.7));



                g.DrawString(
               iznosUKontraValuti
                , redFontDvojneCijene, System.Drawing.Brushes.Red, normiraj(xIspis + 0.1), normiraj(yIspis + 4.9));
            }
            else if (Common.Constants.prikazSidrenihCijena() && (m.SidrenaCijenaObavezna || m.SidrenaCijenaObavezna_10_09_2026))
            {

         
                // Anchored prices show the current price large and, below it in black, the last
                // anchoring date with the price on that date, closed by ")".
                string iznosUValuti;
                string iznosSidreno = string.Empty;

                iznosUValuti = Konstante.vratiStringSDvijeDecimale(m.CijenaSPDV, false) + Common.Constants.vratiValutuPoDatumu(datumZaValutu, false).Trim();
                iznosSidreno = m.ZadnjiDatumSidrenja + Konstante.vratiStringSDvijeDecimale(m.CijenaNaSidreniDatum, false) + Common.Constants.vratiValutuPoDatumu(datumZaValutu, false).Trim()+")";

                g.DrawString(
                 iznosUValuti
                , redFontVeliki, System.Drawing.Brushes.Red, normiraj(xIspis + 0.1), normiraj(yIspis + 2.7));



                g.DrawString(
               iznosSidreno
                , redFontDvojneCijene, System.Drawing.Brushes.Black, normiraj(xIspis + 0.1), normiraj(yIspis + 4.9));
            }
            else
            {
                // The single-price layout takes its currency from today's date, not from
                // datumZaValutu.
                g.DrawString(
                    Konstante.vratiStringSDvijeDecimale(m.CijenaSPDV, true) + Common.Constants.vratiValutuPoDatumu(DateTime.Now, false).Trim()
                    , redFont, System.Drawing.Brushes.Red, normiraj(xIspis + 0.1), normiraj(yIspis + 3));
            }



            // Unit price is drawn only for a positive quantity, so the division always has a
            // divisor above zero. For example, 12.00 for 0.5 kg prints 24.00 followed by the
            // currency and "/kg".
            if (m.OriginalnaKolicinaUjediniciMjere > 0)
            {
                g.DrawString(
                    Konstante.vratiStringSDvijeDecimale(m.CijenaSPDV / m.OriginalnaKolicinaUjediniciMjere, true) + Common.Constants.vratiValutuPoDatumu(datumZaValutu, false).Trim() + "/" + m.OriginalnaKolicinaJedinicaMjere,
                    fontMali, System.Drawing.Brushes.Black, normiraj(xIspis + 5), normiraj(yIspis + 2.5));
            }

        }




        private void ispisiUPoljeSamoZaJednuEtiketuSVelikomCijenom(Materijal m, int redak, int stupac, System.Drawing.Graphics g, String brojPrimke)
        {

          

            // Same sheet bounds as for the normal label.
            if (redak > maxBrojRedaka || stupac > maxBrojStupaca)
                return;



            double xIspis = xOffset + xVelicina * (stupac - 1);
            double yIspis = yOffset + yVelicina * (redak - 1);



            //opis
            String opisZaSloziti = m.MaterijalOpis.Replace(Environment.NewLine, " ");
            // The description is wrapped into at most two lines. Each word is tried on the first
            // line first, so a later short word can still join it. A word that fits neither line
            // is left out.
            String[] piecesOpisi = opisZaSloziti.Split(' ');
            String raniji = "";
            String opis2 = "";
            foreach (String piece in piecesOpisi)
            {

                if (g.MeasureString(raniji + " " + piece, fontOpis).Width < normiraj(this.xVelicina - 0.2))
                {
                    raniji = raniji + " " + piece;
                }
                else if (g.MeasureString(opis2 + " " + piece, fontOpis).Width < normiraj(this.xVelicina - 0.2))
                {
                    opis2 = opis2 + " " + piece;
                }
            }



            Boolean primkaJeUpitu = false;
            // brojPrimke here is the parameter, which hides the field of the same name, so the
            // looked-up number applies only to this call and the field stays unchanged.
            if (String.IsNullOrEmpty(brojPrimke))
            {
                brojPrimke = pm.vratiBrojIGodinuZadnjePrimkeNaKojojJeArtikal(m.MaterijalID);
                primkaJeUpitu = true;
            }

           

            // The two description lines and the receipt line are drawn at fixed offsets of 0.2,
            // 0.5 and 0.85 cm.
            g.DrawString(raniji, fontOpis, System.Drawing.Brushes.Blue, normiraj(xIspis), normiraj(yIspis + 0.2));

            g.DrawString(opis2, fontOpis, System.Drawing.Brushes.Blue, normiraj(xIspis), normiraj(yIspis + 0.5));
     
            g.DrawString(Konstante.GetTranslation("Receipt") + " " + brojPrimke, fontOpis, System.Drawing.Brushes.Blue, normiraj(xIspis + 0.1), normiraj(yIspis + 0.85));


            //barkod
            if (ispisBarcoda)
            {
                // The shorter barcode writer is used here than on the normal label.
                System.Drawing.Image barcode = Konstante.BarCodeWriterHeight7.Write(m.MaterijalID);
                g.DrawImage(barcode, normiraj(xIspis + 0.1), normiraj(yIspis + 0.1));

            }   
            


            if (primkaJeUpitu)
            {
                brojPrimke = string.Empty;
            }
            
            //CIJENA velika



            if (Common.Constants.prikazujDvojneCijene(datumZaValutu))
            {
                // Dual prices on the shelf label are built as four strings: total and per-unit
                // amounts, each in the main and the counter currency.
                string vezaCijenaBuduci;
                string vezaCijenaOpisBuduci;

                string vezaCijenaStaroOpisStaroNoviDim;

                string vezaCijenaBuduciOpis = string.Empty;


                if (Common.Constants.glavnaValutaEuro(datumZaValutu))
                {

                    vezaCijenaBuduci = Konstante.vratiStringSDvijeDecimale(m.CijenaSPDV, false) + " " + Common.Constants.vratiValutuPoDatumu(datumZaValutu, false);
                    vezaCijenaOpisBuduci = Konstante.vratiStringSDvijeDecimale(Common.Constants.vratiIznosUknPoFiksnomTecaju(m.CijenaSPDV), false) + " " + Common.Constants.vratiKontraValutuPoDatumu(datumZaValutu, false);
                    vezaCijenaStaroOpisStaroNoviDim = Konstante.vratiStringSDvijeDecimale(m.CijenaSPDV / m.OriginalnaKolicinaUjediniciMjere, false) + " " + Common.Constants.vratiValutuPoDatumu(datumZaValutu, false) + "/" + m.OriginalnaKolicinaJedinicaMjere;

              
                    vezaCijenaBuduciOpis = Konstante.vratiStringSDvijeDecimale(Common.Constants.vratiIznosUknPoFiksnomTecaju(m.CijenaSPDV / m.OriginalnaKolicinaUjediniciMjere), false) + " " + Common.Constants.vratiKontraValutuPoDatumu(datumZaValutu, false) + "/" + m.OriginalnaKolicinaJedinicaMjere;

                }
                else
                {
                    vezaCijenaBuduci = Konstante.vratiStringSDvijeDecimale(m.CijenaSPDV, false) + " " + Common.Constants.vratiValutuPoDatumu(datumZaValutu, false);
                    vezaCijenaOpisBuduci = Konstante.vratiStringSDvijeDecimale(Common.Constants.vratiIznosUeurPoFiksnomTecaju(m.CijenaSPDV), false) + " " + Common.Constants.vratiKontraValutuPoDatumu(datumZaValutu, false);
                    vezaCijenaStaroOpisStaroNoviDim = Konstante.vratiStringSDvijeDecimale(m.CijenaSPDV / m.OriginalnaKolicinaUjediniciMjere, false) + " " + Common.Constants.vratiValutuPoDatumu(datumZaValutu, false) + "/" + m.OriginalnaKolicinaJedinicaMjere;

                    vezaCijenaBuduciOpis = Konstante.vratiStringSDvijeDecimale(Common.Constants.vratiIznosUeurPoFiksnomTecaju(m.CijenaSPDV / m.OriginalnaKolicinaUjediniciMjere), false) + " " + Common.Constants.vratiKontraValutuPoDatumu(datumZaValutu, false) + "/" + m.OriginalnaKolicinaJedinicaMjere;
                }


                // The font is chosen by the price. Below 1000 gets the largest font (e.g. 999.99 →
                // 35 pt) and above 1000 the middle one (1234.50 → 27 pt). Exactly 1000 falls
                // through to the smallest, 20 pt.
                if (m.CijenaSPDV < 1000)
                {
                    
                    g.DrawString(vezaCijenaBuduci, redFontVeliki55DvojneCijene, System.Drawing.Brushes.Red, normiraj(xIspis - 0.2), normiraj(yIspis + 1.2));
                    g.DrawString(vezaCijenaOpisBuduci, redFontVeliki55DvojneCijene, System.Drawing.Brushes.Red, normiraj(xIspis - 0.2), normiraj(yIspis + 2.2));
                }
                else if (m.CijenaSPDV > 1000)
                {             
                    g.DrawString(vezaCijenaBuduci, redFontVeliki40DvojneCijene, System.Drawing.Brushes.Red, normiraj(xIspis - 0.2), normiraj(yIspis + 1.2));
                    g.DrawString(vezaCijenaOpisBuduci, redFontVeliki40DvojneCijene, System.Drawing.Brushes.Red, normiraj(xIspis - 0.2), normiraj(yIspis + 2.0));
                }             
                else
                {      
                    g.DrawString(vezaCijenaBuduci, redFontVeliki30DvojneCijene, System.Drawing.Brushes.Red, normiraj(xIspis - 0.2), normiraj(yIspis + 1.2));
                    g.DrawString(vezaCijenaOpisBuduci, redFontVeliki30DvojneCijene, System.Drawing.Brushes.Red, normiraj(xIspis - 0.2), normiraj(yIspis + 1.8));
                }

                // Per-unit lines are drawn only for a positive quantity, in small black text under
                // the large prices.
                if (m.OriginalnaKolicinaUjediniciMjere > 0)
                {
                    g.DrawString(vezaCijenaStaroOpisStaroNoviDim,
                        fontOpisDvojneCijene, System.Drawing.Brushes.Black, normiraj(xIspis), normiraj(yIspis + 3.1));

                    g.DrawString(vezaCijenaBuduciOpis,
                        fontOpisDvojneCijene, System.Drawing.Brushes.Black, normiraj(xIspis), normiraj(yIspis + 3.5));


                }


            }
            else if (Common.Constants.prikazSidrenihCijena() && (m.SidrenaCijenaObavezna || m.SidrenaCijenaObavezna_10_09_2026))
            {

          

                // Anchored shelf label: the current price is drawn large in red, and the
                // anchor-date price, total and per unit, in small black text, each wrapped as the
                // date followed by the amount and ")".
                string vezaCijenaBuduci;
                string vezaCijenaOpisBuduci;

                string vezaCijenaStaroOpisStaroNoviDim;

                string vezaCijenaBuduciOpis = string.Empty;

                vezaCijenaBuduci = Konstante.vratiStringSDvijeDecimale(m.CijenaSPDV, false) + " " + Common.Constants.vratiValutuPoDatumu(datumZaValutu, false);
                vezaCijenaOpisBuduci = m.ZadnjiDatumSidrenja + Konstante.vratiStringSDvijeDecimale(m.CijenaNaSidreniDatum, false) + Common.Constants.vratiValutuPoDatumu(datumZaValutu, false) + ")";
                vezaCijenaStaroOpisStaroNoviDim = Konstante.vratiStringSDvijeDecimale(m.CijenaSPDV / m.OriginalnaKolicinaUjediniciMjere, false) + " " + Common.Constants.vratiValutuPoDatumu(datumZaValutu, false) + "/" + m.OriginalnaKolicinaJedinicaMjere;


                // The per-unit anchor price divides the price on the anchor date by the same
                // quantity as the current per-unit price.
                vezaCijenaBuduciOpis = m.ZadnjiDatumSidrenja + Konstante.vratiStringSDvijeDecimale((m.CijenaNaSidreniDatum / m.OriginalnaKolicinaUjediniciMjere), false) + Common.Constants.vratiValutuPoDatumu(datumZaValutu, false) + "/" + m.OriginalnaKolicinaJedinicaMjere+")";



                if (m.CijenaSPDV < 1000)
                {

                    g.DrawString(vezaCijenaBuduci, redFontVeliki55DvojneCijene, System.Drawing.Brushes.Red, normiraj(xIspis), normiraj(yIspis + 1.2));
                    g.DrawString(vezaCijenaOpisBuduci, fontOpisDvojneCijene, System.Drawing.Brushes.Black, normiraj(xIspis + 0.2), normiraj(yIspis + 2.2));
                }
                else if (m.CijenaSPDV > 1000)
                {
                    g.DrawString(vezaCijenaBuduci, redFontVeliki40DvojneCijene, System.Drawing.Brushes.Red, normiraj(xIspis), normiraj(yIspis + 1.2));
                    g.DrawString(vezaCijenaOpisBuduci, fontOpisDvojneCijene, System.Drawing.Brushes.Black, normiraj(xIspis + 0.2), normiraj(yIspis + 2.0));
                }
                else
                {
                    g.DrawString(vezaCijenaBuduci, redFontVeliki30DvojneCijene, System.Drawing.Brushes.Red, normiraj(xIspis), normiraj(yIspis + 1.2));
                    g.DrawString(vezaCijenaOpisBuduci, fontOpisDvojneCijene, System.Drawing.Brushes.Black, normiraj(xIspis + 0.2), normiraj(yIspis + 1.8));
                }

                if (m.OriginalnaKolicinaUjediniciMjere > 0)
                {
                    g.DrawString(vezaCijenaStaroOpisStaroNoviDim,
                        fontOpisDvojneCijene, System.Drawing.Brushes.Black, normiraj(xIspis), normiraj(yIspis + 3.1));

                    g.DrawString(vezaCijenaBuduciOpis,
                        fontOpisDvojneCijene, System.Drawing.Brushes.Black, normiraj(xIspis + 0.2), normiraj(yIspis + 3.5));


                }




              

            }
            else
            {


                // Without dual or anchored prices, the number alone is drawn in the large Arial
                // Narrow sizes, using the same 1000 thresholds.
                if (m.CijenaSPDV < 1000)
                {

                    g.DrawString(vratiStringSDvijeDecimale(m.CijenaSPDV.ToString()), redFontVeliki55, System.Drawing.Brushes.Red, normiraj(xIspis - 0.2), normiraj(yIspis + 1.2));
                }
                else if (m.CijenaSPDV > 1000)
                {
                    g.DrawString(vratiStringSDvijeDecimale(m.CijenaSPDV.ToString()), redFontVeliki40, System.Drawing.Brushes.Red, normiraj(xIspis - 0.2), normiraj(yIspis + 1.2));
                }
                else
                {
                    g.DrawString(vratiStringSDvijeDecimale(m.CijenaSPDV.ToString()), redFontVeliki30, System.Drawing.Brushes.Red, normiraj(xIspis - 0.2), normiraj(yIspis + 1.2));
                }

                // Currency and unit are drawn beside the number, with the currency taken from
                // today's date.
                g.DrawString(Common.Constants.vratiValutuPoDatumu(DateTime.Now, false) + "/" + m.JedinicaMjere, fontOpis, System.Drawing.Brushes.Red, normiraj(xIspis + 3.2), normiraj(yIspis + 3.1));


                // Per-unit price without a currency sign, drawn at the same height as the currency
                // and unit text.
                if (m.OriginalnaKolicinaUjediniciMjere > 0)
                {
                    g.DrawString(Konstante.vratiStringSDvijeDecimale(m.CijenaSPDV / m.OriginalnaKolicinaUjediniciMjere, false) + "/" + m.OriginalnaKolicinaJedinicaMjere,
                        fontOpis, System.Drawing.Brushes.Black, normiraj(xIspis), normiraj(yIspis + 3.1));


                }


            }
        }




        #region metode

        /// <summary>
        /// Turns centimetres into drawing units by dividing by Konstante.INCH and multiplying by
        /// Konstante.STOTINKA. Convert.ToInt32 rounds to the nearest whole unit, and a tie goes to
        /// the even one.
        /// </summary>
        private float normiraj(float mjeraUcm)
        {
            return System.Convert.ToInt32(mjeraUcm / inch * stotinka);
        }
        /// <summary>
        /// Double overload with the same conversion; most positions here are doubles.
        /// </summary>
        private float normiraj(double mjeraUcm)
        {
            return System.Convert.ToInt32(mjeraUcm / inch * stotinka);
        }



      

        /// <summary>
        /// Passes the string through to Konstante's formatting to two decimals.
        /// </summary>
        private string vratiStringSDvijeDecimale(string s)
        {
            return Konstante.vratiStringSDvijeDecimale(s);
        }



        /// <summary>
        /// Na temelju pozicije u 2 stupca m i 5 redaka izracunava se polozaj originalne pozicije, a ne samo pozicije u nizu
        /// U praksi smo redom smatrali da polja idu u n za prvak, n+1 za drugak, n+2 za trecak... pr. u n. drugak drugog retka-oznaci brojem 4
        /// Ako uzmemo u obzir da se sve broji od koordinatnog sustava (0, 0), vrijednosti koje vrati metoda, redak i stupac se razlikuju za 1
        /// </summary>
        /// <param name="pozicija"></param>
        /// <returns></returns>
        private int[] vratiRedakIStupac(int pozicija)
        {
            // Counts slots row by row until it reaches pozicija: with two columns, 1 → (1,1), 2 →
            // (1,2), 3 → (2,1), 4 → (2,2). Positions outside 1 to maxBroj return null; the print
            // loop keeps odBroja at or below maxBroj.
            int redak = 0;
            int stupac = 0;

            int brojac = 0;

            for (redak = 1; redak <= maxBrojRedaka; redak++)
            {
                for (stupac = 1; stupac <= maxBrojStupaca; stupac++)
                {
                    brojac++;
                    if (brojac == pozicija)
                    {
                        return new int[] { redak, stupac };
                    }
                }
            }
            //ovo je za svaki slucaj, nece se dogodit
            return null;
        }



        #endregion




    }
}
