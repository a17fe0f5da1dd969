using System;

namespace AlmeNix
{
    /// <summary>
    /// Zaglavlje izmjene cjenika (tablica CJENIK_IZMJENE). Napomena se sprema u stupac PRISUSTVOVALI.
    /// </summary>
    public class CjenikIzmjene
    {
        public string Id;
        public long RedniBroj;
        public DateTime datumOd;
        public DateTime datumDo;
        public string Naziv = string.Empty;
        public long zaposleniId;
        public string Napomena = string.Empty;
        public bool Zavrsen;
    }

    /// <summary>
    /// Stavka izmjene cjenika (tablica CJENIK_IZMJENE_POSTAVKE): stara i nova prodajna cijena
    /// bez (VP) i s PDV-om (MP), količina na stanju, popust i stopa PDV-a u postocima.
    /// </summary>
    public class CjenikIzmjenaPostavka
    {
        public string CjenikIzmjenaId;
        public string MaterijalId;
        public double kolicina;
        public double CijenaProdajnaVP;
        public double CijenaProdajnaMP;
        public double CijenaProdajnaNovaVP;
        public double CijenaProdajnaNovaMP;
        public double Popust;
        public double PDVstopa;
    }
}
