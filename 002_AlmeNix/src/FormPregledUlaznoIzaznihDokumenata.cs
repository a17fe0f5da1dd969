using System;
using System.Data;
using System.Linq;

namespace AlmeNix
{
    /// <summary>
    /// Ulazni (primke, povrati ...) i izlazni (otpremnice, otpisi, računi) dokumenti razdoblja po
    /// datumu, s partnerom i iznosom. Razdoblje se bira u prozoru, zadano je tekući mjesec.
    /// </summary>
    public class FormPregledUlaznoIzaznihDokumenata : FormIzvjestaj
    {
        public FormPregledUlaznoIzaznihDokumenata()
            : base("PREGLED ULAZNIH I IZLAZNIH DOKUMENATA", "ReportUlaznoIzlazniDokumenti", Konstante.vratiDatumPocetakOvogMjeseca(DateTime.Now), DateTime.Now, true)
        {
        }

        protected override void napuni()
        {
            DataTable dt = new IzvjestajiManager().vratiUlazneIIzlazneDokumente(datumOd, datumDo);
            dodajIzvor("Dokumenti", dt);
            dodajParametar("ulazUkupno", iznos(dt.Rows.Cast<DataRow>().Where(r => r["SMJER"].ToString() == "ULAZ").Sum(r => Vrijednost.uDouble(r["IZNOS"]))));
            dodajParametar("izlazUkupno", iznos(dt.Rows.Cast<DataRow>().Where(r => r["SMJER"].ToString() == "IZLAZ").Sum(r => Vrijednost.uDouble(r["IZNOS"]))));
        }
    }
}
