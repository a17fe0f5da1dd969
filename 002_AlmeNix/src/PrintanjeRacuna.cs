/*
 * Draws an invoice or an offer one page per call to print, from the PrintPageEventArgs it is
 * given. A constructor loads the material rows, the work rows and the header object from the
 * managers passed in, and reads the paper size. On the first page print draws the header. On every
 * page it then works through the sections in fixed order: material table, work table, tax and
 * totals box, payment block, note and fiscal codes. Progress fields keep their values between
 * calls, so each call carries on where the last one stopped and returns true while content
 * remains. These fields are the row indexes, the section flags, a resume word position and the
 * page counter. Row amounts are added to porezi and iznosPovratneNaknade while the tables are
 * drawn, so the totals box has to come after both tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;


namespace AlmeNix
{
    /// <summary>
    /// The page counter, row indexes and section flags only ever move forward in the code shown,
    /// and only iznosPovratneNaknade is reset (on page one). A new instance is therefore needed for
    /// every printing run; reusing one would continue from its finished state.
    /// </summary>
    public class PrintanjeRacuna
    {
        /// <summary>
        /// Incremented at the start of every print call, so the first page sees 1. It chooses
        /// whether the header is drawn, is printed in the footer, and limits the transfer sentence
        /// in the note to page one.
        /// </summary>
        private int brojStranice = 0;

        /// <summary>
        /// Rows are read by column position (2 name, 4 category, 7 quantity, 12 unit, 13 VAT rate,
        /// 14 refund flag, among others), so the managers must keep returning columns in this
        /// order.
        /// </summary>
        private DataTable postavkeMaterijala;
        private DataTable postavkeRadova;
        private PrintDocument printDocument;
        /// <summary>
        /// Besides supplying header values, its Napomena is changed during printing when the
        /// transfer sentence is appended.
        /// </summary>
        private Racun racun;

        /// <summary>
        /// Used only by normiraj to turn centimetre positions into drawing units.
        /// </summary>
        double inch = Konstante.INCH;
        double stotinka = Konstante.STOTINKA;

        /// <summary>
        /// Gets one entry per table row as the row is drawn; the totals box reads it back once,
        /// after both tables are complete.
        /// </summary>
        Porezi porezi = new Porezi();
        /// <summary>
        /// Sum of quantity times the per-unit fee over material rows whose column 14 is true; shown
        /// as a separate line in the totals box when above zero.
        /// </summary>
        double iznosPovratneNaknade = 0;

        /// <summary>
        /// Every page starts drawing at this many centimetres from the top, because print resets
        /// trenutniY to it.
        /// </summary>
        double GORNJI_RUB = 1;
        double LIJEVI_RUB = 1;
        /// <summary>
        /// Standard line step in centimetres; most rows advance trenutniY by this, sometimes plus a
        /// small extra gap.
        /// </summary>
        double Y_KORAK = 0.4;
        double POCETAK_SREDINE = 7;//cm

        /// <summary>
        /// Current vertical position in centimetres from the top edge; every drawing step reads and
        /// advances it, and it is converted only when passed to a draw call.
        /// </summary>
        double trenutniY;
        /// <summary>
        /// Top of the note frame in drawing units, stored when the first note segment starts so the
        /// frame drawn after the last segment can span down from it.
        /// </summary>
        float pocetakVertikalneCrtePriNapomeni;

        /// <summary>
        /// Taken from DefaultPageSettings.PaperSize, which System.Drawing reports in hundredths of
        /// an inch; krajStranice compares normiraj output against duzinaPapira, so both must be in
        /// the same unit.
        /// </summary>
        float sirinaPapira;
        float duzinaPapira;


        /// <summary>
        /// Fonts are created once per instance and reused on every page; the larger name fonts are
        /// created inline where used.
        /// </summary>
        System.Drawing.Font arialRegular8 = new System.Drawing.Font("Arial", 8);
        System.Drawing.Font arialRegular10 = new System.Drawing.Font("Arial", 10);
        System.Drawing.Font arialBold8 = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Bold);
        System.Drawing.Font arialBold10 = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Bold);
        System.Drawing.Font arialBold12 = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Bold);
        System.Drawing.Font arialBold13 = new System.Drawing.Font("Arial", 13, System.Drawing.FontStyle.Bold);

        /// <summary>
        /// Index of the next material row to draw; it advances only after a row's name has been
        /// drawn completely, so a row split across pages keeps its index.
        /// </summary>
        int indexMaterijala = 0;
        int indexRadova = 0;
        /// <summary>
        /// Set to -1 when no text is interrupted; otherwise it holds the index of the word where a
        /// wrapped name or note line continues on the next page. Both tables and the note share it.
        /// Only one interruption is ever pending, because each one makes print return at once.
        /// </summary>
        int pozicijaNaNovojStranici = -1;
        /// <summary>
        /// Starts at "_" so the first row's category differs and draws a category header. The value
        /// is kept across pages, so a page break inside a category does not repeat the header.
        /// </summary>
        string trenutnaKategorijaMaterijala = "_";
        string trenutnaKategorijaRadova = "_";
        /// <summary>
        /// Section flags are set only once a section is fully drawn; later calls skip finished
        /// sections and resume the unfinished one.
        /// </summary>
        bool materijaliIspisani = false;
        bool radoviIspisani = false;
        bool vrijednostiSuIspisane = false;
        bool rokoviKomentarNacinPlacanjaIFakturaIspisani = false;
        bool napomenaIspisana = false;

        System.Drawing.Pen purple2 = new System.Drawing.Pen(System.Drawing.Brushes.Purple, 2);
        System.Drawing.Pen black2 = new System.Drawing.Pen(System.Drawing.Brushes.Black, 2);
        System.Drawing.Pen black1 = new System.Drawing.Pen(System.Drawing.Brushes.Black, 1);
        /// <summary>
        /// Index of the '|'-separated note segment being drawn; it survives page breaks so the note
        /// resumes in the same segment.
        /// </summary>
        int indexNapomene = 0;

        /// <summary>
        /// The invoice constructor clears izradaPonude but leaves tipDokumenta at "PONUDA".
        /// tipDokumenta is empty only when the third constructor gets an empty string. That is the
        /// only route to the "Predr. br.", "PREDRAČUN" and "Faktura" branches.
        /// </summary>
        bool izradaPonude = true;
        string tipDokumenta = "PONUDA";
        
        

        /// <summary>
        /// Invoice constructor: it loads rows and the header through the invoice managers and names
        /// the job "RAC-" plus year and number. Paper size is captured here, so page-setting
        /// changes made after construction do not reach the layout.
        /// </summary>
        public PrintanjeRacuna(long racunID, PrintDocument printDocument, RacunManager racMan, RacunPostavkaMaterijaliManager racPosMatMan, RacunPostavkaRadoviManager racPosRadMan)
        {
            this.postavkeMaterijala = racPosMatMan.VratiRacunPostavkeMaterijalaZaIspis(racunID);
            this.postavkeRadova = racPosRadMan.VratiRacunPostavkeRadovaZaIspis(racunID);
            this.racun = racMan.vratiRacunKaoObjekt(racunID, false, null, null);
            this.printDocument = printDocument;

            printDocument.DocumentName = "RAC-" + racun.Godina + "-" + racun.redniBroj;
            izradaPonude = false;

            sirinaPapira = printDocument.DefaultPageSettings.PaperSize.Width;
            duzinaPapira = printDocument.DefaultPageSettings.PaperSize.Height;

        }

       
        /// <summary>
        /// Offer constructor: izradaPonude stays true and tipDokumenta stays "PONUDA", so the label
        /// and title read "PONUDA" and the job name starts with "PON-".
        /// </summary>
        public PrintanjeRacuna(long ponudaID,PrintDocument printDocument, PonudaManager racMan,PonudaPostavkaMaterijaliManager racPosMatMan,PonudaPostavkaRadoviManager racPosRadMan)
        {
            this.postavkeMaterijala = racPosMatMan.VratiPonudaPostavkeMaterijalaZaIspis(ponudaID);
            this.postavkeRadova = racPosRadMan.VratiPonudaPostavkeRadovaZaIspis(ponudaID);
            this.racun = racMan.vratiOpsirnuPonuduKaoObjetkRacuna(ponudaID);
            this.printDocument = printDocument;

            printDocument.DocumentName = "PON-" + racun.Godina + "-" + racun.redniBroj;

            sirinaPapira = printDocument.DefaultPageSettings.PaperSize.Width;
            duzinaPapira = printDocument.DefaultPageSettings.PaperSize.Height;

        }

        /// <summary>
        /// Offer constructor with a caller-chosen tipDokumenta, used as the number label, the large
        /// title and the job-name prefix. An empty string switches the label to "Predr. br." and
        /// the title to "PREDRAČUN ".
        /// </summary>
        public PrintanjeRacuna(long ponudaID, PrintDocument printDocument, PonudaManager racMan, PonudaPostavkaMaterijaliManager racPosMatMan, PonudaPostavkaRadoviManager racPosRadMan,string tipDokumenta)
        {
            this.tipDokumenta = tipDokumenta;
            this.postavkeMaterijala = racPosMatMan.VratiPonudaPostavkeMaterijalaZaIspis(ponudaID);
            this.postavkeRadova = racPosRadMan.VratiPonudaPostavkeRadovaZaIspis(ponudaID);
            this.racun = racMan.vratiOpsirnuPonuduKaoObjetkRacuna(ponudaID);
            this.printDocument = printDocument;

            printDocument.DocumentName = tipDokumenta + "-" + racun.Godina + "-" + racun.redniBroj;

            sirinaPapira = printDocument.DefaultPageSettings.PaperSize.Width;
            duzinaPapira = printDocument.DefaultPageSettings.PaperSize.Height;

        }


        /// <summary>
        /// Draws one page and returns true when the page filled before everything was drawn,
        /// meaning another call is needed to continue. It returns false when the document is
        /// complete, and also when the customer OIB check refuses printing.
        /// </summary>
        public bool print(System.Drawing.Printing.PrintPageEventArgs e)
        {
            
            System.Drawing.Graphics g = e.Graphics;
                       

            // Incremented before anything else, so the first call treats itself as page 1.
            brojStranice++;

            // Every page restarts at the top margin; on later pages the tables continue directly
            // from here, since the header is drawn only on page one.
            trenutniY = GORNJI_RUB;
            // Footer lines are placed 2 cm and 1.5 cm above the bottom edge, independent of
            // trenutniY; krajStranice() keeps 3 cm free, which leaves room for them.
            g.DrawString(PodaciOTvrtci.ReklamaStranka, arialBold10, System.Drawing.Brushes.Black, normiraj(1f), duzinaPapira - normiraj(2f));
            g.DrawString(brojStranice.ToString(), arialRegular8, System.Drawing.Brushes.Black, normiraj(19f), duzinaPapira - normiraj(2f));
            g.DrawString(PodaciOTvrtci.Reklama, arialRegular8, System.Drawing.Brushes.Blue, normiraj(1f), duzinaPapira - normiraj(1.5));


            // Besides drawing the header, page one resets the refund total, because material rows
            // add to it only from this point on.
            if (brojStranice == 1)
            {
                iznosPovratneNaknade = 0;

                try
                {
                    // Any exception while loading logo.gif from the application folder is
                    // swallowed, so a missing or unreadable logo only leaves the space empty.
                    g.DrawImage(new System.Drawing.Bitmap(Konstante.appFolder + "\\" + "logo.gif"), normiraj(1f), normiraj(1.2));

                }
                catch (Exception)
                {

                }
                
                // For offers the label becomes tipDokumenta (or "Predr. br." when empty) and the
                // number is prefixed with OznakaRacuna; for invoices the label stays "Račun br. "
                // and the prefix is cleared.
                string rac = "Račun br. ";
                string brojRacuna = PodaciOTvrtci.OznakaRacuna;

                if (izradaPonude)
                {
                    if (tipDokumenta != string.Empty)
                    {
                        rac = tipDokumenta;
                    }
                    else
                    {
                        rac = "Predr. br.";
                    }
                }
                else
                {
                    brojRacuna = "";
                }
                g.DrawString(rac, arialBold8, System.Drawing.Brushes.Black, normiraj(15f), normiraj(2.6));

                // Both branches build the same number from redniBroj, the premises and device
                // labels, the year and izradaPonude; they differ only in x position, 17.5 cm
                // versus 17 cm.
                if (tipDokumenta != string.Empty)
                {
                  string brojDokumenta =   AlmeNix.Fiskalizacija.FiskalizacijaHRV.vratiBrojRacuna(racun.redniBroj.ToString(), racun.oznakaPoslovnogProstora, racun.oznakaNaplatnogUredjaja, racun.Godina, izradaPonude);

                   g.DrawString(brojRacuna + brojDokumenta, arialBold12, System.Drawing.Brushes.Black, normiraj(17.5), normiraj(2.5));
                }
                else
                {

                    string brojDokumenta = AlmeNix.Fiskalizacija.FiskalizacijaHRV.vratiBrojRacuna(racun.redniBroj.ToString(), racun.oznakaPoslovnogProstora, racun.oznakaNaplatnogUredjaja, racun.Godina, izradaPonude);
                   
                    g.DrawString(brojRacuna + brojDokumenta, arialBold12, System.Drawing.Brushes.Black, normiraj(17f), normiraj(2.5));
                }

                // The title is "RAČUN " for invoices, tipDokumenta for offers, or "PREDRAČUN "
                // when tipDokumenta is empty; the R1_2 suffix is appended only for invoices.
                string naslov = "RAČUN ";
                if (izradaPonude)
                {
                    if (tipDokumenta != string.Empty)
                    {
                        naslov = tipDokumenta;
                    }
                    else
                    {
                        naslov = "PRED" + naslov;
                    }
                }

                if (racun.R1_2 && !izradaPonude)
                {
                    naslov += PodaciOTvrtci.R1_2;
                }
                g.DrawString(naslov, new System.Drawing.Font("Currier New", 18, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, normiraj(15.5), normiraj(3.9));

                // Starting from trenutniY 1, the steps below place the company lines at 1, 1.6,
                // 2.0, 2.5, 3.1, 3.5, 3.9 and 4.3 cm, leaving trenutniY at 4.7.
                g.DrawString(PodaciOTvrtci.Naziv + " " + PodaciOTvrtci.NazivDodatno, arialBold10, System.Drawing.Brushes.Black, normiraj(POCETAK_SREDINE), normiraj(trenutniY));
                trenutniY = trenutniY + Y_KORAK + 0.2;
                g.DrawString(PodaciOTvrtci.AdresaIKucniBrojIDodatak + ", " + PodaciOTvrtci.Posta + " " + PodaciOTvrtci.Grad, arialRegular8, System.Drawing.Brushes.Black, normiraj(POCETAK_SREDINE), normiraj(trenutniY));
                trenutniY += Y_KORAK;
                g.DrawString(PodaciOTvrtci.VLASNIK_OPG_OBRT_IME + " " + PodaciOTvrtci.VLASNIK_OPG_OBRT_PREZIME + " " + PodaciOTvrtci.OIB, arialRegular8, System.Drawing.Brushes.Black, normiraj(POCETAK_SREDINE), normiraj(trenutniY));

                trenutniY = trenutniY + Y_KORAK + 0.1;


                g.DrawString(PodaciOTvrtci.Pogon,  arialBold13, System.Drawing.Brushes.Black, normiraj(POCETAK_SREDINE), normiraj(trenutniY));
                trenutniY = trenutniY + Y_KORAK + 0.2;

                g.DrawString(PodaciOTvrtci.AdresaPogon, arialRegular8, System.Drawing.Brushes.Black, normiraj(POCETAK_SREDINE), normiraj(trenutniY));
                trenutniY += Y_KORAK;


                g.DrawString(PodaciOTvrtci.ZiroRacun, arialBold8, System.Drawing.Brushes.Black, normiraj(POCETAK_SREDINE - 3), normiraj(trenutniY));
                trenutniY += Y_KORAK;

                g.DrawString(PodaciOTvrtci.Tel + " " + PodaciOTvrtci.Fax + " " + PodaciOTvrtci.Mob + " " + PodaciOTvrtci.Mob2, arialRegular8, System.Drawing.Brushes.Black, normiraj(POCETAK_SREDINE - 2), normiraj(trenutniY));
                trenutniY += Y_KORAK;
                g.DrawString(PodaciOTvrtci.Email + " " + PodaciOTvrtci.WWW, arialRegular8, System.Drawing.Brushes.Black, normiraj(POCETAK_SREDINE), normiraj(trenutniY));
                trenutniY += Y_KORAK;


                // The purple rule runs at 5 cm across the left part, rises at 15.2 cm to 3.3 cm
                // and continues to 1 cm from the right edge; the +1 terms shift the joining ends
                // by one drawing unit.
                g.DrawLine(purple2, normiraj(1f), normiraj(5f), normiraj(15.2), normiraj(5f));
                g.DrawLine(purple2, normiraj(15.2), normiraj(5f) + 1, normiraj(15.2), normiraj(3.3));
                g.DrawLine(purple2, normiraj(15.2), normiraj(3.3) + 1, printDocument.DefaultPageSettings.PaperSize.Width - normiraj(1f), normiraj(3.3) + 1);

                g.DrawLine(black1, normiraj(LIJEVI_RUB), normiraj(5.2), sirinaPapira - normiraj(1f), normiraj(5.2));
                // 4.7 + 2.2 = 6.9 cm is the first customer row; the two tab outlines just below
                // are drawn relative to it at 6.6 and 6.1 cm.
                trenutniY += 2.2;


                // Gap between a label and its value: customer values start at LIJEVI_RUB + 1.1 cm,
                // and date-column values at 16.5 + 1.1 = 17.6 cm.
                double razmakPodatakaOdKlijenta = 1.1;//cm
                //glava 2 pravokutna
                g.DrawLine(black2, normiraj(1f), normiraj(trenutniY - 0.3), normiraj(2f), normiraj(trenutniY - 0.3));
                g.DrawLine(black2, normiraj(2f), normiraj(trenutniY - 0.3) + 1, normiraj(2f), normiraj(trenutniY - 0.8));
                g.DrawLine(black2, normiraj(2f), normiraj(trenutniY - 0.8) + 1, normiraj(14.5), normiraj(trenutniY - 0.8) + 1);

                g.DrawLine(black2, normiraj(15.5), normiraj(trenutniY - 0.3), normiraj(17.2), normiraj(trenutniY - 0.3));
                g.DrawLine(black2, normiraj(17.2), normiraj(trenutniY - 0.3) + 1, normiraj(17.2), normiraj(trenutniY - 0.8));
                g.DrawLine(black2, normiraj(17.2), normiraj(trenutniY - 0.8) + 1, printDocument.DefaultPageSettings.PaperSize.Width - normiraj(1f), normiraj(trenutniY - 0.8) + 1);


                g.DrawString("Naziv", arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB), normiraj(trenutniY));
                // Names of up to 25 characters go on one 18 pt line. Up to 50 characters they wrap
                // at a 25-character threshold in 18 pt; longer names wrap at 35 in 12 pt. Wrapped
                // lines start above the row so they fit in the space of the Naziv row.
                if (racun.StrankaImeIliNaziv.Length <= 25)
                {
                    g.DrawString(racun.StrankaImeIliNaziv, new System.Drawing.Font("Arial", 18, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + razmakPodatakaOdKlijenta - 0.1), normiraj(trenutniY - 0.33));
                }
                else if (racun.StrankaImeIliNaziv.Length <= 50)
                {
                    // Words are appended, each with a leading space, until the text reaches the
                    // threshold, and the word that crosses it stays on the line. Example: eight
                    // 4-letter words give lengths 5, 10, 15, 20 and 25, so line one takes five
                    // words with index 5, and line two takes the remaining three.
                    string[] redci = racun.StrankaImeIliNaziv.Split(' ');
                    int index = 0;
                    bool uvjet = true;
                    for (int count = 1; uvjet; count++)
                    {
                        string str = "";
                        int j = index;
                        for (; j < redci.Length; j++)
                        {
                            str = str + " " + redci[j];
                            if (str.Length >= 25)
                            {
                                index = j + 1;
                                j = j + 1;
                                break;
                            }

                        }
                        // j equals the word count either when the words ran out or when the
                        // threshold-crossing word was the last one; either way no further line
                        // follows.
                        if (j >= redci.Length)
                        {
                            uvjet = false;
                        }

                        // The first line is drawn 0.85 cm above the row and every later line at
                        // the same 0.35 cm offset.
                        if (count == 1)
                        {
                            g.DrawString(str, new System.Drawing.Font("Arial", 18, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + razmakPodatakaOdKlijenta - 0.1), normiraj(trenutniY - 0.85));
                        }
                        else
                        {
                            g.DrawString(str, new System.Drawing.Font("Arial", 18, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + razmakPodatakaOdKlijenta - 0.1), normiraj(trenutniY - 0.35));
                        }
                    }
                }
                else
                {

                    // Same wrapping as above with a 35-character threshold and a 12 pt font,
                    // placed 0.75 cm and 0.25 cm above the row.
                    string[] redci = racun.StrankaImeIliNaziv.Split(' ');
                    int index = 0;
                    bool uvjet = true;
                    for (int count = 1; uvjet; count++)
                    {
                        string str = "";
                        int j = index;
                        for (; j < redci.Length; j++)
                        {
                            str = str + " " + redci[j];
                            if (str.Length >= 35)
                            {
                                index = j + 1;
                                j = j + 1;
                                break;
                            }

                        }
                        if (j >= redci.Length)
                        {
                            uvjet = false;
                        }

                        if (count == 1)
                        {
                            g.DrawString(str, new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + razmakPodatakaOdKlijenta - 0.1), normiraj(trenutniY - 0.75));
                        }
                        else
                        {
                            g.DrawString(str, new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + razmakPodatakaOdKlijenta - 0.1), normiraj(trenutniY - 0.25));
                        }
                    }
                }
                g.DrawString("Datum", arialBold8, System.Drawing.Brushes.Black, normiraj(15.5), normiraj(trenutniY));

                // The date comes from racun.datum, while the time of day is taken from DatumIspisa
                // and formatted by Konstante.vratiVrijemeZaBazu.
                g.DrawString(racun.datum.ToShortDateString() + " " + Konstante.vratiVrijemeZaBazu(racun.DatumIspisa.TimeOfDay,false), arialRegular8, System.Drawing.Brushes.Black, normiraj(16.5 + razmakPodatakaOdKlijenta), normiraj(trenutniY));
                trenutniY += Y_KORAK;




                System.Drawing.Font arialRegular12Bold = new System.Drawing.Font("Arial",12, System.Drawing.FontStyle.Bold);
                // Address, country, OIB and MB come from the customer loaded by StrankaID; the
                // place name and postal number come from the Posta looked up by the customer's
                // Posta value.
                StrankaManager man = new StrankaManager();
                Stranka s = man.vratiFizicku(racun.StrankaID);



                g.DrawLine(black1, normiraj(LIJEVI_RUB + razmakPodatakaOdKlijenta), normiraj(trenutniY - 0.1), normiraj(14.5), normiraj(trenutniY - 0.1));
                g.DrawString("Adresa", arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB), normiraj(trenutniY));

                g.DrawString(s.Ulica + " " +s.KucniBroj, arialRegular12Bold, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + razmakPodatakaOdKlijenta), normiraj(trenutniY -0.15));

                g.DrawLine(black1, normiraj(16.5 + razmakPodatakaOdKlijenta), normiraj(trenutniY - 0.1), sirinaPapira - normiraj(1f), normiraj(trenutniY - 0.1));

                g.DrawString("Dospijeće", arialBold8, System.Drawing.Brushes.Black, normiraj(15.5), normiraj(trenutniY));

                g.DrawString(racun.DatumDospijeca.ToShortDateString(), arialRegular8, System.Drawing.Brushes.Black, normiraj(16.5 + razmakPodatakaOdKlijenta), normiraj(trenutniY));
                trenutniY += Y_KORAK;

                g.DrawLine(black1, normiraj(16.5 + razmakPodatakaOdKlijenta), normiraj(trenutniY - 0.1), sirinaPapira - normiraj(1f), normiraj(trenutniY - 0.1));//donja lijeva linija za datum

                g.DrawLine(black1, normiraj(LIJEVI_RUB + razmakPodatakaOdKlijenta), normiraj(trenutniY - 0.1), normiraj(14.5), normiraj(trenutniY - 0.1));
                g.DrawString("Mjesto", arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB), normiraj(trenutniY));

                Posta post = new PosteManager().vratiPostuPoID(s.Posta);
                g.DrawString(post.Ime, arialRegular12Bold, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + razmakPodatakaOdKlijenta), normiraj(trenutniY - 0.15));

                g.DrawString("P.br.", arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 6), normiraj(trenutniY));
                // The postal number is printed only when its text is longer than three characters.
                if (post.Broj.Length > 3)
                {
                    g.DrawString(post.Broj.ToString(), arialRegular12Bold, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 5 + 1.7), normiraj(trenutniY - 0.15));
                }


                g.DrawString("Poz.na br.", arialBold8, System.Drawing.Brushes.Black, normiraj(15.5), normiraj(trenutniY));
                // The reference number is computed from "redniBroj-Godina"; the transfer sentence
                // in the note uses the same call, so both always match.
                g.DrawString(Konstante.izracunajIVratiPozivNaBrojZaModel00(racun.redniBroj + "-" + racun.Godina), arialRegular8, System.Drawing.Brushes.Black, normiraj(16.4 + razmakPodatakaOdKlijenta), normiraj(trenutniY));
                trenutniY += Y_KORAK;


                g.DrawString("Država", arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 6), normiraj(trenutniY));
                g.DrawString(s.Drzava, arialRegular8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 5 + 2), normiraj(trenutniY));

                g.DrawString("OIB", arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 8), normiraj(trenutniY));
                g.DrawString(s.OIB, arialRegular8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 8 + 1), normiraj(trenutniY));
                // For a legal-entity customer on a document after 2009, a trimmed OIB shorter than
                // 11 characters shows a warning. print then returns false, the same as a finished
                // document, so the partly drawn header page ends the job.
                if (s.Pravna)
                {
                    if (s.OIB.Trim().Length < 11 && racun.Godina > 2009 )
                    {
                        Konstante.porukaUpozorenja("Ne možete ispisati (pred)račun bez ispravnog OIB broja!");
                        return false;
                    }
                }

                g.DrawLine(black1, normiraj(16.5 + razmakPodatakaOdKlijenta), normiraj(trenutniY - 0.1), sirinaPapira - normiraj(1f), normiraj(trenutniY - 0.1));
                
                g.DrawLine(black1, normiraj(LIJEVI_RUB + razmakPodatakaOdKlijenta), normiraj(trenutniY - 0.1), normiraj(14.5), normiraj(trenutniY - 0.1));

                g.DrawString("MB", arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB), normiraj(trenutniY));
                // MB is skipped when it equals "0". Its label shares the row with Država and OIB,
                // because trenutniY is not advanced between them.
                if (s.MBG != "0")
                {
                    g.DrawString(s.MBG.ToString(), arialRegular8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + razmakPodatakaOdKlijenta), normiraj(trenutniY));
                }
     
                trenutniY += Y_KORAK;
                g.DrawLine(black1, normiraj(LIJEVI_RUB + razmakPodatakaOdKlijenta), normiraj(trenutniY - 0.1), normiraj(14.5), normiraj(trenutniY - 0.1));//zadnja donja lijeva linija za MB
                // From the Država row at 8.1 cm this steps to 8.5 and then 8.9 for the thick rule,
                // and 9.7 cm becomes the start of the material table.
                trenutniY += Y_KORAK;

                //donja linija za MB i OIB
                g.DrawLine(black2, normiraj(LIJEVI_RUB), normiraj(trenutniY), printDocument.DefaultPageSettings.PaperSize.Width - normiraj(1f), normiraj(trenutniY));
                trenutniY += Y_KORAK;
                trenutniY += Y_KORAK;
            }
            
            //ispis materijala
            if (!materijaliIspisani)
            {
                // If the flag is still false after the call, the page filled mid-table, and
                // returning true lets the next call continue from indexMaterijala. Both branches
                // add the same gap, so the next section starts at the same offset either way.
                ispisMaterijala(g);
                if (!materijaliIspisani)
                {
                    return true;
                }
                trenutniY += Y_KORAK;
            }
            else
            {

                trenutniY += Y_KORAK;
            }

            //ispis radova
            if (!radoviIspisani)
            {
                // Same pattern as the material table, using indexRadova and radoviIspisani.
                ispisRadova(g);
                if (!radoviIspisani)
                {
                    return true;
                }
                trenutniY += Y_KORAK;
            }
            else
            {
               
                trenutniY += Y_KORAK;
            }

           //ispis PDV i vrijednosti
            if (!krajStranice(6) && !vrijednostiSuIspisane)
            {
                // The totals box needs 6 cm free before it starts and is then drawn in one piece
                // with no further page checks; its frame top is saved 0.2 cm above the heading
                // row.
                g.DrawLine(black2, normiraj(LIJEVI_RUB), normiraj(trenutniY), sirinaPapira - normiraj(1f), normiraj(trenutniY));
                trenutniY += Y_KORAK;

                float gornjaPravokutnaKrivta = normiraj(trenutniY - 0.2);


                trenutniY += 0.2;

                g.DrawString("Porez", arialBold10, System.Drawing.Brushes.Black, normiraj(7f), normiraj(trenutniY));
                g.DrawString("Stopa", arialBold10, System.Drawing.Brushes.Black, normiraj(9f), normiraj(trenutniY));
                g.DrawString("Osnovica", arialBold10, System.Drawing.Brushes.Black, normiraj(11.5), normiraj(trenutniY));
                g.DrawString("Iznos", arialBold10, System.Drawing.Brushes.Black, normiraj(15f), normiraj(trenutniY));
                trenutniY += Y_KORAK;
                // ispis poreza i vrijednosti
                List<Porez> pPrikaz = porezi.vratiPorezeUListi();
                // One row per Porez entry collected while the tables were drawn, with rate, base
                // and amount, and the currency chosen for racun.datum.
                foreach (Porez p in pPrikaz)
                {
                    g.DrawString(p.naziv, arialRegular10, System.Drawing.Brushes.Black, normiraj(7f), normiraj(trenutniY));
                    g.DrawString(Konstante.vratiStringSDvijeDecimale(p.stopa,true) + "%", arialRegular10, System.Drawing.Brushes.Black, normiraj(9f), normiraj(trenutniY));
                    g.DrawString(Konstante.vratiStringSDvijeDecimale(p.osnovica,true) + " " + Common.Constants.vratiValutuPoDatumu(racun.datum,false), arialRegular10, System.Drawing.Brushes.Black, normiraj(11.5), normiraj(trenutniY));
                    g.DrawString(Konstante.vratiStringSDvijeDecimale(p.iznos,true) + " " + Common.Constants.vratiValutuPoDatumu(racun.datum,false), arialRegular10, System.Drawing.Brushes.Black, normiraj(15f), normiraj(trenutniY));
                    trenutniY += Y_KORAK;
                }

                // The count is the refund total divided by the per-unit fee for DateTime.Now. For
                // example, a total of 1.00 with a fee of 0.10 prints 10 x 0.10 = 1.00, formatted
                // by vratiStringSDvijeDecimale.
                if (iznosPovratneNaknade > 0)
                {
                    trenutniY += Y_KORAK;
                    string donja = Konstante.vratiStringSDvijeDecimale(iznosPovratneNaknade / Konstante.povratnaNaknadaPojedinacno(DateTime.Now),true);
                    donja += " x " + Konstante.vratiStringSDvijeDecimale(Konstante.povratnaNaknadaPojedinacno(DateTime.Now), true) + " = " + Konstante.vratiStringSDvijeDecimale(iznosPovratneNaknade, true);
                    g.DrawString("Iznos povratne naknade:  " + donja + " " + Common.Constants.vratiValutuPoDatumu(racun.datum,false), arialRegular10, System.Drawing.Brushes.Black, normiraj(7f), normiraj(trenutniY));
                    trenutniY += Y_KORAK;
                }

                //ukupne vrijednosti
                trenutniY += 0.3;

                // The material and work subtotal lines appear only when positive, while the grand
                // total line is always drawn.
                if (racun.UkupnoMaterijal > 0)
                {


                    g.DrawString("UKUPNO (s PDV-om) " + PodaciOTvrtci.MaterijaliArtikli, arialRegular10, System.Drawing.Brushes.Black, normiraj(7f), normiraj(trenutniY));
                    g.DrawString(" = " + Konstante.vratiStringSDvijeDecimale(racun.UkupnoMaterijal,true) + " " + Common.Constants.vratiValutuPoDatumu(racun.datum, false), arialBold10, System.Drawing.Brushes.Black, normiraj(13.5), normiraj(trenutniY));
                    trenutniY += Y_KORAK;
                }
                if (racun.UkupnoRadovi > 0)
                {
                    g.DrawString("UKUPNO (s PDV-om) " + PodaciOTvrtci.UslugeRadovi, arialRegular10, System.Drawing.Brushes.Black, normiraj(7f), normiraj(trenutniY));
                    g.DrawString(" = " + Konstante.vratiStringSDvijeDecimale(racun.UkupnoRadovi,true) + " " + Common.Constants.vratiValutuPoDatumu(racun.datum, false), arialBold10, System.Drawing.Brushes.Black, normiraj(13.5), normiraj(trenutniY));
                    trenutniY += Y_KORAK;
                }
                g.DrawString("UKUPNO", arialBold10, System.Drawing.Brushes.Black, normiraj(7f), normiraj(trenutniY));
                g.DrawString(" = " + Konstante.vratiStringSDvijeDecimale(racun.Ukupno,true) + " " + Common.Constants.vratiValutuPoDatumu(racun.datum, false), arialBold12, System.Drawing.Brushes.Black, normiraj(13.5), normiraj(trenutniY));
                trenutniY += Y_KORAK;

                // The frame starts at 6.8 cm and is the paper width minus 7.8 cm wide, so its
                // right edge sits 1 cm from the paper edge; its height runs from the saved top to
                // 0.2 cm below the last line.
                g.DrawRectangle(black1, normiraj(6.8), gornjaPravokutnaKrivta, sirinaPapira - normiraj(7.8), (normiraj(trenutniY + 0.2) - gornjaPravokutnaKrivta));
                vrijednostiSuIspisane = true;
        }
            else
            {
                // No room and not yet drawn means ending this page so the box starts on the next
                // one; if it was drawn on an earlier page, execution moves on.
                if (!vrijednostiSuIspisane)
                {
                    return true;
                }
            }


            //nacin placanja, rokovi, komentar, fakture...
            if (!krajStranice(6) && !rokoviKomentarNacinPlacanjaIFakturaIspisani)
            {
                // The payment block uses the same 6 cm rule as the totals box and is also drawn
                // without page checks once started.
                trenutniY += Y_KORAK;
                g.DrawLine(black2, normiraj(LIJEVI_RUB), normiraj(trenutniY), sirinaPapira - normiraj(1f), normiraj(trenutniY));
                trenutniY += 0.6;

                g.DrawLine(black2, normiraj(1f), normiraj(trenutniY), normiraj(3f), normiraj(trenutniY));
                g.DrawLine(black2, normiraj(3f), normiraj(trenutniY) + 1, normiraj(3f), normiraj(trenutniY - 0.3));
                g.DrawLine(black2, normiraj(3f), normiraj(trenutniY - 0.3) + 1, normiraj(8f), normiraj(trenutniY - 0.3) + 1);


                trenutniY += 0.2;
                g.DrawString("Plaćanje", arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 0.2), normiraj(trenutniY));
                g.DrawString(AlmeNix.Fiskalizacija.FiskalizacijaHRV.vratiNacinPlacanja(racun.NacinPlacanja), arialRegular8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 3), normiraj(trenutniY));
                trenutniY += Y_KORAK;

                g.DrawString("Rokovi", arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 0.2), normiraj(trenutniY));
                g.DrawString(racun.Rokovi, arialRegular8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 3), normiraj(trenutniY));

                // tipDokumenta is non-empty for invoices and for offers unless an empty string was
                // passed, so those show receipt fields and the employee as issuer. Both variants
                // draw a box from 13.3 cm to 1 cm from the right edge, 0.8 cm tall.
                if (tipDokumenta != string.Empty)
                {
                    g.DrawString("Robu primio", arialBold8, System.Drawing.Brushes.Black, normiraj(8.5), normiraj(trenutniY));
                    g.DrawRectangle(black1, normiraj(13.3), normiraj(trenutniY - 0.2), sirinaPapira - normiraj(14.3), normiraj(0.8));
                    g.DrawString("Robu izdao", arialBold8, System.Drawing.Brushes.Black, normiraj(13.5), normiraj(trenutniY));
                    g.DrawString(racun.ZaposleniImePrezime, arialRegular8, System.Drawing.Brushes.Black, normiraj(15.5), normiraj(trenutniY));



                }
                else
                {
                    g.DrawRectangle(black1, normiraj(13.3), normiraj(trenutniY - 0.2), sirinaPapira - normiraj(14.3), normiraj(0.8));
                    g.DrawString("Faktura", arialBold8, System.Drawing.Brushes.Black, normiraj(13.5), normiraj(trenutniY));
                    g.DrawString(racun.ZaposleniImePrezime, arialRegular8, System.Drawing.Brushes.Black, normiraj(15.5), normiraj(trenutniY));
                }
                trenutniY += Y_KORAK;

                g.DrawString("Komentar", arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 0.2), normiraj(trenutniY));
                g.DrawString(racun.Komentar, arialRegular8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 3), normiraj(trenutniY));
                trenutniY += Y_KORAK;

                rokoviKomentarNacinPlacanjaIFakturaIspisani = true;
            }
            else
            {
                if (!rokoviKomentarNacinPlacanjaIFakturaIspisani)
                {
                    return true;
                }
            }
            
            //ispis napomene
            trenutniY += Y_KORAK;
            // Whitespace-only notes count as drawn at once. Otherwise the note needs 6 cm free to
            // start, and after that individual lines are checked against the page end.
            if (!napomenaIspisana)
            {
                

                if (racun.Napomena.Trim() == string.Empty)
                {
                    napomenaIspisana = true;
                }
                else
                { 
                    if (krajStranice(6))
                    {
                        return true;
                    }

                    // The transfer sentence is appended to racun.Napomena itself; limiting it to
                    // page one keeps resumed calls on later pages from appending it again. The "|
                    // |" inserts a blank segment before it.
                    if (racun.NacinPlacanja == Konstante.nacinaPlacanjaVIRMAN && brojStranice <= 1)
                    {
                        racun.Napomena = racun.Napomena + "| |Molimo Vas da iznos računa uplatite na žiro račun broj " + PodaciOTvrtci.ZiroRacun.Replace("žiro račun", "").Trim() + " do " + racun.DatumDospijeca.ToShortDateString() + " s pozivom na broj " + Konstante.izracunajIVratiPozivNaBrojZaModel00(racun.redniBroj + "-" + racun.Godina) + ".";
                    }

                    // Each '|'-separated segment is drawn as its own paragraph, wrapped at 110
                    // characters by ispisNapomene.
                    string[] napomene = racun.Napomena.Split('|');
                    for (; indexNapomene < napomene.Length; indexNapomene++)
                    {
                        // The frame top and the "Napomena" label are set up only when the first
                        // segment starts.
                        if (indexNapomene == 0)
                        {
                            pocetakVertikalneCrtePriNapomeni = normiraj(trenutniY);
                            trenutniY += 0.2;

                            g.DrawString("Napomena", arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 0.2), normiraj(trenutniY));
                            trenutniY += Y_KORAK;
                        }

                        // A false result means the page filled inside this segment: indexNapomene
                        // is kept and pozicijaNaNovojStranici holds the next word, so the next
                        // call restarts exactly there.
                        napomenaIspisana = ispisNapomene(g, napomene[indexNapomene]);
                        if (!napomenaIspisana)
                        {
                            return true;
                        }
                    }


                    trenutniY += 0.2;
                    // The frame spans from the saved top to the current position, and from the
                    // left margin to 1 cm from the right edge.
                    g.DrawRectangle(black1, normiraj(LIJEVI_RUB), pocetakVertikalneCrtePriNapomeni, sirinaPapira - normiraj(1 + LIJEVI_RUB), (normiraj(trenutniY) - pocetakVertikalneCrtePriNapomeni));
                }
                

                //ispis ZKI i JIR-a
                trenutniY += 0.2;
                // JIR and ZKI are printed only for invoices when fiscalisation is enabled, and
                // only on the call where the note finishes or turns out to be empty.
                if (PodaciOTvrtci.FISKALIZACIJA && !izradaPonude)
                {


                    string jir = racun.JIR;
                    // A JIR that is empty or "NIJE-DOBIVEN" is left out entirely, and the ZKI gets
                    // its label only when it has text.
                    if (jir == "" || jir == "NIJE-DOBIVEN")
                    {
                        jir = "";
                    }
                    else
                    {
                        jir = "JIR:  " + jir;
                    }

                    string zki2 = racun.ZKI;
                    if (!String.IsNullOrEmpty(zki2))
                    {
                        zki2 = "Zaštitni kod izdavača: " + racun.ZKI;
                    }

                    trenutniY += Y_KORAK;
                    g.DrawString(jir + "        " + zki2, arialRegular10, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 0.2), normiraj(trenutniY));
                    trenutniY = (trenutniY + Y_KORAK + Y_KORAK);
                }
            }

            


            // The closing double rule is drawn only if 3 cm remain; otherwise it is dropped rather
            // than moved to a new page.
            if (!krajStranice())
            {
                g.DrawLine(purple2, normiraj(LIJEVI_RUB), normiraj(trenutniY), sirinaPapira - normiraj(1f), normiraj(trenutniY));
                trenutniY += 0.2;
                g.DrawLine(black1, normiraj(LIJEVI_RUB), normiraj(trenutniY), sirinaPapira - normiraj(1f), normiraj(trenutniY));
            }
            return false;
        }
        /// <summary>
        /// Draws material rows from indexMaterijala until the table ends or the page fills. It sets
        /// materijaliIspisani only when every row is done or the table is null or empty. Returning
        /// with the flag still false tells print to end the page.
        /// </summary>
        private void ispisMaterijala(Graphics g)
        {
            if (postavkeMaterijala == null || postavkeMaterijala.Rows.Count == 0)
            {
                materijaliIspisani = true;
                return;
            }
            // A pending word position means the current row's numbers were already drawn on the
            // previous page and only its name remains.
            if (pozicijaNaNovojStranici == -1)
            {
                if (indexMaterijala >= postavkeMaterijala.Rows.Count)
                {
                    materijaliIspisani = true;
                    return;
                }

                // The grey section band appears only before row 0, needs 6 cm free, is 0.85 cm
                // tall and advances trenutniY by 1.1 cm.
                if (indexMaterijala == 0)
                {
                    if (krajStranice(6))
                    {
                        return;
                    }

                    g.FillRectangle(System.Drawing.Brushes.LightGray, normiraj(LIJEVI_RUB), normiraj(trenutniY + 0.1), sirinaPapira - normiraj(LIJEVI_RUB + 1), normiraj(0.85));
                    g.DrawString(PodaciOTvrtci.MaterijaliArtikli, arialBold10, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 0.3), normiraj(trenutniY + 0.2));
                    trenutniY += 1.1;
                }

                while (true)
                {
                    // Every row needs 4 cm free before it starts. This check comes before the
                    // end-of-table test, so when the last row ends near the bottom, the flag is
                    // set on the following call.
                    if (krajStranice(4))
                    {
                        return;
                    }
                    if (indexMaterijala >= postavkeMaterijala.Rows.Count)
                    {
                        materijaliIspisani = true;
                        return;
                    }

                    // A change in column 4 draws a 0.5 cm category band and the column headings,
                    // using 0.6 + 0.8 = 1.4 cm in total. The total column heading omits "s PDV-om"
                    // when R1_2 is set.
                    if (trenutnaKategorijaMaterijala != postavkeMaterijala.Rows[indexMaterijala][4].ToString())
                    {
                        trenutnaKategorijaMaterijala = postavkeMaterijala.Rows[indexMaterijala][4].ToString();
                        g.FillRectangle(System.Drawing.Brushes.AntiqueWhite, normiraj(LIJEVI_RUB), normiraj(trenutniY), sirinaPapira - normiraj(LIJEVI_RUB + 1), normiraj(0.5));
                        g.DrawString(trenutnaKategorijaMaterijala, arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 0.3), normiraj(trenutniY + 0.1));
                        trenutniY = trenutniY + Y_KORAK + 0.2;

                        g.DrawString("Kol", arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 0.2), normiraj(trenutniY));
                        g.DrawString("Naziv", arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 1.5), normiraj(trenutniY));
                        g.DrawString("Obr.jed.", arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 9), normiraj(trenutniY));
                        g.DrawString("Jedinična", arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 10.5), normiraj(trenutniY));
                        g.DrawString(" cijena", arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 10.5), normiraj(trenutniY + Y_KORAK));
                        g.DrawString("Cijena", arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 13), normiraj(trenutniY));
                        g.DrawString("Rabat", arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 15.2), normiraj(trenutniY));
                        if (!racun.R1_2)
                        {
                            g.DrawString(" Ukupno", arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 16.7), normiraj(trenutniY));
                            g.DrawString("s PDV-om", arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 16.7), normiraj(trenutniY + Y_KORAK));
                        }
                        else
                        {
                            g.DrawString(" Ukupno", arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 16.7), normiraj(trenutniY));
                        }


                        trenutniY += Y_KORAK + Y_KORAK;
                    }

                    double kol = Convert.ToDouble(postavkeMaterijala.Rows[indexMaterijala][7].ToString());

                    nacrtajCrnom(g, kol.ToString(), LIJEVI_RUB + 0.2, trenutniY);
                    nacrtajCrnom(g, postavkeMaterijala.Rows[indexMaterijala][12].ToString(), LIJEVI_RUB + 9.2, trenutniY);

                    double pdv = Convert.ToDouble(postavkeMaterijala.Rows[indexMaterijala][13].ToString());
                    double cijenaBezPdv = Convert.ToDouble(postavkeMaterijala.Rows[indexMaterijala][9].ToString());
                    double iznosSPdvJednog = Convert.ToDouble(postavkeMaterijala.Rows[indexMaterijala][11].ToString());//cijena sa pdvom po kol
                    double naknada = Convert.ToDouble(postavkeMaterijala.Rows[indexMaterijala][6].ToString());

                    double iznosBezPDVarezan;
                    bool vracaSeNaknada =Convert.ToBoolean(postavkeMaterijala.Rows[indexMaterijala][14].ToString());
                    // For refund rows the fee is removed before taking VAT out of the gross.
                    // Example: gross 12.50, quantity 10, fee 0.10 and 25% VAT give (12.50 - 1.00)
                    // / 1.25 = 9.20 base and 2.30 tax, and 1.00 is added to the refund total.
                    if (vracaSeNaknada)
                    {
                        iznosBezPDVarezan = (iznosSPdvJednog - (kol * Konstante.povratnaNaknadaPojedinacno(DateTime.Now))) / ((pdv / 100) + 1);
                        iznosPovratneNaknade += kol * Konstante.povratnaNaknadaPojedinacno(DateTime.Now);

                    }
                    else
                    {
                        iznosBezPDVarezan = (iznosSPdvJednog) / ((pdv / 100) + 1);
                    }
                    // This runs only when a row's numbers are drawn; the resume path draws just
                    // the name, so a row split across pages is counted once.
                    porezi.dodajPorez("PDV", pdv, iznosBezPDVarezan, (iznosBezPDVarezan * pdv / 100), "");

                    #region

                    // Without R1_2 the unit price is column 6 plus VAT (8.00 at 25% gives 10.00);
                    // with R1_2 it is column 6 unchanged. Refund rows add one per-unit fee for
                    // racun.datum.
                    if (!racun.R1_2)
                    {                        
                        double iznosNaGlavuSPdv = naknada + naknada * pdv / 100;
                        if (vracaSeNaknada)
                        {
                            nacrtajCrnom(g, vratiStringSDvijeDecimale(iznosNaGlavuSPdv + Konstante.povratnaNaknadaPojedinacno(racun.datum)) + " " + Common.Constants.vratiValutuPoDatumu(racun.datum,false), LIJEVI_RUB + 10.5, trenutniY);
                        }
                        else
                        {
                            nacrtajCrnom(g, vratiStringSDvijeDecimale(iznosNaGlavuSPdv) + " " + Common.Constants.vratiValutuPoDatumu(racun.datum, false), LIJEVI_RUB + 10.5, trenutniY);
                        }
                    }
                    else
                    {
                        if (vracaSeNaknada)
                        {
                            nacrtajCrnom(g, vratiStringSDvijeDecimale(naknada + Konstante.povratnaNaknadaPojedinacno(racun.datum))+ " " + Common.Constants.vratiValutuPoDatumu(racun.datum,false), LIJEVI_RUB + 10.5, trenutniY);
                        }
                        else
                        {
                            nacrtajCrnom(g, vratiStringSDvijeDecimale(naknada) + " " + Common.Constants.vratiValutuPoDatumu(racun.datum, false), LIJEVI_RUB + 10.5, trenutniY);
                        }
                    }



                        // The price column shows column 9 without R1_2. With R1_2 it shows column
                        // 8, and refund rows add quantity times the fee.
                        if (!racun.R1_2)
                    {
                        nacrtajCrnom(g, vratiStringSDvijeDecimale(cijenaBezPdv.ToString()) + " " + Common.Constants.vratiValutuPoDatumu(racun.datum,false), LIJEVI_RUB + 13, trenutniY);
                    }
                    else
                    {
                        if (vracaSeNaknada)
                        {
                            nacrtajCrnom(g, vratiStringSDvijeDecimale(Convert.ToDouble(postavkeMaterijala.Rows[indexMaterijala][8].ToString()) + (kol * Konstante.povratnaNaknadaPojedinacno(racun.datum))) + " " + Common.Constants.vratiValutuPoDatumu(racun.datum, false), LIJEVI_RUB + 13, trenutniY);
                        }
                        else
                        {
                            nacrtajCrnom(g, vratiStringSDvijeDecimale(postavkeMaterijala.Rows[indexMaterijala][8].ToString()) + " " + Common.Constants.vratiValutuPoDatumu(racun.datum, false), LIJEVI_RUB + 13, trenutniY);
                        }                       

                    }
                    // Column 10 is shown with a percent sign under the Rabat heading.
                    nacrtajCrnom(g, postavkeMaterijala.Rows[indexMaterijala][10].ToString() + "%", LIJEVI_RUB + 15.4, trenutniY);

                    // Without R1_2 the total is column 11 as stored. With R1_2 VAT is removed from
                    // column 11 with the fee kept outside it; with the numbers above: (12.50 -
                    // 1.00) / 1.25 + 1.00 = 10.20.
                    if (!racun.R1_2)
                    {
                        g.DrawString(vratiStringSDvijeDecimale(postavkeMaterijala.Rows[indexMaterijala][11].ToString()) + " " + Common.Constants.vratiValutuPoDatumu(racun.datum,false), arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 16.7), normiraj(trenutniY));
                    }
                    else
                    {
                        if (vracaSeNaknada)
                        {
                            g.DrawString(vratiStringSDvijeDecimale(izracunajVrijdenostBezPdva(Convert.ToDouble(postavkeMaterijala.Rows[indexMaterijala][11].ToString()) - (kol * Konstante.povratnaNaknadaPojedinacno(racun.datum)), pdv) + (kol * Konstante.povratnaNaknadaPojedinacno(racun.datum))) + " " + Common.Constants.vratiValutuPoDatumu(racun.datum, false), arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 16.7), normiraj(trenutniY));
                        }
                        else
                        {
                            g.DrawString(vratiStringSDvijeDecimale(izracunajVrijdenostBezPdva(Convert.ToDouble(postavkeMaterijala.Rows[indexMaterijala][11].ToString()), pdv)) + " " + Common.Constants.vratiValutuPoDatumu(racun.datum, false), arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 16.7), normiraj(trenutniY));
                        }
                    }
                    #endregion

                    // The name is drawn last, wrapped at 35 characters, and advances trenutniY per
                    // line. A false result leaves indexMaterijala unchanged, so the next call
                    // resumes this row's name.
                    if (!ispisNazivaMaterijalaIliRadovaUViseRedaka(g, postavkeMaterijala.Rows[indexMaterijala][2].ToString()))
                    {
                        return;
                    }

                    indexMaterijala++;
                }
            }
            else
            {

                // Once the name is finished, the call moves to the next row and re-enters itself;
                // ispisNazivaMaterijalaIliRadovaUViseRedaka has reset the word position to -1, so
                // the recursive call takes the normal path.
                if (!ispisNazivaMaterijalaIliRadovaUViseRedaka(g, postavkeMaterijala.Rows[indexMaterijala][2].ToString()))
                {
                    return;
                }
                indexMaterijala++;
                ispisMaterijala(g);

            }


        }
        /// <summary>
        /// Same structure as ispisMaterijala for work rows, without refund handling, and with
        /// "Popust" as the heading over column 10.
        /// </summary>
        private void ispisRadova(Graphics g)
        {
            if (postavkeRadova == null || postavkeRadova.Rows.Count == 0)
            {
                radoviIspisani = true;
                return;
            }
            if (pozicijaNaNovojStranici == -1)
            {
                if (indexRadova >= postavkeRadova.Rows.Count)
                {
                    radoviIspisani = true;
                    return;
                }

                if (indexRadova == 0)
                {
                    if (krajStranice(6))
                    {
                        return;
                    }

                    g.FillRectangle(System.Drawing.Brushes.LightGray, normiraj(LIJEVI_RUB), normiraj(trenutniY + 0.1), sirinaPapira - normiraj(LIJEVI_RUB + 1), normiraj(0.85));
                    g.DrawString(PodaciOTvrtci.UslugeRadovi, arialBold10, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 0.3), normiraj(trenutniY + 0.2));
                    trenutniY += 1.1;
                }

                while (true)
                {
                    if (krajStranice(4))
                    {
                        return;
                    }
                    if (indexRadova >= postavkeRadova.Rows.Count)
                    {
                        radoviIspisani = true;
                        return;
                    }

                    if (trenutnaKategorijaRadova != postavkeRadova.Rows[indexRadova][4].ToString())
                    {
                        trenutnaKategorijaRadova = postavkeRadova.Rows[indexRadova][4].ToString();
                        g.FillRectangle(System.Drawing.Brushes.AntiqueWhite, normiraj(LIJEVI_RUB), normiraj(trenutniY), sirinaPapira - normiraj(LIJEVI_RUB + 1), normiraj(0.5));
                        g.DrawString(trenutnaKategorijaRadova, arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 0.3), normiraj(trenutniY + 0.1));
                        trenutniY = trenutniY + Y_KORAK + 0.2;

                        g.DrawString("Kol", arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 0.2), normiraj(trenutniY));
                        g.DrawString("Naziv", arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 1.5), normiraj(trenutniY));
                        g.DrawString("Obr.jed.", arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 9), normiraj(trenutniY));
                        g.DrawString("Jedinična", arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 10.5), normiraj(trenutniY));
                        g.DrawString(" cijena", arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 10.5), normiraj(trenutniY + Y_KORAK));
                        g.DrawString("Cijena", arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 13), normiraj(trenutniY));
                        g.DrawString("Popust", arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 15.2), normiraj(trenutniY));
                        if (!racun.R1_2)
                        {
                            g.DrawString(" Ukupno", arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 16.7), normiraj(trenutniY));
                            g.DrawString("s PDV-om", arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 16.7), normiraj(trenutniY + Y_KORAK));
                        }
                        else
                        {
                            g.DrawString(" Ukupno", arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 16.7), normiraj(trenutniY));
                        }

                        trenutniY += Y_KORAK + Y_KORAK;
                    }

                    double kol = Convert.ToDouble(postavkeRadova.Rows[indexRadova][7].ToString());

                    nacrtajCrnom(g, kol.ToString(), LIJEVI_RUB + 0.2, trenutniY);
                    nacrtajCrnom(g, postavkeRadova.Rows[indexRadova][12].ToString(), LIJEVI_RUB + 9.2, trenutniY);

                    double pdv = Convert.ToDouble(postavkeRadova.Rows[indexRadova][13].ToString());
                    double cijenaBezPdv = Convert.ToDouble(postavkeRadova.Rows[indexRadova][9].ToString());
                    // Column 6 is used as the unit price: VAT is added to it without R1_2 and it
                    // is shown unchanged with R1_2.
                    double iznosSPdvJednog = Convert.ToDouble(postavkeRadova.Rows[indexRadova][6].ToString());
                    // The tax base comes from column 11 with VAT removed; for example 250.00 at
                    // 25% gives a 200.00 base and 50.00 tax.
                    double iznosBezPDVarezan = (Convert.ToDouble(postavkeRadova.Rows[indexRadova][11].ToString())) / ((pdv / 100) + 1);


                    porezi.dodajPorez("PDV", pdv, iznosBezPDVarezan, (iznosBezPDVarezan * pdv / 100), "");

                    #region

                    if (!racun.R1_2)
                    {

                        double iznosNaGlavuSPdv = iznosSPdvJednog + iznosSPdvJednog * pdv / 100;

                        nacrtajCrnom(g, vratiStringSDvijeDecimale(iznosNaGlavuSPdv) + " " + Common.Constants.vratiValutuPoDatumu(racun.datum, false), LIJEVI_RUB + 10.5, trenutniY);

                    }
                    else
                    {
                        nacrtajCrnom(g, vratiStringSDvijeDecimale(iznosSPdvJednog) + " " + Common.Constants.vratiValutuPoDatumu(racun.datum, false), LIJEVI_RUB + 10.5, trenutniY);
                    }



                    if (!racun.R1_2)
                    {
                        nacrtajCrnom(g, vratiStringSDvijeDecimale(cijenaBezPdv.ToString()) + " " + Common.Constants.vratiValutuPoDatumu(racun.datum, false), LIJEVI_RUB + 13, trenutniY);
                    }
                    else
                    {
                        nacrtajCrnom(g, vratiStringSDvijeDecimale(postavkeRadova.Rows[indexRadova][8].ToString()) + " " + Common.Constants.vratiValutuPoDatumu(racun.datum, false), LIJEVI_RUB + 13, trenutniY);

                    }
                    nacrtajCrnom(g, postavkeRadova.Rows[indexRadova][10].ToString() + "%", LIJEVI_RUB + 15.4, trenutniY);

                    if (!racun.R1_2)
                    {
                        g.DrawString(vratiStringSDvijeDecimale(postavkeRadova.Rows[indexRadova][11].ToString()) + " " + Common.Constants.vratiValutuPoDatumu(racun.datum, false), arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 16.7), normiraj(trenutniY));
                    }
                    else
                    {
                        // With R1_2 the total column shows column 11 without VAT, which is the
                        // same base that was added to porezi above.
                        g.DrawString(vratiStringSDvijeDecimale(izracunajVrijdenostBezPdva(Convert.ToDouble(postavkeRadova.Rows[indexRadova][11].ToString()), pdv).ToString()) + " " + Common.Constants.vratiValutuPoDatumu(racun.datum, false), arialBold8, System.Drawing.Brushes.Black, normiraj(LIJEVI_RUB + 16.7), normiraj(trenutniY));
                    }
                    #endregion

                    if (!ispisNazivaMaterijalaIliRadovaUViseRedaka(g, postavkeRadova.Rows[indexRadova][2].ToString()))
                    {
                        return;
                    }

                    indexRadova++;

                }
            }
            else
            {

                if (!ispisNazivaMaterijalaIliRadovaUViseRedaka(g, postavkeRadova.Rows[indexRadova][2].ToString()))
                {
                    return;
                }
                indexRadova++;
                ispisRadova(g);

            }


        }
        /// <summary>
        /// Removes VAT from a gross amount: 12.50 at 25% gives 12.50 / 1.25 = 10.00; at a rate of 0
        /// the amount comes back unchanged.
        /// </summary>
        private double izracunajVrijdenostBezPdva(double iznosSPdv, double stopaPdv)
        {
            return iznosSPdv / ((stopaPdv / 100) + 1);
        }
        /// <summary>
        /// Wraps one note segment at 110 characters, 1.5 cm right of the margin. The page end is
        /// checked before each line; when it hits, the next word index is stored and false is
        /// returned, and the next call starts from that word.
        /// </summary>
        private bool ispisNapomene(Graphics g, string tekst)
        {
            string[] riječi = tekst.Split(' ');

            int index = 0;
            if (pozicijaNaNovojStranici != -1)
            {
                index = pozicijaNaNovojStranici;
                pozicijaNaNovojStranici = -1;
            }

            bool uvjet = true;
            while (uvjet)
            {

                if (krajStranice())
                {
                    pozicijaNaNovojStranici = index;
                    return false;
                }

                string str = "";
                int j = index;
                for (; j < riječi.Length; j++)
                {
                    str = str + " " + riječi[j];
                    if (str.Length >= 110)
                    {
                        index = j + 1;
                        j = j + 1;
                        break;
                    }

                }
                if (!(j < riječi.Length))
                {
                    uvjet = false;
                }

                nacrtajCrnom(g, str, LIJEVI_RUB + 1.5, trenutniY);

                trenutniY += Y_KORAK;
            }
            return true;

        }
        /// <summary>
        /// Uses the same wrapping as ispisNapomene at a 35-character threshold, but checks the page
        /// end after each drawn line. The stored index is therefore the word following the last
        /// drawn line, and false is returned even if that line was the final one.
        /// </summary>
        private bool ispisNazivaMaterijalaIliRadovaUViseRedaka(Graphics g, string tekst)
        {
            string[] riječi = tekst.Split(' ');
            int index = 0;
            if (pozicijaNaNovojStranici != -1)
            {
                index = pozicijaNaNovojStranici;
                pozicijaNaNovojStranici = -1;
            }

            bool uvjet = true;

            while (uvjet)
            {
                string str = "";
                int j = index;
                for (; j < riječi.Length; j++)
                {
                    str = str + " " + riječi[j];
                    if (str.Length >= 35)
                    {
                        index = j + 1;
                        j = j + 1;
                        break;
                    }

                }
                if (!(j < riječi.Length))
                {
                    uvjet = false;
                }

                nacrtajCrnom(g, str, LIJEVI_RUB + 1.5, trenutniY);
                trenutniY += Y_KORAK;



                if (krajStranice())
                {
                    pozicijaNaNovojStranici = index;
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// True when the position yUcm centimetres below trenutniY, converted, passes the paper
        /// length; at trenutniY 25 with yUcm 4, the 29 cm point is tested.
        /// </summary>
        private bool krajStranice(double yUcm)
        {
            if (normiraj(yUcm + trenutniY) > duzinaPapira)
            {
                return true;
            }


            return false;
        }
        /// <summary>
        /// Keeps a fixed 3 cm reserve at the bottom, which stays clear of the footer drawn 1.5 cm
        /// to 2 cm above the bottom edge.
        /// </summary>
        private bool krajStranice()
        {
            if (normiraj(trenutniY + 3) > duzinaPapira)
            {
                return true;
            }


            return false;
        }
        /// <summary>
        /// Divides by inch and multiplies by stotinka, then rounds with Convert.ToInt32 (midpoints
        /// to even), so every coordinate lands on a whole drawing unit even though a float is
        /// returned.
        /// </summary>
        private float normiraj(float mjeraUcm)
        {

            return Convert.ToInt32(mjeraUcm / inch * stotinka);
        }
        /// <summary>
        /// Same conversion for double arguments; arguments written with the f suffix select the
        /// float overload.
        /// </summary>
        private float normiraj(double mjeraUcm)
        {

            return Convert.ToInt32(mjeraUcm / inch * stotinka);
        }
        /// <summary>
        /// Draws text in 8 pt regular black at centimetre coordinates; used for table cells and
        /// wrapped name and note lines.
        /// </summary>
        private void nacrtajCrnom(Graphics g, string text, double xUcm, double yUcm)
        {
            g.DrawString(text, arialRegular8, System.Drawing.Brushes.Black, normiraj(xUcm), normiraj(yUcm));
        }
        /// <summary>
        /// Delegates to Konstante; the double overload passes false, unlike the tax box calls in
        /// print, which pass true.
        /// </summary>
        private string vratiStringSDvijeDecimale(string s)
        {
            return Konstante.vratiStringSDvijeDecimale(s);
        }
        private string vratiStringSDvijeDecimale(double s)
        {
            return Konstante.vratiStringSDvijeDecimale(s, false);
        }
    }
}
