// Stand-in for the client class of the outside fiscalisation library FiskalizacijaHR: it sends AlmeNix's messages to
// the tax authority's fiscalisation service (CIS) and reads the answers. Only the members AlmeNix calls. Each request is
// written in the CIS element names, signed with XML-DSig (RSA-SHA1, exc-c14n, enveloped, reference to the request's
// Id, the certificate in KeyInfo) by the company's .p12 certificate, wrapped in a SOAP 1.1 envelope and POSTed to the
// address in appSettings "FiskalizacijaHR_URL" within TIMEOUT milliseconds.
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using FiskalizacijaHR.Schema;
using log4net;

namespace FiskalizacijaHR
{
    public class CentralniInformacijskiSustavEventArgs : EventArgs
    {
        public XmlDocument SoapMessage { get; }
        public CentralniInformacijskiSustavEventArgs(XmlDocument soapMessage) { SoapMessage = soapMessage; }
    }

    public class CentralniInformacijskiSustav
    {
        public const string NS = "http://www.apis-it.hr/fin/2012/types/f73";
        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";

        /// <summary>Time allowed for one call, in milliseconds.</summary>
        public static int TIMEOUT = 10000;
        /// <summary>What izracunajZKI returns in place of a code when the code cannot be made.</summary>
        public static readonly string greskaZKI = "ZKI nije izračunat";

        /// <summary>The errors (Greske) of the last answer, one "code: message" a line; empty when it had none.</summary>
        public string greske = "";

        public event EventHandler<CentralniInformacijskiSustavEventArgs> SoapMessageSending;
        public event EventHandler<CentralniInformacijskiSustavEventArgs> SoapMessageSent;

        private readonly ILog log;

        public CentralniInformacijskiSustav(ILog log) { this.log = log; }

        /// <summary>Fiscalises an invoice (RacunZahtjev), or with promjenaNacinaPlacanja changes its payment method
        /// (PromijeniNacPlacZahtjev, racun.PromijenjeniNacinPlac). Returns the answer, or null on any failure.</summary>
        public XmlDocument PosaljiRacun(RacunType racun, string certPath, string certPass, out string napunjenoDoSada, out string doSada,
            out string rawDoc, out string soapGreska, bool promjenaNacinaPlacanja)
            => Posalji(promjenaNacinaPlacanja ? "PromijeniNacPlacZahtjev" : "RacunZahtjev", racun.UXml(), certPath, certPass, false,
                out napunjenoDoSada, out doSada, out rawDoc, out soapGreska);

        /// <summary>Reports the tip (racun.Napojnica) on an invoice already fiscalised (NapojnicaZahtjev).</summary>
        public XmlDocument PosaljiNapojnica(RacunType racun, string certPath, string certPass, out string napunjenoDoSada, out string doSada,
            out string rawDoc, out string soapGreska, bool promjenaNacinaPlacanja)
            => Posalji("NapojnicaZahtjev", racun.UXml(), certPath, certPass, false, out napunjenoDoSada, out doSada, out rawDoc, out soapGreska);

        public XmlDocument PosaljiPrateciDokument(PrateciDokumentType prateciDokument, string certPath, string certPass, out string napunjenoDoSada,
            out string doSada, out string rawDoc, out string soapGreska)
            => Posalji("PrateciDokumentiZahtjev", prateciDokument.UXml(), certPath, certPass, false, out napunjenoDoSada, out doSada, out rawDoc, out soapGreska);

        /// <summary>Registers, changes or closes a business premises; the answer is returned even when it holds Greske.</summary>
        public XmlDocument PosaljiPoslovniProstor(PoslovniProstorType poslovniProstor, string certPath, string certPass, out string napunjenoDoSada,
            out string doSada, out string soapGreska)
            => Posalji("PoslovniProstorZahtjev", poslovniProstor.UXml(), certPath, certPass, true, out napunjenoDoSada, out doSada, out _, out soapGreska);

        /// <summary>Connection check: the service sends the text back (EchoResponse). Not signed. On failure null, with
        /// the error in napunjenoDoSada.</summary>
        public XmlDocument PosaljiEcho(string poruka, out string napunjenoDoSada)
        {
            XmlDocument odgovor = Posalji("EchoRequest", new XElement(Schema.Xml.Ns + "EchoRequest", poruka), null, null, true,
                out napunjenoDoSada, out _, out _, out string soapGreska);
            if (odgovor == null && napunjenoDoSada.Length == 0) napunjenoDoSada = soapGreska;
            return odgovor;
        }

        /// <summary>The certificate's expiry as dd.MM.yyyy. (empty, with greska, when it can't be read).</summary>
        public static string ProcitajDatumIstekaCertifikata(string certPath, string certPass, out DateTime validTo, out string greska)
        {
            greska = "";
            validTo = DateTime.MinValue;
            try
            {
                using (var cert = new X509Certificate2(certPath, certPass))
                    validTo = cert.NotAfter;
                return validTo.ToString("dd.MM.yyyy.");
            }
            catch (Exception ex)
            {
                greska = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Builds the request (root element with Id, Zaglavlje with IdPoruke and DatumVrijeme, then the body), signs it when a
        /// certificate is given, sends it and reads the answer. napunjenoDoSada gets the answer's text when it is refused,
        /// doSada the last step reached, rawDoc the SOAP message sent, soapGreska a SOAP fault or a transport error.
        /// </summary>
        private XmlDocument Posalji(string zahtjev, XElement tijelo, string certPath, string certPass, bool vratiIGreske,
            out string napunjenoDoSada, out string doSada, out string rawDoc, out string soapGreska)
        {
            napunjenoDoSada = ""; rawDoc = ""; soapGreska = ""; greske = "";
            doSada = "priprema";
            try
            {
                XElement korijen = tijelo;
                if (certPath != null)
                {
                    korijen = new XElement(Schema.Xml.Ns + zahtjev, new XAttribute("Id", zahtjev),
                        new XElement(Schema.Xml.Ns + "Zaglavlje",
                            new XElement(Schema.Xml.Ns + "IdPoruke", Guid.NewGuid().ToString()),
                            new XElement(Schema.Xml.Ns + "DatumVrijeme", Utils.Razno.FormatirajDatumVrijeme(DateTime.Now))),
                        tijelo);
                }
                var dokument = new XmlDocument { PreserveWhitespace = true };
                dokument.LoadXml(korijen.ToString(SaveOptions.DisableFormatting));
                if (certPath != null)
                {
                    doSada = "potpisivanje";
                    Potpisi(dokument, zahtjev, certPath, certPass);
                }

                var soap = new XmlDocument { PreserveWhitespace = true };
                soap.LoadXml("<soapenv:Envelope xmlns:soapenv=\"" + SoapNs + "\"><soapenv:Body/></soapenv:Envelope>");
                soap.DocumentElement.FirstChild.AppendChild(soap.ImportNode(dokument.DocumentElement, true));
                SoapMessageSending?.Invoke(this, new CentralniInformacijskiSustavEventArgs(soap));
                rawDoc = soap.OuterXml;

                doSada = "slanje";
                string odgovor = PosaljiHttp(rawDoc, zahtjev);
                doSada = "odgovor";
                var odgovorSoap = new XmlDocument { PreserveWhitespace = true };
                odgovorSoap.LoadXml(odgovor);
                SoapMessageSent?.Invoke(this, new CentralniInformacijskiSustavEventArgs(odgovorSoap));

                XmlNodeList fault = odgovorSoap.GetElementsByTagName("Fault", SoapNs);
                if (fault.Count > 0)
                {
                    XmlNode tekst = fault[0].SelectSingleNode("faultstring");
                    soapGreska = tekst != null ? tekst.InnerText : fault[0].InnerText;
                    napunjenoDoSada = odgovor;
                    log?.Error(zahtjev + " SOAP fault: " + soapGreska);
                    return null;
                }
                XmlNodeList body = odgovorSoap.GetElementsByTagName("Body", SoapNs);
                if (body.Count == 0 || !(body[0].FirstChild is XmlElement))
                    throw new InvalidDataException("Odgovor nema SOAP tijela: " + odgovor);
                var rezultat = new XmlDocument { PreserveWhitespace = true };
                rezultat.AppendChild(rezultat.ImportNode(body[0].FirstChild, true));

                greske = Utils.XmlDokumenti.DohvatiGresku(rezultat);
                doSada = "gotovo";
                if (greske.Length > 0)
                {
                    napunjenoDoSada = rezultat.OuterXml;
                    log?.Error(zahtjev + " odbijen: " + greske);
                    if (!vratiIGreske) return null;
                }
                return rezultat;
            }
            catch (Exception ex)
            {
                soapGreska = ex.Message;
                log?.Error(zahtjev + " (" + doSada + ")", ex);
                return null;
            }
        }

        private static void Potpisi(XmlDocument dokument, string id, string certPath, string certPass)
        {
            using (var cert = new X509Certificate2(certPath, certPass, X509KeyStorageFlags.Exportable))
            {
                var potpis = new SignedXml(dokument) { SigningKey = cert.GetRSAPrivateKey() };
                potpis.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigExcC14NTransformUrl;
                potpis.SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA1Url;
                var referenca = new Reference("#" + id) { DigestMethod = SignedXml.XmlDsigSHA1Url };
                referenca.AddTransform(new XmlDsigEnvelopedSignatureTransform());
                referenca.AddTransform(new XmlDsigExcC14NTransform());
                potpis.AddReference(referenca);
                var kljuc = new KeyInfo();
                kljuc.AddClause(new KeyInfoX509Data(cert));
                potpis.KeyInfo = kljuc;
                potpis.ComputeSignature();
                dokument.DocumentElement.AppendChild(dokument.ImportNode(potpis.GetXml(), true));
            }
        }

        /// <summary>POSTs the SOAP message; an HTTP error's body (a SOAP fault) is returned like an answer.</summary>
        private static string PosaljiHttp(string poruka, string akcija)
        {
            string adresa = ConfigurationManager.AppSettings["FiskalizacijaHR_URL"];
            if (string.IsNullOrEmpty(adresa))
                throw new ConfigurationErrorsException("U App.config nije postavljen appSettings ključ FiskalizacijaHR_URL.");
            var zahtjev = (HttpWebRequest)WebRequest.Create(adresa);
            zahtjev.Method = "POST";
            zahtjev.ContentType = "text/xml; charset=utf-8";
            zahtjev.Headers["SOAPAction"] = "\"" + akcija + "\"";
            zahtjev.Timeout = TIMEOUT;
            zahtjev.ReadWriteTimeout = TIMEOUT;
            byte[] tijelo = Encoding.UTF8.GetBytes(poruka);
            using (Stream s = zahtjev.GetRequestStream())
                s.Write(tijelo, 0, tijelo.Length);
            WebResponse odgovor;
            try { odgovor = zahtjev.GetResponse(); }
            catch (WebException ex) when (ex.Response != null) { odgovor = ex.Response; }
            using (odgovor)
            using (var citac = new StreamReader(odgovor.GetResponseStream(), Encoding.UTF8))
                return citac.ReadToEnd();
        }
    }
}
