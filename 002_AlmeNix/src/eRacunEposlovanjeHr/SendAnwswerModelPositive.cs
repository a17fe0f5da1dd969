/*
 * Holds a numeric id, a message, an insertedOn time kept as a string, and a nested error.
 */
using System;

namespace AlmeNix.eRacunEposlovanjeHr
{
    [Serializable]
    public class SendAnwswerModelPositive
    {
        public int id { get; set; }
        public string message { get; set; }
        public string insertedOn { get; set; }
        public AnwswerModelNegative error { get; set; }
    }
}
