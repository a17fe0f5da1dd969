/*
 * Two-string error shape, Error and Details, nested as the error property by most models here.
 */
using System;

namespace AlmeNix.eRacunEposlovanjeHr
{
    [Serializable]
    public class AnwswerModelNegative
    {
        public string Error { get; set; }
        public string Details { get; set; }
    }
}
