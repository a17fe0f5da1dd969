using System.Drawing;

namespace AlmeNix
{
    /// <summary>
    /// Gumb za brzi unos artikla ili usluge (tablica GUMB_MATERIJAL). Gumb s praznim radId
    /// nosi materijal, inače uslugu.
    /// </summary>
    public class GumbMaterijal
    {
        public string gumbName;
        public string natpis;
        public string materijalId;
        public Materijal materijal;
        public string radId;
        public Rad rad;
        public string x, y;
        public string slika;
        public Image slikaBlob;
        public string boja, bojaFonta, velicinaFonta, pozicijaTeksta;
    }
}
