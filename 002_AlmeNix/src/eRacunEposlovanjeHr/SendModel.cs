/*
 * Two serializable data holders, made only of string properties, share VAT id, business unit and
 * software fields; one adds an XmlFile string, the other an email address.
 */
using System;

namespace AlmeNix.eRacunEposlovanjeHr
{
    [Serializable]
    public class SendModel
    {
        public string CompanyVatId { get; set; }
        public string BusinessUnit { get; set; }
        public string Software { get; set; }
        public string XmlFile { get; set; }

        /// <summary>
        /// The empty parameterless constructor lets serializers create an instance first and then
        /// set its properties.
        /// </summary>
        public SendModel()
        {
            
        }
    }

    [Serializable]
    public class ResendModel
    {
        public string CompanyVatId { get; set; }
        public string BusinessUnit { get; set; }
        public string Software { get; set; }
        public string EmailAddress { get; set; }

        public ResendModel()
        {
            
        }
    }
}
