/*
 * Wraps a single pdf string and a nested error in a serializable object.
 */
using System;

namespace AlmeNix.eRacunEposlovanjeHr
{
    [Serializable]
    public class QueryPdfDocumentsModel
    {
        public string pdf { get; set; }
        public AnwswerModelNegative error { get; set; }
    }
}
