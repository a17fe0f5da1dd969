namespace AlmeNix
{
    /// <summary>
    /// Normativ (artikl ugostiteljske ponude, tablica NORMATIVI) s cijenom i poreznom grupom.
    /// Materijali od kojih se sastoji su u SASTAVNICE.
    /// </summary>
    public class Normativ
    {
        public int id;
        public string naziv = string.Empty;
        public double cijena;
        public long poreznaGrupaId = -1;
        public PoreznaGrupa poreznaGrupaObject = null;

        /// <summary>
        /// Šifra klasifikacije proizvoda (KPD) za e-račun.
        /// </summary>
        public string KpdSifra = string.Empty;
    }
}
