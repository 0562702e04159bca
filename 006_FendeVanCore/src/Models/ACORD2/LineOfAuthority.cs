/*
 * Holds the line-of-authority type for a policy product; the constructor creates that item and a
 * generic extension, so a new instance has neither null.
 */
using FendeVan.Core.Models.Common;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// 文件契約管理
    /// </summary>
    public class LineOfAuthority
    {
        /// <summary>
        /// 契約別 (人壽)
        /// </summary>
        public AttributeValueItem LineOfAuthorityType { set; get; }

        public object OLifEExtension { set; get; }

        public LineOfAuthority()
        {
            LineOfAuthorityType = new AttributeValueItem();
            this.OLifEExtension = new OLifEExtension();
        }
    }
}
