/*
 * Maps the UBL aggregate (cac) elements nested inside the invoice and credit note roots, so that
 * XmlSerializer can turn an object graph built by the caller into XML shaped like the schema. Each
 * class carries the cac type namespace. Fields with no namespace on their attribute are therefore
 * written as cac elements, while every basic value names the cbc namespace explicitly. Array
 * fields marked XmlElement become repeated sibling elements with no wrapper, and a null field or
 * array is left out of the output, so callers fill only what a given document needs. The only
 * logic in these classes is the single-to-array conversion on payment terms.
 */
using System.Xml.Serialization;

// UBL 2.1 agregatne komponente (cac) za XmlSerializer. Članovi su napisani redom kojim ih shema traži
// (XmlSerializer ih piše redom deklaracije); izostavljeni su oni koje program ne koristi.
namespace eRacun
{
    /// <summary>
    /// Street, city and postal zone are cbc text values, and the country is a nested cac:Country
    /// aggregate written after them.
    /// </summary>
    [XmlType(Namespace = UblNs.Cac)]
    public class AddressType
    {
        [XmlElement(Namespace = UblNs.Cbc)] public StreetNameType StreetName;
        [XmlElement(Namespace = UblNs.Cbc)] public CityNameType CityName;
        [XmlElement(Namespace = UblNs.Cbc)] public PostalZoneType PostalZone;
        public CountryType Country;
    }

    /// <summary>
    /// A discount or charge that can appear at document, line or price level. ChargeIndicator is a
    /// plain bool, so once its object exists it is always written as true or false. The tax
    /// categories follow the amounts as repeated cac:TaxCategory elements.
    /// </summary>
    [XmlType(Namespace = UblNs.Cac)]
    public class AllowanceChargeType
    {
        [XmlElement(Namespace = UblNs.Cbc)] public IDType ID;
        [XmlElement(Namespace = UblNs.Cbc)] public ChargeIndicatorType ChargeIndicator;
        /// <summary>
        /// Each array entry becomes its own cbc:AllowanceChargeReason element, and a null array
        /// writes none.
        /// </summary>
        [XmlElement("AllowanceChargeReason", Namespace = UblNs.Cbc)] public AllowanceChargeReasonType[] AllowanceChargeReason;
        [XmlElement(Namespace = UblNs.Cbc)] public MultiplierFactorNumericType MultiplierFactorNumeric;
        /// <summary>
        /// The field is typed AmountType2, but it is written as cbc:Amount because the field name,
        /// not the class name, sets the element name.
        /// </summary>
        [XmlElement(Namespace = UblNs.Cbc)] public AmountType2 Amount;
        [XmlElement(Namespace = UblNs.Cbc)] public BaseAmountType BaseAmount;
        [XmlElement("TaxCategory")] public TaxCategoryType[] TaxCategory;
    }

    [XmlType(Namespace = UblNs.Cac)]
    public class AttachmentType
    {
        /// <summary>
        /// The embedded file is written as base64 text with its mime code, format and file name
        /// attributes (see BinaryObjectType).
        /// </summary>
        [XmlElement(Namespace = UblNs.Cbc)] public EmbeddedDocumentBinaryObjectType EmbeddedDocumentBinaryObject;
    }

    [XmlType(Namespace = UblNs.Cac)]
    public class BillingReferenceType
    {
        /// <summary>
        /// The referenced invoice is written as cac:InvoiceDocumentReference and uses the general
        /// document reference shape.
        /// </summary>
        public DocumentReferenceType InvoiceDocumentReference;
    }

    [XmlType(Namespace = UblNs.Cac)]
    public class BranchType
    {
        [XmlElement(Namespace = UblNs.Cbc)] public IDType ID;
    }

    [XmlType(Namespace = UblNs.Cac)]
    public class CommodityClassificationType
    {
        [XmlElement(Namespace = UblNs.Cbc)] public ItemClassificationCodeType ItemClassificationCode;
    }

    [XmlType(Namespace = UblNs.Cac)]
    public class ContactType
    {
        [XmlElement(Namespace = UblNs.Cbc)] public IDType ID;
        [XmlElement(Namespace = UblNs.Cbc)] public NameType1 Name;
        [XmlElement(Namespace = UblNs.Cbc)] public ElectronicMailType ElectronicMail;
    }

    [XmlType(Namespace = UblNs.Cac)]
    public class CountryType
    {
        [XmlElement(Namespace = UblNs.Cbc)] public IdentificationCodeType IdentificationCode;
        [XmlElement(Namespace = UblNs.Cbc)] public NameType1 Name;
    }

    [XmlType(Namespace = UblNs.Cac)]
    public class CreditNoteLineType
    {
        [XmlElement(Namespace = UblNs.Cbc)] public IDType ID;
        /// <summary>
        /// Credit note lines write cbc:CreditedQuantity where invoice lines write InvoicedQuantity,
        /// and the field name decides the element name.
        /// </summary>
        [XmlElement(Namespace = UblNs.Cbc)] public CreditedQuantityType CreditedQuantity;
        [XmlElement(Namespace = UblNs.Cbc)] public LineExtensionAmountType LineExtensionAmount;
        /// <summary>
        /// Line-level discounts and charges are repeated elements placed between the line amount
        /// and the item.
        /// </summary>
        [XmlElement("AllowanceCharge")] public AllowanceChargeType[] AllowanceCharge;
        public ItemType Item;
        public PriceType Price;
    }

    [XmlType(Namespace = UblNs.Cac)]
    public class CustomerPartyType
    {
        public PartyType Party;
    }

    [XmlType(Namespace = UblNs.Cac)]
    public class DeliveryType
    {
        /// <summary>
        /// The element is still named DeliveryLocation, because the field name rather than
        /// LocationType1 decides it.
        /// </summary>
        public LocationType1 DeliveryLocation;
    }

    [XmlType(Namespace = UblNs.Cac)]
    public class DocumentReferenceType
    {
        [XmlElement(Namespace = UblNs.Cbc)] public IDType ID;
        /// <summary>
        /// IssueDate is written as a date only, and IssueTime as whatever text the caller set, so
        /// the two are filled separately.
        /// </summary>
        [XmlElement(Namespace = UblNs.Cbc)] public IssueDateType IssueDate;
        [XmlElement(Namespace = UblNs.Cbc)] public IssueTimeType IssueTime;
        [XmlElement(Namespace = UblNs.Cbc)] public DocumentTypeType DocumentType;
        public AttachmentType Attachment;
    }

    [XmlType(Namespace = UblNs.Cac)]
    public class FinancialAccountType
    {
        [XmlElement(Namespace = UblNs.Cbc)] public IDType ID;
        [XmlElement(Namespace = UblNs.Cbc)] public NameType1 Name;
        /// <summary>
        /// The branch holding the account is a nested aggregate whose only member is its ID.
        /// </summary>
        public BranchType FinancialInstitutionBranch;
    }

    [XmlType(Namespace = UblNs.Cac)]
    public class InvoiceLineType
    {
        [XmlElement(Namespace = UblNs.Cbc)] public IDType ID;
        /// <summary>
        /// The quantity object is a CreditQuantityType, but it is written as cbc:InvoicedQuantity
        /// because the field name sets the element name. An InvoicedQuantityType value can be
        /// assigned here directly through its implicit conversion.
        /// </summary>
        [XmlElement(Namespace = UblNs.Cbc)] public CreditQuantityType InvoicedQuantity;
        [XmlElement(Namespace = UblNs.Cbc)] public LineExtensionAmountType LineExtensionAmount;
        [XmlElement("AllowanceCharge")] public AllowanceChargeType[] AllowanceCharge;
        public ItemType Item;
        public PriceType Price;
    }

    [XmlType(Namespace = UblNs.Cac)]
    public class ItemIdentificationType
    {
        [XmlElement(Namespace = UblNs.Cbc)] public IDType ID;
    }

    [XmlType(Namespace = UblNs.Cac)]
    public class ItemType
    {
        [XmlElement(Namespace = UblNs.Cbc)] public NameType1 Name;
        public ItemIdentificationType SellersItemIdentification;
        /// <summary>
        /// Both fields are arrays, so an item can carry several classifications and tax categories.
        /// Each entry becomes its own element, in array order.
        /// </summary>
        [XmlElement("CommodityClassification")] public CommodityClassificationType[] CommodityClassification;
        [XmlElement("ClassifiedTaxCategory")] public TaxCategoryType[] ClassifiedTaxCategory;
    }

    [XmlType(Namespace = UblNs.Cac)]
    public class LineReferenceType
    {
    }

    /// <summary>cac:DeliveryLocation (LocationType je ime iz druge sheme).</summary>
    [XmlType(Namespace = UblNs.Cac)]
    public class LocationType1
    {
        [XmlElement(Namespace = UblNs.Cbc)] public IDType ID;
    }

    [XmlType(Namespace = UblNs.Cac)]
    public class MonetaryTotalType
    {
        /// <summary>
        /// Each total is an AmountType, so every total that is set carries its own currencyID
        /// attribute and is written with the decimal scale it holds. A total left null is omitted.
        /// </summary>
        [XmlElement(Namespace = UblNs.Cbc)] public LineExtensionAmountType LineExtensionAmount;
        [XmlElement(Namespace = UblNs.Cbc)] public TaxExclusiveAmountType TaxExclusiveAmount;
        [XmlElement(Namespace = UblNs.Cbc)] public TaxInclusiveAmountType TaxInclusiveAmount;
        [XmlElement(Namespace = UblNs.Cbc)] public AllowanceTotalAmountType AllowanceTotalAmount;
        [XmlElement(Namespace = UblNs.Cbc)] public ChargeTotalAmountType ChargeTotalAmount;
        [XmlElement(Namespace = UblNs.Cbc)] public PrepaidAmountType PrepaidAmount;
        [XmlElement(Namespace = UblNs.Cbc)] public PayableAmountType PayableAmount;
    }

    [XmlType(Namespace = UblNs.Cac)]
    public class OrderReferenceType
    {
        [XmlElement(Namespace = UblNs.Cbc)] public IDType ID;
    }

    [XmlType(Namespace = UblNs.Cac)]
    public class PartyIdentificationType
    {
        [XmlElement(Namespace = UblNs.Cbc)] public IDType ID;
    }

    [XmlType(Namespace = UblNs.Cac)]
    public class PartyLegalEntityType
    {
        [XmlElement(Namespace = UblNs.Cbc)] public RegistrationNameType RegistrationName;
        [XmlElement(Namespace = UblNs.Cbc)] public CompanyIDType CompanyID;
        [XmlElement(Namespace = UblNs.Cbc)] public CompanyLegalFormType CompanyLegalForm;
    }

    [XmlType(Namespace = UblNs.Cac)]
    public class PartyNameType
    {
        [XmlElement(Namespace = UblNs.Cbc)] public NameType1 Name;
    }

    [XmlType(Namespace = UblNs.Cac)]
    public class PartyTaxSchemeType
    {
        [XmlElement(Namespace = UblNs.Cbc)] public CompanyIDType CompanyID;
        public TaxSchemeType TaxScheme;
    }

    [XmlType(Namespace = UblNs.Cac)]
    public class PartyType
    {
        [XmlElement(Namespace = UblNs.Cbc)] public EndpointIDType EndpointID;
        /// <summary>
        /// PartyIdentification, PartyName, PartyTaxScheme and PartyLegalEntity are arrays written
        /// as repeated elements. EndpointID, PostalAddress and Contact appear at most once.
        /// </summary>
        [XmlElement("PartyIdentification")] public PartyIdentificationType[] PartyIdentification;
        [XmlElement("PartyName")] public PartyNameType[] PartyName;
        public AddressType PostalAddress;
        [XmlElement("PartyTaxScheme")] public PartyTaxSchemeType[] PartyTaxScheme;
        [XmlElement("PartyLegalEntity")] public PartyLegalEntityType[] PartyLegalEntity;
        public ContactType Contact;
    }

    [XmlType(Namespace = UblNs.Cac)]
    public class PaymentMeansType
    {
        [XmlElement(Namespace = UblNs.Cbc)] public PaymentMeansCodeType PaymentMeansCode;
        /// <summary>
        /// InstructionNote and PaymentID may repeat. PayeeFinancialAccount is written after them.
        /// </summary>
        [XmlElement("InstructionNote", Namespace = UblNs.Cbc)] public InstructionNoteType[] InstructionNote;
        [XmlElement("PaymentID", Namespace = UblNs.Cbc)] public PaymentIDType[] PaymentID;
        public FinancialAccountType PayeeFinancialAccount;
    }

    [XmlType(Namespace = UblNs.Cac)]
    public class PaymentTermsType
    {
        /// <summary>
        /// Each array entry is written as a separate cbc:Note element.
        /// </summary>
        [XmlElement("Note", Namespace = UblNs.Cbc)] public NoteType[] Note;

        /// <summary>Program daje jedne uvjete plaćanja; shema ih dopušta više.</summary>
        public static implicit operator PaymentTermsType[](PaymentTermsType uvjeti)
        {
            // Lets a single PaymentTermsType be assigned to the PaymentTerms array fields of the
            // root documents. A non-null value becomes a one-element array, and null stays null,
            // so no cac:PaymentTerms element is written at all.
            return uvjeti == null ? null : new[] { uvjeti };
        }
    }

    [XmlType(Namespace = UblNs.Cac)]
    public class PeriodType
    {
        [XmlElement(Namespace = UblNs.Cbc)] public StartDateType StartDate;
        [XmlElement(Namespace = UblNs.Cbc)] public EndDateType EndDate;
        /// <summary>
        /// DescriptionCode can repeat, and it follows the start and end dates.
        /// </summary>
        [XmlElement("DescriptionCode", Namespace = UblNs.Cbc)] public DescriptionCodeType[] DescriptionCode;
    }

    [XmlType(Namespace = UblNs.Cac)]
    public class PriceType
    {
        [XmlElement(Namespace = UblNs.Cbc)] public PriceAmountType PriceAmount;
        [XmlElement(Namespace = UblNs.Cbc)] public BaseQuantityType BaseQuantity;
        /// <summary>
        /// Price-level allowances are written after the price amount and base quantity.
        /// </summary>
        [XmlElement("AllowanceCharge")] public AllowanceChargeType[] AllowanceCharge;
    }

    [XmlType(Namespace = UblNs.Cac)]
    public class SupplierPartyType
    {
        public PartyType Party;
        /// <summary>
        /// SellerContact is written after the party, as a sibling of it rather than inside it.
        /// </summary>
        public ContactType SellerContact;
    }

    [XmlType(Namespace = UblNs.Cac)]
    public class TaxCategoryType
    {
        [XmlElement(Namespace = UblNs.Cbc)] public IDType ID;
        [XmlElement(Namespace = UblNs.Cbc)] public NameType1 Name;
        /// <summary>
        /// Percent is a decimal written with the scale it holds, so 25m gives 25 and 25.00m gives
        /// 25.00. PerUnitAmount carries its own currency attribute.
        /// </summary>
        [XmlElement(Namespace = UblNs.Cbc)] public PercentType1 Percent;
        [XmlElement(Namespace = UblNs.Cbc)] public PerUnitAmountType PerUnitAmount;
        [XmlElement(Namespace = UblNs.Cbc)] public TaxExemptionReasonCodeType TaxExemptionReasonCode;
        /// <summary>
        /// The exemption code and the repeated exemption texts come before TaxScheme, which closes
        /// the category.
        /// </summary>
        [XmlElement("TaxExemptionReason", Namespace = UblNs.Cbc)] public TaxExemptionReasonType[] TaxExemptionReason;
        public TaxSchemeType TaxScheme;
    }

    [XmlType(Namespace = UblNs.Cac)]
    public class TaxSchemeType
    {
        [XmlElement(Namespace = UblNs.Cbc)] public IDType ID;
        /// <summary>
        /// TaxTypeCode follows the scheme ID within cac:TaxScheme.
        /// </summary>
        [XmlElement(Namespace = UblNs.Cbc)] public TaxTypeCodeType TaxTypeCode;
    }

    [XmlType(Namespace = UblNs.Cac)]
    public class TaxSubtotalType
    {
        [XmlElement(Namespace = UblNs.Cbc)] public TaxableAmountType TaxableAmount;
        [XmlElement(Namespace = UblNs.Cbc)] public TaxAmountType TaxAmount;
        /// <summary>
        /// Each subtotal pairs a taxable base and a tax amount with the category they belong to.
        /// </summary>
        public TaxCategoryType TaxCategory;
    }

    [XmlType(Namespace = UblNs.Cac)]
    public class TaxTotalType
    {
        [XmlElement(Namespace = UblNs.Cbc)] public TaxAmountType TaxAmount;
        /// <summary>
        /// The document's total tax amount is written first, followed by one cac:TaxSubtotal per
        /// array entry.
        /// </summary>
        [XmlElement("TaxSubtotal")] public TaxSubtotalType[] TaxSubtotal;
    }
}
