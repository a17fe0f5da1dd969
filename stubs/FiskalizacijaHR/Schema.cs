// Stand-in for the schema types of the outside fiscalisation library FiskalizacijaHR (the tax authority's CIS schema,
// namespace http://www.apis-it.hr/fin/2012/types/f73): only the types and members AlmeNix sets. Each type writes
// itself in the CIS element names; CentralniInformacijskiSustav wraps, signs and sends that XML.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace FiskalizacijaHR.Schema
{
    public enum OznakaSlijednostiType { P, N }
    public enum NacinPlacanjaType { G, K, C, T, O }
    public enum NacinPlacanjaNapojniceType { G, K, C, T, O }
    public enum OznakaZatvaranjaType { Z }

    internal static class Xml
    {
        public static readonly XNamespace Ns = "http://www.apis-it.hr/fin/2012/types/f73";

        /// <summary>An element in the CIS namespace; null (left out) when it has no content.</summary>
        public static XElement E(string naziv, object sadrzaj)
        {
            if (sadrzaj == null || (sadrzaj is string s && s.Length == 0)) return null;
            if (sadrzaj is bool b) sadrzaj = b ? "true" : "false";
            if (sadrzaj is System.Enum) sadrzaj = sadrzaj.ToString();
            return new XElement(Ns + naziv, sadrzaj);
        }

        /// <summary>A list element (Pdv, Pnp, Naknade) left out when empty.</summary>
        public static XElement Lista(string naziv, IEnumerable<XElement> stavke)
        {
            var s = stavke.ToList();
            return s.Count == 0 ? null : new XElement(Ns + naziv, s);
        }
    }

    public class BrojRacunaType
    {
        public string BrOznRac { get; set; }
        public string OznPosPr { get; set; }
        public string OznNapUr { get; set; }
        internal XElement UXml() => new XElement(Xml.Ns + "BrRac", Xml.E("BrOznRac", BrOznRac), Xml.E("OznPosPr", OznPosPr), Xml.E("OznNapUr", OznNapUr));
    }

    public class PorezType
    {
        public string Stopa { get; set; }
        public string Osnovica { get; set; }
        public string Iznos { get; set; }
        internal XElement UXml() => new XElement(Xml.Ns + "Porez", Xml.E("Stopa", Stopa), Xml.E("Osnovica", Osnovica), Xml.E("Iznos", Iznos));
    }

    public class NaknadaType
    {
        public string NazivN { get; set; }
        public string IznosN { get; set; }
        internal XElement UXml() => new XElement(Xml.Ns + "Naknada", Xml.E("NazivN", NazivN), Xml.E("IznosN", IznosN));
    }

    public class NapojnicaType
    {
        public string iznosNapojnice { get; set; }
        public NacinPlacanjaNapojniceType nacinPlacanjaNapojnice { get; set; }
        internal XElement UXml() => new XElement(Xml.Ns + "Napojnica", Xml.E("iznosNapojnice", iznosNapojnice), Xml.E("nacinPlacanjaNapojnice", nacinPlacanjaNapojnice));
    }

    /// <summary>The accompanying document an invoice follows: its JIR or, without one, its ZKI.</summary>
    public class PrateciDokumentPDRacunType
    {
        public string JirPD { get; set; }
        public string ZastKodPD { get; set; }
        internal XElement UXml() => new XElement(Xml.Ns + "PrateciDokument", Xml.E("JirPD", JirPD), Xml.E("ZastKodPD", ZastKodPD));
    }

    public class RacunType
    {
        public string Oib { get; set; }
        public bool USustPdv { get; set; }
        public string DatVrijeme { get; set; }
        public OznakaSlijednostiType OznSlijed { get; set; }
        public BrojRacunaType BrRac { get; set; }
        public List<PorezType> Pdv { get; } = new List<PorezType>();
        public List<PorezType> Pnp { get; } = new List<PorezType>();
        public string IznosOslobPdv { get; set; }
        public string IznosNePodlOpor { get; set; }
        public List<NaknadaType> Naknade { get; } = new List<NaknadaType>();
        public string IznosUkupno { get; set; }
        public NacinPlacanjaType NacinPlac { get; set; }
        /// <summary>Set only for a payment-method change (PromijeniNacPlacZahtjev).</summary>
        public NacinPlacanjaType? PromijenjeniNacinPlac { get; set; }
        public string OibOper { get; set; }
        public string ZastKod { get; set; }
        public bool NakDost { get; set; }
        public string ParagonBrRac { get; set; }
        public string OibPrimateljaRacuna { get; set; }
        public PrateciDokumentPDRacunType PrateciDokumentPDRacun { get; set; }
        public NapojnicaType Napojnica { get; set; }

        internal XElement UXml() => new XElement(Xml.Ns + "Racun",
            Xml.E("Oib", Oib), Xml.E("USustPdv", USustPdv), Xml.E("DatVrijeme", DatVrijeme), Xml.E("OznSlijed", OznSlijed),
            BrRac?.UXml(),
            Xml.Lista("Pdv", Pdv.Select(p => p.UXml())), Xml.Lista("Pnp", Pnp.Select(p => p.UXml())),
            Xml.E("IznosOslobPdv", IznosOslobPdv), Xml.E("IznosNePodlOpor", IznosNePodlOpor),
            Xml.Lista("Naknade", Naknade.Select(n => n.UXml())),
            Xml.E("IznosUkupno", IznosUkupno), Xml.E("NacinPlac", NacinPlac), Xml.E("PromijenjeniNacinPlac", PromijenjeniNacinPlac),
            Xml.E("OibOper", OibOper), Xml.E("OibPrimateljaRacuna", OibPrimateljaRacuna), Xml.E("ZastKod", ZastKod), Xml.E("NakDost", NakDost),
            Xml.E("ParagonBrRac", ParagonBrRac), PrateciDokumentPDRacun?.UXml(), Napojnica?.UXml());
    }

    public class BrPratecegDokumentaType
    {
        public string BrOznPD { get; set; }
        public string OznPosPr { get; set; }
        public string OznNapUr { get; set; }
        internal XElement UXml() => new XElement(Xml.Ns + "BrPratecegDokumenta", Xml.E("BrOznPD", BrOznPD), Xml.E("OznPosPr", OznPosPr), Xml.E("OznNapUr", OznNapUr));
    }

    public class PrateciDokumentType
    {
        public string Oib { get; set; }
        public string DatVrijeme { get; set; }
        public BrPratecegDokumentaType BrPratecegDokumenta { get; set; }
        public string IznosUkupno { get; set; }
        public string ZastKodPD { get; set; }
        public bool NakDost { get; set; }
        internal XElement UXml() => new XElement(Xml.Ns + "PrateciDokument",
            Xml.E("Oib", Oib), Xml.E("DatVrijeme", DatVrijeme), BrPratecegDokumenta?.UXml(),
            Xml.E("IznosUkupno", IznosUkupno), Xml.E("ZastKodPD", ZastKodPD), Xml.E("NakDost", NakDost));
    }

    public class AdresaType
    {
        public string Ulica { get; set; }
        public string KucniBroj { get; set; }
        public string KucniBrojDodatak { get; set; }
        public string BrojPoste { get; set; }
        public string Naselje { get; set; }
        public string Opcina { get; set; }
        internal XElement UXml() => new XElement(Xml.Ns + "Adresa", Xml.E("Ulica", Ulica), Xml.E("KucniBroj", KucniBroj),
            Xml.E("KucniBrojDodatak", KucniBrojDodatak), Xml.E("BrojPoste", BrojPoste), Xml.E("Naselje", Naselje), Xml.E("Opcina", Opcina));
    }

    /// <summary>Item is either an AdresaType or the text of another kind of premises (OstaliTipoviPP).</summary>
    public class AdresniPodatakType
    {
        public object Item { get; set; }
        internal XElement UXml() => new XElement(Xml.Ns + "AdresniPodatak",
            Item is AdresaType a ? a.UXml() : Xml.E("OstaliTipoviPP", Item as string));
    }

    public class PoslovniProstorType
    {
        public string Oib { get; set; }
        public string OznPoslProstora { get; set; }
        public AdresniPodatakType AdresniPodatak { get; set; }
        public string RadnoVrijeme { get; set; }
        public string DatumPocetkaPrimjene { get; set; }
        public OznakaZatvaranjaType? OznakaZatvaranja { get; set; }
        public string SpecNamj { get; set; }
        internal XElement UXml() => new XElement(Xml.Ns + "PoslovniProstor",
            Xml.E("Oib", Oib), Xml.E("OznPoslProstora", OznPoslProstora), AdresniPodatak?.UXml(), Xml.E("RadnoVrijeme", RadnoVrijeme),
            Xml.E("DatumPocetkaPrimjene", DatumPocetkaPrimjene), Xml.E("OznakaZatvaranja", OznakaZatvaranja), Xml.E("SpecNamj", SpecNamj));
    }
}
