/*
 * Holds one material line of an offer as PonudaPostavkaMaterijaliManager loads or saves it:
 * identifiers, unit and total prices with and without tax, quantity, discount, two tax rates, tax
 * flags and a return fee amount. Most numeric fields start at -1 until they are filled. The
 * discount setter rounds its value, and setting a nonzero return fee also raises the
 * PovratnaNaknada flag.
 */
namespace AlmeNix
{
    public class PonudaPostavkaMaterijal
    {
        /// <summary>
        /// Stays -1 unless it is copied from the ID column. The manager's insert writes it only
        /// when told to reuse an existing ID.
        /// </summary>
        public int ID = -1;
        private long ponudaID = -1;
        /// <summary>
        /// Kept as text and written quoted into SQL, with apostrophes doubled on insert and update.
        /// </summary>
        private string materijalID = "-1";
        private double cijenaPojedinacno = -1;
        private double kolicina = -1;
        private double cijenaUkupno = -1;
        private double cijenaSPDV = -1;
        private double popust = 0;
        /// <summary>
        /// Has no initializer, so it starts at 0 rather than -1.
        /// </summary>
        private double cijenaUkupnoSPDVIPopustom;
        private bool povratnaNaknada = false;
        public double stopaPDV;
        public double stopa2 = 0;
        private double _iznosPovratneNaknade = 0;
        public bool neoporezivo = false;
        public bool oslobodjenjePDV = false;
        public bool PovratnaNaknada
        {
            get
            {
                return povratnaNaknada;
            }
            set
            {
                povratnaNaknada = value;
            }
        }

        public double iznosPovratneNaknade
        {
            get
            {
                return _iznosPovratneNaknade;
            }
            set
            {
                _iznosPovratneNaknade = value;
                // This only raises the flag: setting 0 later leaves it true, so the manager
                // assigns PovratnaNaknada explicitly after loading.
                if (_iznosPovratneNaknade != 0)
                {
                    PovratnaNaknada = true;
                }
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

        public string MaterijalID
        {
            get
            {
                return materijalID;
            }

            set
            {
                materijalID = value;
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
                // midpoint-to-even rule, so stored and written discounts carry that precision.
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
