// Stand-in for FINA's e-invoice exchange (eRačun B2B and B2G PKI web services): SOAP 1.1 messages signed by
// WS-Security with the sender's certificate (X.509 token, signed Body). Answers Echo; takes an outgoing invoice
// (SendB2B/B2GOutgoingInvoice): checks the message signature and the UBL document's own XML signature, that the
// document is a UBL Invoice/CreditNote whose cbc:ID is the SupplierInvoiceID and whose seller endpoint is the sender,
// refuses the same invoice number twice in a year, keeps the document and gives it an id and status 10 (zaprimljen);
// answers status queries (GetB2B/B2GOutgoingInvoiceStatus), the receiver list (GetReceiverList: buyers of the kept
// B2G invoices) and a buyer's incoming list (GetB2BIncomingInvoiceList) from what it keeps.
// Kept under the data folder: racuni/<id>.xml (the signed document) and racuni/<id>.json (its record).
// Error codes are this stand-in's own: E001 signature, E002 duplicate, E003 not UBL, E004 ID, E005 seller.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Text.Json;
using System.Xml;
using System.Xml.Linq;

namespace Servers
{
    public class Fina : IService
    {
        public string Prefix => "/fina/";

        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string WsseNs = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        private const string WsuNs = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";
        private const string CbcNs = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";
        private const string CacNs = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";

        private string racuni;
        private readonly object zakljucaj = new object();

        public class Zapis
        {
            public string InvoiceID { get; set; }
            public string Kanal { get; set; }
            public string SupplierID { get; set; }
            public string BuyerID { get; set; }
            public string BuyerName { get; set; }
            public string SupplierInvoiceID { get; set; }
            public string InvoiceYear { get; set; }
            public DateTime IssueDate { get; set; }
            public DateTime InvoiceTimestamp { get; set; }
            public string StatusCode { get; set; }
            public string StatusText { get; set; }
            public DateTime StatusTimestamp { get; set; }
        }

        private class Greska : Exception
        {
            public Greska(string poruka) : base(poruka) { }
        }

        public void Start(string dataFolder)
        {
            racuni = Path.Combine(dataFolder, "racuni");
            Directory.CreateDirectory(racuni);
        }

        public void Handle(HttpListenerContext ctx)
        {
            if (ctx.Request.HttpMethod != "POST") { ctx.Response.StatusCode = 405; return; }
            string tijelo;
            using (var citac = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) tijelo = citac.ReadToEnd();
            XElement odgovor;
            try
            {
                var doc = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };
                try { doc.LoadXml(tijelo); }
                catch (XmlException) { throw new Greska("Zahtjev nije XML."); }
                ProvjeriPotpisPoruke(doc);
                var zahtjev = XElement.Parse(((XmlElement)Cvor(doc, "/s:Envelope/s:Body/*")).OuterXml);
                lock (zakljucaj) odgovor = Obradi(zahtjev);
            }
            catch (Greska g)
            {
                Posalji(ctx, 500, new XElement(XName.Get("Fault", SoapNs),
                    new XElement("faultcode", "soapenv:Client"), new XElement("faultstring", g.Message)));
                return;
            }
            Posalji(ctx, 200, odgovor);
        }

        private XElement Obradi(XElement zahtjev)
        {
            XNamespace ns = zahtjev.Name.Namespace;
            XElement zaglavlje = zahtjev.Elements().FirstOrDefault(e => e.Name.LocalName.StartsWith("Header"));
            if (zaglavlje == null) throw new Greska("Poruka nema zaglavlje.");
            XNamespace k = zaglavlje.Name.Namespace;
            string posiljatelj = (string)zaglavlje.Element(k + "SupplierID") ?? (string)zaglavlje.Element(k + "BuyerID") ?? "";
            string ime = zahtjev.Name.LocalName;
            var potvrda = new XElement(ns + ime.Replace("Msg", "AckMsg"));
            Func<string, string, string, XElement> ack = (status, kod, tekst) => new XElement(k + "MessageAck",
                new XElement(k + "MessageID", (string)zaglavlje.Element(k + "MessageID")),
                new XElement(k + "MessageAckID", Guid.NewGuid().ToString()),
                new XElement(k + "MessageType", (string)zaglavlje.Element(k + "MessageType")),
                new XElement(k + "AckStatus", status), new XElement(k + "AckStatusCode", kod), new XElement(k + "AckStatusText", tekst));

            if (!System.Text.RegularExpressions.Regex.IsMatch(posiljatelj, @"^9934:\d{11}"))
                return new XElement(potvrda.Name, ack("REJECTED", "50", "Neispravan identifikator pošiljatelja: " + posiljatelj));

            XElement data = zahtjev.Element(ns + "Data");
            switch (ime)
            {
                case "EchoMsg":
                    potvrda.Add(ack("ACCEPTED", "10", "Poruka zaprimljena"),
                        new XElement(ns + "EchoData", new XElement(ns + "Echo", (string)data?.Element(ns + "EchoData")?.Element(ns + "Echo"))));
                    return potvrda;
                case "SendB2BOutgoingInvoiceMsg":
                case "SendB2GOutgoingInvoiceMsg":
                {
                    string kanal = ime.Substring(4, 3);
                    XElement omotnica = data?.Element(ns + kanal + "OutgoingInvoiceEnvelope") ?? throw new Greska("Poruka nema omotnicu računa.");
                    string broj = (string)omotnica.Element(ns + "SupplierInvoiceID") ?? "";
                    string greska = Zaprimi(kanal, posiljatelj, omotnica, ns, broj, out Zapis zapis, out string kod);
                    potvrda.Add(ack("ACCEPTED", "10", "Poruka zaprimljena"));
                    potvrda.Add(new XElement(ns + kanal + "OutgoingInvoiceProcessing", greska == null
                        ? new XElement(ns + "Correct" + kanal + "OutgoingInvoice", new XElement(ns + "SupplierInvoiceID", broj),
                            new XElement(ns + "InvoiceID", zapis.InvoiceID), new XElement(ns + "InvoiceTimestamp", zapis.InvoiceTimestamp))
                        : new XElement(ns + "Incorrect" + kanal + "OutgoingInvoice", new XElement(ns + "SupplierInvoiceID", broj),
                            new XElement(ns + "ErrorCode", kod), new XElement(ns + "ErrorMessage", greska))));
                    return potvrda;
                }
                case "GetB2BOutgoingInvoiceStatusMsg":
                case "GetB2GOutgoingInvoiceStatusMsg":
                {
                    string kanal = ime.Substring(3, 3);
                    XElement upit = data?.Element(ns + kanal + "OutgoingInvoiceStatus");
                    string broj = (string)upit?.Element(ns + "SupplierInvoiceID");
                    string godina = (string)upit?.Element(ns + "InvoiceYear");
                    Zapis z = Zapisi().FirstOrDefault(r => r.Kanal == kanal && r.SupplierID == posiljatelj && r.SupplierInvoiceID == broj && r.InvoiceYear == godina);
                    if (z == null)
                        return new XElement(potvrda.Name, ack("REJECTED", "50", "Račun " + broj + "/" + godina + " nije pronađen"));
                    potvrda.Add(ack("ACCEPTED", "10", "Poruka zaprimljena"), new XElement(ns + kanal + "OutgoingInvoiceStatus",
                        new XElement(ns + "SupplierInvoiceID", z.SupplierInvoiceID), new XElement(ns + "InvoiceID", z.InvoiceID),
                        new XElement(ns + "InvoiceYear", z.InvoiceYear), new XElement(ns + "InvoiceTimestamp", z.InvoiceTimestamp),
                        new XElement(ns + "DocumentStatus", new XElement(ns + "StatusCode", z.StatusCode),
                            new XElement(ns + "StatusText", z.StatusText), new XElement(ns + "StatusTimestamp", z.StatusTimestamp))));
                    return potvrda;
                }
                // This stub builds the receiver list only from buyers of B2G invoices it has
                // already kept, naming each by its first stored record. The real service answers
                // from its own register of receivers, so a buyer that has never been invoiced here
                // does not appear.
                case "GetReceiverListMsg":
                    potvrda.Add(ack("ACCEPTED", "10", "Poruka zaprimljena"), new XElement(ns + "ReceiverList",
                        Zapisi().Where(r => r.Kanal == "B2G").GroupBy(r => r.BuyerID).OrderBy(g => g.Key)
                            .Select(g => new XElement(ns + "Receiver", new XElement(ns + "ReceiverID", g.Key), new XElement(ns + "ReceiverName", g.First().BuyerName)))));
                    return potvrda;
                case "GetB2BIncomingInvoiceListMsg":
                {
                    XElement filter = data?.Element(ns + "B2BIncomingInvoiceList");
                    string status = (string)filter?.Element(ns + "StatusCode");
                    DateTime od = (DateTime?)filter?.Element(ns + "From") ?? DateTime.MinValue;
                    DateTime @do = (DateTime?)filter?.Element(ns + "To") ?? DateTime.MaxValue.Date;
                    potvrda.Add(ack("ACCEPTED", "10", "Poruka zaprimljena"), new XElement(ns + "B2BIncomingInvoiceList",
                        Zapisi().Where(r => r.Kanal == "B2B" && (r.BuyerID == posiljatelj || r.BuyerID.StartsWith(posiljatelj + "::"))
                                && r.IssueDate.Date >= od.Date && r.IssueDate.Date <= @do.Date && (string.IsNullOrEmpty(status) || r.StatusCode == status))
                            .OrderBy(r => r.InvoiceTimestamp)
                            .Select(r => new XElement(ns + "B2BIncomingInvoice", new XElement(ns + "InvoiceID", r.InvoiceID),
                                new XElement(ns + "SupplierID", r.SupplierID), new XElement(ns + "SupplierInvoiceID", r.SupplierInvoiceID),
                                new XElement(ns + "InvoiceYear", r.InvoiceYear), new XElement(ns + "InvoiceTimestamp", r.InvoiceTimestamp),
                                new XElement(ns + "StatusCode", r.StatusCode)))));
                    return potvrda;
                }
                default:
                    throw new Greska("Nepoznata poruka: " + ime);
            }
        }

        /// <summary>Provjerava dokument iz omotnice i čuva ga; vraća tekst greške ili null.</summary>
        private string Zaprimi(string kanal, string posiljatelj, XElement omotnica, XNamespace ns, string broj, out Zapis zapis, out string kod)
        {
            zapis = null;
            kod = "E003";
            string kupac = (string)omotnica.Element(ns + "BuyerID") ?? "";
            string sadrzaj = (string)omotnica.Element(ns + "InvoiceEnvelope") ?? (string)omotnica.Element(ns + "CreditNoteEnvelope");
            if ((string)omotnica.Element(ns + "XMLStandard") != "UBL" || sadrzaj == null) return "Omotnica nema UBL dokument.";
            byte[] bajtovi;
            var dok = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };
            try
            {
                bajtovi = Convert.FromBase64String(sadrzaj);
                using (var ms = new MemoryStream(bajtovi)) dok.Load(ms);
            }
            catch (Exception) { return "Dokument nije čitljiv XML."; }
            var korijen = dok.DocumentElement;
            if (!(korijen.LocalName == "Invoice" || korijen.LocalName == "CreditNote") || korijen.NamespaceURI != "urn:oasis:names:specification:ubl:schema:xsd:" + korijen.LocalName + "-2")
                return "Dokument nije UBL račun ni odobrenje.";

            kod = "E001";
            string potpis = ProvjeriPotpisDokumenta(dok);
            if (potpis != null) return potpis;

            var ubl = new XmlNamespaceManager(dok.NameTable);
            ubl.AddNamespace("cbc", CbcNs);
            ubl.AddNamespace("cac", CacNs);
            kod = "E004";
            if (korijen.SelectSingleNode("cbc:ID", ubl)?.InnerText != broj) return "SupplierInvoiceID nije cbc:ID dokumenta.";
            if (!DateTime.TryParse(korijen.SelectSingleNode("cbc:IssueDate", ubl)?.InnerText, out DateTime datum)) return "Dokument nema cbc:IssueDate.";
            kod = "E005";
            string prodavatelj = korijen.SelectSingleNode("cac:AccountingSupplierParty/cac:Party/cbc:EndpointID", ubl)?.InnerText;
            if (prodavatelj == null || !posiljatelj.StartsWith("9934:" + prodavatelj)) return "Prodavatelj u dokumentu (" + prodavatelj + ") nije pošiljatelj.";

            kod = "E002";
            string godina = datum.Year.ToString();
            if (Zapisi().Any(r => r.SupplierID == posiljatelj && r.SupplierInvoiceID == broj && r.InvoiceYear == godina))
                return "Račun " + broj + " već je zaprimljen za " + godina + ".";

            DateTime sad = DateTime.Now;
            // Each record is written once, with status 10, and nothing in this stub ever updates
            // it, so status queries and the incoming list always report 10. In the real exchange,
            // an invoice's status moves on as it is delivered to the buyer and processed.
            zapis = new Zapis
            {
                InvoiceID = Guid.NewGuid().ToString(), Kanal = kanal, SupplierID = posiljatelj, BuyerID = kupac,
                BuyerName = korijen.SelectSingleNode("cac:AccountingCustomerParty/cac:Party/cac:PartyLegalEntity/cbc:RegistrationName", ubl)?.InnerText ?? "",
                SupplierInvoiceID = broj, InvoiceYear = godina, IssueDate = datum, InvoiceTimestamp = sad,
                StatusCode = "10", StatusText = "Zaprimljen", StatusTimestamp = sad
            };
            File.WriteAllBytes(Path.Combine(racuni, zapis.InvoiceID + ".xml"), bajtovi);
            File.WriteAllText(Path.Combine(racuni, zapis.InvoiceID + ".json"), JsonSerializer.Serialize(zapis));
            return null;
        }

        private IEnumerable<Zapis> Zapisi()
        {
            return Directory.GetFiles(racuni, "*.json").Select(f => JsonSerializer.Deserialize<Zapis>(File.ReadAllText(f))).ToList();
        }

        /// <summary>WS-Security: potpis tijela poruke certifikatom iz BinarySecurityTokena, vremenska oznaka nije istekla.</summary>
        private static void ProvjeriPotpisPoruke(XmlDocument doc)
        {
            XmlNode sigurnost = Cvor(doc, "/s:Envelope/s:Header/wsse:Security") ?? throw new Greska("Poruka nema WS-Security zaglavlje.");
            XmlNode token = Cvor(sigurnost, "wsse:BinarySecurityToken") ?? throw new Greska("Poruka nema certifikat pošiljatelja.");
            XmlElement potpis = Cvor(sigurnost, "ds:Signature") as XmlElement ?? throw new Greska("Poruka nije potpisana.");
            XmlElement tijelo = Cvor(doc, "/s:Envelope/s:Body") as XmlElement;
            string istek = Cvor(sigurnost, "wsu:Timestamp/wsu:Expires")?.InnerText;
            if (istek == null || DateTime.Parse(istek).ToUniversalTime() < DateTime.UtcNow) throw new Greska("Vremenska oznaka poruke nedostaje ili je istekla.");

            var sx = new WsuSignedXml(doc);
            sx.LoadXml(potpis);
            string idTijela = "#" + tijelo.GetAttribute("Id", WsuNs);
            if (!sx.SignedInfo.References.Cast<Reference>().Any(r => r.Uri == idTijela)) throw new Greska("Tijelo poruke nije potpisano.");
            X509Certificate2 cert = X509CertificateLoader.LoadCertificate(Convert.FromBase64String(token.InnerText));
            if (!sx.CheckSignature(cert, true)) throw new Greska("Potpis poruke nije ispravan.");
        }

        /// <summary>Svaki XML potpis u dokumentu mora odgovarati certifikatu iz njegovog KeyInfo i taj mora biti važeći.</summary>
        private static string ProvjeriPotpisDokumenta(XmlDocument dok)
        {
            var potpisi = dok.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl).Cast<XmlElement>().ToList();
            if (potpisi.Count == 0) return "Dokument nije potpisan.";
            foreach (XmlElement p in potpisi)
            {
                var certEl = p.GetElementsByTagName("X509Certificate", SignedXml.XmlDsigNamespaceUrl).Cast<XmlElement>().FirstOrDefault();
                if (certEl == null) return "Potpis dokumenta nema certifikat.";
                X509Certificate2 cert = X509CertificateLoader.LoadCertificate(Convert.FromBase64String(certEl.InnerText));
                var sx = new SignedXml(dok);
                sx.LoadXml(p);
                if (!sx.CheckSignature(cert, true)) return "Potpis dokumenta nije ispravan.";
                if (DateTime.Now < cert.NotBefore || DateTime.Now > cert.NotAfter) return "Certifikat potpisa nije važeći.";
            }
            return null;
        }

        private static XmlNode Cvor(XmlNode kontekst, string put)
        {
            var ns = new XmlNamespaceManager((kontekst as XmlDocument ?? kontekst.OwnerDocument).NameTable);
            ns.AddNamespace("s", SoapNs);
            ns.AddNamespace("wsse", WsseNs);
            ns.AddNamespace("wsu", WsuNs);
            ns.AddNamespace("ds", SignedXml.XmlDsigNamespaceUrl);
            return kontekst.SelectSingleNode(put, ns);
        }

        private static void Posalji(HttpListenerContext ctx, int status, XElement sadrzaj)
        {
            var omotnica = new XElement(XName.Get("Envelope", SoapNs), new XAttribute(XNamespace.Xmlns + "soapenv", SoapNs),
                new XElement(XName.Get("Body", SoapNs), sadrzaj));
            byte[] b = new UTF8Encoding(false).GetBytes(omotnica.ToString(SaveOptions.DisableFormatting));
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.OutputStream.Write(b, 0, b.Length);
        }

        /// <summary>SignedXml koji reference traži i po atributu wsu:Id.</summary>
        private class WsuSignedXml : SignedXml
        {
            public WsuSignedXml(XmlDocument doc) : base(doc) { }

            public override XmlElement GetIdElement(XmlDocument document, string idValue)
            {
                return base.GetIdElement(document, idValue)
                    ?? document.SelectNodes("//*[@*[local-name()='Id' and namespace-uri()='" + WsuNs + "']]").Cast<XmlElement>()
                        .FirstOrDefault(e => e.GetAttribute("Id", WsuNs) == idValue);
            }
        }
    }
}
