using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Klasa koja sadrzi svojstva za rad sa kategorijama materijala
    /// </summary>
    public class KategorijaMaterijala
    {
        private long kategorijaId;
        /// <summary>
        /// Id kategorije
        /// <summary>
        public long KategorijaId
        { 
          get { return kategorijaId; }
          // Setting the id also overwrites the code with the same value, so SifraKategorije must
          // be assigned after KategorijaId to keep a different code.
          set { kategorijaId = value; sifraKategorije = value; }
        }

        private long sifraKategorije = 0;
        /// <summary>
        /// Sifrakategorije
        /// <summary>
        public long SifraKategorije
        {
            get { return sifraKategorije; }
            set { sifraKategorije = value; }
        }

        private string kategorija;
        /// <summary>
        /// Naziv kategorije
        /// <summary>
        public string Kategorija
        {
            get { return kategorija; }
            set 
            {
                // An empty name is stored as a single space; null is stored as it is.
                if (value == string.Empty)
                {
                    value = " ";
                }
                kategorija = value; 
            }
        }
    }
}
