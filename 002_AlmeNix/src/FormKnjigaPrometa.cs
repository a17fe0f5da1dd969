using System;
using System.Data;

namespace AlmeNix
{
    /// <summary>
    /// Knjiga prometa po računima: svaki račun razdoblja s iznosima po načinu plaćanja (u
    /// ugostiteljstvu dnevni zbrojevi). Razdoblje se bira u prozoru, zadano je tekući mjesec.
    /// </summary>
    public class FormKnjigaPrometa : FormIzvjestaj
    {
        public FormKnjigaPrometa()
            : base("KNJIGA PROMETA PO RAČUNIMA", "ReportKnjigaPrometa", Konstante.vratiDatumPocetakOvogMjeseca(DateTime.Now), DateTime.Now, true)
        {
        }

        protected override void napuni()
        {
            DataTable dt = new IzvjestajiManager().vratiKnjiguPrometaPoRacunima(datumOd, datumDo);
            dodajIzvor("KnjigaPrometa", dt);
            dodajParametar("ukupno", iznos(zbroj(dt, PodaciOTvrtci.ugostiteljstvo ? "SVOTA" : "UKUPNO")));
        }
    }
}
