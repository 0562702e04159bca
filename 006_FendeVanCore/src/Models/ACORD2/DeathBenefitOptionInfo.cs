/*
 * Data holder for a death benefit option: an AttributeValueItem carrying a coded option type and
 * an untyped extension slot.
 */
using FendeVan.Core.Models.Common;
using System.Xml.Serialization;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// Represents IO DeathBenefitOptionInfo components
    /// </summary>
    public class DeathBenefitOptionInfo : AttributeValueItem
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DeathBenefitOptionInfo() : base()
        {
            DeathBenefitOptType = new AttributeValueItem();
            // Both members start non-null, so a new instance can be filled in directly.
            OLifEExtension = new OLifEExtension();
        }

        public AttributeValueItem DeathBenefitOptType { get; set; }

        public object OLifEExtension { get; set; }
    }
}
