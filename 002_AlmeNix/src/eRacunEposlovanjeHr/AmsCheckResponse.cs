/*
 * Holds the identifier and schema with a publishedOnAms flag, an mpsEndpoint string and a nested
 * error, all as plain serializable properties.
 */
using System;

namespace AlmeNix.eRacunEposlovanjeHr
{
    [Serializable]
    public class AmsCheckResponse
    {
        public string identifier { get; set; }
        public string schema { get; set; }

        /// <summary>
        /// A bool, so it reads false when never set.
        /// </summary>
        public bool publishedOnAms { get; set; }
        public string mpsEndpoint { get; set; }

        public AnwswerModelNegative error { get; set; }
    }
}
