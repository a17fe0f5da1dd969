/*
 * WCF service contract and client for three FINA B2B operations (echo, outgoing invoice send and
 * outgoing invoice status), using unwrapped message contracts and XmlSerializer. The client
 * implements the contract explicitly by forwarding each request contract to its channel. Its
 * public methods wrap a message root in the matching request contract, call the explicit member
 * through an interface cast, and return the ack root from the response contract.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

// WCF ugovor i klijent FINA B2B web servisa, u obliku generiranog proxyja (omotnice poruka bez
// omotača, XmlSerializer). Koristi ga B2BGenericClient s B2GCustomBinding gdje WCF to može.
namespace eRacun.SendB2BOutgoingInvoicePKIWebService
{
    /// <summary>
    /// ConfigurationName is the name an endpoint in configuration would refer to; this client's
    /// constructor takes the binding and address directly instead.
    /// </summary>
    [ServiceContract(Namespace = FinaB2BNs.Servis, ConfigurationName = "SendB2BOutgoingInvoicePKIWebService.eRacunB2BPortType")]
    public interface eRacunB2BPortType
    {
        /// <summary>
        /// Action is sent as the request's SOAP action, and ReplyAction "*" accepts a reply with
        /// any action; SupportFaults lets XmlSerializer handle faults as well.
        /// </summary>
        [OperationContract(Action = "http://fina.hr/eracun/b2b/Echo", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        echoResponse echo(echoRequest request);

        [OperationContract(Action = "http://fina.hr/eracun/b2b/SendB2BOutgoingInvoice", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        sendB2BOutgoingInvoiceResponse sendB2BOutgoingInvoice(sendB2BOutgoingInvoiceRequest request);

        [OperationContract(Action = "http://fina.hr/eracun/b2b/GetB2BOutgoingInvoiceStatus", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        getB2BOutgoingInvoiceStatusResponse getB2BOutgoingInvoiceStatus(getB2BOutgoingInvoiceStatusRequest request);
    }

    /// <summary>
    /// Same unwrapped pattern as the message roots: the body is the EchoMsg element itself, with no
    /// wrapper element.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class echoRequest
    {
        [MessageBodyMember(Namespace = FinaB2BNs.Echo, Order = 0)] public EchoMsg EchoMsg;
    }

    [MessageContract(IsWrapped = false)]
    public class echoResponse
    {
        [MessageBodyMember(Namespace = FinaB2BNs.Echo, Order = 0)] public EchoAckMsg EchoAckMsg;
    }

    [MessageContract(IsWrapped = false)]
    public class sendB2BOutgoingInvoiceRequest
    {
        [MessageBodyMember(Namespace = FinaB2BNs.Slanje, Order = 0)] public SendB2BOutgoingInvoiceMsg SendB2BOutgoingInvoiceMsg;
    }

    [MessageContract(IsWrapped = false)]
    public class sendB2BOutgoingInvoiceResponse
    {
        [MessageBodyMember(Namespace = FinaB2BNs.Slanje, Order = 0)] public SendB2BOutgoingInvoiceAckMsg SendB2BOutgoingInvoiceAckMsg;
    }

    [MessageContract(IsWrapped = false)]
    public class getB2BOutgoingInvoiceStatusRequest
    {
        [MessageBodyMember(Namespace = FinaB2BNs.Status, Order = 0)] public GetB2BOutgoingInvoiceStatusMsg GetB2BOutgoingInvoiceStatusMsg;
    }

    [MessageContract(IsWrapped = false)]
    public class getB2BOutgoingInvoiceStatusResponse
    {
        [MessageBodyMember(Namespace = FinaB2BNs.Status, Order = 0)] public GetB2BOutgoingInvoiceStatusAckMsg GetB2BOutgoingInvoiceStatusAckMsg;
    }

    public class eRacunB2BPortTypeClient : ClientBase<eRacunB2BPortType>, eRacunB2BPortType
    {
        /// <summary>
        /// The binding and address both come from the caller, so no client configuration section is
        /// consulted.
        /// </summary>
        public eRacunB2BPortTypeClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        /// <summary>
        /// Explicit implementations are reachable only through the interface; each one forwards to
        /// the channel that ClientBase creates.
        /// </summary>
        echoResponse eRacunB2BPortType.echo(echoRequest request) => Channel.echo(request);

        sendB2BOutgoingInvoiceResponse eRacunB2BPortType.sendB2BOutgoingInvoice(sendB2BOutgoingInvoiceRequest request) => Channel.sendB2BOutgoingInvoice(request);

        getB2BOutgoingInvoiceStatusResponse eRacunB2BPortType.getB2BOutgoingInvoiceStatus(getB2BOutgoingInvoiceStatusRequest request) => Channel.getB2BOutgoingInvoiceStatus(request);

        /// <summary>
        /// Wraps the root in echoRequest, calls through the interface cast so the explicit member
        /// runs, and returns only the EchoAckMsg from the response.
        /// </summary>
        public EchoAckMsg echo(EchoMsg EchoMsg)
        {
            return ((eRacunB2BPortType)this).echo(new echoRequest { EchoMsg = EchoMsg }).EchoAckMsg;
        }

        /// <summary>
        /// Same wrapping as echo, so callers pass and receive the root message types instead of the
        /// contracts.
        /// </summary>
        public SendB2BOutgoingInvoiceAckMsg sendB2BOutgoingInvoice(SendB2BOutgoingInvoiceMsg SendB2BOutgoingInvoiceMsg)
        {
            return ((eRacunB2BPortType)this).sendB2BOutgoingInvoice(new sendB2BOutgoingInvoiceRequest { SendB2BOutgoingInvoiceMsg = SendB2BOutgoingInvoiceMsg }).SendB2BOutgoingInvoiceAckMsg;
        }

        public GetB2BOutgoingInvoiceStatusAckMsg getB2BOutgoingInvoiceStatus(GetB2BOutgoingInvoiceStatusMsg GetB2BOutgoingInvoiceStatusMsg)
        {
            return ((eRacunB2BPortType)this).getB2BOutgoingInvoiceStatus(new getB2BOutgoingInvoiceStatusRequest { GetB2BOutgoingInvoiceStatusMsg = GetB2BOutgoingInvoiceStatusMsg }).GetB2BOutgoingInvoiceStatusAckMsg;
        }
    }
}
