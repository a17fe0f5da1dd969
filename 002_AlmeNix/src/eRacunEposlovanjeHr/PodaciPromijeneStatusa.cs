/*
 * A status string, the change time as text, a note and a nested error form one serializable
 * status-change record.
 */
using System;

namespace AlmeNix.eRacunEposlovanjeHr
{
    [Serializable]
    public class PodaciPromijeneStatusa
    {
        public string status { get; set; }
        public string changedOn { get; set; }
        /// <summary>
        /// A double, so it defaults to 0 and can carry binary rounding on decimal amounts.
        /// </summary>
        public double partialPaymentAmount { get; set; }
        public string note { get; set; }
        public AnwswerModelNegative error { get; set; }
    }
}
