/*
 * Describes one feature product: its transaction-type code, rider type, name, mapping code and
 * sort order, plus the selectable feature options, payable-benefit sources and sales approvals
 * beneath it. The constructor gives each list and the extension a fresh instance, while the scalar
 * fields stay null or at their defaults.
 */
using FendeVan.Core.Models.Common;
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// 附加險險種
    /// </summary>
    public class FeatureProduct : AttributeValueItem
    {
        /// <summary>
        /// 核保 / 核批 / 核增 
        /// </summary>
        public TransactionType? FeatureCode { set; get; }

        /// <summary>
        /// 附約種類
        /// </summary>
        public RiderTypeCode? RiderTypeCode { set; get; }

        /// <summary>
        /// 附約名稱
        /// </summary>
        public string Name { set; get; }


        /// <summary>
        /// Not set by the constructor, so it keeps its type's default until filled.
        /// </summary>
        public FeatureMappingCode FeatureMappingCode { set; get; }

        /// <summary>
        /// 排序
        /// </summary>
        public int? Sequence { set; get; }

        /// <summary>
        /// 可選定的 附加險險種
        /// </summary>
        public List<FeatureOptProduct> FeatureOptProductList { set; get; }

        /// <summary>
        /// 受益金來源
        /// </summary>
        public List<QualifiedPlanEntity> QualifiedPlanEntityList { set; get; }

        /// <summary>
        /// 核准銷售類型
        /// </summary>
        public List<JurisdictionApproval> JurisdictionApprovalList { set; get; }

        /// <summary>
        /// Typed object and hidden with new, so readers must cast to reach the generic extension
        /// the constructor stores.
        /// </summary>
        new public object OLifEExtension { set; get; }

        public FeatureProduct()
        {
            this.FeatureOptProductList = new List<FeatureOptProduct>();
            this.QualifiedPlanEntityList = new List<QualifiedPlanEntity>();
            this.JurisdictionApprovalList = new List<JurisdictionApproval>();
            this.OLifEExtension = new OLifEExtension();
        }
    }
}
