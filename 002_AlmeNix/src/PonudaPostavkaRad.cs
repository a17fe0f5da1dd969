/*
 * Holds one work line of an offer for PonudaPostavkaRadoviManager: the work's numeric ID, prices
 * with and without tax, quantity, discount, two tax rates and tax flags. It also holds a display
 * name and unit of measure, filled from the work record when the line is loaded. Unlike the
 * material line it has no return fee, and most numeric fields start at -1.
 */
namespace AlmeNix
{
    public class PonudaPostavkaRad
    {
        /// <summary>
        /// Stays -1 on objects built by VratiPonudaPostavkeRada, which does not read the ID column.
        /// Inserts use it only when told to reuse an existing ID.
        /// </summary>
        public int ID = -1;
        private long ponudaID = -1;
        /// <summary>
        /// Numeric, so it is written into SQL without quotes.
        /// </summary>
        private long radID = -1;
        private double cijenaPojedinacno = -1;
        private double kolicina = -1;
        private double cijenaUkupno = -1;
        private double cijenaSPDV = -1;
        private double popust = 0;
        /// <summary>
        /// Has no initializer, so it starts at 0.
        /// </summary>
        private double cijenaUkupnoSPDVIPopustom;
        /// <summary>
        /// Not stored in the line table. The manager copies these values from the Rad lookup for
        /// display.
        /// </summary>
        private string naziv;
        private string jedinicaMjere;
        public double stopaPDV;
        public double stopa2 = 0;
        public bool neoporezivo = false;
        public bool oslobodjenjePDV = false;

        public string JedinicaMjere
        {
            get
            {
                return jedinicaMjere;
            }

            set
            {
                jedinicaMjere = value;
            }
        }

        public string Naziv
        {
            get
            {
                return naziv;
            }

            set
            {
                naziv = value;
            }
        }

        public long PonudaID
        {
            get
            {
                return ponudaID;
            }

            set
            {
                ponudaID = value;
            }
        }

        public long RadID
        {
            get
            {
                return radID;
            }

            set
            {
                radID = value;
            }
        }

        public double CijenaPojedinacno
        {
            get
            {
                return cijenaPojedinacno;
            }

            set
            {
                cijenaPojedinacno = value;
            }
        }

        public double Kolicina
        {
            get
            {
                return kolicina;
            }

            set
            {
                kolicina = value;
            }
        }

        public double CijenaUkupno
        {
            get
            {
                return cijenaUkupno;
            }

            set
            {
                cijenaUkupno = value;
            }
        }

        public double CijenaSPDV
        {
            get
            {
                return cijenaSPDV;
            }

            set
            {
                cijenaSPDV = value;
            }
        }

        public double Popust
        {
            get
            {
                return popust;
            }

            set
            {
                // Rounded to Konstante.BROJ_DECIMALA places with Math.Round's default
                // midpoint-to-even rule.
                popust = System.Math.Round(value, Konstante.BROJ_DECIMALA);
            }
        }

        public double CijenaUkupnoSPDViPopustom
        {
            get
            {
                return cijenaUkupnoSPDVIPopustom;
            }

            set
            {
                cijenaUkupnoSPDVIPopustom = value;
            }
        }
    }
}
