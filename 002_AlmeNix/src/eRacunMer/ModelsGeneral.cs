/*
 * Declares serializable data-transfer classes for an e-invoice exchange: request and response
 * shapes for AMS checks, client registration, fiscalization settings, document rejection, status
 * changes, XML and PDF retrieval, ping, and document listings. Most response classes embed an
 * AnwswerModelNegative in an error property, so one object can carry either result fields or an
 * error/details pair. QueryDocumentsModel nests lists of StatusHistoryModel and
 * EReportingRequestModel and adds several extra properties. The only logic is in
 * EReportingRequestModel.errorDescription, which shortens and quote-escapes its text on every
 * read.
 */
using System;
using System.Collections.Generic;

namespace AlmeNix.eRacunMer
{
    // Base Models
    [Serializable]
    public class QueryDocumentModel
    {
        public string CompanyVatId { get; set; }
        public string BusinessUnit { get; set; }
        public string Software { get; set; }
    }
    /// <summary>
    /// This is the shared error shape; every class below that has an error property uses this type
    /// for it.
    /// </summary>
    [Serializable]
    public class AnwswerModelNegative
    {
        public string Error { get; set; }
        public string Details { get; set; }
    }
    [Serializable]
    public class AmsCheckRequest
    {
        public string identifier { get; set; }
        public string schema { get; set; }
        public AnwswerModelNegative error { get; set; }
    }
    [Serializable]
    public class AmsCheckResponse
    {
        public string identifier { get; set; }
        public string schema { get; set; }
        /// <summary>
        /// A bool is false unless set, so an absent value reads the same as not published.
        /// </summary>
        public bool publishedOnAms { get; set; }
        public string mpsEndpoint { get; set; }
        public AnwswerModelNegative error { get; set; }
    }
    [Serializable]
    public class RegisterClientModelPositive
    {
        public string apiKey { get; set; }
        public AnwswerModelNegative error { get; set; }
    }
    [Serializable]
    public class F2settingsUpdateQuery
    {
        public bool AutomaticFiscalizeIncomingInvoices { get; set; }
        public bool AutomaticFiscalizeOutgoingInvoices { get; set; }
        public AnwswerModelNegative error { get; set; }
    }
    [Serializable]
    public class PodaciDokumenta
    {
        public string documentId { get; set; }
        public string issueDate { get; set; }
        public string supplierPartyId { get; set; }
        public string customerPartyId { get; set; }
        public string rejectionDate { get; set; }
        public int rejectionType { get; set; }
        public string rejectionReason { get; set; }
        public AnwswerModelNegative error { get; set; }
    }
    [Serializable]
    public class PodaciPromijeneStatusa
    {
        public string status { get; set; }
        public string changedOn { get; set; }
        public double partialPaymentAmount { get; set; }
        public string note { get; set; }
        public AnwswerModelNegative error { get; set; }
    }
    [Serializable]
    public class QueryGaltaDexnwswerModelPositive
    {
        /// <summary>
        /// Unlike most classes here, this one has no error property.
        /// </summary>
        public int ID { get; set; }

        public string DocumentId { get; set; }
        public int Status { get; set; }
        public int ProcessStatus { get; set; }

        public string SenderName { get; set; }
        public string SenderBusinessUnit { get; set; }
        public string SenderVatId { get; set; }

        public string RecipientName { get; set; }
        public string RecipientBusinessUnit { get; set; }
        public string RecipientVatId { get; set; }

        /// <summary>
        /// Elements are typed as object, so a consumer must cast or inspect each one before using
        /// it.
        /// </summary>
        public object[] Updates { get; set; }
    }
    [Serializable]
    public class QueryXmlDocumentsModel
    {
        public string document { get; set; }
        public AnwswerModelNegative error { get; set; }
    }
    [Serializable]
    public class QueryPdfDocumentsModel
    {
         public string pdf { get; set; }
        public AnwswerModelNegative error { get; set; }
    }
    [Serializable]
    public class PingModel
    {
        public string status { get; set; }
        public string message { get; set; }
        public AnwswerModelNegative error { get; set; }
    }
    //Derrived Models
    [Serializable]
    public class QueryDocumentsModel
    {
        public int id { get; set; }
        /// <summary>
        /// The DateTime properties are non-nullable, so an unset value reads as default(DateTime)
        /// rather than null.
        /// </summary>
        public DateTime insertedOn { get; set; }
        public DateTime modifiedOn { get; set; }
        public string documentId { get; set; }
        public string documentType { get; set; }
        public DateTime issuedOn { get; set; }
        public double amount { get; set; }
        public string currency { get; set; }
        public string supplierPartyName { get; set; }
        public string supplierPartyVATId { get; set; }
        public string supplierPartyBusinessUnit { get; set; }
        public string supplierPartyGLN { get; set; }
        public string customerPartyName { get; set; }
        public string customerPartyVATId { get; set; }
        public string customerPartyBusinessUnit { get; set; }
        public string customerPartyGLN { get; set; }
        public int status { get; set; }
        /// <summary>
        /// Both lists are null until assigned; nothing in this class creates them.
        /// </summary>
        public List<StatusHistoryModel> statusHistory { get; set; }
        public List<EReportingRequestModel> eReportingRequests { get; set; }
        public AnwswerModelNegative error { get; set; }

        /// <summary>
        /// These two strings are separate from the lists above, and nothing in this class keeps
        /// them in step with those lists.
        /// </summary>
        public string statusHistoryId
        {
            get;
            set;
        }
        public string eReportingRequestsId
        {
            get;
            set;
        }
        /// <summary>
        /// These three properties are set only by outside code.
        /// </summary>
        public int POS_ALMENIX_DOCUMENT_ID
        {
            get;
            set;
        }
        public int POSREDNIK
        {
            get;
            set;
        }
        /// <summary>
        /// The type comes from the eRacun.eRacun namespace, so this class cannot be used without
        /// it.
        /// </summary>
        public eRacun.eRacun.Direction DIRECTION
        {
            get;
            set;
        }


    }

    [Serializable]
    public class EReportingRequestModel
    {
        public int type { get; set; }
        public string description { get; set; }
        public DateTime createdOn { get; set; }
        public bool success { get; set; }
        public string errorCode { get; set; }

        /// <summary>
        /// The field starts as an empty string, so the getter returns "" when the setter is never
        /// called.
        /// </summary>
        string _errorDescription = "";

        public string errorDescription
        {
            get
            {
                // The cut changes the stored field, so text longer than 600 characters is lost
                // after the first read. For example, a 750-character value becomes 600 characters
                // and stays that way.
                if (!string.IsNullOrEmpty(_errorDescription) && _errorDescription.Length > 600)
                {
                    _errorDescription = _errorDescription.Substring(0, 600);
                }
                // Each single quote is doubled on every read without changing the stored value, so
                // "it's" reads as "it''s". Because the doubling comes after the cut, the returned
                // text can exceed 600 characters. A null stored value reads as "".
                return (_errorDescription ?? "").Replace("'", "''");
            }
            set
            {
                // The setter stores the value as given, including null, and leaves all shortening
                // and escaping to the getter.
                _errorDescription = value;
            }
        }
        public DateTime completedOn { get; set; }
        public string referenceId { get; set; }
        /// <summary>
        /// The payment and rejection dates are plain strings and are not parsed or checked here.
        /// </summary>
        public string paymentDate { get; set; }
        public double paidAmount { get; set; }
        public int paymentType { get; set; }
        public string rejectionDate { get; set; }
        public int rejectionType { get; set; }
        public string rejectionReason { get; set; }
    }
    [Serializable]
    public class StatusHistoryModel
    {
        /// <summary>
        /// Each entry pairs a numeric status with its own text, and nothing here checks that the
        /// two match.
        /// </summary>
        public DateTime createdOn { get; set; }
        public int status { get; set; }
        public string statusText { get; set; }
        public double partialPaymentAmount { get; set; }
        public string note { get; set; }
    }
}
