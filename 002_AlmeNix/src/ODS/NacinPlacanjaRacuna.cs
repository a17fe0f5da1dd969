namespace AlmeNix.ODS
{
    /// <summary>
    /// One payment of an invoice (a row of NACIN_PLACANJA_RACUNA): an invoice paid in several ways
    /// has one of these per way. The invoice report binds to the properties.
    /// </summary>
    public class NacinPlacanjaRacuna
    {
        public long racunId { get; set; }
        public string nacin { get; set; }
        public double iznos { get; set; }
    }
}
