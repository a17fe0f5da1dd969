namespace AlmeNix.ODS
{
    /// <summary>
    /// A discount granted on a document, summed per discount rate: the label to print and the amount
    /// taken off the price with VAT.
    /// </summary>
    public class ODS_ObracunatiPopusti
    {
        public string naziv { get; set; }
        public double iznos { get; set; }
    }
}
