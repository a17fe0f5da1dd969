/*
 * Sends signed UBL invoices to FINA's B2B or B2G exchange, queries the status of a sent invoice
 * and lists incoming B2B invoices. The constructor picks the service address from appSettings by
 * the b2b flag and stores it in a static property. Every instance, and the static check that
 * chooses the transport, therefore uses the address set by the most recently constructed instance.
 * Sending runs GetXmlInvoice, then UBLSigner, then PosaljiB2B or PosaljiB2G, which either call a
 * WCF client or pass the same message to FinaSoapKlijent. Replies are copied into an eRacunStatus
 * by UpisiPotvrdu, UpisiObradu and UpisiStatusDokumenta. The send, status and list methods turn
 * any exception into false or an empty result and record its messages.
 */
using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using B2GSendInvoicePKIWebService;
using eRacun.SendB2BOutgoingInvoicePKIWebService;

namespace eRacun
{
    /// <summary>Vrsta dokumenta u zapisu o slanju (RACUN_E_RACUN.DOCUMENT_TYPE).</summary>
    public enum DocumentType
    {
        /// <summary>
        /// The numeric values reach eRacunStatus.documentType as ints, so changing them changes
        /// what is recorded.
        /// </summary>
        Racun = 1,
        Ponuda = 2,
    }

    /// <summary>Ishod slanja ili upita o statusu kako ga program upisuje u RACUN_E_RACUN.</summary>
    public class eRacunStatus
    {
        /// <summary>
        /// String fields start empty rather than null, and the helpers below map null replies to
        /// empty strings, so the send and status methods compare results with "" directly.
        /// </summary>
        public string messageId = "";
        public string messageAckId = "";
        public string messageAckStatus = "";
        public string messageAckStatusCode = "";
        public string messageAckStatusText = "";
        public string supplierInvoiceId = "";
        public string invoiceId = "";
        /// <summary>
        /// invoiceTimeStamp starts at construction time and is replaced only when FINA returns a
        /// timestamp. racunId and datumRacuna are left for the caller to fill.
        /// </summary>
        public DateTime invoiceTimeStamp = DateTime.Now;
        public string errorCode = "";
        public string errorMessage = "";
        public string excMessage1 = "";
        public string excMessage2 = "";
        public int documentType = (int)DocumentType.Racun;
        public int racunId;
        public DateTime datumRacuna;
        public string serviceMiddlemanName = "";
    }

    /// <summary>
    /// Slanje eRačuna preko FINA servisa (B2B ili B2G), upit o statusu poslanog računa i popis ulaznih
    /// računa. Adrese servisa su u appSettings (eRacunB2B_URL, eRacunB2G_URL). Gdje WCF s B2GCustomBinding
    /// može raditi (.NET Framework, https) koristi se generirani proxy; inače ista SOAP poruka ide preko
    /// FinaSoapKlijent.
    /// </summary>
    public class eRacun
    {
        /// <summary>
        /// Izlazni is an alias with the same value as Izlazno, so the two compare equal. Any is -1,
        /// outside the two real directions.
        /// </summary>
        public enum Direction
        {
            Any = -1,
            Ulazno = 0,
            Izlazno = 1,
            Izlazni = Izlazno,
        }

        /// <summary>Ime posrednika koje se upisuje uz poslani dokument (FINA kod slanja, Fina za stare zapise).</summary>
        public enum Posrednik
        {
            /// <summary>
            /// serviceMiddlemanName stores the enum name as text, so these two values differ only
            /// in letter case. The send and status methods here always write FINA.
            /// </summary>
            FINA,
            Fina,
        }

        /// <summary>
        /// OibShema is prefixed to every OIB sent, so OIB 12345678901 goes out as 9934:12345678901.
        /// Each action prefix is joined with an operation name to form the SOAP action passed to
        /// FinaSoapKlijent.
        /// </summary>
        private const string OibShema = "9934:";
        private const string AkcijaB2B = "http://fina.hr/eracun/b2b/";
        private const string AkcijaB2G = "http://fina.hr/eracun/b2g/";

        /// <summary>
        /// Null when the chosen appSettings key is missing. KoristiWcf is then false, and
        /// FinaSoapKlijent receives a null address.
        /// </summary>
        public static string endpointAddressSendInvoiceAndGetStatus { get; private set; }

        private readonly bool demo;
        private readonly bool b2b;
        private readonly string serviceCertificatePath;
        private readonly string clientCertificatePath;
        private readonly string clientCertificatePassword;

        /// <summary>
        /// The certificate paths and password are only stored here. The files are opened each time
        /// a client or channel is built, so a wrong path fails inside a send or query, where the
        /// exception is caught.
        /// </summary>
        public eRacun(bool demo, string serviceCertificatePath, string clientCertificatePath, string clientCertificatePassword, bool b2b)
        {
            this.demo = demo;
            this.b2b = b2b;
            this.serviceCertificatePath = serviceCertificatePath;
            this.clientCertificatePath = clientCertificatePath;
            this.clientCertificatePassword = clientCertificatePassword;
            endpointAddressSendInvoiceAndGetStatus = ConfigurationManager.AppSettings[b2b ? "eRacunB2B_URL" : "eRacunB2G_URL"];
        }

        /// <summary>UBL dokument (račun ili, ako je račun null, odobrenje) kao tekst i kao XmlDocument.</summary>
        public string GetXmlInvoice(InvoiceType invoice, CreditNoteType creditNote, out XmlDocument xmlDocument)
        {
            // The invoice is used when both documents are given. When neither is given, the method
            // throws before any serialization.
            object dokument = (object)invoice ?? creditNote;
            if (dokument == null)
                throw new ArgumentNullException(nameof(invoice), "Nema ni računa ni odobrenja.");

            var ns = new XmlSerializerNamespaces();
            // The root's own namespace becomes the default namespace, so the Invoice or CreditNote
            // element is written without a prefix. The other parts use the cac, cbc, ext and
            // hrextac prefixes instead of generated ones.
            ns.Add("", invoice != null ? UblNs.Invoice : UblNs.CreditNote);
            ns.Add("cac", UblNs.Cac);
            ns.Add("cbc", UblNs.Cbc);
            ns.Add("ext", UblNs.Ext);
            ns.Add("hrextac", UblNs.HrExt);

            string tekst;
            using (var ms = new MemoryStream())
            {
                // UTF-8 without a byte-order mark keeps the decoded string free of a leading BOM
                // character. The writer is disposed before ToArray, so all buffered output is
                // already in the stream.
                using (XmlWriter w = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true }))
                    new XmlSerializer(dokument.GetType()).Serialize(w, dokument, ns);
                tekst = Encoding.UTF8.GetString(ms.ToArray());
            }
            xmlDocument = new XmlDocument();
            // The returned string and the out document hold the same XML.
            // PosaljiRacunPrekoFinaInternal uses only the string and discards the document.
            xmlDocument.LoadXml(tekst);
            return tekst;
        }

        /// <summary>
        /// Potpisuje račun klijentskim certifikatom (UBLSigner) i šalje ga FINA-i. Vraća true kad je FINA
        /// primila poruku i račun; status je tekst za korisnika, eRacunStatus ono što se upisuje u bazu.
        /// </summary>
        public bool PosaljiRacunPrekoFinaInternal(InvoiceType invoice, string oibDobavljaca, string oibKupca, string gln, string sifraPoslovneJedinice,
            string brojRacuna, out string status, out string xmlInvoice, out string xmlInvoiceSigned, out eRacunStatus eRacunStatus)
        {
            xmlInvoice = null;
            xmlInvoiceSigned = null;
            // The status object is created before the try, so a failure still returns it with the
            // invoice number and FINA as middleman.
            eRacunStatus = new eRacunStatus { supplierInvoiceId = brojRacuna, serviceMiddlemanName = Posrednik.FINA.ToString() };
            try
            {
                xmlInvoice = GetXmlInvoice(invoice, null, out _);
                // The serialized text is signed as UTF-8 bytes. The signed bytes go to FINA
                // unchanged, and their UTF-8 decoding is returned as xmlInvoiceSigned.
                byte[] potpisan = new UBLSigner(clientCertificatePath, clientCertificatePassword, "Invoice").SignUBLDocument(Encoding.UTF8.GetBytes(xmlInvoice));
                xmlInvoiceSigned = Encoding.UTF8.GetString(potpisan);

                string dobavljac = OibShema + oibDobavljaca;
                // B2B buyers are addressed by OIB, with ::HR99: and the business unit code
                // appended when a code is given; OIB 12345678901 and unit 7 give
                // 9934:12345678901::HR99:7. B2G buyers are addressed by 0088: plus the GLN when a
                // GLN is given, otherwise by the OIB form.
                string ishodRacuna = b2b
                    ? PosaljiB2B(dobavljac, OibShema + oibKupca + (string.IsNullOrEmpty(sifraPoslovneJedinice) ? "" : "::HR99:" + sifraPoslovneJedinice), brojRacuna, potpisan, eRacunStatus)
                    : PosaljiB2G(dobavljac, string.IsNullOrEmpty(gln) ? OibShema + oibKupca : "0088:" + gln, brojRacuna, potpisan, eRacunStatus);

                // Ack text T, code C and invoice ID 55 give "T (C)", then a new line and "ID
                // računa: 55". A processing error appends its code and message instead of the ID.
                status = eRacunStatus.messageAckStatusText + " (" + eRacunStatus.messageAckStatusCode + ")" + ishodRacuna;
                // Success needs both an ACCEPTED acknowledgement and an empty error code, because
                // a message can be accepted while the invoice inside it is rejected.
                return eRacunStatus.messageAckStatus == "ACCEPTED" && eRacunStatus.errorCode == "";
            }
            catch (Exception e)
            {
                // Any failure ends here, including a null acknowledgement dereferenced in
                // PosaljiB2B or PosaljiB2G. The XML out strings keep whatever was produced before
                // the failure.
                eRacunStatus.excMessage1 = e.Message;
                eRacunStatus.excMessage2 = e.InnerException?.Message ?? "";
                status = e.Message;
                return false;
            }
        }

        /// <summary>Status poslanog računa (broj računa i godina kako su poslani). Vraća true kad ga FINA zna.</summary>
        public bool DohvatiStatusRacuna(string oibDobavljaca, string brojRacuna, int godina, out eRacunStatus eRacunStatus)
        {
            // Created before the try so that a failed query still returns the invoice number and
            // middleman.
            eRacunStatus = new eRacunStatus { supplierInvoiceId = brojRacuna, serviceMiddlemanName = Posrednik.FINA.ToString() };
            try
            {
                string dobavljac = OibShema + oibDobavljaca;
                if (b2b)
                {
                    // OutgoingInvoiceStatusOperation builds the B2B query message. Its message ID
                    // is recorded before sending, so it survives a failed call.
                    GetB2BOutgoingInvoiceStatusMsg poruka = new OutgoingInvoiceStatusOperation().GetOutgoingInvoiceStatusMsg(dobavljac, brojRacuna, godina.ToString());
                    eRacunStatus.messageId = poruka.HeaderSupplier.MessageID;
                    // KoristiWcf is evaluated on every call. Both paths send the same message
                    // object and return the same acknowledgement type.
                    GetB2BOutgoingInvoiceStatusAckMsg ack = KoristiWcf()
                        ? B2BKlijent().getB2BOutgoingInvoiceStatus(poruka)
                        : SoapKlijent().Posalji<GetB2BOutgoingInvoiceStatusAckMsg>(poruka, AkcijaB2B + "GetB2BOutgoingInvoiceStatus");
                    var m = ack.MessageAck;
                    UpisiPotvrdu(eRacunStatus, m.MessageAckID, m.AckStatus, m.AckStatusCode, m.AckStatusText);
                    B2BOutgoingInvoiceStatusType s = ack.B2BOutgoingInvoiceStatus;
                    // The status block is optional. Without it invoiceId stays empty, and the
                    // method returns false even when the acknowledgement was ACCEPTED.
                    if (s != null)
                        UpisiStatusDokumenta(eRacunStatus, s.InvoiceID, s.InvoiceTimestamp, s.DocumentStatus?.StatusCode, s.DocumentStatus?.StatusText);
                }
                else
                {
                    // The B2G query is built here directly, using a header with a new message ID
                    // and the year sent as text.
                    var poruka = new GetB2GOutgoingInvoiceStatusMsg
                    {
                        HeaderSupplier = ZaglavljeB2G(dobavljac, "9011"),
                        Data = new GetB2GOutgoingInvoiceStatusMsgData
                        {
                            B2GOutgoingInvoiceStatus = new B2GOutgoingInvoiceStatusQueryType { SupplierInvoiceID = brojRacuna, InvoiceYear = godina.ToString() }
                        }
                    };
                    eRacunStatus.messageId = poruka.HeaderSupplier.MessageID;
                    // The B2G WCF contract wraps the message in a request object and the reply in
                    // a response object, so the acknowledgement is unwrapped here.
                    GetB2GOutgoingInvoiceStatusAckMsg ack = KoristiWcf()
                        ? B2GKanal().getB2GOutgoingInvoiceStatus(new getB2GOutgoingInvoiceStatusRequest { GetB2GOutgoingInvoiceStatusMsg = poruka }).GetB2GOutgoingInvoiceStatusAckMsg
                        : SoapKlijent().Posalji<GetB2GOutgoingInvoiceStatusAckMsg>(poruka, AkcijaB2G + "GetB2GOutgoingInvoiceStatus");
                    var m = ack.MessageAck;
                    UpisiPotvrdu(eRacunStatus, m.MessageAckID, m.AckStatus, m.AckStatusCode, m.AckStatusText);
                    B2GOutgoingInvoiceStatusType s = ack.B2GOutgoingInvoiceStatus;
                    if (s != null)
                        UpisiStatusDokumenta(eRacunStatus, s.InvoiceID, s.InvoiceTimestamp, s.DocumentStatus?.StatusCode, s.DocumentStatus?.StatusText);
                }
                // True only when FINA accepted the query and returned an invoice ID.
                return eRacunStatus.messageAckStatus == "ACCEPTED" && eRacunStatus.invoiceId != "";
            }
            catch (Exception e)
            {
                // Exception messages are kept in the status object, which the method still returns
                // through its out parameter.
                eRacunStatus.excMessage1 = e.Message;
                eRacunStatus.excMessage2 = e.InnerException?.Message ?? "";
                return false;
            }
        }

        /// <summary>Ulazni (B2B) računi kupca s OIB-om oib zaprimljeni u razdoblju; status null znači svi.</summary>
        public B2BIncomingInvoiceType[] DohvatiListuUlaznihRacuna(string oib, string status, DateTime datumOd, DateTime datumDo, out string greska)
        {
            greska = "";
            try
            {
                // Incoming lists are requested as the buyer, with a fresh GUID as message ID and
                // both dates cut to their day part. A null status is passed through as StatusCode.
                var poruka = new GetB2BIncomingInvoiceListMsg
                {
                    HeaderBuyer = new HeaderBuyerType { MessageID = Guid.NewGuid().ToString(), BuyerID = OibShema + oib, MessageType = "9101" },
                    Data = new GetB2BIncomingInvoiceListMsgData
                    {
                        B2BIncomingInvoiceList = new IncomingInvoiceListFilterType { StatusCode = status, From = datumOd.Date, To = datumDo.Date }
                    }
                };
                // Always uses the B2B address from appSettings and the SOAP client, whatever the
                // instance's b2b flag or the transport KoristiWcf would choose.
                var klijent = new FinaSoapKlijent(ConfigurationManager.AppSettings["eRacunB2B_URL"], KlijentskiCertifikat());
                var ack = klijent.Posalji<GetB2BIncomingInvoiceListAckMsg>(poruka, AkcijaB2B + "GetB2BIncomingInvoiceList");
                // A rejected acknowledgement returns an empty array and puts the ack text and code
                // in greska, so callers check greska to tell a rejection from an empty list.
                if (ack.MessageAck.AckStatus != "ACCEPTED")
                {
                    greska = ack.MessageAck.AckStatusText + " (" + ack.MessageAck.AckStatusCode + ")";
                    return new B2BIncomingInvoiceType[0];
                }
                // An accepted reply with no list also yields an empty array rather than null.
                return ack.B2BIncomingInvoiceList ?? new B2BIncomingInvoiceType[0];
            }
            catch (Exception e)
            {
                greska = e.Message;
                return new B2BIncomingInvoiceType[0];
            }
        }

        private string PosaljiB2B(string dobavljac, string kupac, string brojRacuna, byte[] potpisanRacun, eRacunStatus st)
        {
            // SendInvoiceOperation builds the B2B message around the signed bytes. Its message ID
            // is stored before the call, so a failed send still records it.
            SendB2BOutgoingInvoiceMsg poruka = new SendInvoiceOperation().GetSendInvoiceMsg(dobavljac, kupac, brojRacuna, potpisanRacun);
            st.messageId = poruka.HeaderSupplier.MessageID;
            SendB2BOutgoingInvoiceAckMsg ack = KoristiWcf()
                ? B2BKlijent().sendB2BOutgoingInvoice(poruka)
                : SoapKlijent().Posalji<SendB2BOutgoingInvoiceAckMsg>(poruka, AkcijaB2B + "SendB2BOutgoingInvoice");
            var m = ack.MessageAck;
            UpisiPotvrdu(st, m.MessageAckID, m.AckStatus, m.AckStatusCode, m.AckStatusText);
            // The processing block holds either a correct or an incorrect invoice part. The
            // null-conditional reads pass nulls to UpisiObradu for the absent part and for a
            // missing block.
            var ispravan = ack.B2BOutgoingInvoiceProcessing?.CorrectB2BOutgoingInvoice;
            var neispravan = ack.B2BOutgoingInvoiceProcessing?.IncorrectB2BOutgoingInvoice;
            return UpisiObradu(st, ispravan?.InvoiceID, ispravan?.InvoiceTimestamp, neispravan?.ErrorCode, neispravan?.ErrorMessage);
        }

        private string PosaljiB2G(string dobavljac, string kupac, string brojRacuna, byte[] potpisanRacun, eRacunStatus st)
        {
            // The envelope fixes the XML standard to UBL and the specification identifier to the
            // value the proxy enum provides. It carries the signed invoice bytes and the buyer ID
            // built by the caller.
            var poruka = new SendB2GOutgoingInvoiceMsg
            {
                HeaderSupplier = ZaglavljeB2G(dobavljac, "9001"),
                Data = new SendB2GOutgoingInvoiceMsgData
                {
                    B2GOutgoingInvoiceEnvelope = new SendB2GOutgoingInvoiceMsgDataB2GOutgoingInvoiceEnvelope
                    {
                        XMLStandard = SendB2GOutgoingInvoiceMsgDataB2GOutgoingInvoiceEnvelopeXMLStandard.UBL,
                        SpecificationIdentifier = SendB2GOutgoingInvoiceMsgDataB2GOutgoingInvoiceEnvelopeSpecificationIdentifier.urnceneuen169312017,
                        SupplierInvoiceID = brojRacuna,
                        BuyerID = kupac,
                        InvoiceEnvelope = potpisanRacun
                    }
                }
            };
            st.messageId = poruka.HeaderSupplier.MessageID;
            // The WCF path wraps the message in a request object and unwraps the acknowledgement
            // from the response.
            SendB2GOutgoingInvoiceAckMsg ack = KoristiWcf()
                ? B2GKanal().sendB2GOutgoingInvoice(new sendB2GOutgoingInvoiceRequest { SendB2GOutgoingInvoiceMsg = poruka }).SendB2GOutgoingInvoiceAckMsg
                : SoapKlijent().Posalji<SendB2GOutgoingInvoiceAckMsg>(poruka, AkcijaB2G + "SendB2GOutgoingInvoice");
            var m = ack.MessageAck;
            UpisiPotvrdu(st, m.MessageAckID, m.AckStatus, m.AckStatusCode, m.AckStatusText);
            var ispravan = ack.B2GOutgoingInvoiceProcessing?.CorrectB2GOutgoingInvoice;
            var neispravan = ack.B2GOutgoingInvoiceProcessing?.IncorrectB2GOutgoingInvoice;
            return UpisiObradu(st, ispravan?.InvoiceID, ispravan?.InvoiceTimestamp, neispravan?.ErrorCode, neispravan?.ErrorMessage);
        }

        private static void UpisiPotvrdu(eRacunStatus st, string ackId, string ack, string kod, string tekst)
        {
            // Null replies become empty strings, so later comparisons with "" and "ACCEPTED" never
            // see null.
            st.messageAckId = ackId ?? "";
            st.messageAckStatus = ack ?? "";
            st.messageAckStatusCode = kod ?? "";
            st.messageAckStatusText = tekst ?? "";
        }

        private static string UpisiObradu(eRacunStatus st, string idRacuna, DateTime? vrijeme, string kodGreske, string greska)
        {
            // An error code takes precedence, and the invoice ID and timestamp are then left
            // untouched. Code E with message M returns a new line followed by "E: M".
            if (!string.IsNullOrEmpty(kodGreske))
            {
                st.errorCode = kodGreske;
                st.errorMessage = greska ?? "";
                return Environment.NewLine + kodGreske + ": " + st.errorMessage;
            }
            st.invoiceId = idRacuna ?? "";
            // A missing timestamp leaves the construction-time default in invoiceTimeStamp.
            if (vrijeme.HasValue)
                st.invoiceTimeStamp = vrijeme.Value;
            // Returns an empty string when FINA gave no invoice ID, so nothing is appended to the
            // user status.
            return st.invoiceId == "" ? "" : Environment.NewLine + "ID računa: " + st.invoiceId;
        }

        /// <summary>Status dokumenta iz upita ide u polja potvrde, kako ga program prikazuje i boji.</summary>
        private static void UpisiStatusDokumenta(eRacunStatus st, string idRacuna, DateTime vrijeme, string kod, string tekst)
        {
            // The timestamp is a non-nullable DateTime here, so it always replaces the default.
            // The ack code and text are replaced only when a document status code exists;
            // otherwise the acknowledgement's values stay.
            st.invoiceId = idRacuna ?? "";
            st.invoiceTimeStamp = vrijeme;
            if (!string.IsNullOrEmpty(kod))
            {
                st.messageAckStatusCode = kod;
                st.messageAckStatusText = tekst ?? "";
            }
        }

        private static B2GSendInvoicePKIWebService.HeaderSupplierType ZaglavljeB2G(string dobavljac, string vrsta)
        {
            // Every B2G header gets a new GUID as message ID. vrsta is the message type: the send
            // passes 9001 and the status query 9011.
            return new B2GSendInvoicePKIWebService.HeaderSupplierType { MessageID = Guid.NewGuid().ToString(), SupplierID = dobavljac, MessageType = vrsta };
        }

        /// <summary>WCF veza (mutual certificate) radi samo na .NET Frameworku i preko https.</summary>
        private static bool KoristiWcf()
        {
            // False on Mono, when no address is configured, or when the address does not start
            // with https (compared case-insensitively). In those cases FinaSoapKlijent carries the
            // message instead.
            return Type.GetType("Mono.Runtime") == null
                && endpointAddressSendInvoiceAndGetStatus != null
                && endpointAddressSendInvoiceAndGetStatus.StartsWith("https", StringComparison.OrdinalIgnoreCase);
        }

        private X509Certificate2 KlijentskiCertifikat()
        {
            // A new certificate object is loaded from the file with the stored password on each
            // call.
            return new X509Certificate2(clientCertificatePath, clientCertificatePassword, X509KeyStorageFlags.Exportable);
        }

        private FinaSoapKlijent SoapKlijent()
        {
            return new FinaSoapKlijent(endpointAddressSendInvoiceAndGetStatus, KlijentskiCertifikat());
        }

        private string DnsIdentitetServisa()
        {
            // The service certificate's simple name becomes the expected DNS identity, so it has
            // to match the name in the certificate the service presents.
            return new X509Certificate2(serviceCertificatePath).GetNameInfo(X509NameType.SimpleName, false);
        }

        private eRacunB2BPortTypeClient B2BKlijent()
        {
            // B2BGenericClient builds the client from the same address, identity and certificate
            // files.
            return new B2BGenericClient().GetB2BClient(endpointAddressSendInvoiceAndGetStatus, DnsIdentitetServisa(),
                serviceCertificatePath, clientCertificatePath, clientCertificatePassword);
        }

        private eRacunB2GPortType B2GKanal()
        {
            // The address pairs the configured URL with the DNS identity taken from the service
            // certificate.
            var adresa = new EndpointAddress(new Uri(endpointAddressSendInvoiceAndGetStatus), EndpointIdentity.CreateDnsIdentity(DnsIdentitetServisa()));
            var tvornica = new ChannelFactory<eRacunB2GPortType>(new B2GCustomBinding().GetB2GCustomBinding(), adresa);
            // ProtectionLevel.Sign makes WCF sign messages without encrypting them.
            tvornica.Endpoint.Contract.ProtectionLevel = System.Net.Security.ProtectionLevel.Sign;
            tvornica.Credentials.ClientCertificate.Certificate = KlijentskiCertifikat();
            // The service certificate file supplies the default certificate for verifying replies.
            // It is checked by chain trust, so its issuing chain must be trusted on the machine.
            tvornica.Credentials.ServiceCertificate.DefaultCertificate = new X509Certificate2(serviceCertificatePath);
            tvornica.Credentials.ServiceCertificate.Authentication.CertificateValidationMode = X509CertificateValidationMode.ChainTrust;
            // A new factory and channel are created on every call.
            return tvornica.CreateChannel();
        }
    }
}
