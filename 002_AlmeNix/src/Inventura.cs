using System;

namespace AlmeNix
{
    /// <summary>
    /// Zaglavlje inventure (tablica INVENTURA); stavke su InventuraPostavka.
    /// </summary>
    public class Inventura
    {
        public long Id;
        public long RedniBroj;
        public DateTime datum;
        public string Naziv = string.Empty;
        public long zaposleniId;
        public string Prisustvovali = string.Empty;
        public bool Zavrsen;

        /// <summary>
        /// Zbroj razlika prodajnih cijena stavki, puni ga samo InventuraManager.VratiInventureKaoObjekte.
        /// </summary>
        public double razlikaProdajnihCijena;
    }
}
