namespace AlmeNix
{
    /// <summary>
    /// Zaposlenik (tablica ZAPOSLENI) s podacima za prijavu u program iz tablice KORISNICI.
    /// Osobni podaci i Id dolaze iz klase Osoba.
    /// </summary>
    public class Zaposleni : Osoba
    {
        public bool aktivni = true;

        // KORISNICI.KORISNIK, LOZINKA i GAZDA; prazni dok se ne učitaju podaci za prijavu
        public string korisnickoIme = string.Empty;
        public string korisnickaLozinka = string.Empty;
        public bool korisnikGazda = false;
    }
}
