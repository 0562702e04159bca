using FendeVan.Core.Models.Common;
using FendeVan.Core.Models.Constants;
using System.Xml.Serialization;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// Port of Bin Gem, object to bind OLifE/PurposeAndUsage/RequisiteObjectInfo
    /// </summary>
    public class RequisiteObjectInfo
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public RequisiteObjectInfo()
        {
            ObjectType = new AttributeValueItem();
            OLifEExtension = new OLifEExtension();
        }

        public AttributeValueItem ObjectType { get; set; }

        /// <summary>
        /// A plain code value, unlike ObjectType, which is an object created in the constructor.
        /// </summary>
        public CoverageProductCode ProductCode { get; set; }

        public object OLifEExtension { get; set; }
    }
}
