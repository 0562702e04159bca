/*
 * Data holder for a participant entry: an AttributeValueItem with a coded participant role and an
 * untyped extension slot.
 */
using FendeVan.Core.Models.Common;
using System.Xml.Serialization;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// Port of Bin Gem, OLIFe/OD aggregate
    /// </summary>
    public class ParticipantProduct : AttributeValueItem
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ParticipantProduct()
        {
            ParticipantRoleCode = new AttributeValueItem();
            // The role starts as an empty item, so its attributes can be set on a new instance.
            OLifEExtension = new OLifEExtension();
        }

        public AttributeValueItem ParticipantRoleCode { get; set; }

        public object OLifEExtension { get; set; }
    }
}
