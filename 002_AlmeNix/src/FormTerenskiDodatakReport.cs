/*
 * Fills the field-allowance report for the period: the rows from IzvjestajiManager become the
 * TerenskiDodatak source, and their summed days and amounts become parameters.
 */
using System;
using System.Data;

namespace AlmeNix
{
    /// <summary>Terenski dodatak razdoblja po djelatnicima (upisi iz FormTerenskiDodatakUnos).</summary>
    public class FormTerenskiDodatakReport : FormIzvjestaj
    {
        public FormTerenskiDodatakReport(DateTime datumOd, DateTime datumDo)
            : base("TERENSKI DODATAK", "ReportTerenskiDodatak", datumOd, datumDo)
        {
        }

        protected override void napuni()
        {
            DataTable dt = new IzvjestajiManager().vratiTerenskiDodatak(datumOd, datumDo);
            dodajIzvor("TerenskiDodatak", dt);
            // The day total is formatted with two decimals here, while the amount total goes
            // through iznos.
            dodajParametar("brojDana", Konstante.vratiStringSDvijeDecimale(zbroj(dt, "BROJ_DANA"), false));
            dodajParametar("ukupno", iznos(zbroj(dt, "IZNOS")));
        }
    }
}
