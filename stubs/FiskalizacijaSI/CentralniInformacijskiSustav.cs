// Stand-in for the outside library FiskalizacijaSI: the client of FURS's fiscal verification service (JSON
// messages sent as JWS, RS256, signed with the .p12 certificate, POSTed to the address in appSettings
// "FiskalizacijaSI_URL" + /invoices, /invoices/register or /echo). The answer (a JWS token too) is checked and
// handed back as an XmlDocument in FURS's namespace (fu:InvoiceResponse, fu:UniqueInvoiceID, fu:Error ...).
// A failure before FURS answers comes back as <Greske><fu:Error> with ErrorCode -1 and the reason.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Numerics;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Web.Script.Serialization;
using System.Xml;

namespace FiskalizacijaSI
{
    public class CentralniInformacijskiSustav
    {
        public const string FursNamespace = "http://www.fu.gov.si/";

        /// <summary>Time allowed for one request, in milliseconds.</summary>
        public static int TIMEOUT = 10000;

        /// <summary>What the protective mark is when it could not be computed.</summary>
        public static string greskaZKI = "Napaka pri izračunu ZOI";

        /// <summary>The errors of the last call, one a line.</summary>
        public string greske { get; private set; } = "";

        private static readonly JavaScriptSerializer json = new JavaScriptSerializer();

        public XmlDocument PosljiRacun(InvoiceType racun, string certPath, string certPass, out string errorString, out string dosaoDo, out string resultString, out string soapGreska)
        {
            var r = new Dictionary<string, object>();
            Dodaj(r, "TaxNumber", Broj(racun.TaxNumber));
            Dodaj(r, "IssueDateTime", racun.IssueDateTime);
            Dodaj(r, "NumberingStructure", racun.NumberingStructure.ToString());
            Dodaj(r, "InvoiceIdentifier", Oznaka(racun.InvoiceIdentifier));
            Dodaj(r, "CustomerVATNumber", racun.CustomerVATNumber);
            Dodaj(r, "InvoiceAmount", Iznos(racun.InvoiceAmount));
            Dodaj(r, "PaymentAmount", Iznos(racun.PaymentAmount));
            Dodaj(r, "TaxesPerSeller", Porezi(racun.TaxesPerSeller));
            Dodaj(r, "OperatorTaxNumber", Broj(racun.OperatorTaxNumber));
            if (racun.ForeignOperator != 0) r["ForeignOperator"] = true;
            Dodaj(r, "ProtectedID", racun.ProtectedID);
            if (racun.SubsequentSubmit != 0) r["SubsequentSubmit"] = true;
            Dodaj(r, "ReferenceInvoice", Reference(racun.ReferenceInvoice));
            return Posalji("invoices", "InvoiceRequest", "Invoice", r, certPath, certPass, out errorString, out dosaoDo, out resultString, out soapGreska);
        }

        public XmlDocument PosljiRacun(SalesBookType racun, string certPath, string certPass, out string errorString, out string dosaoDo, out string resultString, out string soapGreska)
        {
            var r = new Dictionary<string, object>();
            Dodaj(r, "TaxNumber", Broj(racun.TaxNumber));
            Dodaj(r, "IssueDate", racun.IssueDate);
            if (racun.SalesBookIdentifier != null)
            {
                var k = new Dictionary<string, object>();
                Dodaj(k, "InvoiceNumber", racun.SalesBookIdentifier.InvoiceNumber);
                Dodaj(k, "SetNumber", racun.SalesBookIdentifier.SetNumber);
                Dodaj(k, "SerialNumber", racun.SalesBookIdentifier.SerialNumber);
                r["SalesBookIdentifier"] = k;
            }
            Dodaj(r, "BusinessPremiseID", racun.BusinessPremiseID);
            Dodaj(r, "CustomerVATNumber", racun.CustomerVATNumber);
            Dodaj(r, "InvoiceAmount", Iznos(racun.InvoiceAmount));
            Dodaj(r, "PaymentAmount", Iznos(racun.PaymentAmount));
            Dodaj(r, "TaxesPerSeller", Porezi(racun.TaxesPerSeller));
            Dodaj(r, "ReferenceInvoice", Reference(racun.ReferenceInvoice));
            return Posalji("invoices", "InvoiceRequest", "SalesBookInvoice", r, certPath, certPass, out errorString, out dosaoDo, out resultString, out soapGreska);
        }

        public XmlDocument PosljiPoslovniProstor(BusinessPremiseType bp, string certPath, string certPass, out string errorString, out string dosaoDo, out string resultString, out string soapGreska)
        {
            var p = new Dictionary<string, object>();
            Dodaj(p, "TaxNumber", Broj(bp.TaxNumber));
            Dodaj(p, "BusinessPremiseID", bp.BusinessPremiseID);
            var id = new Dictionary<string, object>();
            if (bp.BPIdentifier.Item is RealEstateBPType n)
            {
                var adresa = new Dictionary<string, object>();
                Dodaj(adresa, "Street", n.Address.Street);
                Dodaj(adresa, "HouseNumber", n.Address.HouseNumber);
                Dodaj(adresa, "HouseNumberAdditional", n.Address.HouseNumberAdditional);
                Dodaj(adresa, "Community", n.Address.Community);
                Dodaj(adresa, "City", n.Address.City);
                Dodaj(adresa, "PostalCode", n.Address.PostalCode);
                var nekretnina = new Dictionary<string, object>();
                Dodaj(nekretnina, "CadastralNumber", Broj(n.PropertyID.CadastralNumber));
                Dodaj(nekretnina, "BuildingNumber", Broj(n.PropertyID.BuildingNumber));
                Dodaj(nekretnina, "BuildingSectionNumber", Broj(n.PropertyID.BuildingSectionNumber));
                id["RealEstateBP"] = new Dictionary<string, object> { { "PropertyID", nekretnina }, { "Address", adresa } };
            }
            else if (bp.BPIdentifier.Item is OtherPremiseType vrsta)
            {
                id["PremiseType"] = vrsta.ToString();
            }
            p["BPIdentifier"] = id;
            Dodaj(p, "ValidityDate", bp.ValidityDate);
            if (bp.ClosingTag == ClosingTagType.B) p["ClosingTag"] = "Z";
            p["SoftwareSupplier"] = bp.SoftwareSupplier.Select(s => (object)new Dictionary<string, object>
                { { s.ItemElementName == ItemChoiceType.TaxNumber ? "TaxNumber" : "NameForeign", s.ItemElementName == ItemChoiceType.TaxNumber ? Broj(s.Item) : s.Item } }).ToList();
            Dodaj(p, "SpecialNotes", bp.SpecialNotes);
            return Posalji("invoices/register", "BusinessPremiseRequest", "BusinessPremise", p, certPath, certPass, out errorString, out dosaoDo, out resultString, out soapGreska);
        }

        /// <summary>FURS's echo: the message comes back unchanged (plain JSON, not signed). greska holds why it failed.</summary>
        public XmlDocument PosljiEcho(string poruka, string certPath, string certPass, out string greska)
        {
            greske = "";
            greska = "";
            try
            {
                Certifikat.Ucitaj(certPath, certPass);
                string odgovor = PostJson(Adresa("echo"), json.Serialize(new Dictionary<string, object> { { "EchoRequest", poruka } }));
                return UXml(json.DeserializeObject(odgovor));
            }
            catch (Exception e)
            {
                greska = e.Message;
                return Greska(e.Message);
            }
        }

        private XmlDocument Posalji(string put, string zahtjev, string element, Dictionary<string, object> sadrzaj, string certPath, string certPass,
            out string errorString, out string dosaoDo, out string resultString, out string soapGreska)
        {
            greske = errorString = resultString = soapGreska = "";
            dosaoDo = "zahtjev";
            try
            {
                var poruka = new Dictionary<string, object>
                {
                    { zahtjev, new Dictionary<string, object>
                        {
                            { "Header", new Dictionary<string, object> { { "MessageID", Guid.NewGuid().ToString() }, { "DateTime", Utils.Razno.FormatirajDatumVrijeme(DateTime.Now) } } },
                            { element, sadrzaj }
                        }
                    }
                };
                X509Certificate2 cert = Certifikat.Ucitaj(certPath, certPass);
                dosaoDo = "potpis";
                string token = Jws.Potpisi(cert, json.Serialize(poruka));
                dosaoDo = "slanje";
                string odgovor;
                try
                {
                    odgovor = PostJson(Adresa(put), json.Serialize(new Dictionary<string, object> { { "token", token } }));
                }
                catch (WebException e)
                {
                    soapGreska = e.Message;
                    throw;
                }
                dosaoDo = "odgovor";
                var tijelo = json.DeserializeObject(odgovor) as Dictionary<string, object>;
                if (tijelo == null || !tijelo.TryGetValue("token", out object odgovorToken))
                    throw new InvalidDataException("Odgovor nima žetona: " + odgovor);
                resultString = Jws.Provjeri((string)odgovorToken);
                XmlDocument doc = UXml(json.DeserializeObject(resultString));
                XmlNodeList poruke = doc.GetElementsByTagName("ErrorMessage", FursNamespace);
                if (poruke.Count > 0)
                {
                    errorString = poruke[0].InnerText;
                    greske = errorString;
                }
                dosaoDo = "kraj";
                return doc;
            }
            catch (Exception e)
            {
                errorString = e.Message;
                greske = e.Message;
                return Greska(e.Message);
            }
        }

        private static string Adresa(string put)
        {
            string url = ConfigurationManager.AppSettings["FiskalizacijaSI_URL"];
            if (string.IsNullOrEmpty(url)) throw new ConfigurationErrorsException("FiskalizacijaSI_URL ni nastavljen v appSettings.");
            return url.TrimEnd('/') + "/" + put;
        }

        private static string PostJson(string url, string tijelo)
        {
            var zahtjev = (HttpWebRequest)WebRequest.Create(url);
            zahtjev.Method = "POST";
            zahtjev.ContentType = "application/json; charset=UTF-8";
            zahtjev.Timeout = TIMEOUT;
            zahtjev.ReadWriteTimeout = TIMEOUT;
            byte[] bajtovi = Encoding.UTF8.GetBytes(tijelo);
            using (Stream s = zahtjev.GetRequestStream()) s.Write(bajtovi, 0, bajtovi.Length);
            using (var odgovor = (HttpWebResponse)zahtjev.GetResponse())
            using (var citac = new StreamReader(odgovor.GetResponseStream(), Encoding.UTF8))
                return citac.ReadToEnd();
        }

        /// <summary>FURS's JSON answer as XML in its namespace: objects become elements, arrays repeat their element.</summary>
        private static XmlDocument UXml(object odgovor)
        {
            var doc = new XmlDocument();
            var korijen = odgovor as Dictionary<string, object>;
            if (korijen == null || korijen.Count != 1) throw new InvalidDataException("Neznan odgovor FURS.");
            var par = korijen.First();
            doc.AppendChild(Element(doc, par.Key, par.Value));
            return doc;
        }

        private static XmlElement Element(XmlDocument doc, string ime, object vrijednost)
        {
            XmlElement e = doc.CreateElement("fu", ime, FursNamespace);
            if (vrijednost is Dictionary<string, object> d)
            {
                foreach (var par in d)
                {
                    if (par.Value is IList lista && !(par.Value is string))
                        foreach (object o in lista) e.AppendChild(Element(doc, par.Key, o));
                    else e.AppendChild(Element(doc, par.Key, par.Value));
                }
            }
            else if (vrijednost != null)
            {
                e.InnerText = Convert.ToString(vrijednost, CultureInfo.InvariantCulture);
            }
            return e;
        }

        private static XmlDocument Greska(string poruka)
        {
            var doc = new XmlDocument();
            XmlElement greskeEl = doc.CreateElement("Greske");
            XmlElement err = doc.CreateElement("fu", "Error", FursNamespace);
            err.AppendChild(doc.CreateElement("fu", "ErrorCode", FursNamespace)).InnerText = "-1";
            err.AppendChild(doc.CreateElement("fu", "ErrorMessage", FursNamespace)).InnerText = poruka;
            greskeEl.AppendChild(err);
            doc.AppendChild(greskeEl);
            return doc;
        }

        private static void Dodaj(Dictionary<string, object> d, string kljuc, object vrijednost)
        {
            if (vrijednost == null || (vrijednost is string s && s.Length == 0)) return;
            d[kljuc] = vrijednost;
        }

        /// <summary>FURS's numbers (tax numbers, cadastral numbers) go as JSON numbers when they are digits.</summary>
        private static object Broj(string s)
        {
            return long.TryParse(s, NumberStyles.None, CultureInfo.InvariantCulture, out long n) ? (object)n : s;
        }

        private static decimal Iznos(decimal iznos)
        {
            return Math.Round(iznos, 2, MidpointRounding.AwayFromZero);
        }

        private static Dictionary<string, object> Oznaka(IdentifierType o)
        {
            if (o == null) return null;
            var d = new Dictionary<string, object>();
            Dodaj(d, "BusinessPremiseID", o.BusinessPremiseID);
            Dodaj(d, "ElectronicDeviceID", o.ElectronicDeviceID);
            Dodaj(d, "InvoiceNumber", o.InvoiceNumber);
            return d;
        }

        private static List<object> Porezi(List<TaxesPerSellerType> porezi)
        {
            if (porezi == null) return null;
            return porezi.Select(p =>
            {
                var d = new Dictionary<string, object>();
                if (p.VAT != null)
                    d["VAT"] = p.VAT.Select(v => (object)new Dictionary<string, object>
                        { { "TaxRate", Iznos(v.TaxRate) }, { "TaxableAmount", Iznos(v.TaxableAmount) }, { "TaxAmount", Iznos(v.TaxAmount) } }).ToList();
                if (p.NontaxableAmount.HasValue) d["NontaxableAmount"] = Iznos(p.NontaxableAmount.Value);
                if (p.ExemptVATTaxableAmount.HasValue) d["ExemptVATTaxableAmount"] = Iznos(p.ExemptVATTaxableAmount.Value);
                if (p.ReverseVATTaxableAmount.HasValue) d["ReverseVATTaxableAmount"] = Iznos(p.ReverseVATTaxableAmount.Value);
                return (object)d;
            }).ToList();
        }

        private static List<object> Reference<T>(List<T> reference) where T : InvoiceTypeReferenceInvoice
        {
            if (reference == null) return null;
            return reference.Select(r => (object)new Dictionary<string, object>
                { { "ReferenceInvoiceIdentifier", Oznaka(r.ReferenceInvoiceIdentifier) }, { "ReferenceInvoiceIssueDateTime", r.ReferenceInvoiceIssueDateTime } }).ToList();
        }
    }

    /// <summary>The .p12 certificate: loading it and signing with its key (RSA, SHA-256, PKCS#1 v1.5).</summary>
    internal static class Certifikat
    {
        public static X509Certificate2 Ucitaj(string path, string pass)
        {
            var cert = new X509Certificate2(File.ReadAllBytes(path), pass, X509KeyStorageFlags.Exportable);
            if (!cert.HasPrivateKey) throw new CryptographicException("Potrdilo nima zasebnega ključa: " + path);
            return cert;
        }

        public static byte[] Potpisi(X509Certificate2 cert, byte[] podaci)
        {
            using (RSA rsa = cert.GetRSAPrivateKey())
                return rsa.SignData(podaci, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        }
    }

    /// <summary>JWS compact form as FURS takes it: header {alg RS256, subject_name, issuer_name, serial, x5c}.</summary>
    internal static class Jws
    {
        public static string Potpisi(X509Certificate2 cert, string payload)
        {
            var ser = new JavaScriptSerializer();
            string serial = BigInteger.Parse("0" + cert.SerialNumber, NumberStyles.AllowHexSpecifier).ToString(CultureInfo.InvariantCulture);
            string header = "{\"alg\":\"RS256\",\"subject_name\":" + ser.Serialize(cert.Subject) + ",\"issuer_name\":" + ser.Serialize(cert.Issuer)
                + ",\"serial\":" + serial + ",\"x5c\":[\"" + Convert.ToBase64String(cert.RawData) + "\"]}";
            string ulaz = B64(Encoding.UTF8.GetBytes(header)) + "." + B64(Encoding.UTF8.GetBytes(payload));
            return ulaz + "." + B64(Certifikat.Potpisi(cert, Encoding.ASCII.GetBytes(ulaz)));
        }

        /// <summary>Checks the token's RS256 signature against the certificate in its header; returns the payload.</summary>
        public static string Provjeri(string token)
        {
            string[] dijelovi = token.Split('.');
            if (dijelovi.Length != 3) throw new InvalidDataException("Žeton odgovora ni JWS.");
            var header = (Dictionary<string, object>)new JavaScriptSerializer().DeserializeObject(Encoding.UTF8.GetString(IzB64(dijelovi[0])));
            var x5c = (object[])header["x5c"];
            using (var cert = new X509Certificate2(Convert.FromBase64String((string)x5c[0])))
            using (RSA rsa = cert.GetRSAPublicKey())
            {
                if (!rsa.VerifyData(Encoding.ASCII.GetBytes(dijelovi[0] + "." + dijelovi[1]), IzB64(dijelovi[2]), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1))
                    throw new CryptographicException("Podpis odgovora FURS ni veljaven.");
            }
            return Encoding.UTF8.GetString(IzB64(dijelovi[1]));
        }

        private static string B64(byte[] b)
        {
            return Convert.ToBase64String(b).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        private static byte[] IzB64(string s)
        {
            s = s.Replace('-', '+').Replace('_', '/');
            return Convert.FromBase64String(s + new string('=', (4 - s.Length % 4) % 4));
        }
    }
}
