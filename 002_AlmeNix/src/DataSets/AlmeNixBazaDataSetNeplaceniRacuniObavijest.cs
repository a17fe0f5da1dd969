/*
 * Lists unpaid invoices dated within a range, with each customer's address, for notices to
 * customers. One typed table is filled by one adapter through the shared Napuni helper.
 */
using System;

namespace AlmeNix
{
    /// <summary>Neplaćeni računi u razdoblju, po strankama, za obavijest strankama.</summary>
    public class AlmeNixBazaDataSetNeplaceniRacuniObavijest : TipiziraniDataSet
    {
        public AlmeNixBazaDataSetNeplaceniRacuniObavijest() : base("AlmeNixBazaDataSetNeplaceniRacuniObavijest")
        {
            NEPLACENI_RACUNI = Dodaj(new Tablica("NEPLACENI_RACUNI", "STRANKA_ID:i STRANKA ULICA KUCNI_BROJ POSTA_BROJ POSTA_IME OIB "
                + "RACUN_ID:i GODINA:i REDNI_BROJ:i DATUM:t DATUM_DOSPIJECA:t UKUPNO:d"));
        }

        public Tablica NEPLACENI_RACUNI { get; }
    }
}

namespace AlmeNix.AlmeNixBazaDataSetNeplaceniRacuniObavijestTableAdapters
{
    public class NEPLACENI_RACUNI_TABLE_ADAPTER : TableAdapterBaza
    {
        public int Fill(Tablica tablica, DateTime datumOd, DateTime datumDo)
        {
            // ISNULL counts an invoice with no PLACENO value as unpaid. BETWEEN includes both
            // bounds. Sorting by customer name and then date keeps each customer's invoices
            // together. Left joins keep invoices whose customer or post office is missing, with
            // null address columns.
            return Napuni(tablica, "SELECT R.STRANKA AS STRANKA_ID, F.IME_PREZIME_NAZIV AS STRANKA, F.ULICA, F.KUCNI_BROJ, P.BROJ AS POSTA_BROJ, "
                + "P.IME AS POSTA_IME, F.OIB, R.ID AS RACUN_ID, R.GODINA, R.REDNI_BROJ, R.DATUM, R.DATUM_DOSPIJECA, R.UKUPNO "
                + "FROM RACUN AS R LEFT JOIN FIZICKA AS F ON F.ID = R.STRANKA LEFT JOIN POSTA AS P ON P.ID = F.POSTA "
                + "WHERE ISNULL(R.PLACENO, 0) = 0 AND R.DATUM BETWEEN @DATUM_OD AND @DATUM_DO ORDER BY F.IME_PREZIME_NAZIV, R.DATUM",
                "@DATUM_OD", datumOd, "@DATUM_DO", datumDo);
        }
    }
}
