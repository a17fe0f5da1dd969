/*
 * Gathers the shared static state and small helpers that the rest of the program reads through
 * Konstante. These cover settings from the config file, localized document and payment labels,
 * rounding and text formatting for amounts, dates and SQL literals, modal message dialogs,
 * key-press tests, saving of main-window geometry, report image parameters and database backups.
 * setLanguage is the hub: it sets the language flags and thread culture, rebuilds the label fields
 * and payment arrays from resources, picks the VAT rate and creates the reusable dialog forms the
 * yes/no prompts use, so it has to run before any of those prompts. Most values are public mutable
 * statics, so a change made by one caller is seen by all others.
 */
using log4net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Resources;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Xml.Serialization;
using Common;
using Aktivacija;
using eRacun;
using FiskalizacijaHR;
using FiskalizacijaSI;
using Microsoft.Reporting.WinForms;
using Newtonsoft.Json;
using ZXing;
using ZXing.Common;
using System.Timers;
using System.Web;
using System.Windows.Forms.VisualStyles;

namespace AlmeNix
{
    /// <summary>
    /// Holds only static members. Static fields are initialized in the order they appear, so LocRM,
    /// declared near the top, exists before PDV, NEOPOREZIVO and OSL_POREZA call GetTranslation
    /// during that initialization.
    /// </summary>
    public class Konstante
    {        
        public static MailSenderErrors errorMailSender = new MailSenderErrors("");
        /// <summary>
        /// Pairs a display text with an arbitrary value for list controls. Because ToString returns
        /// Text, a ComboBox or ListBox shows Text while code reads Value back from the selected
        /// item.
        /// </summary>
        public class ComboboxItem
        {
            public string Text { get; set; }
            public object Value { get; set; }

            public ComboboxItem(object value, string text)
            {
                this.Text = text;
                this.Value = value;
            }

            public override string ToString()
            {
                return Text;
            }
        }

        public static string SINKRONIZIRANO = "-SINHR";
        public static string povratnaNaknadaLabel = "Povratna naknada za ambalažu: ";
        public static string povratnaNaknadaLabeleRacun = "Povratna naknada za ambalažu";

        public static string delimiter = ";";
        public static string AppType = "";
        /// <summary>
        /// Three shared Code 128 writers that differ only in bar height (20, 13 and 7). PureBarcode
        /// set to true draws the bars without the encoded text beneath them. Being shared statics,
        /// any change to their options affects every caller that renders with them.
        /// </summary>
        public static BarcodeWriter BarCodeWriterHeight20 = new BarcodeWriter()
        {
            Format = BarcodeFormat.CODE_128,
            Options = new ZXing.Common.EncodingOptions
            {

                Height = 20,
                PureBarcode = true
            }
        };

        public static BarcodeWriter BarCodeWriterHeight13 = new BarcodeWriter()
        {
            Format = BarcodeFormat.CODE_128,
            Options = new ZXing.Common.EncodingOptions
            {

                Height = 13,
                PureBarcode = true
            }
        };

        public static BarcodeWriter BarCodeWriterHeight7 = new BarcodeWriter()
        {


            Format = BarcodeFormat.CODE_128,
            Options = new ZXing.Common.EncodingOptions
            {

                Height = 7,
                PureBarcode = true
            }
        };


        /// <summary>
        /// Fixed list of four-letter purpose codes kept as plain strings; the code returned by
        /// SifraNamjene is one of them.
        /// </summary>
        public static string[] sifreNamjeneHUB3 = {"CBLK", "CDCB", "CDCD", "CDCS", "CDDP", "CDOC", "CDQC", "ETUP", "FCOL", "MTUP", "ACCT", "CASH", "COLL", "CSDB", "DEPT", "INTC", "LIMA", "NETT", "AGRT", "AREN", "BEXP", "BOCE", "COMC", "CPYR", "GDDS", "GDSV", "GSCB", "LICF", "POPE", "ROYA", "SCVE", "SUBS", "SUPP", "TRAD", "CHAR", "COMT", "CLPR", "DBTC", "GOVI", "HLRP", "INPC", "INSU", "INTE", "LBRI", "LIFI", "LOAN", "LOAR", "PENO", "PPTI", "RINP", "TRFD", "ADMG", "ADVA", "BLDM", "CBFF", "CCRD", "CDBL", "CFEE", "COST", "CPKC", "DCRD", "EDUC", "FAND", "FCPM", "GOVT", "ICCP", "IDCP", "IHRP", "INSM", "IVPT", "MSVC", "NOWS", "OFEE", "OTHR", "PADD", "PTSP", "RCKE", "RCPT", "REBT", "REFU", "RENT", "STDY", "TBIL", "TCSC", "TELI", "WEBI", "ANNI", "CAFI", "CFDI", "CMDT", "DERI", "DIVD", "FREX", "HEDG", "INVS", "PRME", "SAVG", "SECU", "SEPI", "TREA", "ANTS", "CVCF", "DMEQ", "DNTS", "HLTC", "HLTI", "HSPC", "ICRF", "LTCF", "MDCS", "VIEW", "ALLW", "ALMY", "BBSC", "BECH", "BENE", "BONU", "COMM", "CSLP", "GVEA", "GVEB", "GVEC", "GVED", "PAYR", "PENS", "PRCP", "SALA", "SSBE", "AEMP", "GFRP", "GWLT", "RHBS", "ESTX", "FWLV", "GSTX", "HSTX", "INTX", "NITX", "PTXP", "RDTX", "TAXS", "VATX", "WHLD", "TAXR", "AIRB", "BUSB", "FERB", "RLWY", "TRPT", "CBTV", "ELEC", "ENRG", "GASB", "NWCH", "NWCM", "OTLC", "PHON", "UBIL", "WTER"};

        /// <summary>
        /// Raised while the splitter distance is set from code, so the SizeChanged handler does not
        /// store the restored value back as if the user had dragged it.
        /// </summary>
        private static bool panelSizeChanging = false;
        /// <summary>
        /// Reads strings from the AlmeNix.ResourceMessages resources of the assembly that holds
        /// FormUgostiteljstvo. GetTranslation is its only reader and returns the key itself when a
        /// lookup yields nothing.
        /// </summary>
        private static ResourceManager LocRM = new ResourceManager("AlmeNix.ResourceMessages", typeof(FormUgostiteljstvo).Assembly);

        /// <summary>
        /// Delegates to Common.Constants, so both projects use one rule for the per-item deposit
        /// amount on a given document date.
        /// </summary>
        public static double povratnaNaknadaPojedinacno(DateTime datumDokumenta)
        {
            return Common.Constants.povratnaNaknadaPojedinacno(datumDokumenta);            
        }

        /// <summary>
        /// Restores the main form's saved size and position, and the left panel width when a
        /// SplitContainer is passed. It then hooks handlers that write later changes back through
        /// PostavkeIPodaciMan. refreshImages runs first so the report image parameters follow the
        /// current app folder.
        /// </summary>
        public static void promjenaVelicineGlavnogProzoraIslidera(Form form, SplitContainer sc = null)
        {
            refreshImages();
            // A saved size of 400 or less on either axis is ignored, which matches the threshold
            // the Resize handler uses before saving, so a tiny or unset value never shrinks the
            // window.
            if (PodaciOTvrtci.VELICINA_GLAVNOG_PROZORA_X > 400 && PodaciOTvrtci.VELICINA_GLAVNOG_PROZORA_Y > 400)
            {
                form.Size = new System.Drawing.Size(PodaciOTvrtci.VELICINA_GLAVNOG_PROZORA_X, PodaciOTvrtci.VELICINA_GLAVNOG_PROZORA_Y);
            }
            // Uses the same -200 floor as GlavniProzor_Move. A position at or beyond it counts as
            // unset, and the form keeps its default location.
            if (PodaciOTvrtci.LOKACIJA_GLAVNOG_PROZORA_X > -200 && PodaciOTvrtci.LOKACIJA_GLAVNOG_PROZORA_Y > -200)
            {
                form.Location = new System.Drawing.Point(PodaciOTvrtci.LOKACIJA_GLAVNOG_PROZORA_X, PodaciOTvrtci.LOKACIJA_GLAVNOG_PROZORA_Y);
            }

            // Each call adds another pair of handlers, so calling this twice for the same form
            // saves every change twice.
            form.Resize += new System.EventHandler(GlavniProzor_Resize);
            form.Move += new System.EventHandler(GlavniProzor_Move);

            if (sc != null)
            {
                sc.Panel1.SizeChanged += new System.EventHandler(splitContainer1_Panel1_SizeChanged);
                if (PodaciOTvrtci.VELICINA_LIJEVOG_SPLIT_PANELA_X > 200)
                {
                    // Setting the flag around the assignment keeps
                    // splitContainer1_Panel1_SizeChanged from saving the very value it is
                    // restoring.
                    panelSizeChanging = true;
                    sc.SplitterDistance = PodaciOTvrtci.VELICINA_LIJEVOG_SPLIT_PANELA_X;
                    panelSizeChanging = false;
                }
            }
        }

        /// <summary>
        /// Saves the left panel width after the user changes it. A width of 200 or less is not
        /// saved, which matches the restore threshold, so a collapsed panel is not remembered.
        /// </summary>
        private static void splitContainer1_Panel1_SizeChanged(object sender, EventArgs e)
        {
            if (panelSizeChanging)
                return;

            SplitterPanel sp = (SplitterPanel)sender;
            if (sp.Size.Width > 200)
            {
                PostavkeIPodaciMan pm = new PostavkeIPodaciMan();
                pm.unosPodatka("VELICINA_LIJEVOG_SPLIT_PANELA_X", sp.Size.Width.ToString());
            }
        }

        /// <summary>
        /// Saves width and height together only when both exceed 400. For example, a form resized
        /// to 380x600 leaves the previously saved size untouched.
        /// </summary>
        private static void GlavniProzor_Resize(object sender, System.EventArgs e)
        {
            Form form = (Form)sender;
            if (form.Size.Width > 400 && form.Size.Height > 400)
            {                
                PostavkeIPodaciMan pm = new PostavkeIPodaciMan();
                pm.unosPodatka("VELICINA_GLAVNOG_PROZORA_X", form.Size.Width.ToString());
                pm.unosPodatka("VELICINA_GLAVNOG_PROZORA_Y", form.Size.Height.ToString());
            }
        }

        /// <summary>
        /// Saves the top-left corner only when it lies inside a band: both coordinates above -200
        /// and below the screen working area's width or height minus 200. On a 1920x1040 working
        /// area, X must be between -200 and 1720 and Y between -200 and 840, both exclusive. A
        /// window dragged mostly off screen is therefore not restored there.
        /// </summary>
        private static void GlavniProzor_Move(object sender, System.EventArgs e)
        {
            Form form = (Form)sender;
            if (form.Location.X > -200 && form.Location.Y > -200)
            {
                Screen screen = Screen.FromControl(form);
                Rectangle workingArea = screen.WorkingArea;
                if (form.Location.X < (workingArea.Width + (-200)) && form.Location.Y < (workingArea.Height + (-200)))
                {
                    // aplikacija nije na null lokaciji (-200, -200)
                    PostavkeIPodaciMan pm = new PostavkeIPodaciMan();
                    pm.unosPodatka("LOKACIJA_GLAVNOG_PROZORA_X", form.Location.X.ToString());
                    pm.unosPodatka("LOKACIJA_GLAVNOG_PROZORA_Y", form.Location.Y.ToString());
                }
            }
        }

        /// <summary>
        /// Takes the database name from connString as the text between "Catalog=" and the next
        /// semicolon; "...;Initial Catalog=Shop;..." gives "Shop". The default is returned in three
        /// cases. One is a missing key: IndexOf yields -1 and the index becomes 7. Another is the
        /// key standing at the very start of the string. The last is no semicolon following the
        /// name.
        /// </summary>
        public static string BazaNaziv()
        {
            int indexBazaNaziv = connString.IndexOf("Catalog=") + 8;
            string bazaNaziv = "InfoSbaza"; //default

            if (indexBazaNaziv > 8)
            {
                int indexKraj = connString.IndexOf(";", indexBazaNaziv);

                if (indexKraj > 0)
                {
                    bazaNaziv = connString.Substring(indexBazaNaziv, indexKraj - indexBazaNaziv);
                }

            }

            return bazaNaziv;
        }

        /// <summary>
        /// Reads the SQL Server instance name as the text after the first backslash up to the first
        /// semicolon in connString, and sets namedInstance when it finds one. For "Data
        /// Source=.\SQLEXPRESS;Initial Catalog=Shop", index1 is 14 and the semicolon is at 24,
        /// giving "SQLEXPRESS". The semicolon is searched from the start of the string, so the
        /// instance must sit in the first key. Without a backslash past index 7, "SQLExpress" is
        /// returned and namedInstance stays false.
        /// </summary>
        public static string SQLInstanceName(out bool namedInstance)
        {
            namedInstance = false;
            int index1 = connString.IndexOf(@"\") + 1;
            string instanceName = "SQLExpress"; // default

            if (index1 > 8)
            {
                int indexKraj = connString.IndexOf(";");

                if (indexKraj > 0)
                {
                    instanceName = connString.Substring(index1, indexKraj - index1);
                    namedInstance = true;
                }

            }

            return instanceName;
        }

        /// <summary>
        /// priprema slike za izvjestaj
        /// </summary>
        public static void refreshImages()
        {

            loggerAlmeNix.Debug("Konstante.appFolder:" + appFolder);

            // Each image becomes a report parameter holding a file URI built from
            // ReportImageFileURLPrefix and the app folder. With appFolder C:\App, the logo value
            // is file:\\\C:\App\logo-300.jpg. A missing file only logs a warning and leaves the
            // parameter at its earlier value, which starts as an empty path.
            if (File.Exists(appFolder + @"\" + "logo-300.jpg"))
            {
                string d = ReportImageFileURLPrefix + appFolder + @"\" + "logo-300.jpg";
                imageFileLogo = new ReportParameter("imageFile", d);
                loggerAlmeNix.Debug("imageFileLogo:" + d);
            }
            else
            {
                loggerAlmeNix.Warn("File does not exists:" + appFolder + @"\" + "logo-300.jpg");
            }

            // The table-pictures folder is rebuilt here so it follows appFolder. It keeps a
            // trailing backslash so callers can append a file name directly.
            appFolderTablesPictures = appFolder + @"\" + "Slike" + @"\" + "Stolovi" + @"\";

            //ispis podataka
            if (File.Exists(appFolder + @"\" + "podaci-firma-ispisi.jpg"))
            {
                string d = ReportImageFileURLPrefix + appFolder + @"\" + "podaci-firma-ispisi.jpg";
                imageFilePodaciIspis = new ReportParameter("imageFilePodaciIspis", d);
                loggerAlmeNix.Debug("imageFileLogo:" + d);
            }
            else
            {
                loggerAlmeNix.Warn("File does not exists:" + appFolder + @"\" + "podaci-firma-ispisi.jpg");

            }



            // The seal-and-signature image uses the .jpg file first and falls back to .png. With
            // neither file present nothing is logged and the previous parameter stays.
            if (File.Exists(appFolder + @"\" + "pecat-potpis.jpg"))
            {
                imageFilePecatIPotpis = new ReportParameter("imageFilePecatIPotpis", ReportImageFileURLPrefix + appFolder + @"\" + "pecat-potpis.jpg");
            }
            else if (File.Exists(appFolder + @"\" + "pecat-potpis.png"))
            {
                imageFilePecatIPotpis = new ReportParameter("imageFilePecatIPotpis", ReportImageFileURLPrefix + appFolder + @"\" + "pecat-potpis.png");
            }
        }


        /// <summary>
        /// Read once at type initialization from the AppFolder setting. refreshImages and both
        /// backup methods build their paths from it with backslashes.
        /// </summary>
        public static string appFolder = ConfigurationManager.AppSettings["AppFolder"];
        public static string appFolderTablesPictures = "";



        #region hrvatski fiskal

        /// <summary>
        /// Chooses the greskaZKI value from the Croatian or Slovenian fiscal library according to
        /// the language flags. When neither flag is set, for example for English, the Croatian
        /// value is used.
        /// </summary>
        public static string greskaZKI
        {
            get
            {
                if (PodaciOTvrtci.jezikHrvatski)
                {
                   return FiskalizacijaHR.CentralniInformacijskiSustav.greskaZKI;
                }
                else if (PodaciOTvrtci.jezikSlovenski)
                {
                    return FiskalizacijaSI.CentralniInformacijskiSustav.greskaZKI;
                }

                return FiskalizacijaHR.CentralniInformacijskiSustav.greskaZKI;
            }
        }

        /// <summary>
        /// Writes a fixed past date through Activation.writeDatum; what that date means is decided
        /// inside Activation.
        /// </summary>
        public static void deaktivirajProgram()
        {
            Activation activation = new Activation();
            activation.writeDatum(new DateTime(2014, 1, 1));
        }

        //dto serijalizacija
        public static string SerializeToString(object obj)
        {
            // Serializes with the runtime type of obj, so a subclass keeps its own members. obj
            // must not be null, since GetType is called on it.
            XmlSerializer serializer = new XmlSerializer(obj.GetType());
            using (StringWriter writer = new System.IO.StringWriter())
            {

                serializer.Serialize(writer, obj);
                return writer.ToString();
            }
        }

        #endregion
        /// <summary>
        /// Reads an XML file into a T. A null or empty filename returns default(T) with error set.
        /// Any failure while opening or deserializing is logged and described in error, and the
        /// method still returns default(T), so callers must check error rather than wait for an
        /// exception.
        /// </summary>
        public static T DeserializeXMLFileToObject<T>(string XmlFilename, out string error)
        {
            error = "";
            T returnObject = default(T);
            if (string.IsNullOrEmpty(XmlFilename)) { error = "XmlFilename empty!"; return default(T); }

            try
            {
                StreamReader xmlStream = new StreamReader(XmlFilename);
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                returnObject = (T)serializer.Deserialize(xmlStream);
            }
            catch (Exception ex)
            {

                loggerAlmeNix.Error("DeserializeXMLFileToObject", ex);
                error = "DeserializeXMLFileToObject" + Environment.NewLine + ex.Message;
            }

            return returnObject;
        }


        /// <summary>
        /// Cuts s to at most N characters. Null or empty input gives an empty string, and shorter
        /// strings come back unchanged.
        /// </summary>
        public static string skratiStringNaNznakova(string s, int N)
        {
            if (string.IsNullOrEmpty(s))
                return "";
            if (s.Length > N)
            {
                return s.Substring(0, N);
            }
            else
                return s;
        }

        /// <summary>
        /// skraćuje string
        /// Ako je string manji od N onda dodaje space sa do se popune znakovi sa lijeve strane
        /// </summary>
        /// <param name="s"></param>
        /// <param name="N"></param>
        /// <returns></returns>
        public static string skratiStringNaNznakovaAkoJeManjiStaviSpace(string s, int N)
        {
            // A string shorter than N gets one space prepended per missing character, which
            // right-aligns it. For example, "ab" with N 5 gives "   ab", and "abcdef" with N 4
            // gives "abcd".
            if (string.IsNullOrEmpty(s))
                return "";
            if (s.Length > N)
            {
                return s.Substring(0, N);
            }
            {
                for (int i = 1; i <= N - s.Length; i++)
                    s = " " + s;
            }
            return s;
        }

        /// <summary>
        /// Lowers the limit by the count Utils.vratiBrojSumnika returns for s, then truncates. If
        /// that count is 2 and N is 10, s is cut to 8 characters.
        /// </summary>
        public static string skratiStringNaNznakovaZaHub3SumniciSeRacunajuKaoDvaZnaka(string s, int N)
        {
            if (string.IsNullOrEmpty(s))
                return "";
            else
                N = N - Utils.vratiBrojSumnika(s);
            if (s.Length > N)
            {
                return s.Substring(0, N);
            }
            else
                return s;
        }

        /// <summary>
        /// Divisor used by normiraj: centimetres divided by INCH and multiplied by STOTINKA give
        /// the hundredths unit the print code draws in.
        /// </summary>
        public static double INCH = 2.57;
        public static double STOTINKA = 100; //gledane u odnosu na inch

        public static string footerNicePanel = "AlmeNix -  Software by www.software-vendor.example";


        /// <summary>
        /// Cached message forms. checkFPU disposes and recreates fpu before each message. The other
        /// three are created in setLanguage and reused for every prompt, with their text replaced
        /// on each call.
        /// </summary>
        private static FormPorukeUpozorenja fpu;
        private static FormPorukeUpozorenjaVelika fpuv;
        private static FormPorukeUpozorenjaUpit fpuu;
        private static FormPorukeUpozorenjaUpitVelika fpuuv;
        /// <summary>
        /// Scratch counter for the 12-character padding helpers; being static, it is shared by all
        /// callers.
        /// </summary>
        private static int razlika;


        /// <summary>
        /// Validates a VAT rate entered by the user and returns false when the entry should be
        /// corrected. With PDV_DOZVOLI_SVE_STOPE set, every rate passes here. For a VAT-registered
        /// business, Slovenian accepts 9.5 and 22, while Croatian accepts 17 when drzava is "ba"
        /// and otherwise 5, 13 and 25. Any other rate shows a warning and returns false. A zero
        /// rate, or a nonzero rate for a non-registered business, asks the user, and only OK,
        /// meaning the user chose to fix it, returns false. With neither language flag set, every
        /// rate passes.
        /// </summary>
        public static bool ProvjeriStopePDV_a(double stopa)
        {
            if (PodaciOTvrtci.PDV_DOZVOLI_SVE_STOPE)
            {
                // u ovom slucaju se tocnost provjerava u tabeli PORESKE GRUPE
                return true;
            }

            if (PodaciOTvrtci.objektUSustavuPDVa)
            {
                if (PodaciOTvrtci.jezikSlovenski)
                {
                    if (stopa == 0)
                    {
                        if (porukaUpozorenjaYes_No("Stopnja DDV-a katero ste vpisali je 0! Ali želite popraviti stopnjo DDV-ja?", true, "DA", "NE") == DialogResult.OK)
                        {
                            return false;
                        }
                    }
                    else if (stopa != 9.5 && stopa != 22)
                    {
                        porukaUpozorenja("Stopnja DDV-a katero ste vpisali ni v skladu z trenutno veljavnim zakonom!");
                        return false;
                    }
                }
                else if (PodaciOTvrtci.jezikHrvatski)
                {

                    if (stopa == 0)
                    {
                        if (porukaUpozorenjaYes_No("Stopa PDV-a koju ste unjeli je 0. Želite li popraviti stopu PDV-a?", true, "DA", "NE") == DialogResult.OK)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (PodaciOTvrtci.drzava == "ba")
                        {
                            if (stopa != 17)
                            {
                                porukaUpozorenja("Stopa PDV-a koju ste unjeli ne odgovara nijednoj stopi prema važećem zakonu!");
                                return false;
                            }
                        }
                        else
                        {
                            if (stopa != 5 && stopa != 13 && stopa != 25)
                            {
                                porukaUpozorenja("Stopa PDV-a koju ste unjeli ne odgovara nijednoj stopi prema važećem zakonu!");
                                return false;
                            }
                        }
                    }
                }

            }
            else
            {
                if (stopa != 0)
                {
                    if (PodaciOTvrtci.jezikSlovenski)
                    {
                        if (porukaUpozorenjaYes_No("Stopnja DDV-a katero ste vpisali ni enaka 0! Ali želite popraviti stopnjo DDV-ja?", true, "DA", "NE") == DialogResult.OK)
                        {
                            return false;
                        }
                    }
                    else if (PodaciOTvrtci.jezikHrvatski)
                    {
                        if (porukaUpozorenjaYes_No("Stopa PDV-a koju ste unjeli nije jednaka 0. Želite li popraviti stopu PDV-a?", true, "DA", "NE") == DialogResult.OK)
                        {
                            return false;
                        }
                    }
                }

            }

            return true;
        }

        /// <summary>
        /// Compares only the calendar fields, so any two times on the same day give true, for
        /// example 08:00 and 23:59. The DateTime Kind is not consulted.
        /// </summary>
        public static bool provjeraDatumaAkoJeIstiDanNeGledeNaSat(DateTime datum1, DateTime datum2)
        {
            if (datum1.Day == datum2.Day && datum1.Month == datum2.Month && datum1.Year == datum2.Year)
            {
                return true;
            }
            else
                return false;
        }



        /// <summary>
        /// Builds a header suffix such as " | X-hr v" followed by the product version, when AppType
        /// is "X" and jezik is "hr".
        /// </summary>
        public static string getVersionInfoZaHeader()
        {
            return " | " + AppType + "-" + PodaciOTvrtci.jezik + " v" + getVersionInfo();
        }

        public static string getVersionInfo()
        {
            return Application.ProductVersion.ToString(); //vrati info o verziji aplikacije
        }

        //dohvaća tekst iz html tag-a/elementa
        public static string GetXMLTagValue(string s, string tag)
        {
            // Returns the text inside the first <tag>...</tag> pair in s; "<a><b>7</b></a>" with
            // tag "b" gives "7". Only an opening tag without attributes is matched, so the tag
            // must be present in exactly that form.
            string tagStart = "<" + tag + ">";
            int startIndex = s.IndexOf(tagStart) + tagStart.Length;
            int endIndex = s.IndexOf("</" + tag + ">", startIndex);
            return s.Substring(startIndex, endIndex - startIndex);
        }
        /// <summary>
        /// Wraps text into lines no longer than maximumLineLength. It breaks at the last space
        /// within the limit and hard-cuts a word that has no space. With limit 5, "abc def ghi"
        /// gives "abc", "def" and "ghi", while "abcdefgh" gives "abcde" and "fgh". The input is
        /// trimmed first, and an empty string gives no lines.
        /// </summary>
        private static IEnumerable<string> SplitToLines(string stringToSplit, int maximumLineLength)
        {
            stringToSplit = stringToSplit.Trim();
            var lines = new List<string>();

            while (stringToSplit.Length > 0)
            {
                if (stringToSplit.Length <= maximumLineLength)
                {
                    lines.Add(stringToSplit);
                    break;
                }

                var lengthOfLineFound = stringToSplit.Substring(0, maximumLineLength).LastIndexOf(' ');
                var length = lengthOfLineFound >= 0 ? lengthOfLineFound : maximumLineLength;
                var line = stringToSplit.Substring(0, length);
                lines.Add(line.Trim());
                // Skips the space the line broke at. When no space was found, the next line starts
                // right after the hard cut.
                stringToSplit = stringToSplit.Substring(lengthOfLineFound >= 0 ? lengthOfLineFound + 1 : maximumLineLength);
            }

            return lines.ToArray();
        }

        /// <summary>
        /// Lomi tekst u p-u tako da prvo prelomi uvažavajući N-tu poziciju zatim riječi.
        /// </summary>
        /// <param name="tekst">Ulazni tekst</param>
        /// <param name="N">Maksimalna širina stupca znakova</param>
        /// <returns></returns>
        public static List<string> RastaviStringUTabeluSaNajvecomDuzinomStringaN(string tekst, int N)
        {

            // Public wrapper that returns the result of SplitToLines as a List for callers that
            // index into or add lines.
            return SplitToLines(tekst, N).ToList();
        }

        /// <summary>
        /// Model 01: uklanja crtice iz poziva na broj i dodaje kontrolni broj.
        /// </summary>
        /// <param name="pozivBezKontrolnogBroja">poziv na broj bez kontrolnog broja, npr. 21-1111</param>
        /// <returns></returns>
        public static string izracunajIVratiPozivNaBrojZaModel01(string pozivBezKontrolnogBroja)
        {
            // Builds a Model 01 reference with a mod-11 check digit. Dashes are removed and the
            // digits are weighted 2, 3, 4 and so on from the rightmost one. The check digit is 11
            // minus the sum mod 11, with 10 and 11 both becoming 0. For "21-1111", the sum is
            // 1·2+1·3+1·4+1·5+1·6+2·7 = 34, and 34 mod 11 is 1. Then 11 − 1 = 10 becomes 0, giving
            // "[01]21-1111-0". Characters other than digits and dashes are not checked.
            string pozivBrojBezCrte = pozivBezKontrolnogBroja.Replace("-", "");
            int n = pozivBrojBezCrte.Length;

            int suma = 0;
            char[] nizZankova = pozivBrojBezCrte.ToCharArray();
            int a = n;
            for (int i = 2; i < n + 2; i++)
            {
                suma += i * (nizZankova[--a] - '0');
            }

            int ostatakPoModulu = suma % 11;

            int kontolniBroj = 11 - ostatakPoModulu;
            if (kontolniBroj >= 10) kontolniBroj = 0;

            return "[01]" + pozivBezKontrolnogBroja.ToString() + "-" + kontolniBroj.ToString();
        }

        /// <summary>
        /// Model 00: vraća poziv na broj s oznakom modela.
        /// </summary>
        /// <param name="pozivBezKontrolnogBroja">poziv na broj</param>
        /// <returns></returns>
        public static string izracunajIVratiPozivNaBrojZaModel00(string pozivBezKontrolnogBroja)
        {
            // Model 00 carries no check digit, so the reference is returned as given after the
            // "[00] " prefix.
            return "[00] " + pozivBezKontrolnogBroja.ToString();
        }

        /// <summary>
        /// Returns the reference unchanged and reports the model through the out parameter: "HR00"
        /// when the Croatian flag is set, otherwise "00".
        /// </summary>
        public static string izracunajIVratiPozivNaBrojZaModel00(string pozivBezKontrolnogBroja, out string model)
        {
            model = "00";
            if (PodaciOTvrtci.jezikHrvatski)
            {
                model = "HR00";
            }
            return pozivBezKontrolnogBroja.ToString();
        }
        /// <summary>
        /// Builds the reference as ordinal-year-type, where the last part is 1 by default and 2
        /// when ponuda is true. For example, redniBroj 15 and godina 7 give "15-7-1", or "15-7-2"
        /// for an offer.
        /// </summary>
        public static string izracunajIVratiPozivNaBrojZaModel00(int redniBroj, int godina, out string model, bool ponuda = false)
        {
            model = "00";
            if (PodaciOTvrtci.jezikHrvatski)
            {
                model = "HR00";
            }
            string str12 = redniBroj + "-" + godina + "-" + (ponuda ? "2" : "1");
            return str12;
        }

        /// <summary>
        /// Returns "COST" whatever ponuda is; that code is one of the entries in sifreNamjeneHUB3.
        /// </summary>
        public static string SifraNamjene(bool ponuda = false)
        {
            return "COST";
        }

        /// <summary>
        /// Rounds number to the nearest multiple of roundingInterval. remainder is number modulo
        /// the interval's absolute value. The method then adds either the distance up to the next
        /// multiple or the negative remainder. A zero interval returns 0.
        /// </summary>
        public static decimal RoundI(decimal number, decimal roundingInterval)
        {
            if (roundingInterval == 0)
            {
                return 0;
            }
            var roundingIntervalAbs = Math.Abs(roundingInterval);
            var remainder = number % roundingIntervalAbs;

            // An exact tie is decided by formatting the whole part and testing its last character;
            // the char codes of '0' to '9' are even exactly for even digits. With interval 1, 2.5
            // gives "2", which is even, so the result is 2, and 3.5 gives "3", which is odd, so
            // the result is 4. A whole part of 0 formats as an empty string, so that tie goes up:
            // 0.5 gives 1.
            if (roundingIntervalAbs - remainder == remainder)
            {
                //Ova je vrlo važno. u ovom slučaju mjenja zaokruživanje 
                var tempWholeNumStr = (number - remainder).ToString("#.##################"); // ako number je 1.2000000111 onda je number-remainer i dalje 1.2000000111 tak da formatiram broj kako bi osigurala da je zadnja znamenka 2 a ne 1
                if (tempWholeNumStr.Length != 0 && tempWholeNumStr[tempWholeNumStr.Length - 1] % 2 == 0)
                    remainder *= -1;
            }
            else if ((roundingIntervalAbs - remainder) < remainder)
            {
                // Past the midpoint, remainder becomes the amount still missing: 2.7 with interval
                // 1 adds 0.3 and reaches 3.
                remainder = roundingIntervalAbs - remainder;
            }
            else
            {
                // Below the midpoint the remainder is subtracted, so 2.2 with interval 1 gives 2.
                remainder *= -1;
            }

            return number + remainder;
        }

        /// <summary>
        /// Rounds to BROJ_DECIMALA places with halves going away from zero. BROJ_DECIMALA is a
        /// mutable static, so every caller follows any change to it.
        /// </summary>
        public static double zaokruzi(double d)
        {
            return Math.Round(d, BROJ_DECIMALA, MidpointRounding.AwayFromZero); //srednju vrijednost AwayFromZero Math.Round(2.125d, 2, MidpointRounding.AwayFromZero);
        }
        /// <summary>
        /// The decimal overloads avoid binary fractions, so 2.345m with two places reliably becomes
        /// 2.35.
        /// </summary>
        public static decimal zaokruzi(decimal d, int naBrojDecimala)
        {
            return Math.Round(d, naBrojDecimala, MidpointRounding.AwayFromZero); //srednju vrijednost AwayFromZero Math.Round(2.125d, 2, MidpointRounding.AwayFromZero);
        }

        public static decimal zaokruzi(decimal d)
        {
            return Math.Round(d, BROJ_DECIMALA, MidpointRounding.AwayFromZero); //srednju vrijednost AwayFromZero Math.Round(2.125d, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Rounds to two places and makes the result carry at least two decimal digits in its
        /// scale, so ToString shows 5.00 rather than 5.
        /// </summary>
        public static decimal zaokruziEracun(decimal d)
        {
            // The scale is read from decimal.GetBits: its fourth int holds the flags, with the
            // scale in bits 16 to 23, which BitConverter returns as byte 2 on little-endian
            // systems.
            int countDecimal = BitConverter.GetBytes(decimal.GetBits(d)[3])[2];
            loggerAlmeNix.Debug("zaokruziEracun, countDecimal=" + countDecimal + "===");
            d = Math.Round(d, 2, MidpointRounding.AwayFromZero);
            decimal result = d;
            // Multiplying decimals adds their scales, so 5 times 1.00m gives 5.00 and 5.5 times
            // 1.0m gives 5.50. Values that already had a scale of 2 or more end at scale 2 after
            // the rounding above.
            if (countDecimal == 0)
            {
                result = d * 1.00m;
            }
            else if (countDecimal == 1)
            {
                result = d * 1.0m;
            }
            loggerAlmeNix.Debug("zaokruziEracun, result=" + result + ":::");
            return result; ;
        }

        public static double zaokruzi(double d, int naBrojDecimala)
        {
            return Math.Round(d, naBrojDecimala, MidpointRounding.AwayFromZero); //srednju vrijednost AwayFromZero Math.Round(2.125d, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Converts centimetres into the hundredths-of-an-inch units the print code uses.
        /// Convert.ToInt32 rounds to nearest with ties to even. For example, 1 cm becomes 1 / 2.57
        /// × 100 = 38.9, which rounds to 39, and 2.57 cm becomes 100.
        /// </summary>
        public static float normiraj(float mjeraUcm)
        {
            return Convert.ToInt32((mjeraUcm / INCH) * STOTINKA);
        }

        public static float normiraj(double mjeraUcm)
        {
            return Convert.ToInt32((mjeraUcm / INCH) * STOTINKA);
        }

        public static int normirajInt(double mjeraUcm)
        {
            return (int)normiraj(mjeraUcm);
        }

        /// <summary>
        /// Takes millimetres: 25.7 mm first becomes 2.57 cm and then 100.
        /// </summary>
        public static int normirajIntIz_mm(double mjeraUmm)
        {
            return (int)normiraj(mjeraUmm / 10);
        }

        /// <summary>
        /// The string overloads parse with the current culture and return 0 for any input that
        /// fails to parse, so text such as "abc" and an overflowing number both read as 0. Under hr
        /// culture, "1,255" here becomes 1.26.
        /// </summary>
        public static decimal zaokruziToDecimal(string d)
        {
            try
            {
                return zaokruzi(Convert.ToDecimal(d));
            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        public static double zaokruzi(string d)
        {
            try
            {
                return zaokruzi(Convert.ToDouble(d));
            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        public static double zaokruzi(string d, int brojDecimala)
        {
            try
            {
                return zaokruzi(Convert.ToDouble(d), brojDecimala);
            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        public static decimal zaokruziD(string d, int brojDecimala)
        {
            try
            {
                return zaokruzi(Convert.ToDecimal(d), brojDecimala);
            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        public static decimal zaokruziD(string d)
        {
            try
            {
                return zaokruzi(Convert.ToDecimal(d));
            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        /// <summary>
        /// Each informational message goes through checkFPU, sets a translated text and shows the
        /// form modally, so the call blocks until the user closes it.
        /// </summary>
        public static void porukaUnosUspjesan()
        {
            checkFPU();
            fpu.setPoruka(GetTranslation("MessageInsertSuccedded")); // Uspješno upisano u bazu!
            fpu.ShowDialog();
        }

        public static void porukaNesupjesnaAkcija()
        {
            checkFPU();
            fpu.setPoruka(GetTranslation("MessageActionFailed"));
            fpu.ShowDialog();
        }


        public static void porukaUspjesnoDodano()
        {
            checkFPU();
            fpu.setPoruka(GetTranslation("MessageInsertSuccedded")); // Uspješno upisano u bazu!
            fpu.ShowDialog();
        }
        public static void porukaIzmjenaUspjesna()
        {
            checkFPU();
            fpu.setPoruka(GetTranslation("MessageChangesWasSuccessfull")); // Uspješno izvršena IZMJENA!
            fpu.ShowDialog();
        }

        public static void porukaIzmjenaNeuspjesna()
        {
            checkFPU();
            fpu.setPoruka(GetTranslation("MessageChangesWasUnSuccessfull"));
            fpu.ShowDialog();
        }

        public static void porukaIzTabeleIzaberiteStavkuKojuZeliteMijenjati()
        {
            checkFPU();
            fpu.setPoruka(GetTranslation("MessageSelectItemAndClickEdit"));
            fpu.ShowDialog();
        }

        public static void porukaIzTabeleIzaberiteStavkuKojuZeliteIzbrisati()
        {
            checkFPU();
            fpu.setPoruka(GetTranslation("MessageSelectItemAndClickDelete"));
            fpu.ShowDialog();
        }

        public static void porukaBrisanjeUspjesno()
        {
            checkFPU();
            fpu.setPoruka(GetTranslation("MessageSuccessfullyDeleted"));
            fpu.ShowDialog();
        }

        public static void porukaBrisanjeNeuspjesno()
        {
            checkFPU();
            fpu.setPoruka(GetTranslation("MessageDeletedNotAllowedObjectsIsConnectedWithForeingObjectsInDB"));
            fpu.ShowDialog();
        }

        public static void porukaIzTabeleIzaberiteStavkuKojuZeliteIzabrati()
        {
            checkFPU();
            fpu.setPoruka(GetTranslation("MessageSelectItemAndClickSelect"));
            fpu.ShowDialog();
        }

        public static void porukaIzTabeleIzaberitePonuduZaKojuZeliteIzraditiRacun()
        {
            checkFPU();
            fpu.setPoruka(GetTranslation("MessageSelectProformaFromWhichYouWantToMakeInvoice"));
            fpu.ShowDialog();
        }

        public static void porukaIzTabeleIzaberiteStavkuKojuZeliteIspisati()
        {
            checkFPU();
            fpu.setPoruka(GetTranslation("MessageSelectItemYouWantToPrintAndClickPrint"));
            fpu.ShowDialog();
        }


        public static void porukaIzaberiteStavkuKojuZeliteDodati()
        {
            checkFPU();
            fpu.setPoruka(GetTranslation("MessageSelectItemYouWantToAdd"));
            fpu.ShowDialog();
        }

        public static void porukaIzaberiteBaremJednuStavku()
        {
            checkFPU();
            fpu.setPoruka(GetTranslation("MessageYouMustSelectAtLeastOneItemForCurrentAction"));
            fpu.ShowDialog();
        }

        public static void porukaStavkaMoraBitiBroj(string stavka)
        {
            checkFPU();
            fpu.setPoruka(string.Format(GetTranslation("MessageInCurrentFieldYouMustEnterNumber"), stavka));
            fpu.ShowDialog();
        }

        public static void porukaStavkaVecUnesenaUBazu(string stavka)
        {
            checkFPU();
            fpu.setPoruka(string.Format(GetTranslation("MessageItemIsAlreadyInsertedInDB"), stavka));
            fpu.ShowDialog();
        }


        /// <summary>
        /// The yes/no prompts reuse the fpuu created in setLanguage and return the DialogResult of
        /// ShowDialog. Callers compare it with DialogResult.OK, as ProvjeriStopePDV_a does.
        /// </summary>
        public static DialogResult porukaZeliteLiuistinuIzbrisatiIzabranuStavku()
        {
            fpuu.setPoruka(GetTranslation("MessageDoYouWantToDeleteSelectedItem"), true, true, "DA", "NE");

            return fpuu.ShowDialog();

        }

        public static DialogResult porukaZeliteLiuistinuKopiratiIzabranuStavku()
        {
            fpuu.setPoruka(GetTranslation("MessageDoYouWantToCopySelectedItem"), true, true, "DA", "NE");
            return fpuu.ShowDialog();
        }

        public static void porukaIzTabeleIzaberiteStavkuKojuZeliteKopirati()
        {
            checkFPU();
            fpu.setPoruka(GetTranslation("MessageSelectItemAndClickCopy"));
            fpu.ShowDialog();
        }


        public static DialogResult porukaZeliteLiNastaviti()
        {
            fpuu.setPoruka(GetTranslation("MessageDoYouWantToProceed"), true, true, "DA", "NE");
            return fpuu.ShowDialog();
        }

        public static void porukaKriviFormatUpisa()
        {
            checkFPU();
            fpu.setPoruka(GetTranslation("MessageInOneFieldOnFormYouEnteredInvalidData"));
            fpu.ShowDialog();
        }

        public static void porukaKriviFormatUpisa(string imePolja)
        {
            checkFPU();
            fpu.setPoruka(string.Format(GetTranslation("MessageInCurrentFiledYouEnteredInvalidData"), imePolja));
            fpu.ShowDialog();
        }

        public static void porukaPoljeNeSmijeBitiPrazno(string imePolja)
        {
            checkFPU();
            fpu.setPoruka(string.Format(GetTranslation("MessageFieldCannotBeEmpty"), imePolja));
            fpu.ShowDialog();
        }


        /// <summary>
        /// Shows the caller's text as given, without a resource lookup.
        /// </summary>
        public static void porukaUpozorenja(string tekstUpozorenja)
        {
            checkFPU();
            fpu.setPoruka(tekstUpozorenja);
            fpu.ShowDialog();
        }

        /// <summary>
        /// Disposes the previous message form if it is still alive, then always makes a new one, so
        /// each message starts from a fresh form.
        /// </summary>
        private static void checkFPU()
        {
            if (fpu != null && !fpu.IsDisposed)
                fpu.Dispose();

            fpu = new FormPorukeUpozorenja();
        }

        /// <summary>
        /// Any exception thrown while setting up or showing the large form is caught and dropped,
        /// including the case where fpuv has not yet been created by setLanguage; the caller gets
        /// no signal either way.
        /// </summary>
        public static void porukaUpozorenjaVelika(string tekstUpozorenja, bool ispisNaPOSvisible = false, bool showExitApplicationButton = false, string naslov = "", bool defaultIspis = false)
        {
            try
            {
                fpuv.setPoruka(tekstUpozorenja, ispisNaPOSvisible, showExitApplicationButton, naslov, defaultIspis);

                fpuv.ShowDialog();


            }
            catch (Exception ex)
            {
            }
        }

        public static DialogResult porukaUpozorenjaOK_Cancel(string tekstUpozorenja)
        {
            fpuu.setPoruka(tekstUpozorenja, false, true, "DA", "NE");

            return fpuu.ShowDialog();
        }

        // default ikona za button
        public static DialogResult porukaUpozorenjaYes_No(string tekstUpozorenja, bool iconOnButtons = true, string textYes = "DA", string textNo = "NE")
        {
            fpuu.setPoruka(tekstUpozorenja, true, iconOnButtons, textYes, textNo);

            return fpuu.ShowDialog();
        }

        public static DialogResult porukaUpozorenjaYes_No_Velika(string tekstUpozorenja)
        {
            fpuuv.setPoruka(tekstUpozorenja, true);

            return fpuuv.ShowDialog();
        }


        public static DialogResult porukaUpozorenjaYes_NoArhiva()
        {
            fpuu.setPoruka(GetTranslation("BackupAlert"), true, true, "DA", "NE"); //"Da li želiš obaviti radnje arhiviranja podataka? Pokretanje ove opcije može potrajati nekoliko minuta."
            return fpuu.ShowDialog();
        }

        public static void porukaPromijenitiCeSeRedniBrojeviDokumentZbogPromijeneNacinaPlacanja()
        {
            checkFPU();
            fpu.setPoruka(GetTranslation("OrdinalNumberWillChangeBecauseOfChangingPaymentType"));
            fpu.ShowDialog();
        }

        /// <summary>
        /// Formats to two decimals, then left-pads with two spaces for each character short of 12.
        /// Under hr culture, "5" becomes "5,00", which is 8 characters short, so 16 spaces are
        /// added. Strings of 12 or more characters are left unchanged.
        /// </summary>
        public static string vratiStrings12ZnamekniSDvijeDecimale(string s)
        {
            s = vratiStringSDvijeDecimale(s);

            razlika = 12 - s.Length;
            for (int i = 1; i <= razlika; i++)
            {
                s = "  " + s;
            }

            return s;
        }

        //dodaj s lijeve strane razmak ako je string kraci od 12
        public static string vratiStrings12Znakova(string s)
        {
            // Applies the same two-spaces-per-missing-character padding to s as given, without any
            // number formatting.
            razlika = 12 - s.Length;
            for (int i = 1; i <= razlika; i++)
            {
                s = "  " + s;
            }

            return s;
        }
        //string
        public static string vratiStringsNznakovaDesnoPoravnanje(string s, int N, char charForPad = ' ')
        {
            // PadLeft and PadRight never truncate, so a string longer than N comes back whole.
            return s.PadLeft(N, charForPad);
        }

        //string
        public static string vratiStringsNznakovaLijevoPoravnanje(string s, int N, char charForPad = ' ')
        {
            return s.PadRight(N, charForPad);
        }

        //dodaj s lijeve strane nule ako je string kraci od N znakova
        public static string vratiStringsNznakovaSVodecimNulama(string s, int N)
        {
            // Example: "42" with N 5 gives "00042".
            return vratiStringsNznakovaDesnoPoravnanje(s, N, '0');
        }

        /// <summary>
        /// True when d, converted to decimal, changes after rounding to numberOfDecimals places.
        /// For example, 1.234 with 2 places gives true, and 1.23 gives false.
        /// </summary>
        public static bool isMoreThanNDecimals(double d, int numberOfDecimals)
        {
            return Decimal.Round((decimal)d, numberOfDecimals) != (decimal)d;
        }

        /// <summary>
        /// Parses and rounds s through zaokruzi(string), then pads the decimals to two. Unparsable
        /// input becomes 0, so "x" yields "0,00". Under hr culture, "7" becomes "7,00" and "3,5"
        /// becomes "3,50". The ",00" suffix is added even where the culture uses a dot.
        /// </summary>
        public static string vratiStringSDvijeDecimale(string s)
        {
            //za iznose
            s = zaokruzi(s).ToString();
            if (s == string.Empty)
            {
                s = "0,00";
            }
            else if (s.IndexOf(",") <= 0 && s.IndexOf(".") <= 0)
            {
                s += ",00";
            }
            else if (s.IndexOf(",") == (s.Length - 2) || s.IndexOf(".") == (s.Length - 2))
            {
                s += "0";
            }

            return s;
        }

        /// <summary>
        /// With a single string argument, C# binds to the overload above, because that one needs no
        /// default value. This one is reached only when koristiTisucice is passed, and text that
        /// fails to parse counts as 0.
        /// </summary>
        public static string vratiStringSDvijeDecimale(string iznos, bool koristiTisucice = false)
        {
            double vrijednost = 0;
            double.TryParse(iznos, out vrijednost);
            return vratiStringSDvijeDecimale(vrijednost, koristiTisucice);
        }

        /// <summary>
        /// With koristiTisucice, the N2 format adds group separators; under hr culture, 1234.5
        /// becomes "1.234,50". Otherwise the value gets the same padding as the string overload.
        /// </summary>
        public static string vratiStringSDvijeDecimale(double iznos, bool koristiTisucice = false)
        {
            iznos = zaokruzi(iznos);
            if (koristiTisucice)
            {
                return iznos.ToString("N2");
            }
            else
            {
                string s = iznos.ToString();
                if (s == string.Empty)
                {
                    s = "0,00";
                }
                else if (s.IndexOf(",") <= 0 && s.IndexOf(".") <= 0)
                {
                    s += ",00";
                }
                else if (s.IndexOf(",") == (s.Length - 2) || s.IndexOf(".") == (s.Length - 2))
                {
                    s += "0";
                }

                return s;
            }
        }

        /// <summary>
        /// Vraća string s 2 decimale u obliku 0,00 ili 9 0364.00
        /// </summary>
        /// <param name="iznos"></param>
        /// <param name="koristiTisucice"></param>
        /// <returns></returns>
        public static string vratiStringSDvijeDecimale(decimal iznos, bool koristiTisucice=false)
        {
            // The grouped branch formats iznos without calling zaokruzi and leaves rounding to the
            // N2 format. The other branch rounds to BROJ_DECIMALA first.
            if (koristiTisucice)
            {
                return iznos.ToString("N2");
            }
            else
            {
                string s = zaokruzi(iznos).ToString();
                if (s == string.Empty)
                {
                    s = "0,00";
                }
                else if (s.IndexOf(",") <= 0 && s.IndexOf(".") <= 0)
                {
                    s += ",00";
                }
                else if (s.IndexOf(",") == (s.Length - 2) || s.IndexOf(".") == (s.Length - 2))
                {
                    s += "0";
                }

                return s;
            }
        }

        public static string vratiStringSTriDecimale(double iznos, bool koristiTisucice = false)
        {
            if (koristiTisucice)
            {
                return iznos.ToString("N3");
            }
            else
            {
                // Math.Round without a mode uses ties to even, unlike zaokruzi. The padding then
                // brings the decimals to three, so under hr culture 1.2 becomes "1,200" and 1.23
                // becomes "1,230".
                string s = Math.Round(iznos, 3).ToString();
                if (s == string.Empty)
                {
                    s = "0,000";
                }
                else if (s.IndexOf(",") <= 0 && s.IndexOf(".") <= 0)
                {
                    s += ",000";
                }
                else if (s.IndexOf(",") == (s.Length - 2) || s.IndexOf(".") == (s.Length - 2))
                {
                    s += "00";
                }
                else if (s.IndexOf(",") == (s.Length - 3) || s.IndexOf(".") == (s.Length - 3))
                {
                    s += "0";
                }

                return s;
            }
        }

        public static string vratiStringSCetiriDecimale(double iznos, bool koristiTisucice = false)
        {
            if (koristiTisucice)
            {
                return iznos.ToString("N4");
            }
            else
            {
                // Rounds away from zero to four places and pads the same way, so 2.5 becomes
                // "2,5000".
                string s = zaokruzi(iznos, 4).ToString();
                if (s == string.Empty)
                {
                    s = "0,0000";
                }
                else if (s.IndexOf(",") <= 0 && s.IndexOf(".") <= 0)
                {
                    s += ",0000";
                }
                else if (s.IndexOf(",") == (s.Length - 2) || s.IndexOf(".") == (s.Length - 2))
                {
                    s += "000";
                }
                else if (s.IndexOf(",") == (s.Length - 3) || s.IndexOf(".") == (s.Length - 3))
                {
                    s += "00";
                }
                else if (s.IndexOf(",") == (s.Length - 4) || s.IndexOf(".") == (s.Length - 4))
                {
                    s += "0";
                }

                return s;
            }
        }

        /// <summary>
        /// Produces dot-decimal text whatever the culture: the comma from ToString is replaced
        /// before padding, so 1234.5 becomes "1234.50". Default ToString adds no group separators,
        /// so only the decimal mark is affected.
        /// </summary>
        public static string vratiStringSDvijeDecimaleSTockama(decimal iznos)
        {
            string s = zaokruzi(iznos).ToString();
            s = s.Replace(",", ".");
            if (s == string.Empty)
            {
                s = "0.00";
            }
            else if (s.IndexOf(",") <= 0 && s.IndexOf(".") <= 0)
            {
                s += ".00";
            }
            else if (s.IndexOf(",") == (s.Length - 2) || s.IndexOf(".") == (s.Length - 2))
            {
                s += "0";
            }

            return s;
        }

        public static string vratiStringSDvijeDecimaleSTockama(double iznos)
        {
            string s = zaokruzi(iznos).ToString();
            s = s.Replace(",", ".");
            if (s == string.Empty)
            {
                s = "0.00";
            }
            else if (s.IndexOf(",") <= 0 && s.IndexOf(".") <= 0)
            {
                s += ".00";
            }
            else if (s.IndexOf(",") == (s.Length - 2) || s.IndexOf(".") == (s.Length - 2))
            {
                s += "0";
            }

            return s;
        }


        /// <summary>
        /// The date literal for SQL is year/month/day without zero padding, inside single quotes;
        /// month 3 and day 5 appear as "/3/5". The variants without "Baza" in their name strip the
        /// quotes.
        /// </summary>
        public static string ToShortDateStringBaza(DateTime datum) //konvertira datum u format koji Access baza razumjeva za upit
        {
            return vratiDatumZaBazu(datum);
        }

        public static string ToShortDateString(DateTime datum)
        {
            return vratiDatumZaBazu(datum).Replace("'", "");
        }


        public static string ToLongDateStringBaza(DateTime datum) //konvertira datum u format koji Access baza razumjeva za upit
        {
            return vratiDatumZaBazuSaSatom(datum);
        }

        public static string ToLongDateString(DateTime datum)
        {
            return vratiDatumZaBazuSaSatom(datum).Replace("'", "");
        }


        public static string vratiDatumZaBazu(DateTime datum)
        {
            return "'" + datum.Year + "/" + datum.Month + "/" + datum.Day + "'";
        }

        public static string vratiDatumZaImeDatoteke(DateTime datum)
        {
            return datum.Year + "-" + datum.Month + "-" + datum.Day;
        }

        public static string vratiDatumZaBazuSaSatom(DateTime datum)
        {
            // Appends the 24-hour time with seconds after a space, still inside the quotes.
            return "'" + datum.Year + "/" + datum.Month + "/" + datum.Day + " " + datum.ToString("HH:mm:ss") + "'";
        }

        public static string vratiDatumZaBazuSaSatomPocetakDana(DateTime datum)
        {
            // The start-of-day and end-of-day variants use dots and a fixed 00:00:00 AM or
            // 23:59:59 PM suffix instead of the slash form.
            return "'" + datum.Year + "." + datum.Month + "." + datum.Day + " 00:00:00 AM'";
        }

        public static string vratiDatumZaBazuSaSatomKrajDana(DateTime datum)
        {
            return "'" + datum.Year + "." + datum.Month + "." + datum.Day + " 23:59:59 PM'";
        }

        public static DateTime vratiDatumPocetakDana(DateTime datum)
        {

            return new DateTime(datum.Year, datum.Month, datum.Day, 0, 0, 0);
        }

        /// <summary>
        /// January rolls back to December of the previous year; any other month steps back one,
        /// with the day set to 1.
        /// </summary>
        public static DateTime vratiDatumPocetakProslogMjeseca(DateTime datum)
        {
            return datum.Month == 1 ? new DateTime(datum.Year - 1, 12, 1) : new DateTime(datum.Year, datum.Month - 1, 1);
        }

        public static DateTime vratiDatumPocetakOvogMjeseca(DateTime datum)
        {
            return new DateTime(datum.Year, datum.Month, 1);
        }

        /// <summary>
        /// The last day is the first of the month plus one month minus one day, so month lengths
        /// and leap years come from DateTime. The result is then set to 23:59:59 on that day, with
        /// milliseconds at zero.
        /// </summary>
        public static DateTime vratiDatumKrajProslogMjeseca(DateTime datum)
        {
            datum = vratiDatumPocetakProslogMjeseca(datum);
            DateTime datumKraProslogMjeseca = datum.AddMonths(1).AddDays(-1);
            return vratiDatumKrajDana(datumKraProslogMjeseca);
        }

        public static DateTime vratiDatumKrajOvogMjeseca(DateTime datum)
        {
            datum = vratiDatumPocetakOvogMjeseca(datum);
            DateTime datumKraProslogMjeseca = datum.AddMonths(1).AddDays(-1);
            return vratiDatumKrajDana(datumKraProslogMjeseca);
        }

        public static DateTime vratiDatumKrajDana(DateTime datum)
        {
            return new DateTime(datum.Year, datum.Month, datum.Day, 23, 59, 59);
        }

        /// <summary>
        /// Derives an id from the 32-bit hash of a new Guid, widened to long. The loop divides by a
        /// random number from 2 to 9 while the value lies outside ±9999999999.
        /// </summary>
        public static long GetUniqueId()
        {
            long iLongUn = Guid.NewGuid().GetHashCode();
            while (iLongUn > 9999999999 || iLongUn < -9999999999)
            {
                iLongUn = Convert.ToInt64(iLongUn / new Random().Next(2, 10));
            }

            return iLongUn;
        }

        /// <summary>
        /// Draws a light-blue band starting 1 cm from the top-left corner, spanning the page width
        /// minus 2 cm and 1 cm tall, then two lines of company data over it. Positions go through
        /// normiraj, so 2 cm becomes 78 hundredths of an inch.
        /// </summary>
        public static void nacrtajZaglavljeFirmeNaPrintDocument(PrintDocument pd, PrintPageEventArgs e)
        {
            e.Graphics.FillRectangle(Brushes.LightBlue, normiraj(1), normiraj(1), pd.DefaultPageSettings.Bounds.Width - normiraj(2), normiraj(1));

            e.Graphics.DrawString(PodaciOTvrtci.Naziv.Trim() + ", " + PodaciOTvrtci.AdresaIKucniBrojIDodatak.Trim() + ", " + PodaciOTvrtci.Grad.Trim() + ", " + PodaciOTvrtci.OIB.Trim(), new Font("Arial", 14), Brushes.Black, Konstante.normiraj(2f), Konstante.normiraj(1.2));
            e.Graphics.DrawString(PodaciOTvrtci.Pogon + ", " + PodaciOTvrtci.AdresaPogon, new Font("Arial", 13), Brushes.Black, Konstante.normiraj(2f), Konstante.normiraj(2f));
        }

        //tipke
        public static bool enterPritisnut(KeyPressEventArgs e)
        {
            // Each key helper compares a single event field with one value. The KeyPress variants
            // test the typed character, and the KeyDown variants test the key code.
            if (e.KeyChar == ((char)(Keys.Enter)))
            {
                return true;
            }
            return false;
        }

        public static bool enterKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                return true;
            }
            return false;
        }

        public static bool ArrowDownKeyDown(KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Down)
            {
                return true;
            }
            return false;
        }

        public static bool ArrowRightKeyDown(KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Right)
            {
                return true;
            }
            return false;
        }

        public static bool ArrowUpKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Accepts character 187 or a typed '+'.
        /// </summary>
        public static bool PlusKeyPress(KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)(187))
            {
                return true;
            }
            else if (e.KeyChar == 'k' && e.KeyChar != (char)('k'))
            {
                return true;
            }
            else if (e.KeyChar == '+')
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Both the main-keyboard plus key and the numeric keypad Add key count as plus.
        /// </summary>
        public static bool PlusKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Oemplus)
            {
                return true;
            }
            else if (e.KeyCode == Keys.Add)
            {
                return true;
            }
            return false;
        }


        public static bool ESCKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                return true;
            }
            return false;
        }

        public static bool RKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.R)
            {
                return true;
            }
            return false;
        }

        public static bool SKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.S)
            {
                return true;
            }
            return false;
        }

        public static bool NKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.N)
            {
                return true;
            }
            return false;
        }

        public static bool F8pritisnut(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F8)
            {
                return true;
            }
            return false;
        }

        public static bool F7pritisnut(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F7)
            {
                return true;
            }
            return false;
        }

        public static bool F11pritisnut(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F11)
            {
                return true;
            }
            return false;
        }

        public static bool F12pritisnut(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F12)
            {
                return true;
            }
            return false;
        }

        public static bool F6pritisnut(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F6)
            {
                return true;
            }
            return false;
        }

        public static bool F3pritisnut(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F3)
            {
                return true;
            }
            return false;
        }

        public static bool F4pritisnut(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F4)
            {
                return true;
            }
            return false;
        }

        public static bool F5pritisnut(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                return true;
            }
            return false;
        }


        public static bool deletePritisnut(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                return true; ;
            }

            return false;
        }

        public static bool F9pritisnut(KeyEventArgs e)
        {

            if (e.KeyCode == Keys.F9)
            {
                return true;
            }

            return false;
        }

        public static bool F1pritisnut(KeyEventArgs e)
        {

            if (e.KeyCode == Keys.F1)
            {
                return true;
            }

            return false;
        }

        public static bool F2pritisnut(KeyEventArgs e)
        {

            if (e.KeyCode == Keys.F2)
            {
                return true;
            }

            return false;
        }

        public static bool F10pritisnut(KeyEventArgs e)
        {

            if (e.KeyCode == Keys.F10)
            {
                return true;
            }

            return false;
        }

        public static bool InsertPritisnut(KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Insert)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Modifiers must equal Control plus Alt exactly, so with Shift also held the test returns
        /// false.
        /// </summary>
        public static bool CtrlAltApritisnut(KeyEventArgs e)
        {
            if (e.Modifiers == (Keys.Control | Keys.Alt) && e.KeyCode == Keys.A)
            {
                return true;
            }

            return false;
        }

        public static bool CtrlAltDpritisnut(KeyEventArgs e)
        {
            if (e.Modifiers == (Keys.Control | Keys.Alt) && e.KeyCode == Keys.D)
            {
                return true;
            }

            return false;
        }

        public static bool CtrlAltNpritisnut(KeyEventArgs e)
        {
            if (e.Modifiers == (Keys.Control | Keys.Alt) && e.KeyCode == Keys.N)
            {
                return true;
            }

            return false;
        }

        public static bool CtrlAltOpritisnut(KeyEventArgs e)
        {
            if (e.Modifiers == (Keys.Control | Keys.Alt) && e.KeyCode == Keys.O)
            {
                return true;
            }

            return false;
        }

        public static bool CtrlAltEpritisnut(KeyEventArgs e)
        {
            if (e.Modifiers == (Keys.Control | Keys.Alt) && e.KeyCode == Keys.E)
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// admin + (dan * mjesec + godina)
        /// </summary>
        /// <returns></returns>
        public static string izracunajAdministratorskuSifru()
        {
            // Builds "admin" followed by day × month + year of the current local date, so the
            // value changes every day. On day 5 of month 3, for example, the number is the year
            // plus 15.
            return "admin" + (DateTime.Now.Day * DateTime.Now.Month + DateTime.Now.Year).ToString();
        }

        public static string vratiBoolNoZaBazu(Boolean b)
        {
            if (b)
                return "1";
            return "0";
        }

        public static string vratiNullZaBazu()
        {
            return "NULL";
        }

        /// <summary>
        /// Formats with the current culture, then swaps a comma for a dot so SQL receives a dot
        /// decimal; under hr culture, 12,5 becomes "12.5".
        /// </summary>
        public static string vratiDoubleZaBazu(double d)
        {
            return d.ToString().Replace(',', '.');
        }

        public static string vratiDecimalZaBazu(decimal d)
        {
            return d.ToString().Replace(',', '.');
        }

        //vraća string handlan za sql
        public static string vratiStringZaBazu(string s)
        {
            // Wraps s in single quotes and doubles any embedded quote, so it's becomes 'it''s'. A
            // null s gives '', because concatenating null adds nothing.
            return "'" + (s == null ? s : s.Replace("'", "''")) + "'";
        }

        public static string vratiVrijemeSateIMinute(TimeSpan time)
        {
            // Turns the TimeSpan into a DateTime with that many ticks and prints its time of day.
            // Spans of a day or more therefore wrap, so 26:30 prints "02:30", and a negative span
            // throws.
            return new DateTime(time.Ticks).ToString("HH:mm");
        }

        public static string vratiVrijemeSateMinuteSekunde(DateTime time)
        {
            return time.ToString("HH:mm:ss");
        }

        public static string vratiVrijemeSateMinuteSekunde(TimeSpan time)
        {
            return new DateTime(time.Ticks).ToString("HH:mm:ss");
        }

        /// <summary>
        /// Zero-pads hours, minutes and seconds to two digits each, so 1:05:09 becomes "01:05:09".
        /// The Days part is dropped, and saApostrofima wraps the result in quotes for SQL.
        /// </summary>
        public static string vratiVrijemeZaBazu(TimeSpan time, bool saApostrofima = false)
        {
            string sekunde = time.Seconds.ToString();
            if (sekunde.Length == 1)
            {
                sekunde = "0" + sekunde;
            }

            string minute = time.Minutes.ToString();
            if (minute.Length == 1)
            {
                minute = "0" + minute;
            }

            string sat = time.Hours.ToString();
            if (sat.Length == 1)
            {
                sat = "0" + sat;
            }

            if (saApostrofima)
            {
                return "'" + sat + ":" + minute + ":" + sekunde + "'";
            }
            else
            {
                return sat + ":" + minute + ":" + sekunde;
            }
        }

        /// <summary>
        /// These settings are read once when the type initializes. connString starts as the Baza2
        /// value and is the string BazaNaziv and SQLInstanceName parse.
        /// </summary>
        public static string bazaAbsPath = ConfigurationManager.AppSettings["Baza2"];
        public static string ONU = ConfigurationManager.AppSettings["ONU"];
        public static string BazeUMrezi = ConfigurationManager.AppSettings["BazeUMrezi"];
        public static string connString = bazaAbsPath;
        /// <summary>
        /// Default number of decimal places for zaokruzi and the amount formatters.
        /// BROJ_DECIMALA_NEMA_ZAOKRUZIVANJA is a marker value of -1, which Math.Round itself would
        /// reject as a digit count.
        /// </summary>
        public static int BROJ_DECIMALA = 2;
        public const int BROJ_DECIMALA_NEMA_ZAOKRUZIVANJA = -1;
        public static int BROJ_DECIMALA_KOLICINA = 4;
        public static string VALUTA = "KN";
        public static string VALUTA_EUR = "€";
        /// <summary>
        /// The report parameters start with empty paths; refreshImages replaces them when the image
        /// files exist.
        /// </summary>
        public static ReportParameter imageFileLogo = new ReportParameter("imageFile", "");
        public static ReportParameter imageFilePecatIPotpis = new ReportParameter("imageFilePecatIPotpis", "");
        public static ReportParameter imageFilePodaciIspis = new ReportParameter("imageFilePodaciIspis", "");
        /// <summary>
        /// As a regular string literal, this holds "file:" followed by three backslashes.
        /// </summary>
        public static string ReportImageFileURLPrefix = "file:\\\\\\";


        public static string vratiPodatkeOFirmi()
        {
            // Builds a multi-line company summary: OIB, name and address, plant, and the two
            // fiscal labels from PodaciOTvrtci, the second one computed for
            // nacinaPlacanjaGotovina.
            return System.Environment.NewLine + "OIB/DŠ: " + PodaciOTvrtci.OIB + System.Environment.NewLine + System.Environment.NewLine +
                "Naziv: " + PodaciOTvrtci.Naziv + ", " + PodaciOTvrtci.AdresaIKucniBrojIDodatak + ", " + PodaciOTvrtci.Posta + " " + PodaciOTvrtci.Grad + System.Environment.NewLine +
                "Pogon: " + PodaciOTvrtci.Pogon + ", " + PodaciOTvrtci.AdresaPogon + System.Environment.NewLine +
                "Fiskal: " + PodaciOTvrtci.FISKAL_OZNAKA_POSLOVNOG_PROSTORA(false) + "/" + PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(false, nacinaPlacanjaGotovina) + System.Environment.NewLine;

        }


        /// <summary>
        /// Three named log4net loggers; which appenders receive their output is set in the log4net
        /// configuration.
        /// </summary>
        public static ILog loggerAlmeNix = LogManager.GetLogger("AlmeNix");
        public static ILog loggerRacuni = LogManager.GetLogger("AlmeNix_Racuni");
        public static ILog loggerFiskal = LogManager.GetLogger("AlmeNix_Fiskal");
        public static readonly DateTime datumFiskalizacijePonuda = new DateTime(2020, 3, 30);
        public static readonly DateTime datumFiskalizacijeRacuna = new DateTime(2019, 1, 1);

        /// <summary>
        /// Default VAT rate. setLanguage sets it to 22 for Slovenian and 25 for Croatian, and may
        /// replace it from the database.
        /// </summary>
        public static double STOPA_PDV = 25;

        /// <summary>
        /// Sets both culture and UI culture of the given thread: "sl" or "sl-SI" gives sl-SI, "hr"
        /// or "hr-HR" gives hr-HR, and anything else gives en-GB. The culture drives number and
        /// date text in the formatting helpers, and the UI culture decides which resources LocRM
        /// returns.
        /// </summary>
        public static void setThreadLanguage(Thread thread)
        {
            if (PodaciOTvrtci.jezik == "sl" || PodaciOTvrtci.jezik == "sl-SI")
            {
                thread.CurrentCulture = new CultureInfo("sl-SI");
                thread.CurrentUICulture = new CultureInfo("sl-SI");
            }
            else if (PodaciOTvrtci.jezik == "hr" || PodaciOTvrtci.jezik == "hr-HR")
            {
                thread.CurrentCulture = new CultureInfo("hr-HR");
                thread.CurrentUICulture = new CultureInfo("hr-HR");
            }
            else //en default
            {
                thread.CurrentCulture = new CultureInfo("en-GB");
                thread.CurrentUICulture = new CultureInfo("en-GB");
            }

        }

        /// <summary>
        /// Applies PodaciOTvrtci.jezik across the program and must run before the dialogs are used.
        /// Only the exact codes "hr", "sl" and "en" update the three language flags. "hr-HR" or
        /// "sl-SI" still change the culture and VAT rate below but leave the flags as they were.
        /// </summary>
        public static void setLanguage()
        {
            if (PodaciOTvrtci.jezik == "hr")
            {
                PodaciOTvrtci.jezikHrvatski = true;
                PodaciOTvrtci.jezikEngleski = false;
                PodaciOTvrtci.jezikSlovenski = false;
            }

            if (PodaciOTvrtci.jezik == "sl")
            {
                PodaciOTvrtci.jezikHrvatski = false;
                PodaciOTvrtci.jezikEngleski = false;
                PodaciOTvrtci.jezikSlovenski = true;
            }

            if (PodaciOTvrtci.jezik == "en")
            {
                PodaciOTvrtci.jezikHrvatski = false;
                PodaciOTvrtci.jezikEngleski = true;
                PodaciOTvrtci.jezikSlovenski = false;
            }

            // Payment and document labels are re-read from resources after the flags are set. Each
            // GetTranslation call also resets the thread culture from jezik before its lookup.
            nacinaPlacanjaGotovina = Konstante.GetTranslation("Cash");
            nacinaPlacanjaKartica = Konstante.GetTranslation("PaymentMethodCreditCard");
            nacinaPlacanjaMaestro = "MAESTRO";
            nacinaPlacanjaAmerican = "AMERICAN EXPRESS";
            nacinaPlacanjaEurocard = "EUROCARD";
            nacinaPlacanjaDINERS = "DINERS";
            nacinaPlacanjaVISA = "VISA";
            nacinaPlacanjaVISA_ELECTRON = "VISA ELECTRON";
            nacinaPlacanjaVIRMAN = Konstante.GetTranslation("PaymentMethodBankTransfer");
            nacinaPlacanjaCEKOVI = Konstante.GetTranslation("Checks");
            nacinaPlacanjaOSTALO = Konstante.GetTranslation("PaymentMethodOtherTypes");
            nacinaPlacanjaREPREZENTACIJA = Konstante.GetTranslation("PaymentMethodRepresentation");
            nacinPlacanjaPoklonBon = Konstante.GetTranslation("PaymentMethodGiftCard");
            nacinPlacanjaKupon = Konstante.GetTranslation("PaymentMethodCoupon");
            nacinPlacanjaSubvencija = Konstante.GetTranslation("PaymentMethodSubsidy");
            nacinaPlacanjaWOLT = "Wolt";
            nacinaPlacanjaBoltFood = "Bolt Food";
            nacinaPlacanjaGLOVO = "Glovo";
            nacinaPlacanjaPauzaHR = "PAUZA";
            nacinaPlacanjaPauzaBon = "PAUZA BON";

            ponudaVrstaDokumentaPonuda = Konstante.GetTranslation("ProformaInvoice");
            ponudaVrstaDokumentaNalog = Konstante.GetTranslation("ProformaWorkOrder");
            ponudaVrstaDokumentaOtpremnica = Konstante.GetTranslation("Dispatch");
            ponudaVrstaDokumentaOtpis = Konstante.GetTranslation("WriteOff");
            ponudaVrstaDokumentaKnjiznoOdobrenje = Konstante.GetTranslation("ProformaCreditNote");
            ponudaVrstaDokumentaNarudzba = Konstante.GetTranslation("Order").Replace(":", "").Trim(); //"NARUDŽBA";

            PDV = Konstante.GetTranslation("VAT_LABEL");
            NEOPOREZIVO = Konstante.GetTranslation("VAT_LABEL_DEDUCTIBLE");
            OSL_POREZA = Konstante.GetTranslation("VAT_LABEL_VAT_RELEASED");
            primkaVrstaPrimka = Konstante.GetTranslation("ReceiptTypeCalculation");
            primkaVrstaPrimkaKomisija = Konstante.GetTranslation("ReceiptTypeCalculationCommission");
            primkaVrstaPrimkaPocetnoStanje = Konstante.GetTranslation("ReceiptTypeCalculationInititalState");
            primkaVrstaOtpis = Konstante.GetTranslation("WriteOff");
            primkaVrstaPovrat = Konstante.GetTranslation("ReceiptTypeReturn");
            primkaVrstaOtpremnica = Konstante.GetTranslation("Dispatch");
            primkaVrstaPotrosnja = Konstante.GetTranslation("ReceiptTypeConsumption");
            primkaVrstaMedjuskladisnica = Konstante.GetTranslation("ReceiptTypeTransferNote");
            primkaVrstaVlastitaPotrosnja = Konstante.GetTranslation("ReceiptTypeOwnConsumption");
            primkaVrstaProizvodnja = Konstante.GetTranslation("ReceiptTypeProduction");
            greskeUpisiteValjaniBroj = Konstante.GetTranslation("EnterAValidNumber");

            setThreadLanguage(Thread.CurrentThread);

            // For Slovenian, several receipt-type names are overridden with fixed texts after the
            // translations were loaded, replacing the resource values.
            if (PodaciOTvrtci.jezik == "sl" || PodaciOTvrtci.jezik == "sl-SI")
            {
                STOPA_PDV = 22;
                ponudaVrstaDokumentaOtpremnica = Konstante.GetTranslation("Dispatch");//  "Odprema-blaga-dobavnica";
                ponudaVrstaDokumentaPonuda = Konstante.GetTranslation("ProformaInvoice");//  "Ponudba";
                ponudaVrstaDokumentaOtpis = Konstante.GetTranslation("WriteOff");//"Otpis / odpis";
                primkaVrstaPrimka = "Prejem-kalkulacija";
                primkaVrstaPrimkaKomisija = "Prejem-kalkulacija-komisija";
                primkaVrstaPrimkaPocetnoStanje = "Prejem-kalkulacija zač.st.";
                primkaVrstaOtpis = Konstante.GetTranslation("WriteOff");
                primkaVrstaPovrat = "Vračilo";
                primkaVrstaOtpremnica = "Dobavnica";
                primkaVrstaPotrosnja = "Razdolžitev/poraba";
                primkaVrstaMedjuskladisnica = "Medskladišnica";
                primkaVrstaVlastitaPotrosnja = "Lastna poraba";
                primkaVrstaProizvodnja = "Proizvodnja";

            }
            else if (PodaciOTvrtci.jezik == "hr" || PodaciOTvrtci.jezik == "hr-HR")
            {
                STOPA_PDV = 25;
            }
            else //en
            {
                ponudaVrstaDokumentaOtpis = Konstante.GetTranslation("WriteOff");//"Otpis / odpis";
                ponudaVrstaDokumentaOtpremnica = Konstante.GetTranslation("Dispatch"); //  "Odprema-blaga-dobavnica";
                ponudaVrstaDokumentaPonuda = Konstante.GetTranslation("ProformaInvoice");//  "Ponudba";
            }
            PDV = Konstante.GetTranslation("VAT_LABEL");
            // When all rates are allowed, the default rate becomes the PDV of the lowest-ID row in
            // POREZNE_GRUPE. Any failure is ignored, and the language-based rate stays.
            if (PodaciOTvrtci.PDV_DOZVOLI_SVE_STOPE) // stopa se čita iz baze
            {
                try
                {
                    STOPA_PDV = DataManager.SelectDouble("SELECT TOP (1) PDV FROM POREZNE_GRUPE ORDER BY ID  ");
                }
                catch (Exception)
                {
                }
            }


            nacinaPlacanjaVIRMAN = Konstante.GetTranslation("PaymentMethodBankTransfer");

            nacinaPlacanjaCEKOVI = Konstante.GetTranslation("PaymentMethodBankCheque");
            nacinaPlacanjaOSTALO = Konstante.GetTranslation("PaymentMethodOtherTypes");

            nacinaPlacanjaREPREZENTACIJA = Konstante.GetTranslation("PaymentMethodRepresentation");
            nacinPlacanjaPoklonBon = Konstante.GetTranslation("PaymentMethodGiftCard");
            nacinPlacanjaKupon = Konstante.GetTranslation("PaymentMethodCoupon");


            // The full payment list has 18 entries in a fixed order. When the Croatian flag is
            // set, two more are appended at the end, giving 20.
            naciniPlacanja = new string[]{ nacinaPlacanjaGotovina, nacinaPlacanjaKartica, nacinaPlacanjaVIRMAN, nacinaPlacanjaMaestro, nacinaPlacanjaAmerican, nacinaPlacanjaEurocard,
                nacinaPlacanjaVISA, nacinaPlacanjaVISA_ELECTRON, nacinaPlacanjaDINERS, nacinaPlacanjaCEKOVI, nacinaPlacanjaOSTALO, nacinaPlacanjaREPREZENTACIJA, nacinPlacanjaPoklonBon, nacinPlacanjaKupon,
                nacinPlacanjaSubvencija, nacinaPlacanjaWOLT, nacinaPlacanjaGLOVO, nacinaPlacanjaBoltFood};
            if (PodaciOTvrtci.jezikHrvatski)
            {
                Array.Resize(ref naciniPlacanja, naciniPlacanja.Length + 2);
                naciniPlacanja[naciniPlacanja.Length - 2] = nacinaPlacanjaPauzaHR;
                naciniPlacanja[naciniPlacanja.Length - 1] = nacinaPlacanjaPauzaBon;

            }


            // Card subset of eight labels, built from the same fields as the full list.
            naciniPlacanjaKartice = new string[]{ nacinaPlacanjaKartica, nacinaPlacanjaMaestro, nacinaPlacanjaAmerican, nacinaPlacanjaEurocard,
                nacinaPlacanjaVISA, nacinaPlacanjaVISA_ELECTRON, nacinaPlacanjaDINERS, nacinaPlacanjaWOLT };


            // The arrays are built from the label fields after the language overrides, so they
            // carry the final texts. Reassigning a label field later does not update them.
            ponudaVrstaDokumenta = new string[]{ponudaVrstaDokumentaPonuda, ponudaVrstaDokumentaNalog, ponudaVrstaDokumentaOtpremnica, ponudaVrstaDokumentaKnjiznoOdobrenje,
            ponudaVrstaDokumentaOtpis, ponudaVrstaDokumentaNarudzba};

            primkaVrsta = new string[]{primkaVrstaPrimka, primkaVrstaPrimkaKomisija, primkaVrstaPrimkaPocetnoStanje, primkaVrstaOtpis, primkaVrstaPovrat, primkaVrstaOtpremnica,
            primkaVrstaPotrosnja, primkaVrstaMedjuskladisnica, primkaVrstaVlastitaPotrosnja, primkaVrstaProizvodnja};
            // The first three receipt types form the incoming-documents list, which
            // primkaVrstaUlazniDokumentiAsStringSQL renders for SQL.
            primkaVrstaUlazniDokumenti = new string[] { primkaVrstaPrimka, primkaVrstaPrimkaKomisija, primkaVrstaPrimkaPocetnoStanje };


            // The dialog forms are created here. This class assigns fpuu, fpuv and fpuuv nowhere
            // else, so any prompt that uses them needs setLanguage to have run first; fpu is also
            // rebuilt by checkFPU.
            fpu = new FormPorukeUpozorenja();
            fpuv = new FormPorukeUpozorenjaVelika();
            fpuu = new FormPorukeUpozorenjaUpit();
            fpuuv = new FormPorukeUpozorenjaUpitVelika();
        }

        /// <summary>
        /// Dohvati primkaVrstaUlazniDokumenti kao string
        /// </summary>
        /// <returns></returns>
        public static string primkaVrstaUlazniDokumentiAsStringSQL()
        {
            // Produces a comma-separated list of quoted literals for an SQL IN clause; three names
            // A, B and C give 'A','B','C'. The leading comma is trimmed, and an empty array gives
            // an empty string.
            string result = "";
            foreach (string d in primkaVrstaUlazniDokumenti)
            {
                result += "," + vratiStringZaBazu(d);
            }
            return result.Trim(new char[] { ',' });
        }

        public static string separator = "|||";
        public static string nacinaPlacanjaGotovina = Common.Constants.nacinaPlacanjaGotovina;
        public static string nacinaPlacanjaKartica = Common.Constants.nacinaPlacanjaKartica;
        public static string nacinaPlacanjaMaestro = Common.Constants.nacinaPlacanjaMaestro;
        public static string nacinaPlacanjaAmerican = Common.Constants.nacinaPlacanjaAmerican;
        public static string nacinaPlacanjaEurocard = Common.Constants.nacinaPlacanjaEurocard;
        public static string nacinaPlacanjaDINERS = Common.Constants.nacinaPlacanjaDINERS;
        public static string nacinaPlacanjaVISA = Common.Constants.nacinaPlacanjaVISA;
        public static string nacinaPlacanjaVISA_ELECTRON = Common.Constants.nacinaPlacanjaVISA_ELECTRON;
        public static string nacinaPlacanjaVIRMAN = Common.Constants.nacinaPlacanjaVIRMAN;
        public static string nacinaPlacanjaCEKOVI = Common.Constants.nacinaPlacanjaCEKOVI;
        public static string nacinaPlacanjaOSTALO = Common.Constants.nacinaPlacanjaOSTALO;

        public static string nacinaPlacanjaREPREZENTACIJA = Common.Constants.nacinaPlacanjaREPREZENTACIJA;
        public static string nacinPlacanjaPoklonBon = Common.Constants.nacinPlacanjaPoklonBon;
        public static string nacinPlacanjaKupon = Common.Constants.nacinPlacanjaKupon;
        public static string nacinPlacanjaSubvencija = Common.Constants.nacinPlacanjaSubvencija;
        public static string nacinaPlacanjaWOLT = Common.Constants.nacinaPlacanjaWOLT;
        public static string nacinaPlacanjaBoltFood = Common.Constants.nacinaPlacanjaBoltFood;

        public static string nacinaPlacanjaGLOVO = Common.Constants.nacinaPlacanjaGLOVO;

        public static string nacinaPlacanjaPauzaHR = Common.Constants.nacinaPlacanjaPauzaHR;
        public static string nacinaPlacanjaPauzaBon = Common.Constants.nacinaPlacanjaPauzaBon;

        /// <summary>
        /// Empty until setLanguage fills them.
        /// </summary>
        public static string[] naciniPlacanja = new string[] { };
        public static string[] naciniPlacanjaKartice = new string[] { };
        public static string ponudaVrstaDokumentaPonuda = "PONUDA";
        public static string ponudaVrstaDokumentaNalog = "RADNI-NALOG";
        public static string ponudaVrstaDokumentaOtpremnica = "OTPREMNICA";
        public static string ponudaVrstaDokumentaOtpis = "Otpis";
        public static string ponudaVrstaDokumentaKnjiznoOdobrenje = "KNJIŽNO-ODOBRENJE";
        public static string ponudaVrstaDokumentaKnjiznoOdobrenjeONU = "200";
        public static string ponudaVrstaDokumentaNarudzba = "NARUDŽBA";
        public static string racunZaPredujamNazivStavke = "Račun za predujam";
        public static string[] ponudaVrstaDokumenta = new string[] { };
        /// <summary>
        /// Resolved once during type initialization and again in setLanguage once the language is
        /// known.
        /// </summary>
        public static string PDV = GetTranslation("VAT_LABEL");
        public static string PNP = "PNP";
        public static string HR_PNP_eracun = "#HR:PP#Porez na potrošnju";

        public static string HR_PNP_HR_eracun_bez_hastaga = "HR:PP";
        public static string HR_POVRATNA_HR_eracun_bez_hastaga = "HR:POVNAK";
        public static string HR_PPMV_HR_eracun_bez_hastaga = "HR:PPMV";
        public static string HR_POVRATNA_HR_hastag_natpis = "#HR:POVNAK#Povratna naknada";
        public static string HR_PPMV_HR_hastag_natpis = "#HR:PPMV#Posebni porez na motorna vozila";
        public static string HR_POVRATNA_SIFRA_ARTIKLA_FIKTIVNA = "POV_NAK";

        public static string HR_E = "HR:E";
        public static string HR_AE = "HR:AE";
        public static string HR_PDV_eracun = "HR:PDV25";
        public static string HR_N_BORAVISNA_hast_tag_sa_opisom = "#HR:N#Turistička pristojba";
        public static string HR_N = "HR:N";

        public static string NEOPOREZIVO = GetTranslation("VAT_LABEL_DEDUCTIBLE");
        public static string OSL_POREZA = GetTranslation("VAT_LABEL_VAT_RELEASED");

        public static string primkaVrstaPrimka = "Primka-kalkulacija";
        public static string primkaVrstaPrimkaKomisija = "Primka-kalkulacija-komisija";
        public static string primkaVrstaPrimkaPocetnoStanje = "Primka-kalkulacija poč.st.";
        public static string primkaVrstaOtpis = "Otpis";
        public static string primkaVrstaPovrat = "Povrat";
        public static string primkaVrstaOtpremnica = "Otpremnica";
        public static string primkaVrstaPotrosnja = "Razduženje/potrošnja";
        public static string primkaVrstaMedjuskladisnica = "Međuskladišnica";
        public static string primkaVrstaVlastitaPotrosnja = "Vlastita potrošnja";
        public static string primkaVrstaProizvodnja = "Proizvodnja";
        public static string[] primkaVrsta = new string[] { };
        public static string[] primkaVrstaUlazniDokumenti = new string[] { };
        public static string greskeUpisiteValjaniBroj = "Upišite valjani broj!";


        #region custom metode


        /// <summary>
        /// Unless PodaciOTvrtci.arhiviraj is false, backs up the database into the
        /// _KN_EUR_KONVERZIJA_BACKUP subfolder of appFolder. The file name ends with the day of the
        /// week, so there are at most seven names, and they repeat weekly. A false result from
        /// DataManager.BackupBaze or any exception ends in a single warning showing the translated
        /// BackupError text plus the detail.
        /// </summary>
        public static void ArhivirajKnStaruBazu()
        {
            if (PodaciOTvrtci.arhiviraj == false)
            {
                return;
            }
            string error = "";
            bool errorExist = false;

            try
            {
                string folderName = "_KN_EUR_KONVERZIJA_BACKUP";

                // The folder is created on first use, so the backup path is valid before
                // BackupBaze is called.
                if (!Directory.Exists(appFolder + @"\" + folderName)) Directory.CreateDirectory(appFolder + @"\" + folderName); //napravi folder ako on ne postoji

                string backupAppPath = appFolder + @"\" + folderName + @"\" + "_NE_BRISATI_Backup_prije_konverzije_u_EUR_" + DateTime.Now.DayOfWeek + ".bak";

                // arhiviram bazu u app folder
                errorExist = !DataManager.BackupBaze(backupAppPath, out error);

            }
            catch (Exception ex)
            {
                //u slučaju da se ne može ostvariti veza s backup bazom nema veze
                errorExist = true;
                error = "Arhiviranje... greška! Napravite arhivu ručno još danas. " + ex.Message;
            }

            if (errorExist)
            {
                porukaUpozorenja(Konstante.GetTranslation("BackupError") + " " + error);
            }
        }

        #endregion

        /// <summary>
        /// Resets the current thread's culture from jezik before the lookup, so the resource for
        /// that language is chosen. A missing or empty entry returns the key itself, so an unknown
        /// key "Foo" comes back as "Foo".
        /// </summary>
        public static string GetTranslation(string key)
        {
            Konstante.setThreadLanguage(Thread.CurrentThread);
            string s = LocRM.GetString(key);
            if (string.IsNullOrEmpty(s))
            {
                return key;
            }

                return s;
        }

        /// <summary>
        /// Names the licence holder and location details and ends with the expiry date in the
        /// current culture's short date format.
        /// </summary>
        public static string vratiTekstZaEmailDatumAktivacije(DateTime datumVazenjaLicence)
        {
            return "Aktivacija za " + PodaciOTvrtci.FISKAL_OIB + " (" + PodaciOTvrtci.Naziv + " / " + PodaciOTvrtci.AdresaIKucniBrojIDodatak + " / " + PodaciOTvrtci.Pogon + " / " +
                       PodaciOTvrtci.AdresaPogon + " / " + PodaciOTvrtci.FISKAL_OZNAKA_POSLOVNOG_PROSTORA(false) + " / " + PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(false, nacinaPlacanjaGotovina) + ") ističe " +
                       datumVazenjaLicence.ToShortDateString();
        }

        /// <summary>
        /// Follows the same flow as ArhivirajKnStaruBazu but writes Backup_ plus the day-of-week
        /// name, such as Backup_Monday.bak, directly into appFolder.
        /// </summary>
        public static void Arhiviraj()
        {
            if (PodaciOTvrtci.arhiviraj == false)
            {
                return;
            }
            string error = "";
            bool errorExist = false;

            try
            {
                string backupAppPath = appFolder + @"\" + "Backup_" + DateTime.Now.DayOfWeek + ".bak";

                // arhiviram bazu u app folder
                errorExist = !DataManager.BackupBaze(backupAppPath, out error);

            }
            catch (Exception ex)
            {
                //u slučaju da se ne može ostvariti veza s backup bazom nema veze
                errorExist = true;
                error = "Arhiviranje... greška! Napravite arhivu ručno još danas. " + ex.Message;
            }

            // Only a failed or thrown backup reaches the user; a successful one shows nothing.
            if (errorExist)
            {
                porukaUpozorenja(Konstante.GetTranslation("BackupError") + " " + error);
            }
        }
    }
}
