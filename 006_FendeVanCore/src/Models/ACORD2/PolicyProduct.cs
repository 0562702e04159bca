using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Common;
using System.Collections.Generic;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// 保險方案（人壽保險、年金保險）
    /// </summary>
    public class PolicyProduct : AttributeValueItem
    {
        /// <summary>
        /// 保險公司代碼
        /// </summary>
        public string CarrierCode { get; set; }

        /// <summary>
        /// 保險公司名稱
        /// </summary>
        public string CarrierName { get; set; }

        /// <summary>
        /// 商品名稱
        /// </summary>
        public string PlanName { get; set; }

        /// <summary>
        /// 保險代號
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// 保險代號國際版本
        /// </summary>
        public string ProductVersionCode { get; set; }

        /// <summary>
        /// 保險商品名稱縮寫
        /// </summary>
        public string ShortName { get; set; }


        /// <summary>
        /// 保險商品類別
        /// </summary>
        public AttributeValueItem PolicyProductTypeCode { set; get; }

        /// <summary>
        /// 保險特性商品線
        /// </summary>
        public AttributeValueItem LineOfBusiness { set; get; }

        /// <summary>
        /// 有無分紅保單
        /// </summary>
        public AttributeValueItem ParticipatingInd { set; get; }

        /// <summary>
        /// 保單內容_保單貸款利息計算方式檔
        /// </summary>
        public List<LoanIntMethod> LoanIntMethodCC { set; get; }

        /// <summary>
        /// 保單內容_QualifiedPlan檔
        /// </summary>
        public List<QualifiedPlan> QualifiedPlanCC { set; get; }

        /// <summary>
        /// 要保書類型
        /// </summary>
        public AttributeValueItem IllustrationScope { set; get; }

        /// <summary>
        /// 年齡計算類型
        /// </summary>
        public AttributeValueItem AgeCalculationType { set; get; }

        /// <summary>
        /// 支付模式與方式
        /// </summary>
        public List<PaymentModeMethProduct> PaymentModeMethProductList { set; get; }

        /// <summary>
        /// 條款號碼
        /// </summary>
        public string FiledFormNumber { set; get; }

        /// <summary>
        /// 是否需要展業報告書
        /// </summary>
        public AttributeValueItem IllustrationRequiredForSaleInd { set; get; }

        /// <summary>
        /// 壽險商品
        /// </summary>
        public LifeProduct LifeProduct { set; get; }

        /// <summary>
        /// 年金商品
        /// </summary>
        public AnnuityProduct AnnuityProduct { set; get; }

        /// <summary>
        /// 保單貸款設定
        /// </summary>
        public LoanProvision LoanProvision { set; get; }

        /// <summary>
        /// 文件契約管理
        /// </summary>
        public LineOfAuthority LineOfAuthority { set; get; }

        /// <summary>
        /// 核准銷售類型
        /// </summary>
        public List<JurisdictionApproval> JurisdictionApprovalList { set; get; }

        /// <summary>
        /// 財務資訊
        /// </summary>
        public FinancialActivity FinancialActivity { set; get; }

        /// <summary>
        /// Hides the base member. The constructor stores the policy-product extension type, whose
        /// fields readers reach by name.
        /// </summary>
        new public dynamic OLifEExtension { set; get; }

        /// <summary>
        /// Every child block is created, including both LifeProduct and AnnuityProduct. Which
        /// product kind applies therefore cannot be told by checking for null. It has to come from
        /// the contents of each block.
        /// </summary>
        public PolicyProduct()
        {
            this.PolicyProductTypeCode = new AttributeValueItem();

            this.LineOfBusiness = new AttributeValueItem();

            this.ParticipatingInd = new AttributeValueItem();

            // The code lists start empty, so an empty list means no loan-interest methods or
            // qualified plans were supplied.
            this.LoanIntMethodCC = new List<LoanIntMethod>();

            this.QualifiedPlanCC = new List<QualifiedPlan>();

            this.IllustrationScope = new AttributeValueItem();

            this.AgeCalculationType = new AttributeValueItem();

            this.PaymentModeMethProductList = new List<PaymentModeMethProduct>();

            this.IllustrationRequiredForSaleInd = new AttributeValueItem();

            // Constructing a PolicyProduct therefore also builds a whole LifeProduct tree,
            // including its lists, its LifeUSAProduct and its extension.
            this.LifeProduct = new LifeProduct();

            this.AnnuityProduct = new AnnuityProduct();

            this.LoanProvision = new LoanProvision();

            this.LineOfAuthority = new LineOfAuthority();

            this.JurisdictionApprovalList = new List<JurisdictionApproval>();

            this.FinancialActivity = new FinancialActivity();

            this.OLifEExtension = new PolicyProductOLifEExtension();
        }
    }
}
