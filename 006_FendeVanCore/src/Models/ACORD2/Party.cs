/*
 * Data holder for a party record that nests one Person, lists of Address, Phone and EMailAddress
 * entries, a coded party type and a full name string. Each nested object creates its own coded
 * items and extension when built.
 */
using FendeVan.Core.Models.Common;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// Represents IO Party aggregate components
    /// </summary>
    public class Party
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Party()
        {
            PartyTypeCode = new AttributeValueItem();
            Person = new Person();
            // Lists start empty, not null, so code can add entries or loop over them on a new
            // party without null checks.
            AddressList = new List<Address>();
            PhoneList = new List<Phone>();
            EMailAddressList = new List<EMailAddress>();
            OLifEExtension = new OLifEExtension();
        }

        public AttributeValueItem PartyTypeCode { get; set; }

        public string FullName { get; set; }

        public Person Person { get; set; }

        public List<Address> AddressList { get; set; }

        public List<Phone> PhoneList { get; set; }
        
        public List<EMailAddress> EMailAddressList { get; set; }

        public object OLifEExtension { get; set; }
    }
}
