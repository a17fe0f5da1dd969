/*
 * Holds one day's KEUB figures as settable doubles: production figures in the PROIZVODNJA_
 * properties and consumption figures in the POTROSNJA_ properties, each group with its own UKUPNO
 * total. Nothing here computes or checks a value; callers fill every property.
 */
using System;

namespace AlmeNix.Ugostiteljstvo.ODS
{
    public class ODS_KEUB_PROIZVODNJA_POTROSNJA
    {
        /// <summary>
        /// Sets every quantity to 0.0, so a caller can add to any property without assigning it
        /// first. Datum is not set and stays DateTime.MinValue until assigned.
        /// </summary>
        public ODS_KEUB_PROIZVODNJA_POTROSNJA()
        {
            PROIZVODNJA_BIJELI_KRUH = 0.0;
            PROIZVODNJA_CRNI_KRUH = 0.0;
            PROIZVODNJA_GOTOVE_SMJESE = 0.0;
            PROIZVODNJA_KONCENTRATI = 0.0;
            PROIZVODNJA_KUKURUZNI_KRUH = 0.0;
            PROIZVODNJA_MIJESANI_KRUH = 0.0;
            PROIZVODNJA_OSTALI_PROIZVODI = 0.0;
            PROIZVODNJA_PECIVO = 0.0;
            PROIZVODNJA_POLUBIJELI_KRUH = 0.0;

            PROIZVODNJA_POSEBNI_KRUH = 0.0;
            
            PROIZVODNJA_RAZENI_KRUH = 0.0;
            
            PROIZVODNJA_UKUPNO = 0.0;

            POTROSNJA_BIJELO_BRASNO = 0.0;
            
            POTROSNJA_CRNO_BRASNO = 0.0;
            
            POTROSNJA_GOTOVE_SMJESE = 0.0;
            
            POTROSNJA_KONCENTRATI = 0.0;
            
            POTROSNJA_KUKURUZNO_BRASNO = 0.0;
            
            POTROSNJA_POLUBIJELO_BRASNO =  0.0;
            
            POTROSNJA_RAZENO_BRASNO = 0.0;
            
            POTROSNJA_UKUPNO = 0.0;
        }

        public DateTime Datum { get; set; }

        public Double PROIZVODNJA_BIJELI_KRUH { get; set; }

        public Double PROIZVODNJA_POLUBIJELI_KRUH { get; set; }

        public Double PROIZVODNJA_CRNI_KRUH { get; set; }

        public Double PROIZVODNJA_RAZENI_KRUH { get; set; }

        public Double PROIZVODNJA_KUKURUZNI_KRUH { get; set; }

        public Double PROIZVODNJA_MIJESANI_KRUH { get; set; }

        public Double PROIZVODNJA_POSEBNI_KRUH { get; set; }

        public Double PROIZVODNJA_PECIVO { get; set; }

        public Double PROIZVODNJA_OSTALI_PROIZVODI { get; set; }

        public Double PROIZVODNJA_GOTOVE_SMJESE { get; set; }

        public Double PROIZVODNJA_KONCENTRATI { get; set; }

        /// <summary>
        /// Stored by the caller, not summed from the PROIZVODNJA_ properties, so it matches their
        /// sum only if the caller keeps it that way.
        /// </summary>
        public Double PROIZVODNJA_UKUPNO { get; set; }

        public Double POTROSNJA_BIJELO_BRASNO { get; set; }

        public Double POTROSNJA_POLUBIJELO_BRASNO { get; set; }

        public Double POTROSNJA_CRNO_BRASNO { get; set; }

        public Double POTROSNJA_RAZENO_BRASNO { get; set; }

        public Double POTROSNJA_KUKURUZNO_BRASNO { get; set; }

        public Double POTROSNJA_GOTOVE_SMJESE { get; set; }

        public Double POTROSNJA_KONCENTRATI { get; set; }
        
        /// <summary>
        /// Like PROIZVODNJA_UKUPNO, a stored value that is not derived from the POTROSNJA_
        /// properties.
        /// </summary>
        public Double POTROSNJA_UKUPNO { get; set; }
    }
}
