/*
 * Builds the daily turnover report for small invoices: napuni loads one entry per day for
 * datumOd–datumDo, binds them as source "KnjigaPrometa" and passes their total as "ukupno".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlmeNix.ODS;

namespace AlmeNix
{
    /// <summary>Knjiga prometa dnevno zbirno: za svaki dan razdoblja iznosi po načinu plaćanja.</summary>
    public class FormReportKnjigaPrometaPoDanima : FormIzvjestaj
    {
        public FormReportKnjigaPrometaPoDanima(DateTime datumOd, DateTime datumDo)
            : base("KNJIGA PROMETA - DNEVNO ZBIRNO", "ReportKnjigaPrometaPoDanima", datumOd, datumDo)
        {
        }

        protected override void napuni()
        {
            List<ODS_KnjigaPrometa> lista = new PrometManagerMaliRacuni().vratiKnjigPrometaPoDanima(datumOd, datumDo);
            dodajIzvor("KnjigaPrometa", lista);
            // For example, days of 100 and 250.50 give 350.50; an empty period gives 0.
            dodajParametar("ukupno", iznos(lista.Sum(s => s.iznosUkupno)));
        }
    }
}
