/*
 * XmlSerializer classes for the FINA B2B service's echo, outgoing-invoice send, outgoing-invoice
 * status and incoming-invoice list messages. Requests pair a supplier or buyer header in the
 * shared components namespace with a Data element in the operation's own namespace. Replies pair a
 * MessageAck in the components namespace with the operation's payload. The XmlRoot, XmlType and
 * XmlEnum attributes decide the names written on send and the names a reply must carry to be read
 * back.
 */
using System;
using System.Xml.Serialization;

// Poruke FINA B2B web servisa (slanje izlaznog eRačuna, status, echo, popis ulaznih računa) kao
// XmlSerializer klase, u obliku u kojem ih daje generirani proxy: zaglavlje dobavljača/kupca, Data s
// omotnicom, odgovori s MessageAck.
namespace eRacun.SendB2BOutgoingInvoicePKIWebService
{
    /// <summary>
    /// Servis is the namespace of the WCF service contract, while the other URIs qualify message
    /// elements; they are consts so attribute arguments can use them.
    /// </summary>
    public static class FinaB2BNs
    {
        public const string Komponente = "http://fina.hr/eracun/b2b/invoicewebservicecomponents/v0.1";
        public const string Echo = "http://fina.hr/eracun/b2b/pki/Echo/v0.1";
        public const string Slanje = "http://fina.hr/eracun/b2b/pki/SendB2BOutgoingInvoice/v0.1";
        public const string Status = "http://fina.hr/eracun/b2b/pki/GetB2BOutgoingInvoiceStatus/v0.1";
        public const string UlazniPopis = "http://fina.hr/eracun/b2b/sync/GetB2BIncomingInvoiceList/v0.1";
        public const string Servis = "http://fina.hr/eracun/b2b/ws/pki/v0.1";
    }

    [XmlType(Namespace = FinaB2BNs.Komponente)]
    public class HeaderSupplierType
    {
        public string MessageID;
        public string SupplierID;
        public string MessageType;
    }

    /// <summary>
    /// This buyer header replaces HeaderSupplierType in the incoming invoice list request.
    /// </summary>
    [XmlType(Namespace = FinaB2BNs.Komponente)]
    public class HeaderBuyerType
    {
        public string MessageID;
        public string BuyerID;
        public string MessageType;
    }

    /// <summary>
    /// Acknowledgement at the top of every reply root; any string whose element is absent stays
    /// null.
    /// </summary>
    [XmlType(Namespace = FinaB2BNs.Komponente)]
    public class MessageAckType
    {
        public string MessageID;
        public string MessageAckID;
        public string MessageType;
        public string AckStatus;
        public string AckStatusCode;
        public string AckStatusText;
    }

    // --- echo (9999) ---

    [XmlType(AnonymousType = true, Namespace = FinaB2BNs.Echo)]
    [XmlRoot(Namespace = FinaB2BNs.Echo, IsNullable = false)]
    public class EchoMsg
    {
        /// <summary>
        /// The element-level namespace puts HeaderSupplier in the components namespace while its
        /// sibling Data stays in the Echo namespace.
        /// </summary>
        [XmlElement(Namespace = FinaB2BNs.Komponente)] public HeaderSupplierType HeaderSupplier;
        public EchoMsgData Data;
    }

    [XmlType(AnonymousType = true, Namespace = FinaB2BNs.Echo)]
    public class EchoMsgData
    {
        public EchoMsgDataEchoData EchoData;
    }

    [XmlType(AnonymousType = true, Namespace = FinaB2BNs.Echo)]
    public class EchoMsgDataEchoData
    {
        public string Echo;
    }

    [XmlType(AnonymousType = true, Namespace = FinaB2BNs.Echo)]
    [XmlRoot(Namespace = FinaB2BNs.Echo, IsNullable = false)]
    public class EchoAckMsg
    {
        [XmlElement(Namespace = FinaB2BNs.Komponente)] public MessageAckType MessageAck;
        /// <summary>
        /// The ack uses the same EchoData type as the request, so the echo text is read in the
        /// shape it was sent in.
        /// </summary>
        public EchoMsgDataEchoData EchoData;
    }

    // --- slanje izlaznog računa (9001) ---

    [XmlType(AnonymousType = true, Namespace = FinaB2BNs.Slanje)]
    [XmlRoot(Namespace = FinaB2BNs.Slanje, IsNullable = false)]
    public class SendB2BOutgoingInvoiceMsg
    {
        [XmlElement(Namespace = FinaB2BNs.Komponente)] public HeaderSupplierType HeaderSupplier;
        public SendB2BOutgoingInvoiceMsgData Data;
    }

    [XmlType(AnonymousType = true, Namespace = FinaB2BNs.Slanje)]
    public class SendB2BOutgoingInvoiceMsgData
    {
        public SendB2BOutgoingInvoiceMsgDataB2BOutgoingInvoiceEnvelope B2BOutgoingInvoiceEnvelope;
    }

    [XmlType(AnonymousType = true, Namespace = FinaB2BNs.Slanje)]
    public class SendB2BOutgoingInvoiceMsgDataB2BOutgoingInvoiceEnvelope
    {
        /// <summary>
        /// With no XmlEnum overrides, the enum is written as its member name, UBL or CII.
        /// </summary>
        public SendB2BOutgoingInvoiceMsgDataB2BOutgoingInvoiceEnvelopeXMLStandard XMLStandard;
        /// <summary>
        /// Written as the XmlEnum URN of the chosen member, not as its C# name.
        /// </summary>
        public SendB2BOutgoingInvoiceMsgDataB2BOutgoingInvoiceEnvelopeSpecificationIdentifier SpecificationIdentifier;
        public string SupplierInvoiceID;
        public string BuyerID;

        /// <summary>Potpisani UBL dokument; ItemElementName kaže je li račun ili odobrenje.</summary>
        [XmlElement("CreditNoteEnvelope", typeof(byte[]), DataType = "base64Binary")]
        [XmlElement("InvoiceEnvelope", typeof(byte[]), DataType = "base64Binary")]
        [XmlChoiceIdentifier("ItemElementName")]
        public byte[] Item;

        /// <summary>
        /// This member is not serialized itself. On write, it picks the element name Item is
        /// emitted under; for example, InvoiceEnvelope produces an InvoiceEnvelope element holding
        /// base64. On read, the serializer sets it from the element it finds. Its default is
        /// CreditNoteEnvelope, the first enum member, so an invoice must set it explicitly.
        /// </summary>
        [XmlIgnore] public ItemChoiceType ItemElementName;
    }

    [XmlType(AnonymousType = true, Namespace = FinaB2BNs.Slanje)]
    public enum SendB2BOutgoingInvoiceMsgDataB2BOutgoingInvoiceEnvelopeXMLStandard
    {
        UBL,
        CII,
    }

    [XmlType(AnonymousType = true, Namespace = FinaB2BNs.Slanje)]
    public enum SendB2BOutgoingInvoiceMsgDataB2BOutgoingInvoiceEnvelopeSpecificationIdentifier
    {
        /// <summary>
        /// The XmlEnum text is what appears on the wire; a received value that matches neither
        /// string makes deserialization fail.
        /// </summary>
        [XmlEnum("urn:cen.eu:en16931:2017")]
        urnceneuen169312017,
        [XmlEnum("urn:cen.eu:en16931:2017#compliant#urn:mfin.gov.hr:cius-2025:1.0#conformant#urn:mfin.gov.hr:ext-2025:1.0")]
        urnceneuen169312017complianturnmfingovhrcius202510conformanturnmfingovhrext202510,
    }

    /// <summary>
    /// IncludeInSchema false keeps this helper enum out of generated schemas; its member names must
    /// equal the XmlElement names declared on Item.
    /// </summary>
    [XmlType(Namespace = FinaB2BNs.Slanje, IncludeInSchema = false)]
    public enum ItemChoiceType
    {
        CreditNoteEnvelope,
        InvoiceEnvelope,
    }

    [XmlType(AnonymousType = true, Namespace = FinaB2BNs.Slanje)]
    [XmlRoot(Namespace = FinaB2BNs.Slanje, IsNullable = false)]
    public class SendB2BOutgoingInvoiceAckMsg
    {
        [XmlElement(Namespace = FinaB2BNs.Komponente)] public MessageAckType MessageAck;
        public SendB2BOutgoingInvoiceAckMsgB2BOutgoingInvoiceProcessing B2BOutgoingInvoiceProcessing;
    }

    /// <summary>
    /// Holds the send result; each member is set only when its element appears in the reply and
    /// otherwise stays null.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = FinaB2BNs.Slanje)]
    public class SendB2BOutgoingInvoiceAckMsgB2BOutgoingInvoiceProcessing
    {
        public CorrectB2BOutgoingInvoiceType CorrectB2BOutgoingInvoice;
        public IncorrectB2BOutgoingInvoiceType IncorrectB2BOutgoingInvoice;
    }

    [XmlType(Namespace = FinaB2BNs.Slanje)]
    public class CorrectB2BOutgoingInvoiceType
    {
        public string SupplierInvoiceID;
        public string InvoiceID;
        /// <summary>
        /// DateTime is a value type, so a missing element leaves DateTime's default instead of
        /// null.
        /// </summary>
        public DateTime InvoiceTimestamp;
    }

    [XmlType(Namespace = FinaB2BNs.Slanje)]
    public class IncorrectB2BOutgoingInvoiceType
    {
        public string SupplierInvoiceID;
        public string ErrorCode;
        public string ErrorMessage;
    }

    // --- status izlaznog računa (9011) ---

    [XmlType(AnonymousType = true, Namespace = FinaB2BNs.Status)]
    [XmlRoot(Namespace = FinaB2BNs.Status, IsNullable = false)]
    public class GetB2BOutgoingInvoiceStatusMsg
    {
        [XmlElement(Namespace = FinaB2BNs.Komponente)] public HeaderSupplierType HeaderSupplier;
        public GetB2BOutgoingInvoiceStatusMsgData Data;
    }

    [XmlType(AnonymousType = true, Namespace = FinaB2BNs.Status)]
    public class GetB2BOutgoingInvoiceStatusMsgData
    {
        public GetB2BOutgoingInvoiceStatusMsgDataB2BOutgoingInvoiceStatus B2BOutgoingInvoiceStatus;
    }

    [XmlType(AnonymousType = true, Namespace = FinaB2BNs.Status)]
    public class GetB2BOutgoingInvoiceStatusMsgDataB2BOutgoingInvoiceStatus
    {
        public string SupplierInvoiceID;
        /// <summary>
        /// The year is a string, so its text goes out exactly as set.
        /// </summary>
        public string InvoiceYear;
    }

    [XmlType(AnonymousType = true, Namespace = FinaB2BNs.Status)]
    [XmlRoot(Namespace = FinaB2BNs.Status, IsNullable = false)]
    public class GetB2BOutgoingInvoiceStatusAckMsg
    {
        [XmlElement(Namespace = FinaB2BNs.Komponente)] public MessageAckType MessageAck;
        public B2BOutgoingInvoiceStatusType B2BOutgoingInvoiceStatus;
    }

    [XmlType(Namespace = FinaB2BNs.Status)]
    public class B2BOutgoingInvoiceStatusType
    {
        public string SupplierInvoiceID;
        public string InvoiceID;
        public string InvoiceYear;
        public DateTime InvoiceTimestamp;
        /// <summary>
        /// The status is a nested object with code, text and its own timestamp, separate from
        /// InvoiceTimestamp.
        /// </summary>
        public DocumentStatusType DocumentStatus;
    }

    [XmlType(Namespace = FinaB2BNs.Status)]
    public class DocumentStatusType
    {
        public string StatusCode;
        public string StatusText;
        public DateTime StatusTimestamp;
    }

    // --- popis ulaznih računa (9101) ---

    [XmlType(AnonymousType = true, Namespace = FinaB2BNs.UlazniPopis)]
    [XmlRoot(Namespace = FinaB2BNs.UlazniPopis, IsNullable = false)]
    public class GetB2BIncomingInvoiceListMsg
    {
        /// <summary>
        /// This request uses the buyer header, where the other requests here use the supplier
        /// header.
        /// </summary>
        [XmlElement(Namespace = FinaB2BNs.Komponente)] public HeaderBuyerType HeaderBuyer;
        public GetB2BIncomingInvoiceListMsgData Data;
    }

    [XmlType(AnonymousType = true, Namespace = FinaB2BNs.UlazniPopis)]
    public class GetB2BIncomingInvoiceListMsgData
    {
        public IncomingInvoiceListFilterType B2BIncomingInvoiceList;
    }

    [XmlType(Namespace = FinaB2BNs.UlazniPopis)]
    public class IncomingInvoiceListFilterType
    {
        /// <summary>Samo računi u tom statusu; prazno znači svi.</summary>
        public string StatusCode;
        /// <summary>
        /// DataType date writes only the calendar day and drops the time of day; because From and
        /// To are value types, both are always sent.
        /// </summary>
        [XmlElement(DataType = "date")] public DateTime From;
        [XmlElement(DataType = "date")] public DateTime To;
    }

    [XmlType(AnonymousType = true, Namespace = FinaB2BNs.UlazniPopis)]
    [XmlRoot(Namespace = FinaB2BNs.UlazniPopis, IsNullable = false)]
    public class GetB2BIncomingInvoiceListAckMsg
    {
        [XmlElement(Namespace = FinaB2BNs.Komponente)] public MessageAckType MessageAck;
        /// <summary>
        /// Read from a B2BIncomingInvoiceList wrapper with one B2BIncomingInvoice child per entry;
        /// if the wrapper is absent, the array stays null.
        /// </summary>
        [XmlArrayItem("B2BIncomingInvoice", IsNullable = false)]
        public B2BIncomingInvoiceType[] B2BIncomingInvoiceList;
    }

    [XmlType(Namespace = FinaB2BNs.UlazniPopis)]
    public class B2BIncomingInvoiceType
    {
        public string InvoiceID;
        public string SupplierID;
        public string SupplierInvoiceID;
        public string InvoiceYear;
        public DateTime InvoiceTimestamp;
        /// <summary>
        /// Each listed invoice carries its status as a plain code string, unlike the outgoing
        /// status reply's DocumentStatus object.
        /// </summary>
        public string StatusCode;
    }
}
