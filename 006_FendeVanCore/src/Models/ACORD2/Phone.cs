/*
 * Data holder for one phone number, split into area code and dial number strings, with a coded
 * phone type and an extension slot.
 */
using FendeVan.Core.Models.Common;
using System.Xml.Serialization;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// Represents IO Phone aggregate components
    /// </summary>
    public class Phone
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Phone()
        {
            PhoneTypeCode = new AttributeValueItem();
            // AreaCode and DialNumber stay null until assigned; only the two object members are
            // created.
            OLifEExtension = new OLifEExtension();
        }

        public AttributeValueItem PhoneTypeCode { get; set; }

        public string AreaCode { get; set; }

        public string DialNumber { get; set; }

        public object OLifEExtension { get; set; }
    }
}
