/*
 * Fills the purchase-calculation summary report for a date range. napuni fetches the calculations
 * from IzvjestajiManager, gives the table to the report as the source Kalkulacije, and adds the
 * sums as parameters. The subclass only switches iProdajne to true, which keeps the selling-price
 * columns and adds their totals. The base class removes those columns and reports purchase totals
 * only.
 */
using System;
using System.Data;

namespace AlmeNix
{
    /// <summary>Sažetak primki-kalkulacija razdoblja s nabavnim vrijednostima.</summary>
    public class FormPregledKalkulacijaReport : FormIzvjestaj
    {
        public FormPregledKalkulacijaReport(DateTime datumOd, DateTime datumDo)
            : this("SAŽETAK PRIMKI-KALKULACIJA (NABAVNE CIJENE)", "ReportPregledKalkulacija", datumOd, datumDo)
        {
        }

        /// <summary>
        /// Protected so the subclass can pass its own title and report name while reusing napuni.
        /// </summary>
        protected FormPregledKalkulacijaReport(string naslov, string izvjestaj, DateTime datumOd, DateTime datumDo)
            : base(naslov, izvjestaj, datumOd, datumDo)
        {
        }

        protected virtual bool iProdajne { get { return false; } }

        protected override void napuni()
        {
            DataTable dt = new IzvjestajiManager().vratiKalkulacije(datumOd, datumDo);
            // Columns are removed before dodajIzvor, so the purchase-only report never receives
            // selling values; DataColumnCollection.Remove throws if a named column is missing from
            // the table.
            if (!iProdajne)
                foreach (string stupac in new[] { "ZARADA", "UKUPNO_PRODAJNA", "PDV_PRODAJNA", "SVEUKUPNO" })
                    dt.Columns.Remove(stupac);
            dodajIzvor("Kalkulacije", dt);
            // The purchase totals are added in both variants and summed from the same table that
            // is given to the report.
            dodajParametar("nabavnaUkupno", iznos(zbroj(dt, "UKUPNO_NABAVNA")));
            dodajParametar("nabavnaSPDV", iznos(zbroj(dt, "NABAVNA_S_PDV")));
            if (iProdajne)
            {
                dodajParametar("prodajnaUkupno", iznos(zbroj(dt, "UKUPNO_PRODAJNA")));
                dodajParametar("sveukupno", iznos(zbroj(dt, "SVEUKUPNO")));
            }
        }
    }

    /// <summary>Sažetak primki-kalkulacija razdoblja s nabavnim i prodajnim vrijednostima.</summary>
    public class FormPregledKalkulacijaReportIProdajneCijene : FormPregledKalkulacijaReport
    {
        public FormPregledKalkulacijaReportIProdajneCijene(DateTime datumOd, DateTime datumDo)
            : base("SAŽETAK PRIMKI-KALKULACIJA (NABAVNE I PRODAJNE CIJENE)", "ReportPregledKalkulacijaIProdajneCijene", datumOd, datumDo)
        {
        }

        protected override bool iProdajne { get { return true; } }
    }
}
