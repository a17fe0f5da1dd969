namespace AlmeNix
{
    /// <summary>The rounding helpers of Konstante in the form the e-invoice code calls them (amount.zaokruziEracun()).</summary>
    public static class Decimalne
    {
        public static decimal zaokruziEracun(this decimal d) => Konstante.zaokruziEracun(d);

        public static decimal zaokruzi(this decimal d) => Konstante.zaokruzi(d);
    }
}
