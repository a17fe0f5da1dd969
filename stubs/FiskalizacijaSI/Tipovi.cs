// Stand-in for the outside library FiskalizacijaSI (Slovenian fiscal verification of invoices, FURS):
// the message types the program fills (Fiskalizacija/FiskalizacijaSLO.cs). Only the members it sets; the names
// follow FURS's message elements, into which CentralniInformacijskiSustav writes them.
using System.Collections.Generic;

namespace FiskalizacijaSI
{
    public enum NumberingStructureType { B, C }

    /// <summary>O: the premise is open; B: the premise is closed (sent to FURS as ClosingTag "Z").</summary>
    public enum ClosingTagType { O, B }

    public enum OtherPremiseType { A, B, C }

    public enum ItemChoiceType { TaxNumber, NameForeign }

    public class IdentifierType
    {
        public string BusinessPremiseID { get; set; }
        public string ElectronicDeviceID { get; set; }
        public string InvoiceNumber { get; set; }
    }

    public class VATType
    {
        public decimal TaxRate { get; set; }
        public decimal TaxableAmount { get; set; }
        public decimal TaxAmount { get; set; }
    }

    public class TaxesPerSellerType
    {
        public List<VATType> VAT { get; set; }
        public decimal? NontaxableAmount { get; set; }
        public decimal? ExemptVATTaxableAmount { get; set; }
        public decimal? ReverseVATTaxableAmount { get; set; }
    }

    public class InvoiceTypeReferenceInvoice
    {
        public IdentifierType ReferenceInvoiceIdentifier { get; set; }
        public string ReferenceInvoiceIssueDateTime { get; set; }
    }

    public class SalesBookTypeReferenceInvoice : InvoiceTypeReferenceInvoice { }

    /// <summary>An invoice issued through the electronic device.</summary>
    public class InvoiceType
    {
        public string TaxNumber { get; set; }
        public string IssueDateTime { get; set; }
        public NumberingStructureType NumberingStructure { get; set; }
        public IdentifierType InvoiceIdentifier { get; set; }
        public string CustomerVATNumber { get; set; }
        public decimal InvoiceAmount { get; set; }
        public decimal PaymentAmount { get; set; }
        public List<TaxesPerSellerType> TaxesPerSeller { get; set; }
        public string OperatorTaxNumber { get; set; }
        public int ForeignOperator { get; set; }
        public string ProtectedID { get; set; }
        public int SubsequentSubmit { get; set; }
        public List<InvoiceTypeReferenceInvoice> ReferenceInvoice { get; set; }
    }

    public class SalesBookIdentifierType
    {
        public string InvoiceNumber { get; set; }
        public string SetNumber { get; set; }
        public string SerialNumber { get; set; }
    }

    /// <summary>An invoice written by hand in the bound book (vezana knjiga računov), sent afterwards.</summary>
    public class SalesBookType
    {
        public string TaxNumber { get; set; }
        public string IssueDate { get; set; }
        public SalesBookIdentifierType SalesBookIdentifier { get; set; }
        public string BusinessPremiseID { get; set; }
        public string CustomerVATNumber { get; set; }
        public decimal InvoiceAmount { get; set; }
        public decimal PaymentAmount { get; set; }
        public List<TaxesPerSellerType> TaxesPerSeller { get; set; }
        public List<SalesBookTypeReferenceInvoice> ReferenceInvoice { get; set; }
    }

    public class SoftwareSupplierType
    {
        public ItemChoiceType ItemElementName { get; set; }
        public string Item { get; set; }
    }

    public class AddressType
    {
        public string Street { get; set; }
        public string HouseNumber { get; set; }
        public string HouseNumberAdditional { get; set; }
        public string Community { get; set; }
        public string City { get; set; }
        public string PostalCode { get; set; }
    }

    public class PropertyIDType
    {
        public string CadastralNumber { get; set; }
        public string BuildingNumber { get; set; }
        public string BuildingSectionNumber { get; set; }
    }

    public class RealEstateBPType
    {
        public AddressType Address { get; } = new AddressType();
        public PropertyIDType PropertyID { get; } = new PropertyIDType();
    }

    public class BPIdentifierType
    {
        /// <summary>A RealEstateBPType for a fixed premise, or an OtherPremiseType for a movable one.</summary>
        public object Item { get; set; }
    }

    public class BusinessPremiseType
    {
        public string TaxNumber { get; set; }
        public string BusinessPremiseID { get; set; }
        public BPIdentifierType BPIdentifier { get; } = new BPIdentifierType();
        public string ValidityDate { get; set; }
        public ClosingTagType ClosingTag { get; set; }
        public List<SoftwareSupplierType> SoftwareSupplier { get; } = new List<SoftwareSupplierType>();
        public string SpecialNotes { get; set; }
    }
}
