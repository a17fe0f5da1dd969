/*
 * Serializable record of a document's id, supplier and customer party ids, issue and rejection
 * details, and a nested error.
 */
using System;

namespace AlmeNix.eRacunEposlovanjeHr
{
    [Serializable]
    public class PodaciDokumenta
    {
        public string documentId { get; set; }
        /// <summary>
        /// Dates are kept as raw strings, and nothing here parses or checks their format.
        /// </summary>
        public string issueDate { get; set; }
        public string supplierPartyId { get; set; }
        public string customerPartyId { get; set; }
        public string rejectionDate { get; set; }
        /// <summary>
        /// A value type, so it reads 0 when never set rather than null.
        /// </summary>
        public int rejectionType { get; set; }
        public string rejectionReason { get; set; }
        public AnwswerModelNegative error { get; set; }
    }
}
