/*
 * Carries an identifier and schema pair plus an optional nested error as serializable data.
 */
using System;

namespace AlmeNix.eRacunEposlovanjeHr
{
    [Serializable]
    public class AmsCheckRequest
    {
        public string identifier { get; set; }
        public string schema { get; set; }

        public AnwswerModelNegative error { get; set; }
    }
}
