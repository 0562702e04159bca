using FendeVan.Core.Models.Common;
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// 可選定附加險險種
    /// </summary>
    public class FeatureOptProduct : AttributeValueItem
    {
        /// <summary>
        /// 附加險險種
        /// </summary>
        public TransactionSubType? ProductCode { set; get; }

        /// <summary>
        /// 附約種類
        /// </summary>
        public RiderSubTypeCode? RiderSubTypeCode { set; get; }

        /// <summary>
        /// 最小的initial age
        /// </summary>
        public int? MinIssueAge { set; get; }

        /// <summary>
        /// 最大的initial age
        /// </summary>
        public int? MaxIssueAge { set; get; }

        /// <summary>
        /// 最小的合約幣種金額限制
        /// </summary>
        public decimal? MinContractAmt { set; get; }

        /// <summary>
        /// 最大的合約幣種金額限制
        /// </summary>
        public decimal? MaxContractAmt { set; get; }

        /// <summary>
        /// 最小的交易幣種金額限制
        /// </summary>
        public decimal? MinTransactionAmt { set; get; }

        /// <summary>
        /// 最大的交易幣種金額限制
        /// </summary>
        public decimal? MaxTransactionAmt { set; get; }

        /// <summary>
        /// 支付模式與方式
        /// </summary>
        public List<PaymentModeMethProduct> PaymentModeMethProductList { set; get; }

        /// <summary>
        /// 受益金來源
        /// 結構：dscs_CC_PayableBenefit
        /// </summary>
        public List<QualifiedPlanEntity> QualifiedPlanEntityList { set; get; }

        /// <summary>
        /// 核准銷售類型
        /// </summary>
        public List<JurisdictionApproval> JurisdictionApprovalList { set; get; }

        /// <summary>
        /// Typed as the interface, so any IOLifEExtension implementation can be assigned. The
        /// constructor fills it with a plain OLifEExtension.
        /// </summary>
        public IOLifEExtension OLifEExtension { set; get; }

        /// <summary>
        /// 被保人類別
        /// </summary>
        public AttributeValueItem LivesType { get; set; }

        /// <summary>
        /// Every list and child object starts out empty rather than null, so callers can add items
        /// or read nested members straight after construction.
        /// </summary>
        public FeatureOptProduct()
        {
            // The list properties have public setters, so a caller can still replace them with
            // null. Only this constructor guarantees they are non-null.
            this.PaymentModeMethProductList = new List<PaymentModeMethProduct>();
            this.QualifiedPlanEntityList = new List<QualifiedPlanEntity>();
            this.JurisdictionApprovalList = new List<JurisdictionApproval>();
            this.OLifEExtension = new OLifEExtension();
            // The numeric and amount limits above stay null until they are set, and null means no
            // value was supplied, which is not the same as zero.
            this.LivesType = new AttributeValueItem();
        }
    }
}
