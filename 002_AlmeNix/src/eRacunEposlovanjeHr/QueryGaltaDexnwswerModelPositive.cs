/*
 * Serializable row for one document with its numeric status codes, sender and recipient names,
 * business units and VAT ids, and an untyped Updates array; it has no error property.
 */
using System;

namespace AlmeNix.eRacunEposlovanjeHr
{
    [Serializable]
    public class QueryGaltaDexnwswerModelPositive
    {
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
        /// Elements are typed only as object, so each must be cast or inspected before use; the
        /// array is null unless assigned.
        /// </summary>
        public object[] Updates { get; set; }
    }
}
