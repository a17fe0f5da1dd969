/*
 * Carries one turnover row for a date and payment method, with the base, PDV and PNP rates and
 * amounts, POVRATNA_NAKNADA and a grand selling price. As in ODS_PNP, callers write the public
 * underscore fields and readers use get-only properties that return them unchanged.
 */
using System;

namespace AlmeNix.Ugostiteljstvo.ODS
{
    public class ODS_PrometPoPoreznimGrupamaNacinPlacanja
    {
        /// <summary>
        /// No constructor assigns anything, so _DATUM stays DateTime.MinValue and every double
        /// stays 0 until a caller sets it.
        /// </summary>
        public DateTime _DATUM;
        public string _NACIN_PLACANJA;
        public double _OSNOVICA;
        public double _IZNOS_PDV;
        public double _IZNOS_PNP;
        public double _STOPA_PDV;
        public double _STOPA_PNP;
        public double _POVRATNA_NAKNADA;
        /// <summary>
        /// Not computed from the other fields here; it agrees with the base, the taxes and
        /// POVRATNA_NAKNADA only if the caller makes it so.
        /// </summary>
        public double _CIJENA_PRODAJNA_SVEUKUPNO;

        public DateTime DATUM
        {
            get
            {
                return _DATUM;
            }
        }

        public string NACIN_PLACANJA
        {
            get
            {
                return _NACIN_PLACANJA;
            }
        }

        public double OSNOVICA
        {
            get
            {
                return _OSNOVICA;
            }
        }

        public double POVRATNA_NAKNADA
        {
            get
            {
                return _POVRATNA_NAKNADA;
            }
        }

        public double STOPA_PDV
        {
            get
            {
                return _STOPA_PDV;
            }
        }

        public double IZNOS_PDV
        {
            get
            {
                return _IZNOS_PDV;
            }
        }

        public double STOPA_PNP
        {
            get
            {
                return _STOPA_PNP;
            }
        }

        public double IZNOS_PNP
        {
            get
            {
                return _IZNOS_PNP;
            }
        }

        public double CIJENA_PRODAJNA_SVEUKUPNO
        {
            get
            {
                return _CIJENA_PRODAJNA_SVEUKUPNO;
            }
        }
    }
}
