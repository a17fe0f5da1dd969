/*
 * Wraps a single document string and a nested error in a serializable object.
 */
using System;

namespace AlmeNix.eRacunEposlovanjeHr
{
    [Serializable]
    public class QueryXmlDocumentsModel
    {
        public string document { get; set; }
        public AnwswerModelNegative error { get; set; }
    }
}
