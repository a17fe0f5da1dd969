/*
 * Lists a warehouse's stock with purchase prices and current sale prices; the one table is filled
 * by a single joined query that computes the totals in SQL.
 */
namespace AlmeNix
{
    /// <summary>Stanje skladišta s nabavnim i prodajnim (aktualni cjenik) cijenama.</summary>
    public class AlmeNixBazaDataSet8 : TipiziraniDataSet
    {
        public AlmeNixBazaDataSet8() : base("AlmeNixBazaDataSet8")
        {
            StanjeSkladistaICijene = Dodaj(new Tablica("StanjeSkladistaICijene", "MATERIJAL_ID NAZIV JEDINICA_MJERE KOLICINA:d NABAVNA_CIJENA:d "
                + "NABAVNA_UKUPNO:d PRODAJNA_CIJENA:d STOPA_PDV:d PRODAJNA_CIJENA_S_PDV:d PRODAJNA_UKUPNO:d"));
        }

        public Tablica StanjeSkladistaICijene { get; }
    }
}

namespace AlmeNix.AlmeNixBazaDataSet8TableAdapters
{
    /// <summary>Svi artikli sa stanjem na skladištu; prodajna cijena je bez PDV-a, ukupno prodajno s PDV-om.</summary>
    public class StanjeSkladistaICijeneTableAdapter : TableAdapterBaza
    {
        public int FillData(Tablica tablica, int skladisteId)
        {
            // Only articles with a STANJE_SKLADISTA row in that warehouse appear, and missing
            // prices read as 0. E.g. 4 pieces at CIJENA 10 with StupanjPDV 25 give
            // PRODAJNA_CIJENA_S_PDV 10 × 1.25 = 12.5 and PRODAJNA_UKUPNO 50, while NABAVNA_UKUPNO
            // is 4 × NABAVNA_CIJENA, without tax.
            return Napuni(tablica, "SELECT M.MaterijalID AS MATERIJAL_ID, M.Materijal AS NAZIV, M.JedinicaMjere AS JEDINICA_MJERE, "
                + "S.BROJ_KOMADA AS KOLICINA, ISNULL(N.NABAVNA_CIJENA, 0) AS NABAVNA_CIJENA, S.BROJ_KOMADA * ISNULL(N.NABAVNA_CIJENA, 0) AS NABAVNA_UKUPNO, "
                + "ISNULL(C.CIJENA, 0) AS PRODAJNA_CIJENA, M.StupanjPDV AS STOPA_PDV, "
                + "ISNULL(C.CIJENA, 0) * (1 + ISNULL(M.StupanjPDV, 0) / 100) AS PRODAJNA_CIJENA_S_PDV, "
                + "S.BROJ_KOMADA * ISNULL(C.CIJENA, 0) * (1 + ISNULL(M.StupanjPDV, 0) / 100) AS PRODAJNA_UKUPNO "
                + "FROM STANJE_SKLADISTA AS S INNER JOIN MATERIJALI AS M ON M.MaterijalID = S.SIFRA "
                + "LEFT JOIN CJENIK_MATERIJALA_AKTUALNI AS C ON C.MATERIJAL_ID = M.MaterijalID "
                + "LEFT JOIN CJENIK_MATERIJALA_NABAVNE_CIJENE AS N ON N.MATERIJAL_ID = M.MaterijalID "
                + "WHERE S.SKLADISTE = @SKLADISTE ORDER BY M.Materijal", "@SKLADISTE", skladisteId);
        }
    }
}
