/*
 * Plain serializable status and message strings with a nested error, and no logic or validation.
 */
using System;

namespace AlmeNix.eRacunEposlovanjeHr
{
    [Serializable]
    public class PingModel
    {
        public string status { get; set; }
        public string message { get; set; }
        public AnwswerModelNegative error { get; set; }
    }
}
