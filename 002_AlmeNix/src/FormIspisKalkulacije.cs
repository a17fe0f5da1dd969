/*
 * Builds and shows a printout of one receipt/costing document from its id: the header row is read
 * with vratiZaglavlje and turned into report parameters, while the item rows are filled into the
 * typed dataset table that the designer binds to the report through a BindingSource. The
 * constructor chooses between two embedded report layouts, and the Load handler must then supply
 * the matching parameter set and, for the plain layout, strip the breakdown columns from the item
 * table. FormIspisKalkulacijeEUR only switches the form to the dependent-costs variant.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace AlmeNix
{
    /// <summary>
    /// Ispis primke-kalkulacije (i drugih vrsta dokumenata primke): zaglavlje s dobavljačem i zaposlenima kao
    /// parametri, stavke s nabavnim i prodajnim cijenama, maržom i PDV-om kao izvor podataka.
    /// </summary>
    public partial class FormIspisKalkulacije : FormParent
    {
        private readonly int idKalkulacije;
        private readonly string vrsta;
        /// <summary>
        /// Drives four things together: the title, the embedded report, the extra Load parameters,
        /// and whether item columns are removed.
        /// </summary>
        private readonly bool saZavisnimTroskovima;

        /// <summary>
        /// Callers of the public constructor always get the plain layout; the dependent-costs
        /// layout is reachable only through the protected constructor.
        /// </summary>
        public FormIspisKalkulacije(int idKalkulacije, string vrsta) : this(idKalkulacije, vrsta, false)
        {
        }

        protected FormIspisKalkulacije(int idKalkulacije, string vrsta, bool saZavisnimTroskovima)
        {
            this.idKalkulacije = idKalkulacije;
            this.vrsta = vrsta;
            this.saZavisnimTroskovima = saZavisnimTroskovima;
            // reportViewer1 is created here, so it has to run before the viewer is configured
            // below.
            InitializeComponent();
            Text = (saZavisnimTroskovima ? "Ispis kalkulacije sa zavisnim troškovima - " : "Ispis kalkulacije - ") + vrsta;
            labelHeader.Text = Text;
            reportViewer1.LocalReport.DisplayName = Text;
            // Each layout has to match the parameter list built in FormIspisKalkulacije_Load,
            // because LocalReport.SetParameters rejects parameters the report does not define.
            reportViewer1.LocalReport.ReportEmbeddedResource = saZavisnimTroskovima ? "AlmeNix.Kalkulacije.ReportKalkulacijaZavisni.rdlc" : "AlmeNix.Kalkulacije.ReportKalkulacija.rdlc";
        }

        /// <summary>Zaglavlje dokumenta s nazivom dobavljača, skladišta i imenima zaposlenih.</summary>
        public static DataTable vratiZaglavlje(int idKalkulacije)
        {
            // LEFT JOINs keep the header row even when the supplier, a warehouse or an employee is
            // missing. The name CONCATs then yield a lone space, which Load trims away.
            return DataManager.ExecuteQueryParam(Konstante.connString,
                "SELECT P.*, D.NAZIV AS DOBAVLJAC_NAZIV, D.ULICA AS DOBAVLJAC_ULICA, D.KUCNI_BROJ AS DOBAVLJAC_KUCNI_BROJ, D.VAT_ID AS DOBAVLJAC_OIB, "
                + "SU.IME AS U_SKLADISTE_IME, SS.IME AS SA_SKLADISTA_IME, "
                + "CONCAT(ISNULL(Z1.IME, ''), ' ', ISNULL(Z1.PREZIME, '')) AS PRIMIO_IME, CONCAT(ISNULL(Z2.IME, ''), ' ', ISNULL(Z2.PREZIME, '')) AS KALKULIRAO_IME, "
                + "CONCAT(ISNULL(Z3.IME, ''), ' ', ISNULL(Z3.PREZIME, '')) AS ODOBRIO_IME FROM PRIMKA_KALKULACIJA AS P "
                + "LEFT JOIN DOBAVLJACI AS D ON D.ID = P.[DOBAVLJAČ] LEFT JOIN SKLADISTE AS SU ON SU.ID = P.U_SKLADISTE LEFT JOIN SKLADISTE AS SS ON SS.ID = P.SA_SKLADISTA "
                + "LEFT JOIN ZAPOSLENI AS Z1 ON Z1.ID = P.PRIMIO LEFT JOIN ZAPOSLENI AS Z2 ON Z2.ID = P.KALKULIRAO LEFT JOIN ZAPOSLENI AS Z3 ON Z3.ID = P.ODOBRIO "
                + "WHERE P.ID_KALKULACIJE = @ID", "PRIMKA_KALKULACIJA",
                new List<SqlParameter> { new SqlParameter("@ID", idKalkulacije) });
        }

        /// <summary>
        /// A missing header row or a NULL column gives an empty string, so an unknown document
        /// prints blank fields instead of failing.
        /// </summary>
        private static string tekst(DataRow r, string stupac)
        {
            return r == null || r[stupac] is DBNull ? string.Empty : Convert.ToString(r[stupac]);
        }

        /// <summary>
        /// Unlike tekst, a missing row or NULL becomes 0, so totals always print a formatted
        /// number.
        /// </summary>
        private static string iznos(DataRow r, string stupac)
        {
            return Konstante.vratiStringSDvijeDecimale(r == null || r[stupac] is DBNull ? 0d : Convert.ToDouble(r[stupac]), true);
        }

        /// <summary>
        /// Formats as day.month.year with two-digit day and month; NULL or no row gives an empty
        /// string.
        /// </summary>
        private static string datum(DataRow r, string stupac)
        {
            return r == null || r[stupac] is DBNull ? string.Empty : Convert.ToDateTime(r[stupac]).ToString("dd.MM.yyyy");
        }

        private void FormIspisKalkulacije_Load(object sender, EventArgs e)
        {
            DataTable zaglavlje = vratiZaglavlje(idKalkulacije);
            // Zero rows leave r null, which the three helpers above turn into blanks and zeros.
            DataRow r = zaglavlje.Rows.Count > 0 ? zaglavlje.Rows[0] : null;
            pRIMKA_KALKULACIJE_DETALJITableAdapter.Fill(almeNixBazaDataSet.PRIMKA_KALKULACIJE_DETALJI, idKalkulacije);

            // For the supplier, with a name "A" and an empty street and house number the raw text
            // is "A,  ". Trim(' ', ',') turns it into "A", and an all-empty supplier becomes "".
            List<ReportParameter> parametri = new List<ReportParameter>
            {
                new ReportParameter("Dokument", tekst(r, "NAZIV").Replace(Konstante.SINKRONIZIRANO, string.Empty) + " " + tekst(r, "BROJ") + "/" + tekst(r, "GODINA")),
                new ReportParameter("Dobavljac", (tekst(r, "DOBAVLJAC_NAZIV") + ", " + tekst(r, "DOBAVLJAC_ULICA") + " " + tekst(r, "DOBAVLJAC_KUCNI_BROJ")).Trim(' ', ',')),
                new ReportParameter("DobavljacOIB", tekst(r, "DOBAVLJAC_OIB")),
                new ReportParameter("Dostavnica", tekst(r, "DOSTAVNICA_BROJ")),
                new ReportParameter("DatumDostavnice", datum(r, "DATUM_DOSTAVNICE")),
                new ReportParameter("DatumPrijema", datum(r, "DATUM_PRIJEMA")),
                new ReportParameter("USkladiste", tekst(r, "U_SKLADISTE_IME")),
                new ReportParameter("SaSkladista", tekst(r, "SA_SKLADISTA_IME")),
                new ReportParameter("UkupnoNabavna", iznos(r, "UKUPNO_NABAVNA")),
                new ReportParameter("PDVNabavna", iznos(r, "PDV_NABAVNA")),
                new ReportParameter("UkupnoProdajna", iznos(r, "UKUPNO_PRODAJNA")),
                new ReportParameter("PDVProdajna", iznos(r, "PDV_PRODAJNA")),
                new ReportParameter("Zarada", iznos(r, "ZARADA")),
                new ReportParameter("PovratnaNaknada", iznos(r, "OSTALO")),
                new ReportParameter("Sveukupno", iznos(r, "SVEUKUPNO")),
                new ReportParameter("Primio", tekst(r, "PRIMIO_IME").Trim()),
                new ReportParameter("Kalkulirao", tekst(r, "KALKULIRAO_IME").Trim()),
                new ReportParameter("Odobrio", tekst(r, "ODOBRIO_IME").Trim()),
                new ReportParameter("Napomena", tekst(r, "NAPOMENA")),
                new ReportParameter("OznakaRacuna", PodaciOTvrtci.OznakaRacuna)
            };
            // The else branch removes columns by name from the already filled table.
            // DataColumnCollection.Remove throws ArgumentException if any listed column is absent,
            // so this list must stay in step with the typed dataset.
            if (saZavisnimTroskovima)
            {
                parametri.Add(new ReportParameter("Transport", iznos(r, "TRANSPORT")));
                parametri.Add(new ReportParameter("Spedicija", iznos(r, "SPEDICIJA")));
                parametri.Add(new ReportParameter("Carina", iznos(r, "CARINA")));
                parametri.Add(new ReportParameter("ZavisniOstalo", iznos(r, "ZAVISNI_OSTALO")));
                // The currency label and the rate are joined with one space, with no formatting of
                // the rate.
                parametri.Add(new ReportParameter("Tecaj", tekst(r, "VALUTA_TECAJA") + " " + tekst(r, "TECAJ")));
            }
            else
            {
                // Ispis bez zavisnih troškova ne prikazuje stupce razrade nabavne cijene.
                foreach (string stupac in new[] { "NABAVNA_UKUPNO_BEZ_ZAVISNIH", "ZAVISNI_TROSKOVI", "NABAVNA_JEDINICNO_BEZ_ZAVISNIH", "NABAVNA_JED_PORABAT", "NABAVNA_UK_PORABAT", "PORABAT", "SYNC_WITH_SERVER", "POV_NAK_JEDINICNO", "POV_NAK", "NABAVNI_PDV", "ID", "ID_KALKULACIJE" })
                    almeNixBazaDataSet.PRIMKA_KALKULACIJE_DETALJI.Columns.Remove(stupac);
            }
            // Image parameters are added only when set, so the report must work without them.
            if (Konstante.imageFileLogo != null)
                parametri.Add(Konstante.imageFileLogo);
            if (Konstante.imageFilePodaciIspis != null)
                parametri.Add(Konstante.imageFilePodaciIspis);
            // LocalReport blocks external images by default; this allows the image parameters to
            // be shown.
            reportViewer1.LocalReport.EnableExternalImages = true;
            // Parameters must be set before RefreshReport renders the report.
            reportViewer1.LocalReport.SetParameters(parametri);
            reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);
            reportViewer1.ZoomMode = ZoomMode.PageWidth;
            reportViewer1.RefreshReport();
        }
    }

    /// <summary>Ispis kalkulacije s razradom nabavne cijene: zavisni troškovi, rabati i tečaj.</summary>
    public class FormIspisKalkulacijeEUR : FormIspisKalkulacije
    {
        /// <summary>
        /// Passing true selects the dependent-costs layout, its title and its extra parameters.
        /// </summary>
        public FormIspisKalkulacijeEUR(int idKalkulacije, string vrsta) : base(idKalkulacije, vrsta, true)
        {
        }
    }
}
