/*
 * Three strings, CompanyVatId, BusinessUnit and Software, and unlike most models here no error
 * property.
 */
using System;

namespace AlmeNix.eRacunEposlovanjeHr
{
    [Serializable]
    public class QueryDocumentModel
    {
        public string CompanyVatId { get; set; }
        public string BusinessUnit { get; set; }
        public string Software { get; set; }
    }
}
