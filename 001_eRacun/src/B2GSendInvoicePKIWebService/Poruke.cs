/*
 * XmlSerializer classes for the FINA B2G service's echo, outgoing-invoice send, outgoing-invoice
 * status and receiver-list messages, plus unwrapped WCF message contracts that carry each root
 * message as the whole SOAP body. Each request root pairs a HeaderSupplier in the shared
 * components namespace with a Data part in its operation's own namespace. Each reply root pairs a
 * MessageAck in that same components namespace with its payload. The strings in FinaB2GNs become
 * the qualified names written and expected, so changing one also changes which reply elements
 * still deserialize into these types.
 */
using System;
using System.ServiceModel;
using System.Xml.Serialization;

// Poruke FINA B2G web servisa (echo, slanje izlaznog eRačuna, status, popis primatelja) i omotnice
// zahtjeva/odgovora koje traži eRacunB2GPortType. Oblik je isti kao kod B2B servisa, u B2G imenskim
// prostorima.
namespace B2GSendInvoicePKIWebService
{
    /// <summary>
    /// Holds the namespace URIs used by the attributes below; they are consts so attribute
    /// arguments can use them. Komponente is shared by the header and acknowledgement types, and
    /// each other URI belongs to one operation.
    /// </summary>
    public static class FinaB2GNs
    {
        public const string Komponente = "http://fina.hr/eracun/b2g/invoicewebservicecomponents/v0.1";
        public const string Echo = "http://fina.hr/eracun/b2g/pki/Echo/v0.1";
        public const string Slanje = "http://fina.hr/eracun/b2g/pki/SendB2GOutgoingInvoice/v0.1";
        public const string Status = "http://fina.hr/eracun/b2g/pki/GetB2GOutgoingInvoiceStatus/v0.1";
        public const string Primatelji = "http://fina.hr/eracun/b2g/pki/GetReceiverList/v0.1";
    }

    /// <summary>
    /// Header placed in every request root below; it is serialized in the components namespace
    /// whichever operation's root holds it.
    /// </summary>
    [XmlType(Namespace = FinaB2GNs.Komponente)]
    public class HeaderSupplierType
    {
        public string MessageID;
        public string SupplierID;
        public string MessageType;
    }

    /// <summary>
    /// Acknowledgement at the top of every reply root; any string field whose element is missing
    /// from the reply stays null.
    /// </summary>
    [XmlType(Namespace = FinaB2GNs.Komponente)]
    public class MessageAckType
    {
        public string MessageID;
        public string MessageAckID;
        public string MessageType;
        public string AckStatus;
        public string AckStatusCode;
        public string AckStatusText;
    }

    // --- echo ---

    [XmlType(AnonymousType = true, Namespace = FinaB2GNs.Echo)]
    [XmlRoot(Namespace = FinaB2GNs.Echo, IsNullable = false)]
    public class EchoMsg
    {
        /// <summary>
        /// The element-level namespace overrides the root's Echo namespace for this member only, so
        /// HeaderSupplier is written and read as a components element while Data stays in the Echo
        /// namespace.
        /// </summary>
        [XmlElement(Namespace = FinaB2GNs.Komponente)] public HeaderSupplierType HeaderSupplier;
        public EchoMsgData Data;
    }

    /// <summary>
    /// AnonymousType keeps this class from becoming a named schema type; it only describes the
    /// content of the Data element inside EchoMsg.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = FinaB2GNs.Echo)]
    public class EchoMsgData
    {
        public EchoDataType EchoData;
    }

    [XmlType(Namespace = FinaB2GNs.Echo)]
    public class EchoDataType
    {
        public string Echo;
    }

    [XmlType(AnonymousType = true, Namespace = FinaB2GNs.Echo)]
    [XmlRoot(Namespace = FinaB2GNs.Echo, IsNullable = false)]
    public class EchoAckMsg
    {
        [XmlElement(Namespace = FinaB2GNs.Komponente)] public MessageAckType MessageAck;
        /// <summary>
        /// The reply uses EchoDataType directly, without the Data wrapper that the request has
        /// around it.
        /// </summary>
        public EchoDataType EchoData;
    }

    // --- slanje izlaznog računa ---

    [XmlType(AnonymousType = true, Namespace = FinaB2GNs.Slanje)]
    [XmlRoot(Namespace = FinaB2GNs.Slanje, IsNullable = false)]
    public class SendB2GOutgoingInvoiceMsg
    {
        [XmlElement(Namespace = FinaB2GNs.Komponente)] public HeaderSupplierType HeaderSupplier;
        public SendB2GOutgoingInvoiceMsgData Data;
    }

    [XmlType(AnonymousType = true, Namespace = FinaB2GNs.Slanje)]
    public class SendB2GOutgoingInvoiceMsgData
    {
        public SendB2GOutgoingInvoiceMsgDataB2GOutgoingInvoiceEnvelope B2GOutgoingInvoiceEnvelope;
    }

    [XmlType(AnonymousType = true, Namespace = FinaB2GNs.Slanje)]
    public class SendB2GOutgoingInvoiceMsgDataB2GOutgoingInvoiceEnvelope
    {
        public SendB2GOutgoingInvoiceMsgDataB2GOutgoingInvoiceEnvelopeXMLStandard XMLStandard;
        public SendB2GOutgoingInvoiceMsgDataB2GOutgoingInvoiceEnvelopeSpecificationIdentifier SpecificationIdentifier;
        public string SupplierInvoiceID;
        public string BuyerID;
        /// <summary>
        /// The bytes are written as base64 text inside an InvoiceEnvelope element and decoded back
        /// into the array on read; a null array leaves the element out.
        /// </summary>
        [XmlElement(DataType = "base64Binary")] public byte[] InvoiceEnvelope;
    }

    [XmlType(AnonymousType = true, Namespace = FinaB2GNs.Slanje)]
    [XmlRoot(Namespace = FinaB2GNs.Slanje, IsNullable = false)]
    public class SendB2GOutgoingInvoiceAckMsg
    {
        [XmlElement(Namespace = FinaB2GNs.Komponente)] public MessageAckType MessageAck;
        public B2GOutgoingInvoiceProcessingType B2GOutgoingInvoiceProcessing;
    }

    /// <summary>
    /// Holds the send result; each member is set only when its element is present in the reply and
    /// otherwise stays null.
    /// </summary>
    [XmlType(Namespace = FinaB2GNs.Slanje)]
    public class B2GOutgoingInvoiceProcessingType
    {
        public CorrectB2GOutgoingInvoiceType CorrectB2GOutgoingInvoice;
        public IncorrectB2GOutgoingInvoiceType IncorrectB2GOutgoingInvoice;
    }

    [XmlType(Namespace = FinaB2GNs.Slanje)]
    public class CorrectB2GOutgoingInvoiceType
    {
        public string SupplierInvoiceID;
        public string InvoiceID;
        /// <summary>
        /// DateTime is a value type, so it is always written, and when the element is missing from
        /// a reply it keeps DateTime's default instead of being null.
        /// </summary>
        public DateTime InvoiceTimestamp;
    }

    [XmlType(Namespace = FinaB2GNs.Slanje)]
    public class IncorrectB2GOutgoingInvoiceType
    {
        public string SupplierInvoiceID;
        public string ErrorCode;
        public string ErrorMessage;
    }

    // --- status izlaznog računa ---

    [XmlType(AnonymousType = true, Namespace = FinaB2GNs.Status)]
    [XmlRoot(Namespace = FinaB2GNs.Status, IsNullable = false)]
    public class GetB2GOutgoingInvoiceStatusMsg
    {
        [XmlElement(Namespace = FinaB2GNs.Komponente)] public HeaderSupplierType HeaderSupplier;
        public GetB2GOutgoingInvoiceStatusMsgData Data;
    }

    [XmlType(AnonymousType = true, Namespace = FinaB2GNs.Status)]
    public class GetB2GOutgoingInvoiceStatusMsgData
    {
        public B2GOutgoingInvoiceStatusQueryType B2GOutgoingInvoiceStatus;
    }

    [XmlType(Namespace = FinaB2GNs.Status)]
    public class B2GOutgoingInvoiceStatusQueryType
    {
        public string SupplierInvoiceID;
        /// <summary>
        /// The year is a string, so its text is sent exactly as set, with no number formatting
        /// applied.
        /// </summary>
        public string InvoiceYear;
    }

    [XmlType(AnonymousType = true, Namespace = FinaB2GNs.Status)]
    [XmlRoot(Namespace = FinaB2GNs.Status, IsNullable = false)]
    public class GetB2GOutgoingInvoiceStatusAckMsg
    {
        [XmlElement(Namespace = FinaB2GNs.Komponente)] public MessageAckType MessageAck;
        public B2GOutgoingInvoiceStatusType B2GOutgoingInvoiceStatus;
    }

    [XmlType(Namespace = FinaB2GNs.Status)]
    public class B2GOutgoingInvoiceStatusType
    {
        public string SupplierInvoiceID;
        public string InvoiceID;
        public string InvoiceYear;
        public DateTime InvoiceTimestamp;
        /// <summary>
        /// The current document status is nested as its own object with code, text and time,
        /// separate from the invoice's own timestamp.
        /// </summary>
        public DocumentStatusType DocumentStatus;
    }

    [XmlType(Namespace = FinaB2GNs.Status)]
    public class DocumentStatusType
    {
        public string StatusCode;
        public string StatusText;
        public DateTime StatusTimestamp;
    }

    // --- popis primatelja ---

    [XmlType(AnonymousType = true, Namespace = FinaB2GNs.Primatelji)]
    [XmlRoot(Namespace = FinaB2GNs.Primatelji, IsNullable = false)]
    public class GetReceiverListMsg
    {
        [XmlElement(Namespace = FinaB2GNs.Komponente)] public HeaderSupplierType HeaderSupplier;
        /// <summary>
        /// Initialised to a non-null value so that XmlSerializer writes a Data element in the
        /// request; a null string field would be omitted from the output.
        /// </summary>
        public string Data = "";
    }

    [XmlType(AnonymousType = true, Namespace = FinaB2GNs.Primatelji)]
    [XmlRoot(Namespace = FinaB2GNs.Primatelji, IsNullable = false)]
    public class GetReceiverListAckMsg
    {
        [XmlElement(Namespace = FinaB2GNs.Komponente)] public MessageAckType MessageAck;
        /// <summary>
        /// Serialized as a ReceiverList wrapper element with one Receiver child per entry; if the
        /// reply has no ReceiverList element, the array stays null.
        /// </summary>
        [XmlArrayItem("Receiver", IsNullable = false)] public ReceiverType[] ReceiverList;
    }

    [XmlType(Namespace = FinaB2GNs.Primatelji)]
    public class ReceiverType
    {
        public string ReceiverID;
        public string ReceiverName;
    }

    // --- omotnice zahtjeva i odgovora za eRacunB2GPortType ---

    [MessageContract(IsWrapped = false)]
    public class echoRequest
    {
        /// <summary>
        /// IsWrapped false means the SOAP body holds the EchoMsg element itself, with no operation
        /// wrapper around it; the member namespace is the same one as EchoMsg's XmlRoot.
        /// </summary>
        [MessageBodyMember(Namespace = FinaB2GNs.Echo, Order = 0)] public EchoMsg EchoMsg;
    }

    [MessageContract(IsWrapped = false)]
    public class echoResponse
    {
        /// <summary>
        /// Reply contracts mirror the requests: their single body member is the acknowledgement
        /// root element itself.
        /// </summary>
        [MessageBodyMember(Namespace = FinaB2GNs.Echo, Order = 0)] public EchoAckMsg EchoAckMsg;
    }

    [MessageContract(IsWrapped = false)]
    public class sendB2GOutgoingInvoiceRequest
    {
        /// <summary>
        /// Order 0 on the only body member places the send message first and alone in the body.
        /// </summary>
        [MessageBodyMember(Namespace = FinaB2GNs.Slanje, Order = 0)] public SendB2GOutgoingInvoiceMsg SendB2GOutgoingInvoiceMsg;
    }

    [MessageContract(IsWrapped = false)]
    public class sendB2GOutgoingInvoiceResponse
    {
        [MessageBodyMember(Namespace = FinaB2GNs.Slanje, Order = 0)] public SendB2GOutgoingInvoiceAckMsg SendB2GOutgoingInvoiceAckMsg;
    }

    [MessageContract(IsWrapped = false)]
    public class getB2GOutgoingInvoiceStatusRequest
    {
        [MessageBodyMember(Namespace = FinaB2GNs.Status, Order = 0)] public GetB2GOutgoingInvoiceStatusMsg GetB2GOutgoingInvoiceStatusMsg;
    }

    [MessageContract(IsWrapped = false)]
    public class getB2GOutgoingInvoiceStatusResponse
    {
        [MessageBodyMember(Namespace = FinaB2GNs.Status, Order = 0)] public GetB2GOutgoingInvoiceStatusAckMsg GetB2GOutgoingInvoiceStatusAckMsg;
    }

    [MessageContract(IsWrapped = false)]
    public class getReceiverListRequest
    {
        [MessageBodyMember(Namespace = FinaB2GNs.Primatelji, Order = 0)] public GetReceiverListMsg GetReceiverListMsg;
    }

    [MessageContract(IsWrapped = false)]
    public class getReceiverListResponse
    {
        [MessageBodyMember(Namespace = FinaB2GNs.Primatelji, Order = 0)] public GetReceiverListAckMsg GetReceiverListAckMsg;
    }
}
