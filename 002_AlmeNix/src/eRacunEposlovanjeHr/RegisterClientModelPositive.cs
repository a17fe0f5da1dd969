/*
 * Holds an apiKey string and a nested error as plain serializable data.
 */
using System;

namespace AlmeNix.eRacunEposlovanjeHr
{
    [Serializable]
    public class RegisterClientModelPositive
    {
        public string apiKey { get; set; }
        public AnwswerModelNegative error { get; set; }
    }
}
