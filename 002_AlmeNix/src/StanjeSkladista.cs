namespace AlmeNix
{
    /// <summary>
    /// Jedan redak tablice STANJE_SKLADISTA (ili STANJE_SKLADISTA_DO_DATUMA): šifra materijala,
    /// skladište i količina na njemu.
    /// </summary>
    public class StanjeSkladista
    {
        public string Sifra;
        public int SkladisteId;
        public double BrojKomada;
    }
}
