namespace AlmeNix
{
    /// <summary>
    /// Status of an e-invoice at the intermediary (E_INVOICE_DOCUMENTS.status; E_INVOICE_STATUS_ENUM holds the names).
    /// The numbers follow the intermediary's order of the document's life, in steps of ten.
    /// </summary>
    public enum eInvoice_Status
    {
        Zaprimljen = 10,
        NaSlanju = 20,
        Poslan = 30,
        Isporucen = 40,
        Odobren = 50,
        Odbijen = 60,
        PlacenUPotpunosti = 70,
        PlacenParcijalno = 80,
        NeuspjesnaIsporuka = 90
    }
}
