/*
 * Plain data holder for one promotion: discounts, date and time window, weekday flags, active flag
 * and priced items.
 */
using System;

namespace AlmeNix
{
    public class HappyHour
    {
        public string id, opis;
        public double popustPosto, popustIznos;
        public DateTime datumOd , datumDo;
        public TimeSpan vrijemeOd,vrijemeDo;
        public bool  pon,uto,sri,cet,pet,sub,ned,aktivni;
        public Normativ[] normativi;
    }


}
