/*
 * Settable holder for one intake line: date, supplier name, delivery-note number, quantity and
 * VRSTA_NAZIV_BRASNA_SMJESE_KONCENTRATA.
 */
using System;

namespace AlmeNix.Ugostiteljstvo.ODS
{
    public class ODS_KEUB_ULAZ
    {
        public DateTime Datum { get; set; }

        public string NAZIV_DOBAVLJACA { get; set; }

        public string BROJ_OTPREMNICE { get; set; }

        public Double KOLICINA { get; set; }

        public string VRSTA_NAZIV_BRASNA_SMJESE_KONCENTRATA { get; set; }
    }
}
