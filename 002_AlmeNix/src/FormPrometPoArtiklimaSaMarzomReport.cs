using System;
using System.Collections.Generic;
using System.Linq;
using AlmeNix.ODS;

namespace AlmeNix
{
    /// <summary>
    /// Prodaja po artiklima u razdoblju s nabavnom vrijednošću (nabavne cijene na zadnji dan
    /// razdoblja), prodajnom vrijednošću bez i s PDV-om i maržom u postocima.
    /// </summary>
    public class FormPrometPoArtiklimaSaMarzomReport : FormIzvjestaj
    {
        public FormPrometPoArtiklimaSaMarzomReport(DateTime datumOd, DateTime datumDo)
            : base("PROMET PO ARTIKLIMA S MARŽAMA", "ReportPrometPoArtiklimaSaMarzom", datumOd, datumDo)
        {
        }

        protected override void napuni()
        {
            List<ODS_PrometArtikalaSaMarzama> lista = new PrometManagerMaliRacuni().prometPoArtiklimaSaMarzom(datumOd, datumDo);
            dodajIzvor("PrometArtikalaSaMarzama", lista);
            double nabavna = lista.Sum(s => s.nabavnaUkupno), prodajna = lista.Sum(s => s.prodajnaUkupno);
            dodajParametar("nabavnaUkupno", iznos(nabavna));
            dodajParametar("prodajnaUkupno", iznos(prodajna));
            dodajParametar("prodajnaUkupnoSaPDV", iznos(lista.Sum(s => s.prodajnaUkupnoSaPDV)));
            dodajParametar("marza", nabavna == 0 ? "" : iznos((prodajna / nabavna - 1) * 100) + " %");
        }
    }
}
