using System.Collections.Generic;

namespace AlmeNix.ODS
{
    /// <summary>
    /// The turnover of a shop over a period as serialised to the document-exchange XML: who sends
    /// it, the period, the totals (as text with two decimals) and the breakdowns.
    /// </summary>
    public class Promet
    {
        public string OIB { get; set; }
        public string BrojProdavaonice { get; set; }
        public string naziv { get; set; }
        public string DatumOd { get; set; }
        public string DatumDo { get; set; }
        public string Ukupno { get; set; }
        public string UkupnoArtikli { get; set; }
        public string UkupnoUsluge { get; set; }
        public string NabavnaUkupno { get; set; }
        public string ObracunaniPopustNaArtiklima { get; set; }
        public List<ODS_PrometPoNacinuPlacanjaMaliRacuni> PrometPoNacinuPlacanja { get; set; }
        public List<ODS_PrometPoOsobljuMaliRacuni> PrometPoOsoblju { get; set; }
        public List<ODS_PrometPoPoreznimGrupamaMaliRacuni> PrometPoPoreznimGrupama { get; set; }
    }
}
