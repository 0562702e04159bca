/*
 * Holds the flat-extra basis and amount for a substandard rating; the constructor fills the basis
 * item and a generic extension.
 */
using FendeVan.Core.Models.Common;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// 加費資訊
    /// </summary>
    public class SubstandardRating
    {
        /// <summary>
        /// 左上角的額外費率類型
        /// </summary>
        public AttributeValueItem FlatExtraPremBasis { set; get; }

        /// <summary>
        /// 左上角的額外費率數值
        /// </summary>
        public int TempFlatExtraAmt { set; get; }

        public object OLifEExtension { set; get; }

        /// <summary>
        /// Leaves TempFlatExtraAmt at 0, which cannot be told apart from an explicit zero amount.
        /// </summary>
        public SubstandardRating()
        {
            FlatExtraPremBasis = new AttributeValueItem();
            this.OLifEExtension = new OLifEExtension();
        }
    }
}
