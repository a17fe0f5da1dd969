using System;
using System.Data;

namespace AlmeNix
{
    /// <summary>
    /// Knjiga popisa za razdoblje: zaduženja (primke, zapisnici o promjeni cijene, višak inventure),
    /// razduženja (prodaja robe, manjak inventure) i saldo od početka godine.
    /// </summary>
    public class FormKnjigaPopisaReport : FormIzvjestaj
    {
        public FormKnjigaPopisaReport(DateTime datumOd, DateTime datumDo)
            : base("KNJIGA POPISA", "ReportKnjigaPopisa", datumOd, datumDo)
        {
        }

        protected override void napuni()
        {
            DataTable dt = new IzvjestajiManager().vratiKnjiguPopisa(datumOd, datumDo);
            dodajIzvor("KnjigaPopisa", dt);
            dodajParametar("zaduzenje", iznos(zbroj(dt, "ZADUZENJE")));
            dodajParametar("razduzenje", iznos(zbroj(dt, "RAZDUZENJE")));
            dodajParametar("saldo", iznos(dt.Rows.Count == 0 ? 0 : Vrijednost.uDouble(dt.Rows[dt.Rows.Count - 1]["SALDO"])));
        }
    }
}
