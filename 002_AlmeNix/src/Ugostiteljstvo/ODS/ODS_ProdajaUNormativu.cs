/*
 * Holds one row of figures as plain public fields and exposes each through a read-only property of
 * the same name without the leading underscore. No member computes, checks or links any value, so
 * every number is exactly what the filling code assigned.
 */
namespace AlmeNix.Ugostiteljstvo.ODS 
{
    public class ODS_ProdajaUNormativu 
    {
        /// <summary>
        /// The public fields are the only way to fill the record, since the properties have no
        /// setters; a field never assigned reads as 0 or null.
        /// </summary>
        public int _ID;
        public string _NAZIV;
        public string _JEDINICA_MJERE;
        /// <summary>
        /// Nothing here ties the amount fields together: _SVEUKUPNO_NABAVNA, for example, is not
        /// derived from _UKUPNO_NABAVNA and _PDV_NABAVNA, so changing one leaves the others as they
        /// were.
        /// </summary>
        public double _UKUPNO_NABAVNA; 
        public double _PDV_NABAVNA;
        public double _SVEUKUPNO_NABAVNA;
        public double _MARZA;
        public double _CIJENA_PRODAJNA; 
        public double _KOLICINA;
        public double _UKUPNO_BEZ_POREZA;
        public double _IZNOS_PDV;
        public double _IZNOS_PNP;
        public double _CIJENA_PRODAJNA_SVEUKUPNO;

        /// <summary>
        /// Each getter reads its field on every call, so a later write to the field shows through
        /// the property.
        /// </summary>
        public int ID
        {
            get { return _ID; }
        }

        public string NAZIV
        {
            get { return _NAZIV; }
        }

        public string JEDINICA_MJERE
        {
            get { return _JEDINICA_MJERE; }
        }

        public double UKUPNO_NABAVNA
        {
            get { return _UKUPNO_NABAVNA; }
        }

        public double PDV_NABAVNA
        {
            get { return _PDV_NABAVNA; }
        }

        public double SVEUKUPNO_NABAVNA
        {
            get { return _SVEUKUPNO_NABAVNA; }
        }

        public double MARZA
        {
            get { return _MARZA; }
        }

        public double CIJENA_PRODAJNA
        {
            get { return _CIJENA_PRODAJNA; }
        }

        public double KOLICINA
        {
            get { return _KOLICINA; }
        }

        public double UKUPNO_BEZ_POREZA
        {
            get { return _UKUPNO_BEZ_POREZA; }
        }   

        public double IZNOS_PDV
        {
            get { return _IZNOS_PDV; }
        }

        public double IZNOS_PNP
        {
            get { return _IZNOS_PNP; }
        }

        public double CIJENA_PRODAJNA_SVEUKUPNO
        {
            get { return _CIJENA_PRODAJNA_SVEUKUPNO; }
        }
    }
}
