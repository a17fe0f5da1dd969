/*
 * Shows one invoice, identified by its id, in a ReportViewer. The Load handler first calls the
 * static prepareReport, which reads the invoice header, may ask whether to print an EU invoice in
 * a foreign language and currency (switching the embedded layout), builds the VAT recap text,
 * writes a recalculated total back, and sets every report parameter. Only after that does the
 * handler fill the typed dataset tables and the two object-list binding sources, and then render.
 * The choice of foreign print is passed to prepareReport by value, so the form reads it back from
 * the layout name that prepareReport may have set.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using ZXing.PDF417.Internal;
using System.Drawing;
using AlmeNix.Fiskalizacija;

namespace AlmeNix
{
    /// <summary>
    /// Report form built on FormParent; the user prints with F8 and closes with ESC once the report
    /// is rendered.
    /// </summary>
    public class FormIspisRacunaReport : FormParent
    {
        private Racun racun;

        /// <summary>
        /// Invoice id taken by the constructor. It is narrowed to int for the table adapter fills
        /// but passed as Int64 to the managers.
        /// </summary>
        private Int64 racunId = 0;
        /// <summary>
        /// Starts false and is recomputed after prepareReport, because prepareReport changes only
        /// its own copy of this flag.
        /// </summary>
        private bool ispisUStranojValuti = false;

        /// <summary>
        /// The only viewer added to Controls. InitializeComponent attaches six data sources whose
        /// names must match the datasets declared in the embedded report.
        /// </summary>
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private BindingSource iSPISRACUNASTRANKARACUNZAPOSLENIBindingSource;
        private AlmeNixBazaDataSetIspisRacuna almeNixBazaDataSetIspisRacuna;
        /// <summary>
        /// Table adapters are set to ClearBeforeFill, so a repeated Fill replaces rows rather than
        /// appending them.
        /// </summary>
        private AlmeNixBazaDataSetIspisRacunaTableAdapters.ISPIS_RACUNA_STRANKA_RACUN_ZAPOSLENITableAdapter iSPIS_RACUNA_STRANKA_RACUN_ZAPOSLENITableAdapter;

        private AlmeNixBazaDataSetIspisRacunaTableAdapters.ISPIS_RACUNA_MATERIJALITableAdapter iSPIS_RACUNA_MATERIJALITableAdapter;
        private BindingSource ISPIS_RACUNA_MATERIJALIBindingSource;
        private BindingSource ISPIS_RACUNA_STRANKA_RACUN_ZAPOSLENIBindingSource;
        private BindingSource ISPIS_RACUNA_RADOVI_NEWBindingSource;
        private AlmeNixBazaDataSetIspisRacunaTableAdapters.ISPIS_RACUNA_RADOVI_NEWTableAdapter ISPIS_RACUNA_RADOVI_NEWTableAdapter;
        private BindingSource VozilaNaDokumentuBindingSource;
        private AlmeNixBazaDataSetIspisRacunaTableAdapters.VozilaNaDokumentuTableAdapter VozilaNaDokumentuTableAdapter;
        /// <summary>
        /// Designed against an object type; the actual list is assigned in the Load handler. The
        /// report reads it under the name NaciniPlacanja.
        /// </summary>
        private BindingSource NacinPlacanjaRacunaBindingSource;
        /// <summary>
        /// Designed against an object type and filled in Load with discounts; the report reads it
        /// under the name POPUSTI.
        /// </summary>
        private BindingSource ODS_ObracunatiPopustiBindingSource;
        private ReportViewer reportViewer2;

        /// <summary>
        /// Holds the binding sources created in InitializeComponent, so disposing the form releases
        /// them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormIspisRacunaReport(Int64 racunId)
        {
            this.racunId = racunId;
            InitializeComponent();
            // labelHeader comes from FormParent and takes the form caption set in
            // InitializeComponent.
            labelHeader.Text = Text;

            // Overrides the default layout before Load runs; prepareReport may still replace it
            // with the English layout for an EU invoice.
            if (PodaciOTvrtci.jezikSlovenski)
                reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Racun.ReportIspisRacuna-SI.rdlc";
        }

        /// <summary>
        /// Runs once when the form loads, with a wait cursor for the whole run. Parameters are set
        /// first, data is filled second, and the report is rendered last; the fills read from the
        /// database after prepareReport has stored the recalculated total.
        /// </summary>
        private void FormIspisRacunaReport_Load(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            // The QR and PDF417 images reach the report as file URLs, and ReportViewer shows
            // external images only when this is enabled.
            this.reportViewer1.LocalReport.EnableExternalImages = true;

            RacunManager rm = new RacunManager();
            string imeReportDatoteke;
            Int64 emailIdStranke;
            prepareReport(racunId, rm, reportViewer1, ispisUStranojValuti,out imeReportDatoteke, out emailIdStranke);
            // The layout name is the only channel that reports back whether the user chose foreign
            // print. This flag then picks the discount language below.
            ispisUStranojValuti = reportViewer1.LocalReport.ReportEmbeddedResource == "AlmeNix.Racun.ReportIspisRacuna-EN.rdlc";

            //POPUNJAVANJE SA PODACIMA U ZADNJEM KORAKU
            try
            {
                // The adapters take an int id, so the Int64 id is narrowed here.
                this.iSPIS_RACUNA_STRANKA_RACUN_ZAPOSLENITableAdapter.Fill(this.almeNixBazaDataSetIspisRacuna.ISPIS_RACUNA_STRANKA_RACUN_ZAPOSLENI, (int)racunId);
                this.iSPIS_RACUNA_MATERIJALITableAdapter.Fill(this.almeNixBazaDataSetIspisRacuna.ISPIS_RACUNA_MATERIJALI, (int)racunId);
                this.ISPIS_RACUNA_RADOVI_NEWTableAdapter.Fill(this.almeNixBazaDataSetIspisRacuna.ISPIS_RACUNA_RADOVI_NEW, (int)racunId);
                this.VozilaNaDokumentuTableAdapter.Fill(this.almeNixBazaDataSetIspisRacuna.VozilaNaDokumentu, (int)racunId, int.MinValue, int.MinValue);

                // The manager results replace the design-time type bindings, so the report
                // receives real rows.
                NacinPlacanjaRacunaBindingSource.DataSource = new NacinPlacanjaRacunaManager().vratiNacinaPlacanja(racunId);
                // Discount texts are requested in English for foreign print, otherwise in the
                // company language.
                ODS_ObracunatiPopustiBindingSource.DataSource = new RacunManager().vratiPopusteNaRacunu(racunId, ispisUStranojValuti ? "en" : PodaciOTvrtci.jezik);
            }
            catch (Exception exc)
            {
                string s = exc.Message;
                // Any failure in the fills is logged and swallowed, so the report still renders
                // with whatever tables were filled before the exception.
                Konstante.loggerAlmeNix.Error("FormIspisRacunaReport", exc);
            }
            //POPUNJAVANJE SA PODACIMA U ZADNJEM KORAKU

            reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);
            reportViewer1.ZoomMode = ZoomMode.PageWidth;
            // Renders with the parameters already set by prepareReport and the data filled above.
            reportViewer1.RefreshReport();

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Static and given its viewer as an argument, so it works on any ReportViewer. Its side
        /// effects are a possible dialog and a database write of the invoice total. The two out
        /// values are a file name and the customer id. Setting ispisUStranojValuti here does not
        /// reach the caller; only the layout change does.
        /// </summary>
        public static void prepareReport(Int64 racunId, RacunManager rm, ReportViewer viewer, bool ispisUStranojValuti,out string imeReportDatoteke, out Int64 emailIdStranke)
        {
            //dohvaćanje headera Racuna
            Racun racun = rm.vratiRacunKaoObjekt(racunId, false);

            // With fiscalisation on, the name also carries the business premises and device
            // labels, e.g. invoice 15, premises "PP1", device "3" gives "RACUN-15-PP1-3-" followed
            // by the year.
            imeReportDatoteke = "RACUN-" + racun.redniBroj + "-" + racun.Godina;
            if (PodaciOTvrtci.FISKALIZACIJA)
                imeReportDatoteke = "RACUN-" + racun.redniBroj + "-" + racun.oznakaPoslovnogProstora + "-" + racun.oznakaNaplatnogUredjaja + "-" + racun.Godina;
            // Spaces are removed after the Utils.zamijeniSumnike pass, so labels containing spaces
            // do not split the name.
            imeReportDatoteke = Utils.zamijeniSumnike(imeReportDatoteke).Replace(" ", "");

            emailIdStranke = racun.StrankaID;
            //dohvaćanje headera Racuna

            //odredivanje da li se ispisuje EU racun u stranom jeziku
            if (racun.VrstaEURacuna > 0)//EU racun
            {
                // The dialog appears only for EU invoices (VrstaEURacuna > 0). The prompt is
                // Croatian or Slovenian, and only an OK result switches to the English layout.
                if (Konstante.porukaUpozorenjaYes_No(PodaciOTvrtci.jezikHrvatski?"Želite li ispis u stranom jeziku/valuti?":"Ali želite izpis v tujem jeziku/valuti?",true,"DA","NE") == DialogResult.OK)
                {
                    ispisUStranojValuti = true;
                    viewer.LocalReport.ReportEmbeddedResource = "AlmeNix.Racun.ReportIspisRacuna-EN.rdlc";
                }
            }
            //odredivanje da li se ispisuje EU racun u stranom jeziku

            //POREZI
            double povratnaNaknada = 0;
            // Groups the material and work lines into tax groups as of the invoice date, and
            // returns the refundable deposit (povratnaNaknada) separately.
            Porezi porezi = IspisUgostiteljstvo.vratiPorezeObicniRacuni(racun.datum, new RacunPostavkaMaterijaliManager().VratiRacunPostavkeMaterijalaKaoObjekte(racun.ID, false), new RacunPostavkaRadoviManager().VratiRacunPostavkeRadovaKaoObjekte(racun.ID), out povratnaNaknada);
            decimal razlikaZaokruzenjaPoreza = 0;
            List<Porez> lt = porezi.vratiPorezeUListiSortiranePoPoreznojStopi(out razlikaZaokruzenjaPoreza);
            //POREZI

            if (lt.Count > 0)
            {
                // When there is no tax group, the stored total stays as it is. Otherwise the
                // stored total is replaced on every print, in the database as well.
                racun.Ukupno = razlikaZaokruzenjaPoreza + (decimal)povratnaNaknada;//porez se dodaje na već zaokruženi iznos svih stavki
                rm.upisiNovuVrijednostRacuna(racun.ID, racun.Ukupno, false);
            }

            string s_11_2_ = "";
            string s_11 = "";
            Porez porez;
            decimal ukupnoPDV = 0;
            decimal ukupnoBezPDVa = 0;
            decimal poreziRacunaUkupno = 0;
            decimal ostatakPoreza = 0;
            // Sums each group's base and tax, each rounded to 2 decimals away from zero, to
            // compare with the invoice total.
            for (int k = 0; k < lt.Count; k++)
            {
                porez = (Porez)lt[k];
                poreziRacunaUkupno += Math.Round(porez.osnovica, 2, MidpointRounding.AwayFromZero) +
                    Math.Round(porez.iznos, 2, MidpointRounding.AwayFromZero);
            }
            ostatakPoreza = 0;
            // The cent remainder between the invoice total and the rounded groups. Example: Ukupno
            // 100.00, no deposit, groups 81.30 + 18.69 = 99.99, so ostatakPoreza = 0.01.
            if (poreziRacunaUkupno + (decimal)povratnaNaknada != racun.Ukupno)
                ostatakPoreza = racun.Ukupno - (decimal)povratnaNaknada - poreziRacunaUkupno;

            int zaokruziDecimalePoreza = 2;
            if (PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU != -1)
                zaokruziDecimalePoreza = PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU;
            // Uses 2 decimals unless the company setting differs from -1; the same value reaches
            // the report as BROJ_DECIMALA_ZAOKRUZIVANJE.
            ostatakPoreza = Math.Round(ostatakPoreza, zaokruziDecimalePoreza, MidpointRounding.AwayFromZero);

            // The remainder is added to the tax of the first group only (lowest rate, since the
            // list is sorted) and then reset to zero, so it appears once in ukupnoPDV and once in
            // the text. Example: 0.01 is added to the first of two groups.
            for (int k = 0; k < lt.Count; k++)
            {
                porez = (Porez)lt[k];
                ukupnoPDV = ukupnoPDV + porez.iznos + ostatakPoreza;
                ukupnoBezPDVa += porez.osnovica;
                if (ispisUStranojValuti)
                {
                    // Foreign print divides the base and tax by the invoice rate (Tecaj), e.g.
                    // 81.30 at rate 7.5 shows 10.84.
                    s_11 += "Base for "+Konstante.vratiStringSDvijeDecimale(porez.stopa, false) + "% VAT: " + Konstante.vratiStrings12Znakova(Konstante.vratiStringSDvijeDecimale(porez.osnovica/(decimal)racun.Tecaj, true)) + "|";
                    // Local tax names are rewritten to VAT for the English layout.
                    s_11_2_ += porez.naziv.Replace("PDV","VAT").Replace("DDV","VAT") + " " + Konstante.vratiStringSDvijeDecimale(porez.stopa, false) + "%: " + Konstante.vratiStrings12Znakova(Konstante.vratiStringSDvijeDecimale((porez.iznos + ostatakPoreza) / (decimal)racun.Tecaj, true)) + "|";
                }
                else
                {
                    // When neither the Croatian nor the Slovenian flag is set, no recap line is
                    // added for the group.
                    if (PodaciOTvrtci.jezikHrvatski)
                    {
                        s_11 += "Osnovica za " + Konstante.vratiStringSDvijeDecimale(porez.stopa, false) + "% PDV-a: " + Konstante.vratiStrings12Znakova(Konstante.vratiStringSDvijeDecimale(porez.osnovica, true)) + "|";
                        s_11_2_ += porez.naziv + " " + Konstante.vratiStringSDvijeDecimale(porez.stopa, false) + "%: " + Konstante.vratiStrings12Znakova(Konstante.vratiStringSDvijeDecimale(porez.iznos + ostatakPoreza, true)) + "|";
                    }
                    else if(PodaciOTvrtci.jezikSlovenski)
                    {
                        s_11 += "Osnova za " + Konstante.vratiStringSDvijeDecimale(porez.stopa, false) + "% DDV-ja: " + Konstante.vratiStrings12Znakova(Konstante.vratiStringSDvijeDecimale(porez.osnovica, true)) + "|";
                        s_11_2_ += porez.naziv + " " + Konstante.vratiStringSDvijeDecimale(porez.stopa, false) + "%: " + Konstante.vratiStrings12Znakova(Konstante.vratiStringSDvijeDecimale(porez.iznos + ostatakPoreza, true)) + "|";
                    }
                }
                ostatakPoreza = 0;
            }
            // Result: all base lines first, then all tax lines, each ending with "|".
            s_11 += s_11_2_;

            // Only VAT-registered companies get the total-without-VAT line in front and the
            // total-VAT line at the end; otherwise the recap holds only the group lines.
            if (PodaciOTvrtci.objektUSustavuPDVa)
            {
                if (ispisUStranojValuti)
                {
                    s_11 = "Total w/o VAT: " + Konstante.vratiStrings12Znakova(Konstante.vratiStringSDvijeDecimale(ukupnoBezPDVa / (decimal)racun.Tecaj, true)) + "|" + s_11 + "Total VAT: " + Konstante.vratiStrings12Znakova(Konstante.vratiStringSDvijeDecimale(ukupnoPDV / (decimal)racun.Tecaj, true));
                }
                else
                {
                    if (PodaciOTvrtci.jezikHrvatski)
                        s_11 = "Ukupno bez PDV-a: " + Konstante.vratiStrings12Znakova(Konstante.vratiStringSDvijeDecimale(ukupnoBezPDVa, true)) + "|" + s_11 + "Ukupno PDV: " + Konstante.vratiStrings12Znakova(Konstante.vratiStringSDvijeDecimale(ukupnoPDV, true));
                    else if(PodaciOTvrtci.jezikSlovenski)
                        s_11 = "Skupaj brez DDV-ja: " + Konstante.vratiStrings12Znakova(Konstante.vratiStringSDvijeDecimale(ukupnoBezPDVa, true)) + "|" + s_11 + "Skupaj DDV: " + Konstante.vratiStrings12Znakova(Konstante.vratiStringSDvijeDecimale(ukupnoPDV, true));
                }
            }
            ReportParameter rpRekalmaStranka = new ReportParameter("reklamaStranka", PodaciOTvrtci.ReklamaStranka.Trim());
            ReportParameter rpRekalmaSoftware = new ReportParameter("reklamaSoftware", PodaciOTvrtci.Reklama.Trim());
            ReportParameter rp1_2 = new ReportParameter("r1_2", "");
            ReportParameter rp2 = new ReportParameter("r2", "");
            // The grand total uses the stored total, which may have been rewritten above, with the
            // currency valid on the invoice date.
            string s_10 = Konstante.GetTranslation("TOTAL") + ":" + Konstante.vratiStringSDvijeDecimale(racun.Ukupno, true) + " " + Common.Constants.vratiValutuPoDatumu(racun.datum, false);
            ReportParameter rpTecajFiksni = new ReportParameter("tecajFiksni", "");
            if (Common.Constants.prikazujDvojneCijene(racun.datum))
            {
                // With dual pricing, a second line shows the total in the counter-currency at the
                // fixed rate. glavnaValutaEuro picks the conversion direction.
                s_10 = s_10 + System.Environment.NewLine + Konstante.vratiStringSDvijeDecimale(Common.Constants.glavnaValutaEuro(racun.datum)?Common.Constants.vratiIznosUknPoFiksnomTecaju((double)racun.Ukupno):Common.Constants.vratiIznosUeurPoFiksnomTecaju((double)racun.Ukupno), true) + " " + Common.Constants.vratiKontraValutuPoDatumu(racun.datum, false);
                // The fixed-rate note is filled only together with the second price line;
                // otherwise it stays empty.
                rpTecajFiksni = new ReportParameter("tecajFiksni", Common.Constants.tecajTekstKonverzije(false));
            }
            ReportParameter rpUkupnoPoPorezu = new ReportParameter("ukupnoRacunPoPorezima", s_10);

            string imageFilePath = "";
            ReportParameter rpImageFilePDF417 = new ReportParameter("imageFilePDF417", string.Empty);
            string model = "";
            // Returns the payment reference and sets model through out; both feed the PDF417
            // payload and the pozivNaBroj parameter.
            string pozivNaBroj = Konstante.izracunajIVratiPozivNaBrojZaModel00((Int32)racun.redniBroj, racun.Godina, out model, false);

            // Croatian: a QR code when QRobavezan requires it for this payment method, date and
            // R1/R2 flag, and a HUB3A PDF417 code when the payment method calls for one.
            // Slovenian: only a QR code, at error correction level M.
            if (PodaciOTvrtci.jezikHrvatski)//GENERIRANJE URLa SLIKE ZA ISPIS RACUNA PREKO REPORTVIEWERA - QR code i 2D barcode za placanja
            {
                if (FiskalizacijaHRV.QRobavezan(racun.NacinPlacanja, racun.datum, racun.R1_2))
                {
                    imageFilePath = Konstante.ReportImageFileURLPrefix + BarCodeHelper.QRcodeVratiFileName(FiskalizacijaHRV.IzracunajQRKod(racun.ZKI, racun.DatumIspisa, racun.Ukupno), ZXing.QrCode.Internal.ErrorCorrectionLevel.L, 100, 100);
                }
                if (PodaciOTvrtci.Ispisi2DZaPlacanja(racun.NacinPlacanja))
                {
                    string imageFilePath2 = "";
                    imageFilePath2 = Konstante.ReportImageFileURLPrefix + BarCodeHelper.HUB3A_BarCodeVratiFileName(
                        BarCodeHelper.sastaviHUB3Acode(Konstante.vratiStringSDvijeDecimale(racun.Ukupno, false), racun.StrankaID, PodaciOTvrtci.IBAN_cisti, model, pozivNaBroj, "Račun " + FiskalizacijaHRV.vratiBrojRacuna(racun.redniBroj.ToString(), racun.oznakaPoslovnogProstora, racun.oznakaNaplatnogUredjaja, racun.Godina, false) + ", Dospijeće: " + racun.DatumDospijeca.ToShortDateString(), racun.datum, Konstante.SifraNamjene(false)),
                        56, 26, PDF417ErrorCorrectionLevel.L4);
                    rpImageFilePDF417 = new ReportParameter("imageFilePDF417", imageFilePath2);
                }
            }
            else if (PodaciOTvrtci.jezikSlovenski)
                imageFilePath = Konstante.ReportImageFileURLPrefix + BarCodeHelper.QRcodeVratiFileName(FiskalizacijaSLO.IzracunajQRKod(racun.ZKI, racun.DatumIspisa), ZXing.QrCode.Internal.ErrorCorrectionLevel.M, 100, 100);
            // If no image was made, or the helper returned an empty file name, the path is the
            // bare prefix. It is then cleared so the report gets an empty value.
            if (imageFilePath == Konstante.ReportImageFileURLPrefix)
                imageFilePath = "";
            ReportParameter rpImageFileQR = new ReportParameter("imageFileQR", imageFilePath);

            // R1/R2 invoices and transfer (virman) payments get the r2 label. r1_2 stays empty for
            // EU invoices without VAT, and otherwise gets R2oznakaText with semicolons removed.
            if (racun.R1_2 || racun.NacinPlacanja == Konstante.nacinaPlacanjaVIRMAN)
            {
                rp2 = new ReportParameter("r2", PodaciOTvrtci.R2oznaka);
                if (FormIzborVrsteRacunaEU.EUracunBezPDVa(racun.VrstaEURacuna))
                    rp1_2 = new ReportParameter("r1_2", "");
                else
                    rp1_2 = new ReportParameter("r1_2", PodaciOTvrtci.R2oznakaText.Replace(";", ""));
            }
            else
            {
                // For a company outside the VAT system, r1_2 follows the same rule while r2 stays
                // empty. A VAT-registered company on any other invoice leaves both empty.
                if (!PodaciOTvrtci.objektUSustavuPDVa)//nije u sustavu PDVa
                {
                    if (FormIzborVrsteRacunaEU.EUracunBezPDVa(racun.VrstaEURacuna))
                        rp1_2 = new ReportParameter("r1_2", "");
                    else
                        rp1_2 = new ReportParameter("r1_2", PodaciOTvrtci.R2oznakaText.Replace(";", ""));
                }
            }


            // valuta follows the print choice, while valutaOriginal is always the currency valid
            // on the invoice date.
            ReportParameter rpValuta = new ReportParameter("valuta", ispisUStranojValuti ? racun.Valuta : Common.Constants.vratiValutuPoDatumu(racun.datum, false));
            ReportParameter rpValutaOriginal = new ReportParameter("valutaOriginal", Common.Constants.vratiValutuPoDatumu(racun.datum, false));
            ReportParameter rpTecaj = new ReportParameter("tecaj", racun.Tecaj.ToString());
            ReportParameter naziv = new ReportParameter("naziv", PodaciOTvrtci.Naziv.Trim() + " " + PodaciOTvrtci.NazivDodatno.Trim());
            ReportParameter adresa = new ReportParameter("adresa", PodaciOTvrtci.AdresaIKucniBrojIDodatak.Trim() + ", " + PodaciOTvrtci.Posta + " " + PodaciOTvrtci.Grad);
            ReportParameter MB = new ReportParameter("MB", PodaciOTvrtci.MBG.Trim());
            ReportParameter ziroRacun = new ReportParameter("ziroRacun", PodaciOTvrtci.ZiroRacun.Trim());
            ReportParameter tel_fax = new ReportParameter("telefoni", PodaciOTvrtci.Tel.Trim() + " " + PodaciOTvrtci.Fax.Trim() + " " + PodaciOTvrtci.Mob.Trim() + " " + PodaciOTvrtci.Mob2.Trim());
            ReportParameter email_www = new ReportParameter("emailWWW", PodaciOTvrtci.WWW.Trim() + " " + PodaciOTvrtci.Email.Trim());
            ReportParameter nazivArtikla = new ReportParameter("nazivArtikala", PodaciOTvrtci.MaterijaliArtikli);
            ReportParameter nazivUsluga = new ReportParameter("nazivUsluga", PodaciOTvrtci.UslugeRadovi);
            ReportParameter rpPogon = new ReportParameter("pogonNaziv", PodaciOTvrtci.Pogon);
            ReportParameter rpPogonAdresa = new ReportParameter("pogonAdresa", PodaciOTvrtci.AdresaPogon.Trim());
            ReportParameter rpPozivNaBroj = new ReportParameter("pozivNaBroj", model + " " + pozivNaBroj);
            ReportParameter rpOIB = new ReportParameter("OIB", PodaciOTvrtci.OIB.Trim());
            ReportParameter rpOznakaRacuna = new ReportParameter("oznakaRacuna", PodaciOTvrtci.OznakaRacuna);

            string napomenaPovratnaNaknada = "";
            // The deposit note recovers the item count by dividing by the per-item amount for the
            // date. Example: 0.70 at 0.07 per item gives "10" x 0.07 = 0.70.
            if (povratnaNaknada != 0)
                napomenaPovratnaNaknada = Konstante.povratnaNaknadaLabel + Konstante.vratiStringSDvijeDecimale(povratnaNaknada / Konstante.povratnaNaknadaPojedinacno(racun.datum), false) + " x " + Konstante.povratnaNaknadaPojedinacno(racun.datum) + " = " + Konstante.vratiStringSDvijeDecimale(povratnaNaknada, false) + " " + (ispisUStranojValuti ? racun.Valuta : Common.Constants.vratiValutuPoDatumu(racun.datum, false));
            ReportParameter rpPovratnaNaknada = new ReportParameter("povratnaNaknada", napomenaPovratnaNaknada);

            // The payment method text always comes from FiskalizacijaHRV, whichever language is
            // set.
            string nacinPlacanja = FiskalizacijaHRV.vratiNacinPlacanja(racun.NacinPlacanja);
            ReportParameter rpNacinPlacanja = new ReportParameter("nacinPlacanja", nacinPlacanja);
            ReportParameter rpRekapitulacija = new ReportParameter("rekapitulacijaNova", s_11);

            // bool.ToString gives "True" and ToUpper turns it into "TRUE"; the other flag
            // parameters below use the same form.
            ReportParameter rpUSustavuPDVa = new ReportParameter("uSustavuPDVa", PodaciOTvrtci.objektUSustavuPDVa.ToString().ToUpper());//ako se objekt nalazi u sustavu PDV-a

            bool prikaziPDV = true;
            // VAT columns are hidden for companies outside the VAT system and for EU invoices
            // without VAT.
            if (!PodaciOTvrtci.objektUSustavuPDVa || FormIzborVrsteRacunaEU.EUracunBezPDVa(racun.VrstaEURacuna))//a ili racun je u nekom od oslobodjenja PDV stranim stankama
                prikaziPDV = false;
            // Any line carrying a tax turns VAT display back on, whatever the two conditions above
            // decided.
            if (new RacunPostavkaRadoviManager().PostojePoreziNaStavkama(racunId) || new RacunPostavkaMaterijaliManager().PostojePoreziNaStavkama(racunId))
                prikaziPDV = true;
            ReportParameter rpPrikaziPDV = new ReportParameter("prikaziPDV", prikaziPDV.ToString().ToUpper());//ako se PDV prikazuje na računu ili ne

            ReportParameter rpNapomenaZTD = new ReportParameter("napomenaZTD", PodaciOTvrtci.napomenaVelikiZTD);
            ReportParameter rpBROJ_DECIMALA_KOLICINA = new ReportParameter("BROJ_DECIMALA_KOLICINA", Konstante.BROJ_DECIMALA_KOLICINA.ToString());

            ReportParameter rpSAKRI_KOLICINU_NA_ISPISU_RACUNA_BEZ_JED_MJERE = new ReportParameter("SAKRI_KOLICINU_NA_ISPISU_RACUNA_BEZ_JED_MJERE", PodaciOTvrtci.SAKRI_KOLICINU_NA_ISPISU_RACUNA_BEZ_JED_MJERE.ToString().ToUpper());
            ReportParameter rpSAKRI_POPUST_NA_ISPISU = new ReportParameter("SAKRI_POPUST_NA_ISPISU", PodaciOTvrtci.SAKRI_POPUST_NA_ISPISU.ToString().ToUpper());

            ReportParameter rpBROJ_DECIMALA_ZAOKRUZIVANJE = new ReportParameter("BROJ_DECIMALA_ZAOKRUZIVANJE", zaokruziDecimalePoreza.ToString());

            // Every name here must exist as a parameter in the active layout; the logo and stamp
            // parameters are shared objects from Konstante.
            viewer.LocalReport.SetParameters(new ReportParameter[]{
                rpTecajFiksni,  rpUkupnoPoPorezu,  rp2,
                rpRekalmaStranka,  rpRekalmaSoftware,  rp1_2, rpValuta,  rpValutaOriginal, rpTecaj,
                naziv,
                adresa,
                MB,
                ziroRacun,
                tel_fax,
                email_www,
                rpPogon,
                rpPogonAdresa,
                rpPozivNaBroj,
                rpOIB,
                rpOznakaRacuna,
                rpSAKRI_KOLICINU_NA_ISPISU_RACUNA_BEZ_JED_MJERE,
                rpSAKRI_POPUST_NA_ISPISU,
                Konstante.imageFileLogo,
                Konstante.imageFilePecatIPotpis,
                rpPovratnaNaknada,
                rpNacinPlacanja,
                rpRekapitulacija,
                rpUSustavuPDVa,
                rpNapomenaZTD,
                rpPrikaziPDV,
                rpBROJ_DECIMALA_KOLICINA,
                rpImageFileQR,
                new ReportParameter("naslov", racun.naslov),
                rpImageFilePDF417,
                nazivArtikla,
                nazivUsluga,
                rpBROJ_DECIMALA_ZAOKRUZIVANJE});
        }
        /// <summary>
        /// F8 opens the print dialog. ESC disposes the form directly.
        /// </summary>
        private void FormIspisRacunaReport_KeyDown(object sender, KeyEventArgs e)
        {
            if (Konstante.F8pritisnut(e))
            {
                reportViewer1.PrintDialog();
            }
            else if (Konstante.ESCKeyDown(e))//zatvaranje forme
                Dispose();
        }

        /// <summary>
        /// Disposes the designer container, and with it the binding sources, before the FormParent
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// KeyPreview lets the form see F8 and ESC before the viewer does. The Load and KeyDown
        /// handlers are wired at the end, and the default layout set here is the one replaced by
        /// the constructor and by prepareReport.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ReportDataSource reportDataSource1 = new ReportDataSource();
            ReportDataSource reportDataSource2 = new ReportDataSource();
            ReportDataSource reportDataSource3 = new ReportDataSource();
            ReportDataSource reportDataSource4 = new ReportDataSource();
            ReportDataSource reportDataSource5 = new ReportDataSource();
            ReportDataSource reportDataSource6 = new ReportDataSource();
            this.ISPIS_RACUNA_MATERIJALIBindingSource = new BindingSource(this.components);
            this.almeNixBazaDataSetIspisRacuna = new AlmeNixBazaDataSetIspisRacuna();
            this.ISPIS_RACUNA_STRANKA_RACUN_ZAPOSLENIBindingSource = new BindingSource(this.components);
            this.ISPIS_RACUNA_RADOVI_NEWBindingSource = new BindingSource(this.components);
            this.VozilaNaDokumentuBindingSource = new BindingSource(this.components);
            this.NacinPlacanjaRacunaBindingSource = new BindingSource(this.components);
            this.ODS_ObracunatiPopustiBindingSource = new BindingSource(this.components);
            this.iSPISRACUNASTRANKARACUNZAPOSLENIBindingSource = new BindingSource(this.components);
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.iSPIS_RACUNA_STRANKA_RACUN_ZAPOSLENITableAdapter = new AlmeNixBazaDataSetIspisRacunaTableAdapters.ISPIS_RACUNA_STRANKA_RACUN_ZAPOSLENITableAdapter();
            this.iSPIS_RACUNA_MATERIJALITableAdapter = new AlmeNixBazaDataSetIspisRacunaTableAdapters.ISPIS_RACUNA_MATERIJALITableAdapter();
            this.ISPIS_RACUNA_RADOVI_NEWTableAdapter = new AlmeNixBazaDataSetIspisRacunaTableAdapters.ISPIS_RACUNA_RADOVI_NEWTableAdapter();
            this.VozilaNaDokumentuTableAdapter = new AlmeNixBazaDataSetIspisRacunaTableAdapters.VozilaNaDokumentuTableAdapter();
            this.reportViewer2 = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.ISPIS_RACUNA_MATERIJALIBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.almeNixBazaDataSetIspisRacuna)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ISPIS_RACUNA_STRANKA_RACUN_ZAPOSLENIBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ISPIS_RACUNA_RADOVI_NEWBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VozilaNaDokumentuBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NacinPlacanjaRacunaBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ODS_ObracunatiPopustiBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iSPISRACUNASTRANKARACUNZAPOSLENIBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Size = new Size(133, 24);
            this.labelHeader.Text = "Ispis računa";
            // 
            // ISPIS_RACUNA_MATERIJALIBindingSource
            // 
            this.ISPIS_RACUNA_MATERIJALIBindingSource.DataMember = "ISPIS_RACUNA_MATERIJALI";
            this.ISPIS_RACUNA_MATERIJALIBindingSource.DataSource = this.almeNixBazaDataSetIspisRacuna;
            // 
            // almeNixBazaDataSetIspisRacuna
            // 
            this.almeNixBazaDataSetIspisRacuna.DataSetName = "AlmeNixBazaDataSetIspisRacuna";
            this.almeNixBazaDataSetIspisRacuna.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // ISPIS_RACUNA_STRANKA_RACUN_ZAPOSLENIBindingSource
            // 
            this.ISPIS_RACUNA_STRANKA_RACUN_ZAPOSLENIBindingSource.DataMember = "ISPIS_RACUNA_STRANKA_RACUN_ZAPOSLENI";
            this.ISPIS_RACUNA_STRANKA_RACUN_ZAPOSLENIBindingSource.DataSource = this.almeNixBazaDataSetIspisRacuna;
            // 
            // ISPIS_RACUNA_RADOVI_NEWBindingSource
            // 
            this.ISPIS_RACUNA_RADOVI_NEWBindingSource.DataMember = "ISPIS_RACUNA_RADOVI_NEW";
            this.ISPIS_RACUNA_RADOVI_NEWBindingSource.DataSource = this.almeNixBazaDataSetIspisRacuna;
            // 
            // VozilaNaDokumentuBindingSource
            // 
            this.VozilaNaDokumentuBindingSource.DataMember = "VozilaNaDokumentu";
            this.VozilaNaDokumentuBindingSource.DataSource = this.almeNixBazaDataSetIspisRacuna;
            // 
            // NacinPlacanjaRacunaBindingSource
            // 
            this.NacinPlacanjaRacunaBindingSource.DataSource = typeof(AlmeNix.ODS.NacinPlacanjaRacuna);
            // 
            // ODS_ObracunatiPopustiBindingSource
            // 
            this.ODS_ObracunatiPopustiBindingSource.DataSource = typeof(AlmeNix.ODS.ODS_ObracunatiPopusti);
            // 
            // iSPISRACUNASTRANKARACUNZAPOSLENIBindingSource
            // 
            this.iSPISRACUNASTRANKARACUNZAPOSLENIBindingSource.DataMember = "ISPIS_RACUNA_STRANKA_RACUN_ZAPOSLENI";
            this.iSPISRACUNASTRANKARACUNZAPOSLENIBindingSource.DataSource = this.almeNixBazaDataSetIspisRacuna;
            // 
            // reportViewer1
            // 
            this.reportViewer1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            reportDataSource1.Name = "AlmeNixBazaDataSetIspisRacuna_ISPIS_RACUNA_MATERIJALI";
            reportDataSource1.Value = this.ISPIS_RACUNA_MATERIJALIBindingSource;
            reportDataSource2.Name = "AlmeNixBazaDataSetIspisRacuna_ISPIS_RACUNA_STRANKA_RACUN_ZAPOSLENI";
            reportDataSource2.Value = this.ISPIS_RACUNA_STRANKA_RACUN_ZAPOSLENIBindingSource;
            reportDataSource3.Name = "AlmeNixBazaDataSetIspisRacuna_ISPIS_RACUNA_RADOVI_NEW";
            reportDataSource3.Value = this.ISPIS_RACUNA_RADOVI_NEWBindingSource;
            reportDataSource4.Name = "DataSet_Vozila";
            reportDataSource4.Value = this.VozilaNaDokumentuBindingSource;
            reportDataSource5.Name = "NaciniPlacanja";
            reportDataSource5.Value = this.NacinPlacanjaRacunaBindingSource;
            reportDataSource6.Name = "POPUSTI";
            reportDataSource6.Value = this.ODS_ObracunatiPopustiBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource2);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource3);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource4);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource5);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource6);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Racun.ReportIspisRacuna.rdlc";
            this.reportViewer1.Location = new Point(12, 45);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.ServerReport.BearerToken = null;
            this.reportViewer1.Size = new Size(818, 540);
            this.reportViewer1.TabIndex = 0;
            // 
            // iSPIS_RACUNA_STRANKA_RACUN_ZAPOSLENITableAdapter
            // 
            this.iSPIS_RACUNA_STRANKA_RACUN_ZAPOSLENITableAdapter.ClearBeforeFill = true;
            // 
            // iSPIS_RACUNA_MATERIJALITableAdapter
            // 
            this.iSPIS_RACUNA_MATERIJALITableAdapter.ClearBeforeFill = true;
            // 
            // ISPIS_RACUNA_RADOVI_NEWTableAdapter
            // 
            this.ISPIS_RACUNA_RADOVI_NEWTableAdapter.ClearBeforeFill = true;
            // 
            // VozilaNaDokumentuTableAdapter
            // 
            this.VozilaNaDokumentuTableAdapter.ClearBeforeFill = true;
            // 
            // reportViewer2
            // 
            this.reportViewer2.Location = new Point(0, 0);
            this.reportViewer2.Name = "reportViewer2";
            this.reportViewer2.ServerReport.BearerToken = null;
            this.reportViewer2.Size = new Size(396, 246);
            this.reportViewer2.TabIndex = 0;
            // 
            // FormIspisRacunaReport
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(842, 616);
            this.Controls.Add(this.reportViewer1);
            this.KeyPreview = true;
            this.Name = "FormIspisRacunaReport";
            this.Text = "Ispis računa";
            this.Load += new System.EventHandler(this.FormIspisRacunaReport_Load);
            this.KeyDown += new KeyEventHandler(this.FormIspisRacunaReport_KeyDown);
            this.Controls.SetChildIndex(this.reportViewer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ISPIS_RACUNA_MATERIJALIBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.almeNixBazaDataSetIspisRacuna)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ISPIS_RACUNA_STRANKA_RACUN_ZAPOSLENIBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ISPIS_RACUNA_RADOVI_NEWBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VozilaNaDokumentuBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NacinPlacanjaRacunaBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ODS_ObracunatiPopustiBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iSPISRACUNASTRANKARACUNZAPOSLENIBindingSource)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
