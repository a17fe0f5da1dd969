/*
 * Holds invoice turnover for a date range, summed per customer and per employee. Each table has
 * its own adapter with a grouped query over RACUN, and both adapters take the same two dates.
 */
using System;

namespace AlmeNix
{
    /// <summary>Promet računa u razdoblju po zaposlenima i po strankama.</summary>
    public class AlmeNixBazaDataSet12 : TipiziraniDataSet
    {
        public AlmeNixBazaDataSet12() : base("AlmeNixBazaDataSet12")
        {
            PROMET_PO_STRANKAMA = Dodaj(new Tablica("PROMET_PO_STRANKAMA", "STRANKA_ID:i NAZIV OIB BROJ_RACUNA:i UKUPNO:d"));
            PROMET_PO_ZAPOSLENIMA = Dodaj(new Tablica("PROMET_PO_ZAPOSLENIMA", "ZAPOSLENI_ID:i IME_PREZIME BROJ_RACUNA:i UKUPNO:d"));
        }

        public Tablica PROMET_PO_STRANKAMA { get; }
        public Tablica PROMET_PO_ZAPOSLENIMA { get; }
    }
}

namespace AlmeNix.AlmeNixBazaDataSet12TableAdapters
{
    public class PROMET_PO_STRANKAMATableAdapter : TableAdapterBaza
    {
        public int Fill(Tablica tablica, DateTime datumOd, DateTime datumDo)
        {
            // BETWEEN includes both dates with their time, so a datumDo at midnight leaves out
            // that day's later invoices; invoices whose STRANKA has no FIZICKA row stay in,
            // grouped with a NULL name and OIB.
            return Napuni(tablica, "SELECT R.STRANKA AS STRANKA_ID, F.IME_PREZIME_NAZIV AS NAZIV, F.OIB, COUNT(R.ID) AS BROJ_RACUNA, SUM(R.UKUPNO) AS UKUPNO "
                + "FROM RACUN AS R LEFT JOIN FIZICKA AS F ON F.ID = R.STRANKA WHERE R.DATUM BETWEEN @DATUM_OD AND @DATUM_DO "
                + "GROUP BY R.STRANKA, F.IME_PREZIME_NAZIV, F.OIB ORDER BY F.IME_PREZIME_NAZIV", "@DATUM_OD", datumOd, "@DATUM_DO", datumDo);
        }
    }

    public class PROMET_PO_ZAPOSLENIMATableAdapter : TableAdapterBaza
    {
        public int Fill(Tablica tablica, DateTime datumOd, DateTime datumDo)
        {
            // Invoices without a ZAPOSLENI value form one group; ISNULL turns a missing name part
            // into an empty string.
            return Napuni(tablica, "SELECT R.ZAPOSLENI AS ZAPOSLENI_ID, CONCAT(ISNULL(Z.IME, ''), ' ', ISNULL(Z.PREZIME, '')) AS IME_PREZIME, "
                + "COUNT(R.ID) AS BROJ_RACUNA, SUM(R.UKUPNO) AS UKUPNO FROM RACUN AS R LEFT JOIN ZAPOSLENI AS Z ON Z.ID = R.ZAPOSLENI "
                + "WHERE R.DATUM BETWEEN @DATUM_OD AND @DATUM_DO GROUP BY R.ZAPOSLENI, Z.IME, Z.PREZIME ORDER BY Z.IME, Z.PREZIME",
                "@DATUM_OD", datumOd, "@DATUM_DO", datumDo);
        }
    }
}
