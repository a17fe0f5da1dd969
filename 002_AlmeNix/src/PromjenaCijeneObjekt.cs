using System;

namespace AlmeNix
{
    /// <summary>
    /// Jedna promjena cijene za zapisnik o promjeni cijene (tablica ZAPISNIK_O_PROMJENI_CIJENE):
    /// cijene s PDV-om po jedinici, količina na stanju i iznos za zaduženje knjige popisa.
    /// Polja, jer ih ZapisnikOPromjeniCijeneManager puni i preko out argumenata.
    /// </summary>
    public class PromjenaCijeneObjekt
    {
        public string materijalId;
        public string materijalOpis;
        public double staraCijena;
        public double novaCijena;
        public double trenutnaKolicina;
        public double razlikaZaZaduzenje;
        public double razlikaPDVa;
        public bool razlikaZbogOslobodjenoPlacanjaPDVa;
        public string opisPromjene;

        /// <summary>
        /// Popust u postocima; 0 ili double.MinValue znače da promjena nije zbog popusta.
        /// </summary>
        public double popust;

        public long racunId = -1;
        public long primkaId = -1;
        public long cjenikId = -1;

        /// <summary>
        /// Datum promjene ili cjenika; bez njega se zapisnik upisuje s trenutnim vremenom.
        /// </summary>
        public DateTime? datumIzmjeneIliCjenika;

        /// <summary>
        /// Iznos popusta za cijelu količinu: (stara - nova cijena) * količina, samo kad je
        /// promjena zbog popusta.
        /// </summary>
        public double popustIznos
        {
            get
            {
                if (popust == 0 || popust == double.MinValue || popust == int.MinValue)
                    return 0;
                return (staraCijena - novaCijena) * trenutnaKolicina;
            }
        }
    }
}
