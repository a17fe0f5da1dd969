namespace B2GSendInvoicePKIWebService {

    /// <summary>
    /// Defines the B2GSendInvoicePKIWebService wsdl service interface.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://fina.hr/eracun/b2g/ws/pki/v0.1", ConfigurationName="B2GSendInvoicePKIWebService.eRacunB2GPortType")]
    public interface eRacunB2GPortType {

        /// <summary>
        /// Echo check of the service.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://fina.hr/eracun/b2g/Echo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        echoResponse echo(echoRequest request);

        /// <summary>
        /// Echo check of the service.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://fina.hr/eracun/b2g/Echo", ReplyAction="*")]
        System.Threading.Tasks.Task<echoResponse> echoAsync(echoRequest request);

        /// <summary>
        /// RequestSendB2GOutgoingInvoice
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://fina.hr/eracun/b2g/SendB2GOutgoingInvoice", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        sendB2GOutgoingInvoiceResponse sendB2GOutgoingInvoice(sendB2GOutgoingInvoiceRequest request);

        /// <summary>
        /// RequestSendB2GOutgoingInvoice
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://fina.hr/eracun/b2g/SendB2GOutgoingInvoice", ReplyAction="*")]
        System.Threading.Tasks.Task<sendB2GOutgoingInvoiceResponse> sendB2GOutgoingInvoiceAsync(sendB2GOutgoingInvoiceRequest request);

        /// <summary>
        /// Get status of an outgoing B2G invoice.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://fina.hr/eracun/b2g/GetB2GOutgoingInvoiceStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getB2GOutgoingInvoiceStatusResponse getB2GOutgoingInvoiceStatus(getB2GOutgoingInvoiceStatusRequest request);

        /// <summary>
        /// Get status of an outgoing B2G invoice.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://fina.hr/eracun/b2g/GetB2GOutgoingInvoiceStatus", ReplyAction="*")]
        System.Threading.Tasks.Task<getB2GOutgoingInvoiceStatusResponse> getB2GOutgoingInvoiceStatusAsync(getB2GOutgoingInvoiceStatusRequest request);

        /// <summary>
        /// Get list of receivers.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://fina.hr/eracun/b2g/GetReceiverList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getReceiverListResponse getReceiverList(getReceiverListRequest request);

        /// <summary>
        /// Get list of receivers.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://fina.hr/eracun/b2g/GetReceiverList", ReplyAction="*")]
        System.Threading.Tasks.Task<getReceiverListResponse> getReceiverListAsync(getReceiverListRequest request);
    }
}
