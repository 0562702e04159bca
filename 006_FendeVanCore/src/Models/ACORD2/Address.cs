/*
 * Plain data holder for one postal address: coded type, state and country as AttributeValueItem
 * objects, free-text line, city and zip, plus an untyped extension slot.
 */
using FendeVan.Core.Models.Common;
using System.Xml.Serialization;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// Represents IO Address aggregate components
    /// </summary>
    public class Address
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Address()
        {
            // The coded items and extension start as empty instances so their values can be set at
            // once; Line1, City and Zip stay null until assigned.
            AddressTypeCode = new AttributeValueItem();
            AddressStateTC = new AttributeValueItem();
            AddressCountryTC = new AttributeValueItem();
            OLifEExtension = new OLifEExtension();
        }

        public AttributeValueItem AddressTypeCode { get; set; }

        public string Line1 { get; set; }

        public string City { get; set; }

        public AttributeValueItem AddressStateTC { get; set; }

        public string Zip { get; set; }

        public AttributeValueItem AddressCountryTC { get; set; }

        public object OLifEExtension { get; set; }
    }
}
