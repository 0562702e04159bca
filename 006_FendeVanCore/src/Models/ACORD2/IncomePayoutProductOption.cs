/*
 * Describes an income payout option for one product code: lives type, age calculation, income
 * option detail, certain-period classes, payable-benefit sources and sales approvals. The
 * constructor builds each nested object and list, so a new instance exposes empty collections and
 * blank items, while ProductCode and IncomeOptionName stay null.
 */
using FendeVan.Core.Models.Common;
using System.Collections.Generic;

namespace FendeVan.Core.Models.ACORD2
{
    public class IncomePayoutProductOption : AttributeValueItem
    {
        /// <summary>
        /// 險種代碼
        /// </summary>
        public string ProductCode { set; get; }

        /// <summary>
        /// 被保人種類
        /// </summary>
        public AttributeValueItem LivesType { set; get; }

        /// <summary>
        /// 年齡計算方式
        /// </summary>
        public AttributeValueItem AgeCalculationType { set; get; }

        /// <summary>
        /// 給付選項名稱
        /// </summary>
        public string IncomeOptionName { set; get; }

        /// <summary>
        /// 給付選項
        /// </summary>
        public IncomeOptionInfo IncomeOptionInfo { set; get; }

        /// <summary>
        ///保證期間 的類別 
        /// </summary>
        public List<PeriodCertainCC> PeriodCertainCCList { set; get; }

        /// <summary>
        ///產品銷售受益金來源
        /// </summary>
        public List<QualifiedPlanEntity> QualifiedPlanEntityList { set; get; }

        /// <summary>
        ///核准銷售類型
        /// </summary>
        public List<JurisdictionApproval> JurisdictionApprovalList { set; get; }

        /// <summary>
        /// Hides the inherited member and is typed object, so reading the stored generic
        /// extension's fields needs a cast.
        /// </summary>
        new public object OLifEExtension { set; get; }

        public IncomePayoutProductOption()
        {
            this.LivesType = new AttributeValueItem();
            this.AgeCalculationType = new AttributeValueItem();
            // IncomeOptionInfo has its own IncomeOptionName; this class stores a separate one, and
            // nothing here keeps the two in step.
            this.IncomeOptionInfo = new IncomeOptionInfo();
            this.QualifiedPlanEntityList = new List<QualifiedPlanEntity>();
            this.PeriodCertainCCList = new List<PeriodCertainCC>();
            this.JurisdictionApprovalList = new List<JurisdictionApproval>();
            this.OLifEExtension = new OLifEExtension();
        }
    }
}
