// Stand-in for CIS (Centralni informacijski sustav of the Croatian tax authority), the SOAP 1.1 fiscalisation service
// "FiskalizacijaService" (schema namespace http://www.apis-it.hr/fin/2012/types/f73). Answers RacunZahtjev (JIR),
// PrateciDokumentiZahtjev (JIR), NapojnicaZahtjev and PromijeniNacPlacZahtjev (PorukaOdgovora), PoslovniProstorZahtjev
// (kept) and EchoRequest (the text sent back).
// Checks on every signed request: the XML-DSig signature is valid for the certificate embedded in it (KeyInfo) and
// its one reference points at the request element's own Id; the protective code (ZKI) is 32 lowercase hex digits.
// The ZKI is an RSA-SHA1 signature (then MD5) made with the private key, so the public key alone can't check it; as
// the authority that issued the test certificates, this stand-in keeps copies of their private keys (PEM files in
// <data>/cis/kljucevi/, put there by whoever makes a test certificate) and, when it holds the key of the request's
// certificate, recomputes the ZKI from the request's fields and refuses a code that differs.
// Kept under the data folder: racuni/<ZKI>.xml and prateci/<ZKI>.xml (request and its JIR, a new JIR per accepted
// message), prostori/<OIB>-<premises>.xml, napojnice/<ZKI>.xml, promjene/<ZKI>.xml (the invoice must be kept).
// The error codes are this stand-in's own: s001 a required element missing or malformed, s004 signature not valid,
// s005 wrong ZKI, s006 invoice not fiscalised.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace Servers
{
    public class Cis : IService
    {
        private const string NS = "http://www.apis-it.hr/fin/2012/types/f73";
        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";

        public string Prefix => "/cis/";

        private string mapa;

        private class CisGreska : Exception
        {
            public readonly string Sifra;
            public CisGreska(string sifra, string poruka) : base(poruka) { Sifra = sifra; }
        }

        public void Start(string dataFolder)
        {
            mapa = dataFolder;
            foreach (string m in new[] { "racuni", "prateci", "prostori", "napojnice", "promjene", "kljucevi" })
                Directory.CreateDirectory(Path.Combine(mapa, m));
        }

        public void Handle(HttpListenerContext ctx)
        {
            if (ctx.Request.HttpMethod != "POST") { ctx.Response.StatusCode = 405; return; }
            var soap = new XmlDocument { PreserveWhitespace = true };
            XmlElement zahtjev;
            try
            {
                soap.Load(ctx.Request.InputStream);
                zahtjev = soap.GetElementsByTagName("Body", SoapNs).Cast<XmlElement>().FirstOrDefault()?.ChildNodes.OfType<XmlElement>().FirstOrDefault();
                if (zahtjev == null || zahtjev.NamespaceURI != NS) throw new XmlException("SOAP tijelo nema CIS poruke.");
            }
            catch (XmlException ex) { Pisi(ctx, 500, Fault(ex.Message)); return; }

            if (zahtjev.LocalName == "EchoRequest")
            {
                Pisi(ctx, 200, Omot("<tns:EchoResponse xmlns:tns=\"" + NS + "\">" + SecurityElement.Escape(zahtjev.InnerText) + "</tns:EchoResponse>"));
                return;
            }
            if (!new[] { "RacunZahtjev", "PrateciDokumentiZahtjev", "NapojnicaZahtjev", "PromijeniNacPlacZahtjev", "PoslovniProstorZahtjev" }.Contains(zahtjev.LocalName))
            {
                Pisi(ctx, 500, Fault("Nepoznata poruka: " + zahtjev.LocalName));
                return;
            }
            string sadrzaj;
            try
            {
                ProvjeriPotpis(zahtjev, out X509Certificate2 certifikat);
                sadrzaj = Obradi(zahtjev, certifikat);
            }
            catch (CisGreska g)
            {
                sadrzaj = "<tns:Greske><tns:Greska><tns:SifraGreske>" + g.Sifra + "</tns:SifraGreske><tns:PorukaGreske>"
                    + SecurityElement.Escape(g.Message) + "</tns:PorukaGreske></tns:Greska></tns:Greske>";
            }
            string odgovor = zahtjev.LocalName.Replace("Zahtjev", "Odgovor");
            string idPoruke = Tekst(zahtjev, "tns:Zaglavlje/tns:IdPoruke") ?? "";
            Pisi(ctx, 200, Omot("<tns:" + odgovor + " xmlns:tns=\"" + NS + "\" Id=\"" + odgovor + "\"><tns:Zaglavlje><tns:IdPoruke>"
                + SecurityElement.Escape(idPoruke) + "</tns:IdPoruke><tns:DatumVrijeme>" + DateTime.Now.ToString("dd.MM.yyyy'T'HH:mm:ss")
                + "</tns:DatumVrijeme></tns:Zaglavlje>" + sadrzaj + "</tns:" + odgovor + ">"));
        }

        /// <summary>Does the message's job; returns the answer's content after Zaglavlje.</summary>
        private string Obradi(XmlElement zahtjev, X509Certificate2 certifikat)
        {
            string vrsta = zahtjev.LocalName;
            if (vrsta == "PoslovniProstorZahtjev")
            {
                string oib = Obavezno(zahtjev, "tns:PoslovniProstor/tns:Oib");
                string oznaka = Obavezno(zahtjev, "tns:PoslovniProstor/tns:OznPoslProstora");
                if (!Regex.IsMatch(oib, "^[0-9]{11}$") || !Regex.IsMatch(oznaka, "^[0-9A-Za-z]{1,20}$"))
                    throw new CisGreska("s001", "Neispravan OIB ili oznaka poslovnog prostora.");
                Spremi("prostori", oib + "-" + oznaka, zahtjev, null);
                return "";
            }
            bool prateci = vrsta == "PrateciDokumentiZahtjev";
            string p = prateci ? "tns:PrateciDokument/" : "tns:Racun/";
            string broj = p + (prateci ? "tns:BrPratecegDokumenta/tns:BrOznPD" : "tns:BrRac/tns:BrOznRac");
            string br = prateci ? "tns:BrPratecegDokumenta/" : "tns:BrRac/";
            string zki = Obavezno(zahtjev, p + (prateci ? "tns:ZastKodPD" : "tns:ZastKod"));
            if (!Regex.IsMatch(zki, "^[0-9a-f]{32}$")) throw new CisGreska("s005", "ZKI nije 32 heksadekadske znamenke.");
            string medjurezultat = Obavezno(zahtjev, p + "tns:Oib") + Obavezno(zahtjev, p + "tns:DatVrijeme").Replace('T', ' ')
                + Obavezno(zahtjev, broj) + Obavezno(zahtjev, p + br + "tns:OznPosPr") + Obavezno(zahtjev, p + br + "tns:OznNapUr")
                + Obavezno(zahtjev, p + "tns:IznosUkupno");
            using (RSA kljuc = KljucOvlasti(certifikat))
            {
                if (kljuc != null && Zki(kljuc, medjurezultat) != zki)
                    throw new CisGreska("s005", "ZKI ne odgovara podacima računa.");
            }
            switch (vrsta)
            {
                case "NapojnicaZahtjev":
                case "PromijeniNacPlacZahtjev":
                    if (!File.Exists(Path.Combine(mapa, "racuni", zki + ".xml")))
                        throw new CisGreska("s006", "Račun sa ZKI " + zki + " nije fiskaliziran.");
                    bool napojnica = vrsta == "NapojnicaZahtjev";
                    Obavezno(zahtjev, p + (napojnica ? "tns:Napojnica/tns:iznosNapojnice" : "tns:PromijenjeniNacinPlac"));
                    Spremi(napojnica ? "napojnice" : "promjene", zki, zahtjev, null);
                    return "<tns:PorukaOdgovora><tns:SifraPoruke>P001</tns:SifraPoruke><tns:Poruka>"
                        + (napojnica ? "Napojnica je zaprimljena." : "Način plaćanja je promijenjen.") + "</tns:Poruka></tns:PorukaOdgovora>";
                default:
                    string jir = Guid.NewGuid().ToString();
                    Spremi(prateci ? "prateci" : "racuni", zki, zahtjev, jir);
                    return "<tns:Jir>" + jir + "</tns:Jir>";
            }
        }

        /// <summary>The signature must be valid for the certificate in its KeyInfo and cover the request element itself.</summary>
        private static void ProvjeriPotpis(XmlElement zahtjev, out X509Certificate2 certifikat)
        {
            var dokument = new XmlDocument { PreserveWhitespace = true };
            dokument.AppendChild(dokument.ImportNode(zahtjev, true));
            var ns = new XmlNamespaceManager(dokument.NameTable);
            ns.AddNamespace("ds", SignedXml.XmlDsigNamespaceUrl);
            var potpisXml = dokument.DocumentElement.SelectSingleNode("ds:Signature", ns) as XmlElement;
            var certXml = potpisXml?.SelectSingleNode("ds:KeyInfo/ds:X509Data/ds:X509Certificate", ns);
            if (certXml == null) throw new CisGreska("s004", "Poruka nije potpisana certifikatom.");
            try
            {
                certifikat = X509CertificateLoader.LoadCertificate(Convert.FromBase64String(certXml.InnerText.Trim()));
                var potpis = new SignedXml(dokument);
                potpis.LoadXml(potpisXml);
                string id = dokument.DocumentElement.GetAttribute("Id");
                if (id.Length == 0 || potpis.SignedInfo.References.Count != 1 || ((Reference)potpis.SignedInfo.References[0]).Uri != "#" + id)
                    throw new CisGreska("s004", "Potpis ne obuhvaća poruku.");
                if (!potpis.CheckSignature(certifikat, true)) throw new CisGreska("s004", "Digitalni potpis nije valjan.");
            }
            catch (CryptographicException ex) { throw new CisGreska("s004", "Digitalni potpis nije valjan: " + ex.Message); }
            catch (FormatException ex) { throw new CisGreska("s004", "Certifikat u poruci nije valjan: " + ex.Message); }
        }

        /// <summary>The authority's copy of the private key belonging to the certificate, or null when it holds none.</summary>
        private RSA KljucOvlasti(X509Certificate2 certifikat)
        {
            using RSA javni = certifikat.GetRSAPublicKey();
            if (javni == null) return null;
            byte[] modul = javni.ExportParameters(false).Modulus;
            foreach (string datoteka in Directory.GetFiles(Path.Combine(mapa, "kljucevi"), "*.pem"))
            {
                var kljuc = RSA.Create();
                try
                {
                    kljuc.ImportFromPem(File.ReadAllText(datoteka));
                    if (kljuc.ExportParameters(false).Modulus.AsSpan().SequenceEqual(modul)) return kljuc;
                }
                catch (Exception ex) when (ex is ArgumentException || ex is CryptographicException || ex is IOException) { }
                kljuc.Dispose();
            }
            return null;
        }

        private static string Zki(RSA kljuc, string medjurezultat)
            => Convert.ToHexStringLower(MD5.HashData(kljuc.SignData(Encoding.UTF8.GetBytes(medjurezultat), HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1)));

        private void Spremi(string podmapa, string naziv, XmlElement zahtjev, string jir)
        {
            var d = new XmlDocument { PreserveWhitespace = true };
            XmlElement korijen = d.CreateElement("Zaprimljeno");
            korijen.SetAttribute("Vrijeme", DateTime.Now.ToString("s"));
            if (jir != null) korijen.SetAttribute("Jir", jir);
            korijen.AppendChild(d.ImportNode(zahtjev, true));
            d.AppendChild(korijen);
            d.Save(Path.Combine(mapa, podmapa, naziv + ".xml"));
        }

        private static string Tekst(XmlElement e, string put)
        {
            var ns = new XmlNamespaceManager(e.OwnerDocument.NameTable);
            ns.AddNamespace("tns", NS);
            return e.SelectSingleNode(put, ns)?.InnerText;
        }

        private static string Obavezno(XmlElement e, string put)
        {
            string t = Tekst(e, put);
            if (string.IsNullOrEmpty(t)) throw new CisGreska("s001", "Nedostaje element " + put.Replace("tns:", "") + ".");
            return t;
        }

        private static string Omot(string tijelo)
            => "<soap:Envelope xmlns:soap=\"" + SoapNs + "\"><soap:Body>" + tijelo + "</soap:Body></soap:Envelope>";

        private static string Fault(string poruka)
            => Omot("<soap:Fault><faultcode>soap:Client</faultcode><faultstring>" + SecurityElement.Escape(poruka) + "</faultstring></soap:Fault>");

        private static void Pisi(HttpListenerContext ctx, int status, string xml)
        {
            byte[] b = Encoding.UTF8.GetBytes(xml);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.OutputStream.Write(b, 0, b.Length);
        }
    }
}
