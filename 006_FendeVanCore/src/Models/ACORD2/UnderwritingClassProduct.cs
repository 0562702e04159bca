/*
 * Describes one underwriting class entry used in the coverage and rider-option lists: tobacco
 * premium basis, class, gender, table rating, issue-age and issue-amount bounds, and the
 * flat-extra maximum. The constructor fills the extension and the four attribute items; each
 * numeric bound is nullable and stays null until set, so null marks an unset bound, distinct from
 * zero.
 */
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Common;

namespace FendeVan.Core.Models.ACORD2
{
    public class UnderwritingClassProduct : AttributeValueItem
    {
        /// <summary>
        /// Hides the inherited member and is typed object; the constructor stores the
        /// underwriting-class extension type, so readers cast to reach its fields.
        /// </summary>
        public new object OLifEExtension { set; get; }


        /// <summary>
        /// 加費參考的保額
        /// </summary>
        public AttributeValueItem TobaccoPremiumBasis { set; get; }

        /// <summary>
        /// 體況等級
        /// </summary>
        public AttributeValueItem UnderwritingClass { set; get; }

        /// <summary>
        /// 性別
        /// </summary>
        public AttributeValueItem IssueGender { set; get; }

        /// <summary>
        /// 體況等級
        /// </summary>
        public AttributeValueItem MaxTableRating { set; get; }

        /// <summary>
        /// 最小投保年齡
        /// </summary>
        public int? MinIssueAge { set; get; }
        /// <summary>
        /// 最大投保年齡
        /// </summary>
        public int? MaxIssueAge { set; get; }

        /// <summary>
        /// 計畫體況
        /// </summary>
        public int? MaxPermTableRating { set; get; }

        /// <summary>
        /// 單位加費MAX金額
        /// </summary>
        public decimal? MaxFlatExtra { set; get; }

        /// <summary>
        /// 對應到最低保額
        /// </summary>
        public decimal? MinIssueAmt { set; get; }

        /// <summary>
        /// 對應到最高保額
        /// </summary>
        public decimal? MaxIssueAmt { set; get; }

        /// <summary>
        /// Stores each bound as given; Min and Max pairs are not checked against each other here.
        /// </summary>
        public UnderwritingClassProduct()
        {
            this.OLifEExtension = new UnderwritingClassProductOLifEExtension();
            this.TobaccoPremiumBasis = new AttributeValueItem();
            this.UnderwritingClass = new AttributeValueItem();
            this.IssueGender = new AttributeValueItem();
            this.MaxTableRating = new AttributeValueItem();
        }
    }
}
