using System;
using System.Collections.Generic;

namespace AlmeNix
{
    /// <summary>
    /// Stanje skladišta na zadani datum (tablica STANJE_SKLADISTA_DO_DATUMA, istih stupaca kao
    /// STANJE_SKLADISTA), za nabavne cijene i prijenos stanja na kraju godine. Tablica se puni
    /// slaganjem iz dokumenata od početka godine datuma do kraja tog dana.
    /// </summary>
    public class StanjeSkladistaManagerDoDatuma
    {
        private const string tableName = "STANJE_SKLADISTA_DO_DATUMA";

        /// <summary>
        /// Slaže stanje na kraju dana datum; s popisom (npr. "'A','B'") samo za te materijale.
        /// </summary>
        public void sloziStanjeSkladistaPremaRacunimaiPrimkamaInventuramaiOtpisimaDoDatuma(DateTime datum, int brojSkladista, string samoZaIdMaterijalaCommaSep = null)
        {
            List<string> samoZa = MaterijaliManager.razdvojiPopisIdjeva(samoZaIdMaterijalaCommaSep);
            Dictionary<string, double> stanja = StanjeSkladistaManager.izracunajStanja(datum, brojSkladista, samoZa.Count == 1 ? samoZa[0] : null);
            StanjeSkladistaManager.upisiStanja(tableName, brojSkladista, stanja, samoZa);
        }

        /// <summary>
        /// Količina iz zadnjeg slaganja; 0 kad materijal nije na stanju.
        /// </summary>
        public double vratiBrojStanjaSkladista(string materijalId, int brojSkladista)
        {
            return StanjeSkladistaManager.vratiIzTablice(tableName, materijalId, brojSkladista);
        }

        public StanjeSkladista[] vratiStanjaSkladistaRazlicitaOdNule()
        {
            return StanjeSkladistaManager.vratiRazlicitaOdNule(tableName);
        }
    }
}
