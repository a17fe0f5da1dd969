/*
 * Sends one request to a FINA SOAP 1.1 endpoint over HttpWebRequest, with a WS-Security header
 * that it builds and signs itself, and reads the reply into a type the caller picks. Posalji
 * drives the call: NapraviOmotnicu builds the envelope, Serijaliziraj turns the message object
 * into Body content, and WsuSignedXml resolves the wsu:Id references while the signature is
 * computed. The reply's first Body child is then deserialized into T. The address and certificate
 * set in the constructor are the only state, and each call builds a fresh envelope with new ids
 * and a new timestamp.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace eRacun
{
    /// <summary>
    /// Šalje poruku FINA servisu kao SOAP 1.1 zahtjev potpisan po WS-Security (X.509 token, potpis tijela i
    /// vremenske oznake klijentskim certifikatom, algoritmi kao u B2GSecurityAlgorithmSuite) i čita odgovor.
    /// Koristi se gdje WCF s B2GCustomBinding ne radi (Mono nema duplex mutual-certificate vezu) ili je adresa http.
    /// </summary>
    internal class FinaSoapKlijent
    {
        public const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        public const string WsseNs = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        public const string WsuNs = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";
        private const string X509Token = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-x509-token-profile-1.0#X509v3";
        private const string Base64Kodiranje = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary";

        private readonly string adresa;
        /// <summary>
        /// The same certificate serves as the TLS client certificate on https and as the signing
        /// key and security token in the header.
        /// </summary>
        private readonly X509Certificate2 certifikat;

        public FinaSoapKlijent(string adresa, X509Certificate2 certifikat)
        {
            // Only the address is checked here; the certificate is first used when an envelope is
            // built.
            if (string.IsNullOrEmpty(adresa))
                throw new InvalidOperationException("Adresa FINA servisa nije zadana (appSettings).");
            this.adresa = adresa;
            this.certifikat = certifikat;
        }

        /// <summary>
        /// T must be an XmlSerializer type whose root name and namespace match the reply's Body
        /// child, for example SendB2BOutgoingInvoiceAckMsg for a send; otherwise Deserialize throws
        /// InvalidOperationException.
        /// </summary>
        public T Posalji<T>(object poruka, string soapAction)
        {
            XmlDocument zahtjev = NapraviOmotnicu(poruka);

            var http = (HttpWebRequest)WebRequest.Create(adresa);
            http.Method = "POST";
            http.ContentType = "text/xml; charset=utf-8";
            // The SOAP 1.1 SOAPAction header value is sent wrapped in double quotes.
            http.Headers["SOAPAction"] = "\"" + soapAction + "\"";
            // The certificate is offered for TLS only on https; on plain http it is used only to
            // sign the message.
            if (adresa.StartsWith("https", StringComparison.OrdinalIgnoreCase))
                http.ClientCertificates.Add(certifikat);
            // The request body is the envelope's serialized text encoded as UTF-8, which matches
            // the charset named in ContentType.
            byte[] tijelo = new UTF8Encoding(false).GetBytes(zahtjev.OuterXml);
            using (Stream s = http.GetRequestStream())
                s.Write(tijelo, 0, tijelo.Length);

            string odgovor;
            try
            {
                using (var r = (HttpWebResponse)http.GetResponse())
                using (var citac = new StreamReader(r.GetResponseStream(), Encoding.UTF8))
                    odgovor = citac.ReadToEnd();
            }
            catch (WebException e) when (e.Response != null)
            {
                // SOAP greška dolazi sa statusom 500; njen tekst je važniji od HTTP statusa.
                using (var citac = new StreamReader(e.Response.GetResponseStream(), Encoding.UTF8))
                    odgovor = citac.ReadToEnd();
                // Any error status that has a response body lands here. A body without the text
                // Fault rethrows the original WebException, while a fault body goes on to the
                // parser below, which raises it as an InvalidOperationException.
                if (!odgovor.Contains("Fault"))
                    throw;
            }

            var doc = new XmlDocument();
            doc.LoadXml(odgovor);
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("s", SoapNs);
            // Takes the first element child of Body; a reply that is not an Envelope/Body in the
            // SOAP 1.1 namespace yields null here.
            XmlNode sadrzaj = doc.SelectSingleNode("/s:Envelope/s:Body/*", ns);
            if (sadrzaj == null)
                throw new InvalidOperationException("Odgovor FINA servisa nema tijelo SOAP poruke.");
            // faultstring is unqualified in SOAP 1.1 faults, so it is selected without a prefix;
            // if it is absent, the message simply ends after the colon.
            if (sadrzaj.LocalName == "Fault" && sadrzaj.NamespaceURI == SoapNs)
                throw new InvalidOperationException("FINA servis je vratio grešku: " + sadrzaj.SelectSingleNode("faultstring")?.InnerText);
            using (var citac = new XmlNodeReader(sadrzaj))
                return (T)new XmlSerializer(typeof(T)).Deserialize(citac);
        }

        private XmlDocument NapraviOmotnicu(object poruka)
        {
            // PreserveWhitespace stops the document from dropping whitespace, so the text that is
            // hashed for the digests is the same text Posalji sends.
            var doc = new XmlDocument { PreserveWhitespace = true };
            XmlElement omotnica = doc.CreateElement("soapenv", "Envelope", SoapNs);
            doc.AppendChild(omotnica);
            XmlElement zaglavlje = doc.CreateElement("soapenv", "Header", SoapNs);
            omotnica.AppendChild(zaglavlje);
            XmlElement sigurnost = doc.CreateElement("wsse", "Security", WsseNs);
            sigurnost.SetAttribute("xmlns:wsu", WsuNs);
            // mustUnderstand is set in the SOAP envelope namespace to "1", which requires the
            // receiver to process the Security header.
            sigurnost.SetAttribute("mustUnderstand", SoapNs, "1");
            zaglavlje.AppendChild(sigurnost);

            // One GUID in "N" form (32 hex digits, no hyphens) suffixes the TS-, X509- and Body-
            // ids, tying one message's references and token together and making the ids unique for
            // each call.
            string oznaka = Guid.NewGuid().ToString("N");
            XmlElement vrijeme = doc.CreateElement("wsu", "Timestamp", WsuNs);
            vrijeme.SetAttribute("Id", WsuNs, "TS-" + oznaka);
            DateTime sad = DateTime.UtcNow;
            vrijeme.AppendChild(doc.CreateElement("wsu", "Created", WsuNs)).InnerText = sad.ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
            // Expires is Created plus five minutes, both in UTC with milliseconds; for example,
            // Created 10:00:00.000Z gives Expires 10:05:00.000Z.
            vrijeme.AppendChild(doc.CreateElement("wsu", "Expires", WsuNs)).InnerText = sad.AddMinutes(5).ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
            sigurnost.AppendChild(vrijeme);

            XmlElement token = doc.CreateElement("wsse", "BinarySecurityToken", WsseNs);
            token.SetAttribute("EncodingType", Base64Kodiranje);
            token.SetAttribute("ValueType", X509Token);
            token.SetAttribute("Id", WsuNs, "X509-" + oznaka);
            // The token carries the certificate's DER bytes as base64; the signature's KeyInfo
            // points to this element instead of repeating those bytes.
            token.InnerText = Convert.ToBase64String(certifikat.RawData);
            sigurnost.AppendChild(token);

            XmlElement tijelo = doc.CreateElement("soapenv", "Body", SoapNs);
            // Declaring wsu on Body itself keeps the prefix available for the Id attribute written
            // on this element.
            tijelo.SetAttribute("xmlns:wsu", WsuNs);
            tijelo.SetAttribute("Id", WsuNs, "Body-" + oznaka);
            omotnica.AppendChild(tijelo);
            // The message must be in the Body before ComputeSignature runs, because the Body
            // digest covers its content.
            tijelo.AppendChild(doc.ImportNode(Serijaliziraj(poruka), true));

            // GetRSAPrivateKey requires a certificate that carries an RSA private key; the
            // signature value is computed with that key.
            var potpis = new WsuSignedXml(doc) { SigningKey = certifikat.GetRSAPrivateKey() };
            potpis.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigExcC14NTransformUrl;
            potpis.SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA1Url;
            // Builds one reference per id, each digested with SHA1 after exc-c14n, so changing the
            // timestamp or the body after signing breaks the signature.
            foreach (string id in new[] { "TS-" + oznaka, "Body-" + oznaka })
            {
                var referenca = new Reference("#" + id) { DigestMethod = SignedXml.XmlDsigSHA1Url };
                referenca.AddTransform(new XmlDsigExcC14NTransform());
                potpis.AddReference(referenca);
            }
            XmlElement tokenRef = doc.CreateElement("wsse", "SecurityTokenReference", WsseNs);
            XmlElement uputa = doc.CreateElement("wsse", "Reference", WsseNs);
            uputa.SetAttribute("URI", "#X509-" + oznaka);
            uputa.SetAttribute("ValueType", X509Token);
            tokenRef.AppendChild(uputa);
            potpis.KeyInfo = new KeyInfo();
            potpis.KeyInfo.AddClause(new KeyInfoNode(tokenRef));
            potpis.ComputeSignature();
            // The Signature element is appended into Security only after it is computed; it sits
            // outside both referenced elements, so adding it leaves their digests valid.
            sigurnost.AppendChild(doc.ImportNode(potpis.GetXml(), true));
            return doc;
        }

        private static XmlElement Serijaliziraj(object poruka)
        {
            // The empty prefix/namespace pair stops XmlSerializer from adding its default xsi and
            // xsd namespace declarations to the root.
            var prazni = new XmlSerializerNamespaces();
            prazni.Add("", "");
            using (var ms = new MemoryStream())
            {
                new XmlSerializer(poruka.GetType()).Serialize(ms, poruka, prazni);
                ms.Position = 0;
                var doc = new XmlDocument();
                doc.Load(ms);
                // The returned root still belongs to this temporary document, which is why
                // NapraviOmotnicu imports it into the envelope.
                return doc.DocumentElement;
            }
        }

        /// <summary>SignedXml koji reference (#Id) traži i po atributu wsu:Id, kako ih piše WS-Security.</summary>
        private class WsuSignedXml : SignedXml
        {
            public WsuSignedXml(XmlDocument doc) : base(doc) { }

            /// <summary>
            /// The base lookup matches only unqualified Id-style attributes, so elements carrying
            /// wsu:Id, such as TS-… and Body-…, are found by the XPath fallback; without it the
            /// references could not be resolved during signing.
            /// </summary>
            public override XmlElement GetIdElement(XmlDocument document, string idValue)
            {
                XmlElement element = base.GetIdElement(document, idValue);
                if (element != null)
                    return element;
                var ns = new XmlNamespaceManager(document.NameTable);
                ns.AddNamespace("wsu", WsuNs);
                return document.SelectSingleNode("//*[@wsu:Id='" + idValue + "']", ns) as XmlElement;
            }
        }
    }
}
