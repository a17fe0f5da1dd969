namespace AlmeNix.ODS
{
    /// <summary>
    /// Sales of one item over a period with purchase and sale values and the margin in percent.
    /// </summary>
    public class ODS_PrometArtikalaSaMarzama
    {
        public string materijalId { get; set; }
        public string materijalNaziv { get; set; }
        public double kolicinaUkupno { get; set; }
        public double nabavnaJedinicno { get; set; }
        public double nabavnaUkupno { get; set; }
        public double prodajnaJedinicno { get; set; }
        public double prodajnaUkupno { get; set; }
        public double prodajnaUkupnoSaPDV { get; set; }
        public double marza { get; set; }
    }
}
