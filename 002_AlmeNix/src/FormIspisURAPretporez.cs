/*
 * Prints the incoming-invoice book for a date range. vratiURA returns every document that has an
 * input-VAT record and whose delivery date is in the range, with a running number added. prikazi
 * sums the input VAT and the deductible part over the three rates and feeds the table and the
 * totals to the report. buttonSastavio_Click collects the compiler and bookkeeping data into two
 * fields and calls prikazi again, so the printout is rebuilt with them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using AlmeNix.Pretporez;
using Microsoft.Reporting.WinForms;

namespace AlmeNix
{
    /// <summary>
    /// Knjiga ulaznih računa (URA) s pretporezom za razdoblje: svaki dokument primke s upisanim pretporezom, s
    /// dobavljačem, iznosom računa, osnovicama i pretporezom po stopama te dijelom koji se može ili ne može odbiti.
    /// Podaci o sastavljaču (FormUnosSubjekta) idu u zaglavlje ispisa.
    /// </summary>
    public partial class FormIspisURAPretporez : FormParent
    {
        /// <summary>
        /// Only the date part is kept, which the half-open range in vratiURA relies on.
        /// </summary>
        private readonly DateTime datumOd, datumDo;
        /// <summary>
        /// These start empty and are changed only by buttonSastavio_Click; every call to prikazi
        /// reads their current values.
        /// </summary>
        private string sastavio = string.Empty, knjigovodstvo = string.Empty;

        public FormIspisURAPretporez(DateTime datumOd, DateTime datumDo)
        {
            this.datumOd = datumOd.Date;
            this.datumDo = datumDo.Date;
            InitializeComponent();
            Text = "Knjiga ulaznih računa " + this.datumOd.ToString("dd.MM.yyyy") + " - " + this.datumDo.ToString("dd.MM.yyyy");
            labelHeader.Text = Text;
        }

        /// <summary>Dokumenti razdoblja (po datumu dostavnice odnosno računa) s pretporezom, redom datuma.</summary>
        public static DataTable vratiURA(DateTime datumOd, DateTime datumDo)
        {
            // The INNER JOIN drops documents without a PRETPOREZ row. @DO is datumDo plus one day
            // with a strict "<", so the whole last day is included: choosing the same day for both
            // bounds gives a window of exactly that one day.
            DataTable t = DataManager.ExecuteQueryParam(Konstante.connString,
                "SELECT P.DOSTAVNICA_BROJ, P.DATUM_DOSTAVNICE, P.NAZIV, P.BROJ, P.GODINA, D.NAZIV AS DOBAVLJAC, D.VAT_ID AS OIB, "
                + "R.UKUPNO_RACUN, R.POV_NAK, R.OSNOVICA_PDV_0, R.NEOPOREZIVO, R.OSLOBODJENO, "
                + "R.OSNOVICA_PDV_1, R.PRETPOREZ_PDV_1, R.STOPA_1_MSO, R.STOPA_1_NSO, R.OSNOVICA_PDV_2, R.PRETPOREZ_PDV_2, R.STOPA_2_MSO, R.STOPA_2_NSO, "
                + "R.OSNOVICA_PDV_3, R.PRETPOREZ_PDV_3, R.STOPA_3_MSO, R.STOPA_3_NSO "
                + "FROM PRETPOREZ AS R INNER JOIN PRIMKA_KALKULACIJA AS P ON P.ID_KALKULACIJE = R.ID_KALKULACIJE LEFT JOIN DOBAVLJACI AS D ON D.ID = P.[DOBAVLJAČ] "
                + "WHERE P.DATUM_DOSTAVNICE >= @OD AND P.DATUM_DOSTAVNICE < @DO ORDER BY P.DATUM_DOSTAVNICE, P.ID_KALKULACIJE", "URA",
                new List<SqlParameter> { new SqlParameter("@OD", datumOd), new SqlParameter("@DO", datumDo.AddDays(1)) });
            // The running number is set as the first column and counts 1..n in the ORDER BY order
            // (date, then document id).
            DataColumn rb = t.Columns.Add("REDNI_BROJ", typeof(int));
            rb.SetOrdinal(0);
            for (int i = 0; i < t.Rows.Count; i++)
            {
                t.Rows[i]["REDNI_BROJ"] = i + 1;
                // Convert.ToString turns a NULL name into an empty string before the marker is
                // removed.
                t.Rows[i]["NAZIV"] = Convert.ToString(t.Rows[i]["NAZIV"]).Replace(Konstante.SINKRONIZIRANO, string.Empty);
            }
            return t;
        }

        private void FormIspisURAPretporez_Load(object sender, EventArgs e)
        {
            prikazi();
        }

        private void prikazi()
        {
            DataTable ura = vratiURA(datumOd, datumDo);
            // NULL amounts count as zero. With PRETPOREZ_PDV_1 = 25, _2 NULL and _3 = 5, the row
            // adds 30 to pretporez.
            decimal pretporez = 0, mso = 0;
            foreach (DataRow r in ura.Rows)
            {
                for (int i = 1; i <= 3; i++)
                {
                    pretporez += r["PRETPOREZ_PDV_" + i] is DBNull ? 0 : Convert.ToDecimal(r["PRETPOREZ_PDV_" + i]);
                    mso += r["STOPA_" + i + "_MSO"] is DBNull ? 0 : Convert.ToDecimal(r["STOPA_" + i + "_MSO"]);
                }
            }
            // prikazi runs again after the compiler dialog, so the old "URA" source is removed
            // first to avoid a duplicate.
            reportViewer1.LocalReport.DataSources.Clear();
            reportViewer1.LocalReport.DataSources.Add(new ReportDataSource { Name = "URA", Value = ura });
            List<ReportParameter> parametri = new List<ReportParameter>
            {
                new ReportParameter("Razdoblje", datumOd.ToString("dd.MM.yyyy") + " - " + datumDo.ToString("dd.MM.yyyy")),
                new ReportParameter("OIB", PodaciOTvrtci.FISKAL_OIB),
                new ReportParameter("UkupnoPretporez", Konstante.vratiStringSDvijeDecimale(pretporez, true)),
                new ReportParameter("UkupnoMozeSeOdbiti", Konstante.vratiStringSDvijeDecimale(mso, true)),
                new ReportParameter("Sastavio", sastavio),
                new ReportParameter("Knjigovodstvo", knjigovodstvo)
            };
            // The image parameter is sent only when it exists.
            if (Konstante.imageFilePodaciIspis != null)
                parametri.Add(Konstante.imageFilePodaciIspis);
            reportViewer1.LocalReport.EnableExternalImages = true;
            reportViewer1.LocalReport.SetParameters(parametri);
            reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);
            reportViewer1.RefreshReport();
        }

        /// <summary>Podaci o tome tko je sastavio obračun (i vanjsko knjigovodstvo) ulaze u ispis.</summary>
        private void buttonSastavio_Click(object sender, EventArgs e)
        {
            FormUnosSubjekta f = new FormUnosSubjekta();
            // On cancel, the previous compiler data and the current printout stay unchanged.
            if (f.ShowDialog() != DialogResult.OK)
                return;
            sastavio = (f.ime + " " + f.prezime).Trim();
            // Bookkeeping text appears only when an OIB was entered. It uses naziv, or the owner's
            // first and last name when naziv is empty: naziv "", owner "X" "Y" and OIB "Z" give "X
            // Y, OIB Z".
            knjigovodstvo = string.IsNullOrEmpty(f.oib) ? string.Empty
                : ((string.IsNullOrEmpty(f.naziv) ? f.imeVlasnikaKnjigovodstva + " " + f.prezimeVlasnikaKnjigovodstva : f.naziv).Trim() + ", OIB " + f.oib);
            // Re-runs the query and rebuilds the report so the new names appear.
            prikazi();
        }
    }
}
