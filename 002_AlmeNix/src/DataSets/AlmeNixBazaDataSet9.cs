/*
 * Holds the items of one inventory count and one price-change record, each filled by its own
 * adapter from its ID.
 */
namespace AlmeNix
{
    /// <summary>Stavke inventure i jedan zapisnik o promjeni cijene.</summary>
    public class AlmeNixBazaDataSet9 : TipiziraniDataSet
    {
        public AlmeNixBazaDataSet9() : base("AlmeNixBazaDataSet9")
        {
            InventuraDetalji = Dodaj(new Tablica("InventuraDetalji", "INVENTURA_ID:i REDNI_BROJ:i MATERIJAL_ID NAZIV JEDINICA_MJERE "
                + "PRIJASNJE_STANJE:d ZATECENO_STVARNO_STANJE:d RAZLIKA:d CIJENA_NABAVNA_VP:d CIJENA_PRODAJNA_VP:d PDV_STOPA:d "
                + "RAZLIKA_NABAVNE_CIJENE:d RAZLIKA_PRODAJNE_CIJENE:d"));
            ZAPISNIK_O_PROMJENI_CIJENE1 = Dodaj(new ZapisnikTablica("ZAPISNIK_O_PROMJENI_CIJENE1"));
        }

        public Tablica InventuraDetalji { get; }
        public ZapisnikTablica ZAPISNIK_O_PROMJENI_CIJENE1 { get; }
    }
}

namespace AlmeNix.AlmeNixBazaDataSet9TableAdapters
{
    public class InventuraDetaljiTableAdapter : TableAdapterBaza
    {
        public int Fill(Tablica tablica, int inventuraId)
        {
            // RAZLIKA is the counted stock minus the previous stock, so 8 found against 10
            // recorded gives -2; the LEFT JOIN keeps items whose article is gone, with a NULL name
            // and unit.
            return Napuni(tablica, "SELECT I.INVENTURA_ID, I.REDNI_BROJ, I.MATERIJAL_ID, M.Materijal AS NAZIV, M.JedinicaMjere AS JEDINICA_MJERE, "
                + "I.PRIJASNJE_STANJE, I.ZATECENO_STVARNO_STANJE, I.ZATECENO_STVARNO_STANJE - I.PRIJASNJE_STANJE AS RAZLIKA, I.CIJENA_NABAVNA_VP, "
                + "I.CIJENA_PRODAJNA_VP, I.PDV_STOPA, I.RAZLIKA_NABAVNE_CIJENE, I.RAZLIKA_PRODAJNE_CIJENE FROM INVENTURA_DETALJI AS I "
                + "LEFT JOIN MATERIJALI AS M ON M.MaterijalID = I.MATERIJAL_ID WHERE I.INVENTURA_ID = @INVENTURA_ID ORDER BY I.REDNI_BROJ",
                "@INVENTURA_ID", inventuraId);
        }
    }

    public class ZAPISNIK_O_PROMJENI_CIJENE1TableAdapter : TableAdapterBaza
    {
        public int Fill(ZapisnikTablica tablica, int zapisnikId)
        {
            // The filter is appended to ZapisnikTablica.Upit, which has to end in whitespace and
            // use the alias Z for this WHERE to parse.
            return Napuni(tablica, ZapisnikTablica.Upit + "WHERE Z.ZAPISNIK_ID = @ZAPISNIK_ID", "@ZAPISNIK_ID", zapisnikId);
        }
    }
}
