/*
 * Shows a printable offer or related document in a report viewer and builds the report parameters
 * it needs. The constructor stores the document id. The Load handler calls the static
 * prepareReport, which reads the document, recomputes and saves its total from the tax breakdown,
 * and sets every report parameter on the given viewer. The handler then fills the typed dataset
 * tables and the discount list that the designer bound to the report's data sources, and refreshes
 * the viewer. prepareReport takes the viewer as an argument, so it can serve a viewer other than
 * this form's.
 */
using AlmeNix.Fiskalizacija;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AlmeNix
{
    public partial class FormIspisPonudeReport : FormParent
    {
        private Ponuda ponuda;

        private long dokumentId = 0;
        /// <summary>
        /// Never set to true anywhere in this class, so Load always passes false. Whether to print
        /// in a foreign currency is decided later, by the dialog inside prepareReport.
        /// </summary>
        private bool ispisUStranojValuti = false;
     
        
        /// <summary>
        /// The id is stored before InitializeComponent runs. Load reads it both for prepareReport
        /// and for every table adapter Fill.
        /// </summary>
        public FormIspisPonudeReport(long dokumentId)
        {
            this.dokumentId = dokumentId;        

            InitializeComponent();
        }

        private void FormIspisRacunaReport_Load(object sender, EventArgs e)
        {
            // The wait cursor stays up until the last line of the handler. An exception that
            // escapes prepareReport, which sits outside the try below, would leave it unrestored.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;


            // The PDF417 barcode parameter is a file URL built with
            // Konstante.ReportImageFileURLPrefix. The local report only loads images from such
            // paths when external images are enabled.
            reportViewer1.LocalReport.EnableExternalImages = true;

            // ukoliko se ovaj form koristi u smislu prikaza report viewera bez dugmadi i toolbara, tada se nece referencirati na ovu class, vec preko prepare report dolje
            PonudaManager DM = new PonudaManager();
            Ponuda Ponuda = null;

            string tmp_imeReportDatoteke = "";
            long tmp_emailIdStranke = 0;



            // This must run before RefreshReport. It may switch ReportEmbeddedResource to the
            // English report and it sets all parameters, so refreshing first would render with the
            // designer's report and no parameters. The file name and client id it returns are not
            // used by this form.
            Ponuda = prepareReport(dokumentId, DM, reportViewer1, ispisUStranojValuti, out tmp_imeReportDatoteke, out tmp_emailIdStranke);
            labelHeader.Text = "ISPIS - " + Ponuda.vrstaDokumenta;



            try
            {
                // Each Fill casts dokumentId to int, which in an unchecked context keeps only its
                // low 32 bits. ClearBeforeFill is set in the designer, so each table holds only
                // the rows of this call.
                this.ISPIS_PONUDE_STRANKA_PONUDA_ZAPOSLENITableAdapter.Fill(this.almeNixBazaDataSetIspisRacuna.ISPIS_PONUDE_STRANKA_PONUDA_ZAPOSLENI, (int)dokumentId);
                this.ISPIS_PONUDE_MATERIJALITableAdapter.Fill(this.almeNixBazaDataSetIspisRacuna.ISPIS_PONUDE_MATERIJALI, (int)dokumentId);
                this.ISPIS_PONUDE_RADOVI_NEWTableAdapter.Fill(this.almeNixBazaDataSetIspisRacuna.ISPIS_PONUDE_RADOVI_NEW, (int)dokumentId);


                // Only the order and offer types fill the vehicle table, and they pass the
                // document id in different argument positions with int.MinValue in the others. For
                // any other type the vehicle table stays empty.
                if (Ponuda.vrstaDokumenta == Konstante.ponudaVrstaDokumentaNalog)
                {
                    this.VozilaNaDokumentuTableAdapter.Fill(this.almeNixBazaDataSetIspisRacuna.VozilaNaDokumentu, int.MinValue, int.MinValue, (int)dokumentId);
                }
                else if (Ponuda.vrstaDokumenta == Konstante.ponudaVrstaDokumentaPonuda)
                {
                    this.VozilaNaDokumentuTableAdapter.Fill(this.almeNixBazaDataSetIspisRacuna.VozilaNaDokumentu, int.MinValue, (int)dokumentId, int.MinValue);
                }


                // In the designer this binding source gets only the type, which gives the report
                // its schema. Here it is replaced with the actual discount list for the document.
                ODS_ObracunatiPopustiBindingSource.DataSource = new PonudaManager().vratiPopusteNaDokumentu(dokumentId);
            }
            catch (Exception ex)
            {
                // An exception from any Fill or the discount lookup is caught and only its message
                // is kept. Tables filled before the failure keep their rows, and the report is
                // still refreshed below.
                string porukaEx = ex.Message;
            }




            // The display mode is set after the data is in place, so the page-width print layout
            // is computed for the filled report.
            reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);
            reportViewer1.ZoomMode = ZoomMode.PageWidth;
            reportViewer1.RefreshReport();


            this.Cursor = System.Windows.Forms.Cursors.Default;
        }





        /// <summary>
        /// The order of steps matters. The document is read first, because everything else depends
        /// on it. The currency question comes before the tax recap, because the recap text depends
        /// on the answer. The total is recomputed and saved before the barcode and total parameters
        /// use Ponuda.Ukupno. imeReportDatoteke and emailIdStranke are returned only for callers
        /// that export or send the report.
        /// </summary>
        public static Ponuda prepareReport(long dokumentId, PonudaManager pm, Microsoft.Reporting.WinForms.ReportViewer viewer, bool ispisUStranojValuti, out string imeReportDatoteke, out long emailIdStranke)
        {

            // vrati Ponudu
            Ponuda Ponuda = pm.vratiOpsirnuPonuda(dokumentId);

            // sastavi nalazivo imena pdf dokumenta
            imeReportDatoteke = Ponuda.vrstaDokumenta + "-" + Ponuda.redniBroj + "-" + Ponuda.Godina;

            // With fiscalisation on, the business premises and device marks go before the year.
            // For example, type V, number 12, marks P and U and year G give "V-12-P-U-G".
            if (PodaciOTvrtci.FISKALIZACIJA)
            {
                imeReportDatoteke = Ponuda.vrstaDokumenta + "-" + Ponuda.redniBroj + "-" + Ponuda.oznakaPoslovnogProstora + "-" + Ponuda.oznakaNaplatnogUredjaja + "-" + Ponuda.Godina;
            }


            // The name is passed through Utils.zamijeniSumnike and then has all spaces removed,
            // because it becomes a file name.
            imeReportDatoteke = Utils.zamijeniSumnike(imeReportDatoteke);
            imeReportDatoteke = imeReportDatoteke.Replace(" ", "");


            emailIdStranke = Ponuda.StrankaID;

            
            // A non-zero Tecaj is the only case in which the user is asked. On OK the English
            // report definition is loaded. Setting ispisUStranojValuti changes only this call's
            // copy of the parameter, and the caller's value stays the same.
            if (Ponuda.Tecaj != 0)
            {
                if (Konstante.porukaUpozorenjaYes_No(Konstante.GetTranslation("DoYouWantToPrintInForeignCurrency"), true, "DA", "NE") == System.Windows.Forms.DialogResult.OK)
                {                    
                    ispisUStranojValuti = true;
                    viewer.LocalReport.ReportEmbeddedResource = "AlmeNix.Ponuda.ReportIspisPonude-EN.rdlc";                    
                }
            }


            double tmp_iznosPNNaIzlaznomdokumentu = 0;
            // Taxes are computed from the work and material items, converted to invoice item
            // objects. The return-fee amount on the document comes back through the out parameter,
            // and it is used again for the total and for the povratnaNaknada line.
            Porezi porezi = IspisUgostiteljstvo.vratiPorezeObicniRacuni(Ponuda.datum, new PonudaPostavkaMaterijaliManager().VratiPonudaPostavkeMaterijalaKaoObjekteRacuna(Ponuda.ID), new PonudaPostavkaRadoviManager().VratiPonudaPostavkeRadovaKaoObjekteRacuna(Ponuda.ID), out tmp_iznosPNNaIzlaznomdokumentu);

            decimal ukupnoPDV;
            List<Porez> list = porezi.vratiPorezeUListiSortiranePoPoreznojStopi(out ukupnoPDV);
            if (list.Count > 0) // ukoliko postoji PDV onda se klikcu upisuje ukupno i ovdje obracunava ukupno, ukoliko ne, ukupno ostaje isti kod upisa postavke preko zaokruzenja vrijednsoti na 1 decimalu
            {
                // Printing writes to the database. The document's stored total is overwritten with
                // the tax total plus the return fee before any parameter reads Ponuda.Ukupno. If
                // the list is empty, the stored total is left as it was.
                Ponuda.Ukupno = ukupnoPDV + (decimal)tmp_iznosPNNaIzlaznomdokumentu;
                new PonudaManager().upisiNovuVrijednostPonude(Ponuda.ID, Ponuda.Ukupno);
            }
            
           

            // rekapitulacija
            string tmp_osnovice = "";
            string tmp_iznosi = "";
            Porez porez;
            double totalIznosiPDV = 0;
            double totalOsnovice = 0;
            // Every tax rate adds one base segment and one amount segment, each ending in "|". The
            // two sums are collected as doubles for the totals lines.
            for (int i = 0; i < list.Count; i++)
            {
                porez = list[i];
                totalIznosiPDV += (double)porez.iznos;
                totalOsnovice += (double)porez.osnovica;

                // In the foreign-currency branch every amount is divided by Tecaj, and "PDV" or
                // "DDV" in the tax name is replaced by "VAT".
                if (ispisUStranojValuti)
                {
                    
                    tmp_osnovice += "Base for " + Konstante.vratiStringSDvijeDecimale(porez.stopa, false) + "% VAT: " + Konstante.vratiStrings12Znakova(Konstante.vratiStringSDvijeDecimale(porez.osnovica / (decimal)Ponuda.Tecaj, true)) + "|";
                    tmp_iznosi += porez.naziv.Replace("PDV", "VAT").Replace("DDV", "VAT") + " " +  Konstante.vratiStringSDvijeDecimale(porez.stopa, false) + "%: " + Konstante.vratiStrings12Znakova(Konstante.vratiStringSDvijeDecimale(porez.iznos / (decimal)Ponuda.Tecaj, true)) + "|";
                }
                else
                {
                    // If neither Croatian nor Slovenian is set, no segment is added, and the recap
                    // ends up empty after the totals step below.
                    if (PodaciOTvrtci.jezikHrvatski)
                    {
                        tmp_osnovice += "Osnovica za " + Konstante.vratiStringSDvijeDecimale(porez.stopa, false) + "% PDV-a: " + Konstante.vratiStrings12Znakova(Konstante.vratiStringSDvijeDecimale(porez.osnovica, true)) + "|";
                        tmp_iznosi += porez.naziv + " " + Konstante.vratiStringSDvijeDecimale(porez.stopa, false) + "%: " + Konstante.vratiStrings12Znakova(Konstante.vratiStringSDvijeDecimale(porez.iznos, true)) + "|";
                    }
                    else if (PodaciOTvrtci.jezikSlovenski)
                    {
                        tmp_osnovice += "Osnova za " + Konstante.vratiStringSDvijeDecimale(porez.stopa, false) + "% DDV-ja: " + Konstante.vratiStrings12Znakova(Konstante.vratiStringSDvijeDecimale(porez.osnovica, true)) + "|";
                        tmp_iznosi += porez.naziv + " " + Konstante.vratiStringSDvijeDecimale(porez.stopa, false) + "%: " + Konstante.vratiStrings12Znakova(Konstante.vratiStringSDvijeDecimale(porez.iznos, true)) + "|";
                    }
                }

            }

            // All base segments come first, then all amount segments. With rates A and B the order
            // is base A, base B, amount A, amount B.
            tmp_osnovice += tmp_iznosi;   


            if (ispisUStranojValuti)
            {
                // The totals wrap the segments. With one rate the result is "total base|base
                // line|amount line|total VAT". The last piece has no trailing "|".
                tmp_osnovice = "Total w/o VAT: " + Konstante.vratiStrings12Znakova(Konstante.vratiStringSDvijeDecimale(totalOsnovice / Ponuda.Tecaj, true)) + "|" + tmp_osnovice + "Total VAT: " + Konstante.vratiStrings12Znakova(Konstante.vratiStringSDvijeDecimale(totalIznosiPDV / Ponuda.Tecaj, true));
            }
            else
            {
                if (PodaciOTvrtci.jezikHrvatski)
                {
                    tmp_osnovice = "Ukupno bez PDV-a: " + Konstante.vratiStrings12Znakova(Konstante.vratiStringSDvijeDecimale(totalOsnovice, true)) + "|" + tmp_osnovice + "Ukupno PDV: " + Konstante.vratiStrings12Znakova(Konstante.vratiStringSDvijeDecimale(totalIznosiPDV, true));
                }
                else if (PodaciOTvrtci.jezikSlovenski)
                {
                    tmp_osnovice = "Skupaj brez DDV-ja: " + Konstante.vratiStrings12Znakova(Konstante.vratiStringSDvijeDecimale(totalOsnovice, true)) + "|" + tmp_osnovice + "Skupaj DDV: " + Konstante.vratiStrings12Znakova(Konstante.vratiStringSDvijeDecimale(totalIznosiPDV, true));
                }
            }




            // ostali parametri
            ReportParameter imageFilePDF417 = new Microsoft.Reporting.WinForms.ReportParameter("imageFilePDF417", string.Empty);
            string tmp_pbz2 = "";
            // The reference number for model 00 is derived from the sequence number and the year.
            // tmp_pbz2 receives the part that is printed before it in the pozivNaBroj parameter.
            string tmp_pozivNaBrojtmp = Konstante.izracunajIVratiPozivNaBrojZaModel00((int)Ponuda.redniBroj, Ponuda.Godina, out tmp_pbz2, true);
            if (PodaciOTvrtci.jezikHrvatski)
            {
                // A barcode is made only for a Croatian-language setup, a payment type allowed by
                // Ispisi2DZaPlacanja and an offer document. In every other case the parameter
                // keeps the empty string set just above.
                if (PodaciOTvrtci.Ispisi2DZaPlacanja(Ponuda.NacinPlacanja) && Ponuda.vrstaDokumenta == Konstante.ponudaVrstaDokumentaPonuda)
                {
                    string imageFilePdf417 = "";
                    // The HUB3A payload carries the saved total, the company IBAN, both reference
                    // parts and a description with the document number and due date. It is
                    // rendered as a PDF417 image file, and the report receives its URL.
                    imageFilePdf417 = Konstante.ReportImageFileURLPrefix + BarCodeHelper.HUB3A_BarCodeVratiFileName(BarCodeHelper.sastaviHUB3Acode(Konstante.vratiStringSDvijeDecimale(Ponuda.Ukupno, false), Ponuda.StrankaID, PodaciOTvrtci.IBAN_cisti, tmp_pbz2, tmp_pozivNaBrojtmp, "Ponuda " + FiskalizacijaHRV.vratiBrojRacuna(Ponuda.redniBroj.ToString(), Ponuda.oznakaPoslovnogProstora, Ponuda.oznakaNaplatnogUredjaja, Ponuda.Godina, false) + ", Dospijeće: " + Ponuda.DatumDospijeca.ToShortDateString(), Ponuda.datum, Konstante.SifraNamjene(true)), 56, 26, ZXing.PDF417.Internal.PDF417ErrorCorrectionLevel.L4);
                    imageFilePDF417 = new Microsoft.Reporting.WinForms.ReportParameter("imageFilePDF417", imageFilePdf417);
                }
            }



            // 3.11.2013 - eura umjesto kuna
            string ukupnoDvostruko = Konstante.GetTranslation("TOTAL") + ":" + Konstante.vratiStringSDvijeDecimale(Ponuda.Ukupno, true) + " " + Common.Constants.vratiValutuPoDatumu(Ponuda.datum, false);
            ReportParameter tecajFiksni = new Microsoft.Reporting.WinForms.ReportParameter("tecajFiksni", string.Empty);
            // When dual prices apply for the document date, a second line is added. It converts
            // the total at the fixed rate into the other currency, kn when the euro is the main
            // currency and euro otherwise. tecajFiksni then carries the conversion text. If dual
            // prices do not apply, it stays empty.
            if (Common.Constants.prikazujDvojneCijene(Ponuda.datum))
            {                
                ukupnoDvostruko += Environment.NewLine + Konstante.vratiStringSDvijeDecimale(Common.Constants.glavnaValutaEuro(Ponuda.datum) == true ? Common.Constants.vratiIznosUknPoFiksnomTecaju((double)Ponuda.Ukupno) : Common.Constants.vratiIznosUeurPoFiksnomTecaju((double)Ponuda.Ukupno), true) + " " + Common.Constants.vratiKontraValutuPoDatumu(Ponuda.datum, false);
                tecajFiksni = new Microsoft.Reporting.WinForms.ReportParameter("tecajFiksni", Common.Constants.tecajTekstKonverzije(false)); // 29.11.2013 - naknadno dodano tecajFiksniParametar jer je gore valuta presla na EUR pa labela i dalje za kune kao glavnu valutu ostaje           
            }

            ReportParameter ukupnoRacunPoPorezima = new Microsoft.Reporting.WinForms.ReportParameter("ukupnoRacunPoPorezima", ukupnoDvostruko);

            ReportParameter reklamaStranka = new Microsoft.Reporting.WinForms.ReportParameter("reklamaStranka", PodaciOTvrtci.ReklamaStranka.Trim());
            ReportParameter reklamaSoftware = new Microsoft.Reporting.WinForms.ReportParameter("reklamaSoftware", PodaciOTvrtci.Reklama.Trim());
            ReportParameter r1_2 = new Microsoft.Reporting.WinForms.ReportParameter("r1_2", PodaciOTvrtci.R1_2);
            // valuta shows the document's own currency only when printing in a foreign currency.
            // valutaOriginal always shows the currency that applies on the document date.
            ReportParameter valuta = new Microsoft.Reporting.WinForms.ReportParameter("valuta", ispisUStranojValuti == false ? Common.Constants.vratiValutuPoDatumu(Ponuda.datum, false) : Ponuda.Valuta);
            ReportParameter valutaOriginal = new Microsoft.Reporting.WinForms.ReportParameter("valutaOriginal", Common.Constants.vratiValutuPoDatumu(Ponuda.datum, false));
            ReportParameter tecaj = new Microsoft.Reporting.WinForms.ReportParameter("tecaj", Ponuda.Tecaj.ToString());
            ReportParameter naziv = new Microsoft.Reporting.WinForms.ReportParameter("naziv", PodaciOTvrtci.Naziv.Trim() + " " + PodaciOTvrtci.NazivDodatno.Trim());
            ReportParameter adresa = new Microsoft.Reporting.WinForms.ReportParameter("adresa", PodaciOTvrtci.AdresaIKucniBrojIDodatak.Trim() + ", " + PodaciOTvrtci.Posta + " " + PodaciOTvrtci.Grad);
            ReportParameter MB = new Microsoft.Reporting.WinForms.ReportParameter("MB", PodaciOTvrtci.MBG.Trim());
            ReportParameter ziroRacun = new Microsoft.Reporting.WinForms.ReportParameter("ziroRacun", PodaciOTvrtci.ZiroRacun.Trim());
            ReportParameter telefoni = new Microsoft.Reporting.WinForms.ReportParameter("telefoni", PodaciOTvrtci.Tel.Trim() + " " + PodaciOTvrtci.Fax.Trim() + " " + PodaciOTvrtci.Mob.Trim() + " " + PodaciOTvrtci.Mob2.Trim());
            ReportParameter emailWWW = new Microsoft.Reporting.WinForms.ReportParameter("emailWWW", PodaciOTvrtci.WWW.Trim() + " " + PodaciOTvrtci.Email.Trim());
            ReportParameter pogonNaziv = new Microsoft.Reporting.WinForms.ReportParameter("pogonNaziv", PodaciOTvrtci.Pogon);
            ReportParameter pogonAdresa = new Microsoft.Reporting.WinForms.ReportParameter("pogonAdresa", PodaciOTvrtci.AdresaPogon.Trim());
            ReportParameter pozivNaBroj = new Microsoft.Reporting.WinForms.ReportParameter("pozivNaBroj", tmp_pbz2 + " " + tmp_pozivNaBrojtmp);
            ReportParameter OIB = new Microsoft.Reporting.WinForms.ReportParameter("OIB", PodaciOTvrtci.OIB.Trim());
            ReportParameter vrstaDokumenta = new Microsoft.Reporting.WinForms.ReportParameter("vrstaDokumenta", Ponuda.vrstaDokumenta);
            // The names in quotes must match the parameters in both report definitions. The flag
            // values are sent as "TRUE" or "FALSE". ispisNaloga and ispisOdobrenja are sent
            // without ToUpper, as "True" or "False".
            ReportParameter ispisDebitTerecit = new Microsoft.Reporting.WinForms.ReportParameter("SAKRI_KOLICINU_NA_ISPISU_RACUNA_BEZ_JED_MJERE", (PodaciOTvrtci.SAKRI_KOLICINU_NA_ISPISU_RACUNA_BEZ_JED_MJERE).ToString().ToUpper());
            ReportParameter ispisPopust = new Microsoft.Reporting.WinForms.ReportParameter("SAKRI_POPUST_NA_ISPISU", (PodaciOTvrtci.SAKRI_POPUST_NA_ISPISU).ToString().ToUpper()); 
            ReportParameter ispisNaloga = new Microsoft.Reporting.WinForms.ReportParameter("ispisNaloga", (Ponuda.vrstaDokumenta == Konstante.ponudaVrstaDokumentaNalog).ToString());
            ReportParameter ispisOdobrenja = new Microsoft.Reporting.WinForms.ReportParameter("ispisOdobrenja", (Ponuda.vrstaDokumenta == Konstante.ponudaVrstaDokumentaKnjiznoOdobrenje).ToString());
            


            // pozivNaBroj - za Virman - para rijec HR60
            ReportParameter ispisNapomenuZaPlacanje = new Microsoft.Reporting.WinForms.ReportParameter("ispisNapomeneZaPlacanje", (Ponuda.vrstaDokumenta == Konstante.ponudaVrstaDokumentaPonuda && Ponuda.NacinPlacanja == Konstante.nacinaPlacanjaVIRMAN).ToString().ToUpper());
            


            string povratnaNaknada = "";
            // The count is derived by dividing the fee total by the per-unit fee for the document
            // date. For example, a total of 1.50 at 0.10 each prints as 15 x 0.10 = 1.50 with the
            // currency. When there is no fee, the parameter is an empty string.
            if (tmp_iznosPNNaIzlaznomdokumentu != 0)
            {
                povratnaNaknada = Konstante.povratnaNaknadaLabel + Konstante.vratiStringSDvijeDecimale(tmp_iznosPNNaIzlaznomdokumentu / Konstante.povratnaNaknadaPojedinacno(Ponuda.datum), false) + " x " + Konstante.povratnaNaknadaPojedinacno(Ponuda.datum) + " = " + Konstante.vratiStringSDvijeDecimale(tmp_iznosPNNaIzlaznomdokumentu, false)  + " " + Common.Constants.vratiValutuPoDatumu(Ponuda.datum, false);
            }
            ReportParameter ispisPovratneNaknade = new Microsoft.Reporting.WinForms.ReportParameter("povratnaNaknada", povratnaNaknada);



            string tmp_nacinPlacanjaString = AlmeNix.Fiskalizacija.FiskalizacijaHRV.vratiNacinPlacanja(Ponuda.NacinPlacanja);
            ReportParameter nacinPlacanja = new Microsoft.Reporting.WinForms.ReportParameter("nacinPlacanja", tmp_nacinPlacanjaString);




            ReportParameter rekapitulacija = new Microsoft.Reporting.WinForms.ReportParameter("rekapitulacijaNova", tmp_osnovice);



            ReportParameter brojDecimalaNaKolicini = new Microsoft.Reporting.WinForms.ReportParameter("BROJ_DECIMALA_KOLICINA", Konstante.BROJ_DECIMALA_KOLICINA.ToString());
            // zaokruzivanje - 2 ili 4 decimale - upisano po firmi
            // ako nije upisano, onda je 2

            int brojDecimalaZaokruziti = 2;
            // -1 means no rounding setting is stored for the company, and then 2 decimals are
            // used.
            if (PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU != -1)
            {
                brojDecimalaZaokruziti = PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU;
            }
            ReportParameter brojDecimalaZaokruzivanje = new Microsoft.Reporting.WinForms.ReportParameter("BROJ_DECIMALA_ZAOKRUZIVANJE", brojDecimalaZaokruziti.ToString());





            // Both start empty, so on a credit note that matches none of the branches below the
            // report still gets an empty r1_2 and an empty r2.
            ReportParameter r1_2Odobrenje = new Microsoft.Reporting.WinForms.ReportParameter("r1_2", "");
            ReportParameter r2 = new Microsoft.Reporting.WinForms.ReportParameter("r2", "");


            // Because r1_2Odobrenje uses the same name "r1_2" as r1_2, the final array holds only
            // one of them, chosen by the document type.
            ReportParameter napomenaNalog = new Microsoft.Reporting.WinForms.ReportParameter("napomenaNalog", PodaciOTvrtci.NAPOMENA_NALOG);

            // On a credit note marked R1_2, r2 gets the company's R2 mark. The r1_2 text is then
            // empty for an EU invoice without VAT, and otherwise the R2 text with semicolons
            // removed. Without R1_2, the same choice applies only to companies outside the VAT
            // system.
            if (Ponuda.vrstaDokumenta == Konstante.ponudaVrstaDokumentaKnjiznoOdobrenje)
            {
                if (Ponuda.R1_2 == true)
                {
                    r2 = new Microsoft.Reporting.WinForms.ReportParameter("r2", PodaciOTvrtci.R2oznaka);
                    if (FormIzborVrsteRacunaEU.EUracunBezPDVa(Ponuda.VrstaEURacuna))
                    {
                        r1_2Odobrenje = new Microsoft.Reporting.WinForms.ReportParameter("r1_2", "");
                    }
                    else
                    {
                        r1_2Odobrenje = new Microsoft.Reporting.WinForms.ReportParameter("r1_2", PodaciOTvrtci.R2oznakaText.Replace(";", ""));
                    }
                }
                else
                {
                    if (PodaciOTvrtci.objektUSustavuPDVa == false)
                    {
                        if (FormIzborVrsteRacunaEU.EUracunBezPDVa(Ponuda.VrstaEURacuna))
                        {
                            r1_2Odobrenje = new Microsoft.Reporting.WinForms.ReportParameter("r1_2", "");
                        }
                        else
                        {
                            r1_2Odobrenje = new Microsoft.Reporting.WinForms.ReportParameter("r1_2", PodaciOTvrtci.R2oznakaText.Replace(";", ""));
                        }
                    }
                }
            }


            // VAT is hidden for companies outside the VAT system or for EU invoices without VAT.
            // The check below turns it back on whenever any work or material item has taxes, so
            // the item check wins.
            bool prikaziPDV = true;
            if (PodaciOTvrtci.objektUSustavuPDVa == false || FormIzborVrsteRacunaEU.EUracunBezPDVa(Ponuda.VrstaEURacuna))
            {
                prikaziPDV = false;
            }

            // 4.5.2014 - moze biti da je objekt kao PDV2%/PDV0% - tada se ne zeli stavka stavka stampati razlicito, potrebno se potencijalno prikazati PDV
            // provjera da li je to istina
            if (new PonudaPostavkaRadoviManager().PostojePoreziNaStavkama(Ponuda.ID) || new PonudaPostavkaMaterijaliManager().PostojePoreziNaStavkama(Ponuda.ID))
            {
                prikaziPDV = true;
            }



            ReportParameter prikaziPDVparam = new Microsoft.Reporting.WinForms.ReportParameter("prikaziPDV", prikaziPDV.ToString().ToUpper());



            // 6.12.2013 - potrebna bas je pravilna implementacija fiskalia pa ispis u povratnici je za hrvatski jezik
            ReportParameter napomenaFiskalizacija;
            string strNapomenaFiskalizacija = string.Empty;
            string tmpZKIiJIR = "";
            // With both ZKI and JIR the text is "ZKI: x, JIR: y". With only JIR it starts with ",
            // JIR: y". Any non-empty result gets a leading new line so it prints under the notice.
            if (!string.IsNullOrEmpty(Ponuda.ZKI))  
            {
                tmpZKIiJIR = "ZKI: " + Ponuda.ZKI;
            }
            if (!string.IsNullOrEmpty(Ponuda.JIR))  
            {
                tmpZKIiJIR = tmpZKIiJIR + ", JIR: " + Ponuda.JIR;
            }

            if (!string.IsNullOrEmpty(tmpZKIiJIR))
            {
                tmpZKIiJIR = Environment.NewLine + tmpZKIiJIR;
            }

            // The notice is added only for Croatian with fiscalisation on. A credit note always
            // clears it, whatever the language.
            if (PodaciOTvrtci.jezikHrvatski && PodaciOTvrtci.FISKALIZACIJA) // ispis samo za HRV i u slucaju da je fiskalizacija da bi se izbjegao dvostruki ispis
            {
                strNapomenaFiskalizacija = Common.Constants.OVO_NIJE_FISKALIZIRANI_RACUN + tmpZKIiJIR;
            }

            if (Ponuda.vrstaDokumenta == Konstante.ponudaVrstaDokumentaKnjiznoOdobrenje)
            {
                strNapomenaFiskalizacija = "";
            }

            napomenaFiskalizacija = new Microsoft.Reporting.WinForms.ReportParameter("napomenaFiskalizacija", strNapomenaFiskalizacija); 



            // Both the upper- and lower-case "-OTPREMNICA" suffixes are removed before the
            // document number is appended. The number here uses the year of datum, while the file
            // name uses Godina.
            string tmp = PodaciOTvrtci.OznakaRacuna;
            tmp = tmp.Replace("-OTPREMNICA", "");
            tmp = tmp.Replace("-otpremnica", "");
            ReportParameter oznakaRacuna = new Microsoft.Reporting.WinForms.ReportParameter("oznakaRacuna", tmp + FiskalizacijaHRV.vratiBrojRacuna(Ponuda.redniBroj.ToString(), Ponuda.oznakaPoslovnogProstora, Ponuda.oznakaNaplatnogUredjaja, Ponuda.datum.Year, true));

            // The r1_2 slot takes the credit-note variant only for credit notes. The logo and
            // stamp parameters come ready-made from Konstante. All of these take effect only when
            // the viewer is next refreshed.
            viewer.LocalReport.SetParameters(new ReportParameter[] { ukupnoRacunPoPorezima, tecajFiksni, prikaziPDVparam, r2, Ponuda.vrstaDokumenta == Konstante.ponudaVrstaDokumentaKnjiznoOdobrenje ? r1_2Odobrenje : r1_2, reklamaStranka, reklamaSoftware, valuta, valutaOriginal, tecaj, naziv, adresa, MB, ziroRacun, telefoni, emailWWW, pogonNaziv, pogonAdresa, pozivNaBroj, OIB, vrstaDokumenta, ispisDebitTerecit, ispisPopust, Konstante.imageFileLogo, Konstante.imageFilePecatIPotpis, ispisPovratneNaknade, ispisNaloga, nacinPlacanja, oznakaRacuna, rekapitulacija, ispisOdobrenja, brojDecimalaNaKolicini, napomenaNalog, new Microsoft.Reporting.WinForms.ReportParameter("naslov", Ponuda.naslov), napomenaFiskalizacija, imageFilePDF417, ispisNapomenuZaPlacanje, brojDecimalaZaokruzivanje });


         
            return Ponuda;

        }




        private void FormIspisRacunaReport_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so F8 and Esc reach the form even while the
            // viewer has focus.
            if (Konstante.F8pritisnut(e))
            {
                reportViewer1.PrintDialog();
            }
            else if (Konstante.ESCKeyDown(e))
            {
                // Dispose closes the form and, through the designer's override, also disposes the
                // components container that holds the binding sources.
                this.Dispose();
            } 
        }


    }
}
