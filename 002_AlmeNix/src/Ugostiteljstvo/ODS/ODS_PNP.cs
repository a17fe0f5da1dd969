/*
 * Carries one row of a per-city PNP summary: city code and name, number of objects, base, rate and
 * amount. Values go in through the public underscore fields and come out unchanged through
 * read-only properties with the same names minus the underscore.
 */
using System;

namespace AlmeNix.Ugostiteljstvo.ODS
{
    public class ODS_PNP
    {
        public string _SIFRA_GRADA;
        public string _NAZIV_GRADA;
        public Int32 _BROJ_OBJEKATA;
        public double _OSNOVICA;
        /// <summary>
        /// Stored as given; nothing here derives it from _OSNOVICA and _STOPA_PNP.
        /// </summary>
        public double _IZNOS_PNP;
        public double _STOPA_PNP;


        public string SIFRA_GRADA
        {
            get
            {
                return _SIFRA_GRADA;
            }
        }

        public string NAZIV_GRADA
        {
            get
            {
                return _NAZIV_GRADA;
            }
        }

        public Int32 BROJ_OBJEKATA
        {
            get
            {
                return _BROJ_OBJEKATA;
            }
        }

        public double OSNOVICA
        {
            get
            {
                return _OSNOVICA;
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
    }
}
