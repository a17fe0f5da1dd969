/*
 * Two boolean switches for incoming and outgoing invoices plus a nested error; switches that are
 * never set stay false.
 */
using System;

namespace AlmeNix.eRacunEposlovanjeHr
{
    [Serializable]
    public class F2settingsUpdateQuery
    {
        public bool AutomaticFiscalizeIncomingInvoices { get; set; }
        public bool AutomaticFiscalizeOutgoingInvoices { get; set; }
        public AnwswerModelNegative error { get; set; }
    }
}
