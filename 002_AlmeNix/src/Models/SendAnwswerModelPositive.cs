using System;
using AlmeNix.eRacunMer;

namespace AlmeNix.Models
{
    /// <summary>
    /// Odgovor moj-eRačuna na slanje dokumenta: elektronički id i broj dokumenta koje mu je dao. Odbijeno slanje
    /// stiže kao uspješan odgovor s ElectronicId 0 i bez DocumentNr; error puni klijent.
    /// </summary>
    [Serializable]
    public class SendAnwswerModelPositive
    {
        public int ElectronicId { get; set; }
        public string DocumentNr { get; set; }
        public AnwswerModelNegative error { get; set; }
    }
}
