/*
 * Defines the leaf value types the documents use: a small set of data types that hold text content
 * and attributes, plus many empty cbc subclasses that only give each basic component its own
 * schema type name. Every XML value is a single field marked XmlText, so an element's text is that
 * field as XmlSerializer formats it. Attribute fields left null are omitted. The UblNs constants
 * supply the namespace strings that every XmlType, XmlRoot and element mapping refers to. The one
 * conversion operator turns an invoiced quantity into the class that invoice lines hold.
 */
using System;
using System.Xml.Serialization;

// UBL 2.1 tipovi podataka (udt/cct) i osnovne komponente (cbc) za XmlSerializer, samo s članovima koje
// program postavlja ili čita. Ime i imenski prostor elementa određuje svojstvo koje ga drži (u Agregati.cs
// i Dokumenti.cs), pa su ovdje samo vrijednost i atributi.
namespace eRacun
{
    /// <summary>Imenski prostori UBL 2.1 i hrvatskog proširenja (HR CIUS 2025).</summary>
    public static class UblNs
    {
        /// <summary>
        /// GetXmlInvoice makes Invoice or CreditNote, whichever applies, the default unprefixed
        /// namespace and gives Cac, Cbc, Ext and HrExt their prefixes. Udt only labels the data
        /// types.
        /// </summary>
        public const string Invoice = "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2";
        public const string CreditNote = "urn:oasis:names:specification:ubl:schema:xsd:CreditNote-2";
        public const string Cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
        public const string Cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";
        public const string Ext = "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2";
        public const string Udt = "urn:oasis:names:specification:ubl:schema:xsd:UnqualifiedDataTypes-2";
        public const string HrExt = "urn:mfin.gov.hr:schema:xsd:HRExtensionAggregateComponents-1";
    }

    // --- tipovi podataka ---

    [XmlType(Namespace = UblNs.Udt)]
    public class IdentifierType
    {
        /// <summary>
        /// schemeID is optional: when it is null no attribute is written and the identifier is bare
        /// text.
        /// </summary>
        [XmlAttribute] public string schemeID;
        [XmlText] public string Value;
    }

    [XmlType(Namespace = UblNs.Udt)]
    public class CodeType
    {
        /// <summary>
        /// listID is written as an attribute only when it is set.
        /// </summary>
        [XmlAttribute] public string listID;
        [XmlText] public string Value;
    }

    [XmlType(Namespace = UblNs.Udt)]
    public class TextType
    {
        [XmlText] public string Value;
    }

    [XmlType(Namespace = UblNs.Udt)]
    public class AmountType
    {
        /// <summary>
        /// The decimal is written with the scale it holds, so 100.5m gives 100.5 and 100.50m gives
        /// 100.50; rounding to the document's precision is left to the caller. A null currencyID
        /// writes no attribute.
        /// </summary>
        [XmlAttribute] public string currencyID;
        [XmlText] public decimal Value;
    }

    [XmlType(Namespace = UblNs.Udt)]
    public class QuantityType1
    {
        /// <summary>
        /// unitCode is an optional attribute. The decimal Value is always written once the quantity
        /// object exists, as 0 if never set.
        /// </summary>
        [XmlAttribute] public string unitCode;
        [XmlText] public decimal Value;
    }

    [XmlType(Namespace = UblNs.Udt)]
    public class NumericType
    {
        /// <summary>
        /// The value is a non-nullable decimal, so a present element always has a number.
        /// </summary>
        [XmlText] public decimal Value;
    }

    [XmlType(Namespace = UblNs.Udt)]
    public class DateType
    {
        /// <summary>
        /// DataType date writes only the date part, in yyyy-MM-dd form, and drops any time of day
        /// held in the DateTime.
        /// </summary>
        [XmlText(DataType = "date")] public DateTime Value;
    }

    /// <summary>
    /// The time is held as a string, so whatever text the caller formats is written unchanged.
    /// </summary>
    [XmlType(Namespace = UblNs.Udt)]
    public class TimeType
    {
        /// <summary>Vrijeme kako ga program piše ("HH:mm:ss").</summary>
        [XmlText] public string Value;
    }

    [XmlType(Namespace = UblNs.Udt)]
    public class IndicatorType
    {
        /// <summary>
        /// The bool is written as true or false.
        /// </summary>
        [XmlText] public bool Value;
    }

    [XmlType(Namespace = UblNs.Udt)]
    public class BinaryObjectType
    {
        [XmlAttribute] public string mimeCode;
        [XmlAttribute] public string format;
        [XmlAttribute] public string filename;
        /// <summary>
        /// The bytes are written as base64 text. mimeCode, format and filename are attributes that
        /// are omitted when null.
        /// </summary>
        [XmlText(DataType = "base64Binary")] public byte[] Value;
    }

    // --- osnovne komponente (cbc) ---

    [XmlType(Namespace = UblNs.Cbc)] public class IDType : IdentifierType { }
    /// <summary>
    /// These subclasses add only the cbc type name. Because the document fields declare these exact
    /// classes, the element name comes from the field and no type override is needed.
    /// </summary>
    [XmlType(Namespace = UblNs.Cbc)] public class ProfileIDType : IdentifierType { }
    [XmlType(Namespace = UblNs.Cbc)] public class CustomizationIDType : IdentifierType { }
    [XmlType(Namespace = UblNs.Cbc)] public class CompanyIDType : IdentifierType { }
    [XmlType(Namespace = UblNs.Cbc)] public class EndpointIDType : IdentifierType { }
    [XmlType(Namespace = UblNs.Cbc)] public class PaymentIDType : IdentifierType { }

    /// <summary>
    /// Code components share CodeType's optional listID attribute and text value.
    /// </summary>
    [XmlType(Namespace = UblNs.Cbc)] public class InvoiceTypeCodeType : CodeType { }
    [XmlType(Namespace = UblNs.Cbc)] public class CreditNoteTypeCodeType : CodeType { }
    [XmlType(Namespace = UblNs.Cbc)] public class DocumentCurrencyCodeType : CodeType { }
    [XmlType(Namespace = UblNs.Cbc)] public class DescriptionCodeType : CodeType { }
    [XmlType(Namespace = UblNs.Cbc)] public class IdentificationCodeType : CodeType { }
    [XmlType(Namespace = UblNs.Cbc)] public class PaymentMeansCodeType : CodeType { }
    [XmlType(Namespace = UblNs.Cbc)] public class TaxTypeCodeType : CodeType { }
    [XmlType(Namespace = UblNs.Cbc)] public class TaxExemptionReasonCodeType : CodeType { }
    [XmlType(Namespace = UblNs.Cbc)] public class ItemClassificationCodeType : CodeType { }

    /// <summary>
    /// Text components differ only in type name, and each writes its string as element text.
    /// </summary>
    [XmlType(Namespace = UblNs.Cbc)] public class NoteType : TextType { }
    [XmlType(Namespace = UblNs.Cbc)] public class NameType1 : TextType { }
    [XmlType(Namespace = UblNs.Cbc)] public class RegistrationNameType : TextType { }
    [XmlType(Namespace = UblNs.Cbc)] public class CompanyLegalFormType : TextType { }
    [XmlType(Namespace = UblNs.Cbc)] public class StreetNameType : TextType { }
    [XmlType(Namespace = UblNs.Cbc)] public class CityNameType : TextType { }
    [XmlType(Namespace = UblNs.Cbc)] public class PostalZoneType : TextType { }
    [XmlType(Namespace = UblNs.Cbc)] public class InstructionNoteType : TextType { }
    [XmlType(Namespace = UblNs.Cbc)] public class TaxExemptionReasonType : TextType { }
    [XmlType(Namespace = UblNs.Cbc)] public class AllowanceChargeReasonType : TextType { }
    [XmlType(Namespace = UblNs.Cbc)] public class ElectronicMailType : TextType { }
    [XmlType(Namespace = UblNs.Cbc)] public class DocumentTypeType : TextType { }

    /// <summary>
    /// Every amount component keeps AmountType's currencyID attribute and decimal formatting.
    /// </summary>
    [XmlType(Namespace = UblNs.Cbc)] public class TaxAmountType : AmountType { }
    [XmlType(Namespace = UblNs.Cbc)] public class TaxableAmountType : AmountType { }
    [XmlType(Namespace = UblNs.Cbc)] public class LineExtensionAmountType : AmountType { }
    [XmlType(Namespace = UblNs.Cbc)] public class TaxExclusiveAmountType : AmountType { }
    [XmlType(Namespace = UblNs.Cbc)] public class TaxInclusiveAmountType : AmountType { }
    [XmlType(Namespace = UblNs.Cbc)] public class AllowanceTotalAmountType : AmountType { }
    [XmlType(Namespace = UblNs.Cbc)] public class ChargeTotalAmountType : AmountType { }
    [XmlType(Namespace = UblNs.Cbc)] public class PrepaidAmountType : AmountType { }
    [XmlType(Namespace = UblNs.Cbc)] public class PayableAmountType : AmountType { }
    [XmlType(Namespace = UblNs.Cbc)] public class PriceAmountType : AmountType { }
    [XmlType(Namespace = UblNs.Cbc)] public class BaseAmountType : AmountType { }
    [XmlType(Namespace = UblNs.Cbc)] public class PerUnitAmountType : AmountType { }
    /// <summary>cbc:Amount (AmountType je već ime tipa podataka).</summary>
    [XmlType(Namespace = UblNs.Cbc)] public class AmountType2 : AmountType { }

    /// <summary>
    /// Date components write the date only, while IssueTimeType keeps the caller's time text.
    /// </summary>
    [XmlType(Namespace = UblNs.Cbc)] public class IssueDateType : DateType { }
    [XmlType(Namespace = UblNs.Cbc)] public class DueDateType : DateType { }
    [XmlType(Namespace = UblNs.Cbc)] public class StartDateType : DateType { }
    [XmlType(Namespace = UblNs.Cbc)] public class EndDateType : DateType { }
    [XmlType(Namespace = UblNs.Cbc)] public class IssueTimeType : TimeType { }

    /// <summary>
    /// Indicator components are always written as true or false.
    /// </summary>
    [XmlType(Namespace = UblNs.Cbc)] public class CopyIndicatorType : IndicatorType { }
    [XmlType(Namespace = UblNs.Cbc)] public class ChargeIndicatorType : IndicatorType { }

    /// <summary>
    /// Numeric components write their decimal exactly as the caller sets it.
    /// </summary>
    [XmlType(Namespace = UblNs.Cbc)] public class LineCountNumericType : NumericType { }
    [XmlType(Namespace = UblNs.Cbc)] public class PercentType1 : NumericType { }
    [XmlType(Namespace = UblNs.Cbc)] public class MultiplierFactorNumericType : NumericType { }

    /// <summary>
    /// Quantity components carry the unitCode attribute.
    /// </summary>
    [XmlType(Namespace = UblNs.Cbc)] public class CreditedQuantityType : QuantityType1 { }
    [XmlType(Namespace = UblNs.Cbc)] public class BaseQuantityType : QuantityType1 { }

    /// <summary>
    /// cbc:InvoicedQuantity kako ga pišu primjeri u CreateInvoiceXML. Stavka računa drži količinu kao
    /// CreditQuantityType (tako je zove program), pa se ova vrijednost u nju prepisuje.
    /// </summary>
    [XmlType(Namespace = UblNs.Cbc)]
    public class InvoicedQuantityType : QuantityType1
    {
        /// <summary>
        /// Copies the two members that QuantityType1 has, Value and unitCode, into a new
        /// CreditQuantityType, so that an InvoicedQuantityType can be assigned straight to
        /// InvoiceLineType.InvoicedQuantity. For example, Value 3 with unitCode u becomes a
        /// CreditQuantityType holding 3 and u. Null stays null, so the element is then left out.
        /// </summary>
        public static implicit operator CreditQuantityType(InvoicedQuantityType q)
        {
            return q == null ? null : new CreditQuantityType { Value = q.Value, unitCode = q.unitCode };
        }
    }

    /// <summary>
    /// Embedded attachments use the base64 binary form with mime and file name attributes.
    /// </summary>
    [XmlType(Namespace = UblNs.Cbc)] public class EmbeddedDocumentBinaryObjectType : BinaryObjectType { }

    // --- hrvatsko proširenje: osnovne vrijednosti ---

    [XmlType(Namespace = UblNs.HrExt)] public class OutOfScopeOfVATAmountType : AmountType { }
    /// <summary>
    /// Leaf values of the Croatian extension, typed in the hrextac namespace. OutOfScopeOfVATAmount
    /// behaves like any amount and HRObracunPDVPoNaplati like plain text.
    /// </summary>
    [XmlType(Namespace = UblNs.HrExt)] public class HRObracunPDVPoNaplatiType : TextType { }
}
