/*
 * Defines the two root documents the program serializes, invoice and credit note, together with
 * the extension chain that carries the Croatian fiscal data inside them. The root classes name
 * their XML root element and namespace. Because that type namespace differs from cac and cbc,
 * every member names its element namespace explicitly. Extensions run from the root through the
 * UBLExtensions wrapper, UBLExtension and ExtensionContent down to HRFISK20Data, whose tax and
 * monetary totals mirror the standard ones under hrextac names. A caller builds one root and
 * passes it to GetXmlInvoice, which adds the namespace prefixes.
 */
using System.Xml.Serialization;

// Korijenski dokumenti UBL 2.1 (Invoice, CreditNote), UBL proširenja (ext) i hrvatsko proširenje
// HRFISK20Data (HR CIUS 2025, urn:mfin.gov.hr:schema:xsd:HRExtensionAggregateComponents-1).
// Članovi su redom sheme; izostavljeni su oni koje program ne koristi.
namespace eRacun
{
    /// <summary>
    /// Invoice root. The member order below is the element order in the output.
    /// </summary>
    [XmlType(Namespace = UblNs.Invoice)]
    [XmlRoot("Invoice", Namespace = UblNs.Invoice, IsNullable = false)]
    public class InvoiceType
    {
        /// <summary>
        /// XmlArray turns the array into a single ext:UBLExtensions wrapper holding one
        /// ext:UBLExtension per entry. A null array leaves the wrapper out, so the extension block,
        /// always first in the document, appears only when the caller sets it.
        /// </summary>
        [XmlArray(Namespace = UblNs.Ext)]
        [XmlArrayItem("UBLExtension", Namespace = UblNs.Ext, IsNullable = false)]
        public UBLExtensionType[] UBLExtensions;

        [XmlElement(Namespace = UblNs.Cbc)] public CustomizationIDType CustomizationID;
        [XmlElement(Namespace = UblNs.Cbc)] public ProfileIDType ProfileID;
        [XmlElement(Namespace = UblNs.Cbc)] public IDType ID;
        /// <summary>
        /// CopyIndicator is a bool, so when its object is set it is always written as true or
        /// false.
        /// </summary>
        [XmlElement(Namespace = UblNs.Cbc)] public CopyIndicatorType CopyIndicator;
        [XmlElement(Namespace = UblNs.Cbc)] public IssueDateType IssueDate;
        [XmlElement(Namespace = UblNs.Cbc)] public IssueTimeType IssueTime;
        /// <summary>
        /// DueDate is written as a date only.
        /// </summary>
        [XmlElement(Namespace = UblNs.Cbc)] public DueDateType DueDate;
        [XmlElement(Namespace = UblNs.Cbc)] public InvoiceTypeCodeType InvoiceTypeCode;
        [XmlElement("Note", Namespace = UblNs.Cbc)] public NoteType[] Note;
        [XmlElement(Namespace = UblNs.Cbc)] public DocumentCurrencyCodeType DocumentCurrencyCode;
        /// <summary>
        /// LineCountNumeric is written exactly as the caller sets it. Nothing here derives it from
        /// the number of InvoiceLine entries.
        /// </summary>
        [XmlElement(Namespace = UblNs.Cbc)] public LineCountNumericType LineCountNumeric;
        /// <summary>
        /// InvoicePeriod and the reference arrays below are repeated elements, and each is omitted
        /// when null.
        /// </summary>
        [XmlElement("InvoicePeriod", Namespace = UblNs.Cac)] public PeriodType[] InvoicePeriod;
        [XmlElement(Namespace = UblNs.Cac)] public OrderReferenceType OrderReference;
        [XmlElement("BillingReference", Namespace = UblNs.Cac)] public BillingReferenceType[] BillingReference;
        [XmlElement("DespatchDocumentReference", Namespace = UblNs.Cac)] public DocumentReferenceType[] DespatchDocumentReference;
        [XmlElement("OriginatorDocumentReference", Namespace = UblNs.Cac)] public DocumentReferenceType[] OriginatorDocumentReference;
        [XmlElement("ContractDocumentReference", Namespace = UblNs.Cac)] public DocumentReferenceType[] ContractDocumentReference;
        [XmlElement("AdditionalDocumentReference", Namespace = UblNs.Cac)] public DocumentReferenceType[] AdditionalDocumentReference;
        [XmlElement(Namespace = UblNs.Cac)] public SupplierPartyType AccountingSupplierParty;
        [XmlElement(Namespace = UblNs.Cac)] public CustomerPartyType AccountingCustomerParty;
        [XmlElement("Delivery", Namespace = UblNs.Cac)] public DeliveryType[] Delivery;
        [XmlElement("PaymentMeans", Namespace = UblNs.Cac)] public PaymentMeansType[] PaymentMeans;
        /// <summary>
        /// PaymentTerms accepts a single PaymentTermsType directly through that type's implicit
        /// conversion to an array.
        /// </summary>
        [XmlElement("PaymentTerms", Namespace = UblNs.Cac)] public PaymentTermsType[] PaymentTerms;
        [XmlElement("AllowanceCharge", Namespace = UblNs.Cac)] public AllowanceChargeType[] AllowanceCharge;
        [XmlElement("TaxTotal", Namespace = UblNs.Cac)] public TaxTotalType[] TaxTotal;
        [XmlElement(Namespace = UblNs.Cac)] public MonetaryTotalType LegalMonetaryTotal;
        /// <summary>
        /// Invoice lines come last, one cac:InvoiceLine per array entry.
        /// </summary>
        [XmlElement("InvoiceLine", Namespace = UblNs.Cac)] public InvoiceLineType[] InvoiceLine;
    }

    /// <summary>
    /// Same shape as the invoice root but in its own namespace. It has no DueDate, InvoicePeriod,
    /// OrderReference or despatch, originator and contract references, and it uses
    /// CreditNoteTypeCode and CreditNoteLine in place of the invoice type code and invoice lines.
    /// </summary>
    [XmlType(Namespace = UblNs.CreditNote)]
    [XmlRoot("CreditNote", Namespace = UblNs.CreditNote, IsNullable = false)]
    public class CreditNoteType
    {
        [XmlArray(Namespace = UblNs.Ext)]
        [XmlArrayItem("UBLExtension", Namespace = UblNs.Ext, IsNullable = false)]
        public UBLExtensionType[] UBLExtensions;

        [XmlElement(Namespace = UblNs.Cbc)] public CustomizationIDType CustomizationID;
        [XmlElement(Namespace = UblNs.Cbc)] public ProfileIDType ProfileID;
        [XmlElement(Namespace = UblNs.Cbc)] public IDType ID;
        [XmlElement(Namespace = UblNs.Cbc)] public CopyIndicatorType CopyIndicator;
        [XmlElement(Namespace = UblNs.Cbc)] public IssueDateType IssueDate;
        [XmlElement(Namespace = UblNs.Cbc)] public IssueTimeType IssueTime;
        /// <summary>
        /// The type code sits where the invoice root has InvoiceTypeCode, ahead of the notes and
        /// currency.
        /// </summary>
        [XmlElement(Namespace = UblNs.Cbc)] public CreditNoteTypeCodeType CreditNoteTypeCode;
        [XmlElement("Note", Namespace = UblNs.Cbc)] public NoteType[] Note;
        [XmlElement(Namespace = UblNs.Cbc)] public DocumentCurrencyCodeType DocumentCurrencyCode;
        [XmlElement(Namespace = UblNs.Cbc)] public LineCountNumericType LineCountNumeric;
        [XmlElement("BillingReference", Namespace = UblNs.Cac)] public BillingReferenceType[] BillingReference;
        [XmlElement("AdditionalDocumentReference", Namespace = UblNs.Cac)] public DocumentReferenceType[] AdditionalDocumentReference;
        [XmlElement(Namespace = UblNs.Cac)] public SupplierPartyType AccountingSupplierParty;
        [XmlElement(Namespace = UblNs.Cac)] public CustomerPartyType AccountingCustomerParty;
        [XmlElement("Delivery", Namespace = UblNs.Cac)] public DeliveryType[] Delivery;
        [XmlElement("PaymentMeans", Namespace = UblNs.Cac)] public PaymentMeansType[] PaymentMeans;
        [XmlElement("PaymentTerms", Namespace = UblNs.Cac)] public PaymentTermsType[] PaymentTerms;
        [XmlElement("AllowanceCharge", Namespace = UblNs.Cac)] public AllowanceChargeType[] AllowanceCharge;
        [XmlElement("TaxTotal", Namespace = UblNs.Cac)] public TaxTotalType[] TaxTotal;
        [XmlElement(Namespace = UblNs.Cac)] public MonetaryTotalType LegalMonetaryTotal;
        /// <summary>
        /// Credit note lines come last, one cac:CreditNoteLine per array entry.
        /// </summary>
        [XmlElement("CreditNoteLine", Namespace = UblNs.Cac)] public CreditNoteLineType[] CreditNoteLine;
    }

    /// <summary>
    /// One extension entry, written as ext:UBLExtension, whose only child is ext:ExtensionContent.
    /// </summary>
    [XmlType(Namespace = UblNs.Ext)]
    public class UBLExtensionType
    {
        public ExtensionContentType ExtensionContent;
    }

    /// <summary>
    /// Item is declared as object, but the XmlElement mapping ties it to HRFISK20DataType in the
    /// hrextac namespace, so only values of that type can be serialized here. A null Item leaves
    /// ext:ExtensionContent empty.
    /// </summary>
    [XmlType(Namespace = UblNs.Ext)]
    public class ExtensionContentType
    {
        /// <summary>Sadržaj proširenja: hrvatski podaci za fiskalizaciju (hrextac:HRFISK20Data).</summary>
        [XmlElement("HRFISK20Data", typeof(HRFISK20DataType), Namespace = UblNs.HrExt)]
        public object Item;
    }

    /// <summary>
    /// Fields without an attribute take this type's hrextac namespace. The three parts are written
    /// as hrextac elements in this order: the HRObracunPDVPoNaplati text, the Croatian tax total
    /// and the Croatian monetary total.
    /// </summary>
    [XmlType(Namespace = UblNs.HrExt)]
    public class HRFISK20DataType
    {
        public HRObracunPDVPoNaplatiType HRObracunPDVPoNaplati;
        public HRTaxTotalType HRTaxTotal;
        public HRMonetaryTotalType HRLegalMonetaryTotal;
    }

    [XmlType(Namespace = UblNs.HrExt)]
    public class HRTaxTotalType
    {
        /// <summary>
        /// Mirrors TaxTotalType: the total tax amount stays a cbc element, while its subtotals are
        /// written as hrextac:HRTaxSubtotal elements.
        /// </summary>
        [XmlElement(Namespace = UblNs.Cbc)] public TaxAmountType TaxAmount;
        [XmlElement("HRTaxSubtotal")] public HRTaxSubtotalType[] HRTaxSubtotal;
    }

    [XmlType(Namespace = UblNs.HrExt)]
    public class HRTaxSubtotalType
    {
        [XmlElement(Namespace = UblNs.Cbc)] public TaxableAmountType TaxableAmount;
        [XmlElement(Namespace = UblNs.Cbc)] public TaxAmountType TaxAmount;
        /// <summary>
        /// The category sits in the hrextac namespace and is named HRTaxCategory rather than
        /// cac:TaxCategory.
        /// </summary>
        public HRTaxCategoryType HRTaxCategory;
    }

    [XmlType(Namespace = UblNs.HrExt)]
    public class HRTaxCategoryType
    {
        /// <summary>
        /// Compared with TaxCategoryType, this category has no PerUnitAmount and no exemption
        /// reason code, and its scheme is written as hrextac:HRTaxScheme.
        /// </summary>
        [XmlElement(Namespace = UblNs.Cbc)] public IDType ID;
        [XmlElement(Namespace = UblNs.Cbc)] public NameType1 Name;
        [XmlElement(Namespace = UblNs.Cbc)] public PercentType1 Percent;
        [XmlElement("TaxExemptionReason", Namespace = UblNs.Cbc)] public TaxExemptionReasonType[] TaxExemptionReason;
        public TaxSchemeType HRTaxScheme;
    }

    [XmlType(Namespace = UblNs.HrExt)]
    public class HRMonetaryTotalType
    {
        /// <summary>
        /// TaxExclusiveAmount is a cbc element. OutOfScopeOfVATAmount has no attribute, so it is
        /// written in the hrextac namespace, matching its type.
        /// </summary>
        [XmlElement(Namespace = UblNs.Cbc)] public TaxExclusiveAmountType TaxExclusiveAmount;
        public OutOfScopeOfVATAmountType OutOfScopeOfVATAmount;
    }
}
