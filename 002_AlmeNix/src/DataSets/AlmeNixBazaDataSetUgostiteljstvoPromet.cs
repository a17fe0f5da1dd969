/*
 * Loads the cash book entries of a date range into one table; the adapter takes its column list
 * from that table.
 */
using System;

namespace AlmeNix
{
    /// <summary>Blagajnički dnevnik u razdoblju.</summary>
    public class AlmeNixBazaDataSetUgostiteljstvoPromet : TipiziraniDataSet
    {
        public AlmeNixBazaDataSetUgostiteljstvoPromet() : base("AlmeNixBazaDataSetUgostiteljstvoPromet")
        {
            BLAGAJNICKI_DNEVNIK = Dodaj(new Tablica("BLAGAJNICKI_DNEVNIK", "ID BLAGAJNA DATUM:t ISPRAVA REDNI_BROJ:i OPIS PRIMICI:d IZDACI:d"));
        }

        public Tablica BLAGAJNICKI_DNEVNIK { get; }
    }
}

namespace AlmeNix.AlmeNixBazaDataSetUgostiteljstvoPrometTableAdapters
{
    public class BLAGAJNICKI_DNEVNIKTableAdapter : TableAdapterBaza
    {
        public int Fill(Tablica tablica, DateTime datumOd, DateTime datumDo)
        {
            // Popis builds the bracketed column list from the declared columns, e.g. "[ID],
            // [BLAGAJNA], [DATUM], ...". A column added to the table declaration must therefore
            // exist in the database table. Entries are ordered by REDNI_BROJ and both dates are
            // inclusive.
            return Napuni(tablica, "SELECT " + tablica.Popis() + " FROM BLAGAJNICKI_DNEVNIK WHERE DATUM BETWEEN @DATUM_OD AND @DATUM_DO ORDER BY REDNI_BROJ",
                "@DATUM_OD", datumOd, "@DATUM_DO", datumDo);
        }
    }
}
