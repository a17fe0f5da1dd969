namespace AlmeNix.ODS
{
    /// <summary>
    /// One VAT rate of a report's recapitulation: base, tax and total.
    /// </summary>
    public class ODS_PDV
    {
        public double stopa { get; set; }
        public double osnovica { get; set; }
        public double iznos { get; set; }
        public double ukupno { get; set; }
    }
}
