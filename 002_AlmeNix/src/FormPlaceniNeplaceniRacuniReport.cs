/*
 * Fills the report of paid or unpaid invoices for a date range. The flag chooses the title, the
 * caption and which invoices are fetched. The rows go to the report as source Racuni, together
 * with the caption and the sum of their UKUPNO column.
 */
using System;
using System.Data;

namespace AlmeNix
{
    /// <summary>Pregled plaćenih ili neplaćenih računa razdoblja po kupcima, s danima od dospijeća.</summary>
    public class FormPlaceniNeplaceniRacuniReport : FormIzvjestaj
    {
        private readonly bool placeni;

        public FormPlaceniNeplaceniRacuniReport(DateTime datumOd, DateTime datumDo, bool placeni)
            : base(placeni ? "PREGLED PLAĆENIH RAČUNA" : "PREGLED NEPLAĆENIH RAČUNA", "ReportPlaceniNeplaceniRacuni", datumOd, datumDo)
        {
            this.placeni = placeni;
        }

        protected override void napuni()
        {
            DataTable dt = new IzvjestajiManager().vratiRacunePremaPlacanju(datumOd, datumDo, placeni);
            dodajIzvor("Racuni", dt);
            dodajParametar("placeni", placeni ? "Plaćeni računi" : "Neplaćeni računi");
            dodajParametar("ukupno", iznos(zbroj(dt, "UKUPNO")));
        }
    }
}
