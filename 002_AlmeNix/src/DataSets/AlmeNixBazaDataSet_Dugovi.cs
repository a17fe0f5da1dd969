namespace AlmeNix
{
    /// <summary>
    /// Jedan dug i njegove stavke. Za DUGOVI i DUGOVI_POSTAVKE kod ne imenuje stupce osim ID-a, pa tablice
    /// dobivaju ostale stupce iz upita (SELECT *).
    /// </summary>
    public class AlmeNixBazaDataSet_Dugovi : TipiziraniDataSet
    {
        public AlmeNixBazaDataSet_Dugovi() : base("AlmeNixBazaDataSet_Dugovi")
        {
            DUG = Dodaj(new Tablica("DUG", "ID:i"));
            DUGOVI_POSTAVKE = Dodaj(new Tablica("DUGOVI_POSTAVKE", "ID:i"));
        }

        public Tablica DUG { get; }
        public Tablica DUGOVI_POSTAVKE { get; }
    }
}

namespace AlmeNix.AlmeNixBazaDataSet_DugoviTableAdapters
{
    public class DUGTableAdapter : TableAdapterBaza
    {
        public int Fill(Tablica tablica, int idDuga)
        {
            return Napuni(tablica, "SELECT * FROM DUGOVI WHERE ID = @ID", "@ID", idDuga);
        }
    }

    /// <summary>Stavke duga (DUGOVI_POSTAVKE.DUG_ID); bez id-a sve stavke.</summary>
    public class DUGOVI_POSTAVKETableAdapter : TableAdapterBaza
    {
        public int Fill(Tablica tablica, int? idDuga)
        {
            return Napuni(tablica, "SELECT * FROM DUGOVI_POSTAVKE WHERE @DUG_ID IS NULL OR DUG_ID = @DUG_ID ORDER BY ID", "@DUG_ID", idDuga);
        }
    }
}
