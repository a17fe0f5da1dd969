namespace B2GSendInvoicePKIWebService {
    using System;
    
    
    /// <summary>
    /// B2GOutgoingInvoiceEnvelopeSpecificationIdentifier
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://fina.hr/eracun/b2g/pki/SendB2GOutgoingInvoice/v0.1")]
    public enum SendB2GOutgoingInvoiceMsgDataB2GOutgoingInvoiceEnvelopeSpecificationIdentifier {
        
        /// <summary>
        /// EN16931
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("urn:cen.eu:en16931:2017")]
        urnceneuen169312017,
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://fina.hr/eracun/b2g/pki/SendB2GOutgoingInvoice/v0.1")]
    public enum SendB2GOutgoingInvoiceMsgDataB2GOutgoingInvoiceEnvelopeXMLStandard {
        
        /// <remarks/>
        UBL,
        
        /// <remarks/>
        CII,
    }

}
