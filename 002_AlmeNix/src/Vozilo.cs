using System;

namespace AlmeNix
{
    /// <summary>
    /// Vozilo iz tablice VOZILA. Nazivi vrste, vlasnika i korisnika nisu stupci tablice,
    /// VozilaManager ih dohvaća prema njihovim id-jevima.
    /// </summary>
    public class Vozilo
    {
        public string id;
        public DateTime creationDate;
        public DateTime lastUpdateDate;
        public string marka = string.Empty;
        public string model = string.Empty;
        public int vrstaAutomobilaId = -1;
        public string vrstaAutomobila = string.Empty;
        public string boja = string.Empty;
        public string snagaKW = string.Empty;
        public bool aktivno = true;
        public double trenutnaKM;
        public string brojSasije = string.Empty;
        public string registracija = string.Empty;
        public string napomena = string.Empty;
        public int vlasnikId = -1;
        public string vlasnik = string.Empty;
        public int korisnikID = -1;
        public string korisnik = string.Empty;
    }
}
