/*
 * One stocktake line: the count and material it belongs to, its previous and counted quantities,
 * their price differences, and the purchase price, selling price and VAT rate used for totals.
 */
namespace AlmeNix
{
    public class InventuraPostavka
    {
        //inventura id
        public long InventuraId;

        //redni broj stavke materijala na inventuri
        public long RedniBroj;

        //materijal id
        public string MaterijalId;

        public string MaterijalNaziv;

        public double PrijasnjeStanje;

        public double ZatecenoStvarnoStanje;

        public double RazlikaNabavneCijene;

        public double RazlikaProdajneCijene;

        public double CijenaNabavnaVP;
        public double CijenaProdajnaVP;
        public double PDVstopa;
    }
}
