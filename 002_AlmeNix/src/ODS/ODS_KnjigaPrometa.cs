using System;

namespace AlmeNix.ODS
{
    /// <summary>
    /// One day of the turnover book: the day's takings split by payment method.
    /// </summary>
    public class ODS_KnjigaPrometa
    {
        public DateTime datum { get; set; }
        public double iznosGotovina { get; set; }
        public double iznosKartica { get; set; }
        public double iznosCek { get; set; }
        public double iznosVirman { get; set; }
        public double iznosOstalo { get; set; }
        public double iznosUkupno { get; set; }
    }
}
