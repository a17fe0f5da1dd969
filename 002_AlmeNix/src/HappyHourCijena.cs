using System;
using System.Data;

namespace AlmeNix
{
    /// <summary>
    /// Cijena normativa u trenutku prodaje: aktivni happy hour koji tada vrijedi (datum, označeni dan
    /// u tjednu, vrijeme unutar raspona) daje cijenu upisanu za taj normativ u svojim stavkama; inače
    /// ostaje redovna cijena. Raspon koji prelazi ponoć (npr. 22:00 - 02:00) nakon ponoći pripada
    /// danu u kojem je počeo.
    /// </summary>
    public static class HappyHourCijena
    {
        public static bool vrijedi(HappyHour hh, DateTime trenutak)
        {
            TimeSpan vrijeme = trenutak.TimeOfDay;
            DateTime dan = trenutak.Date;
            if (hh.vrijemeOd <= hh.vrijemeDo)
            {
                if (vrijeme < hh.vrijemeOd || vrijeme > hh.vrijemeDo)
                    return false;
            }
            else if (vrijeme < hh.vrijemeOd)
            {
                if (vrijeme > hh.vrijemeDo)
                    return false;
                dan = dan.AddDays(-1);
            }
            bool[] dani = { hh.ned, hh.pon, hh.uto, hh.sri, hh.cet, hh.pet, hh.sub };
            return hh.aktivni && dani[(int)dan.DayOfWeek] && hh.datumOd.Date <= dan && dan <= hh.datumDo.Date;
        }

        public static double vratiCijenu(long normativId, double cijena, DateTime trenutak)
        {
            HappyHourManager hhm = new HappyHourManager();
            foreach (DataRow red in hhm.vratiHappyHour(true).Rows)
            {
                HappyHour hh = hhm.vratiHappyHourIStavke(red["ID"].ToString());
                if (!vrijedi(hh, trenutak))
                    continue;
                foreach (Normativ n in hh.normativi)
                {
                    if (n != null && n.id == normativId)
                        return n.cijena;
                }
            }
            return cijena;
        }
    }
}
