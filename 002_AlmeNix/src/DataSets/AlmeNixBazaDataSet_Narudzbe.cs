/*
 * Lists the materials that have run out in one warehouse, for ordering. A single typed table is
 * filled by one adapter from warehouse stock joined to materials and their categories.
 */
namespace AlmeNix
{
    /// <summary>Narudžba artikala: artikli kojih na skladištu više nema.</summary>
    public class AlmeNixBazaDataSet_Narudzbe : TipiziraniDataSet
    {
        public AlmeNixBazaDataSet_Narudzbe() : base("AlmeNixBazaDataSet_Narudzbe")
        {
            // STANJE is the only double column, so it starts at 0 in new rows; the other columns
            // are strings.
            DataTable_Narudzba = Dodaj(new Tablica("DataTable_Narudzba", "MATERIJAL_ID NAZIV JEDINICA_MJERE KATEGORIJA STANJE:d"));
        }

        public Tablica DataTable_Narudzba { get; }
    }
}

namespace AlmeNix.AlmeNixBazaDataSet_NarudzbeTableAdapters
{
    /// <summary>Artikli skladišta čije je stanje 0 ili manje, po kategorijama.</summary>
    public class DataTable_Narudzba_TableAdapter : TableAdapterBaza
    {
        public int Fill(Tablica tablica, short skladiste)
        {
            // The short warehouse number is cast to int before binding, so AddWithValue sends an
            // int parameter. Any stock of 0 or less is listed; for example, both 0 and -2 appear.
            // The inner join omits stock rows whose code matches no material. The left join keeps
            // materials without a category; their KATEGORIJA is null and sorts first.
            return Napuni(tablica, "SELECT M.MaterijalID AS MATERIJAL_ID, M.Materijal AS NAZIV, M.JedinicaMjere AS JEDINICA_MJERE, "
                + "K.Kategorija AS KATEGORIJA, S.BROJ_KOMADA AS STANJE FROM STANJE_SKLADISTA AS S INNER JOIN MATERIJALI AS M ON M.MaterijalID = S.SIFRA "
                + "LEFT JOIN KATEGORIJA_MATERIJALA AS K ON K.KategorijaID = M.KategorijaID WHERE S.SKLADISTE = @SKLADISTE AND S.BROJ_KOMADA <= 0 "
                + "ORDER BY K.Kategorija, M.Materijal", "@SKLADISTE", (int)skladiste);
        }
    }
}
