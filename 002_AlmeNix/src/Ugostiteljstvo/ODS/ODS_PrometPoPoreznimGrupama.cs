/*
 * Carries one group's figures in public fields with matching read-only properties, and does no
 * arithmetic or validation of its own.
 */
namespace AlmeNix.Ugostiteljstvo.ODS 
{
    public class ODS_PrometPoPoreznimGrupama 
    {
        /// <summary>
        /// Values are set only through these public fields, because no property has a setter.
        /// </summary>
        public int _ID;
        public string _NAZIV;
        public double _OSNOVICA;
        public double _IZNOS_PDV;
        public double _IZNOS_PNP;
        /// <summary>
        /// Rates and amounts are stored independently, so nothing recomputes _IZNOS_PDV or
        /// _IZNOS_PNP when a rate or _OSNOVICA changes.
        /// </summary>
        public double _STOPA_PDV;
        public double _STOPA_PNP;
        public double _POVRATNA_NAKNADA;
        public double _CIJENA_PRODAJNA_SVEUKUPNO;

        /// <summary>
        /// Each property returns its field's current value unchanged.
        /// </summary>
        public int ID
        {
            get { return _ID; }
        }

        public string NAZIV
        {
            get { return _NAZIV; }
        }

        public double OSNOVICA
        {
            get { return _OSNOVICA; }
        }

        public double POVRATNA_NAKNADA
        {
            get { return _POVRATNA_NAKNADA; }
        }

        public double STOPA_PDV
        {
            get { return _STOPA_PDV; }
        }

        public double IZNOS_PDV
        {
            get { return _IZNOS_PDV; }
        }

        public double STOPA_PNP
        {
            get { return _STOPA_PNP; }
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
