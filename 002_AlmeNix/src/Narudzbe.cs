namespace AlmeNix
{
    /// <summary>
    /// Zajednički dio narudžbi materijala (artikli s oznakom VodiNarudzbe, izvještaj
    /// FormIspisNarudbze). Kalkulacija ga uvozi s "using static"; za sada nema članova.
    /// </summary>
    public static class Narudzbe
    {
    }
}
