/*
 * Lists invoices that have the R1_2 flag set and are dated within a range, with customer name and
 * OIB. The list goes into one typed table filled through Napuni.
 */
using System;

namespace AlmeNix
{
    /// <summary>Veleprodajni (R1/R2) računi u razdoblju.</summary>
    public class AlmeNixBazaDataSetVeleprodajniRacuni : TipiziraniDataSet
    {
        public AlmeNixBazaDataSetVeleprodajniRacuni() : base("AlmeNixBazaDataSetVeleprodajniRacuni")
        {
            VELEPRODAJNI = Dodaj(new Tablica("VELEPRODAJNI", "ID:i GODINA:i REDNI_BROJ:i DATUM:t DATUM_DOSPIJECA:t STRANKA_ID:i STRANKA OIB "
                + "NACIN_PLACANJA UKUPNO:d PLACENO:b"));
        }

        public Tablica VELEPRODAJNI { get; }
    }
}

namespace AlmeNix.AlmeNixBazaDataSetVeleprodajniRacuniTableAdapters
{
    public class VELEPRODAJNITableAdapter : TableAdapterBaza
    {
        public int Fill(Tablica tablica, DateTime datumOd, DateTime datumDo)
        {
            // Only invoices with R1_2 = 1 are returned, sorted by date and then by sequence
            // number. The left join keeps invoices without a matching customer, with null STRANKA
            // and OIB.
            return Napuni(tablica, "SELECT R.ID, R.GODINA, R.REDNI_BROJ, R.DATUM, R.DATUM_DOSPIJECA, R.STRANKA AS STRANKA_ID, "
                + "F.IME_PREZIME_NAZIV AS STRANKA, F.OIB, R.NACIN_PLACANJA, R.UKUPNO, R.PLACENO FROM RACUN AS R LEFT JOIN FIZICKA AS F ON F.ID = R.STRANKA "
                + "WHERE R.R1_2 = 1 AND R.DATUM BETWEEN @DATUM_OD AND @DATUM_DO ORDER BY R.DATUM, R.REDNI_BROJ", "@DATUM_OD", datumOd, "@DATUM_DO", datumDo);
        }
    }
}
