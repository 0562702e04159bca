using FendeVan.Core.Models.ACORD2.Extensions;
using System.Collections.Generic;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// 壽險商品
    /// </summary>
    public class LifeProduct
    {
        /// <summary>
        /// 最低保費限制
        /// </summary>
        public decimal MinModalPayment { set; get; }

        /// <summary>
        /// 最低單次提領限制 (for Flex term 0)
        /// </summary>
        public decimal? MinSingleWithdrawal { set; get; }

        /// <summary>
        /// 保單最低年繳保費 (for 變額壽險)
        /// </summary>
        public decimal? MinAnnualizedPayment { set; get; }

        /// <summary>
        /// 保單費用 ( for 躉繳變額 1 )
        /// </summary>
        public int? PolFee { set; get; }

        /// <summary>
        /// Object-typed. The constructor stores the life-product extension type, so readers must
        /// cast to it.
        /// </summary>
        public LifeProductOLifEExtension OLifEExtension { set; get; }

        /// <summary>
        /// 保險方案
        /// </summary>
        public List<CoverageProduct> CoverageProductList { set; get; }

        /// <summary>
        /// 核准銷售類型
        /// </summary>
        public List<JurisdictionApproval> JurisdictionApprovalList { set; get; }

        /// <summary>
        /// 投資型專案資訊
        /// </summary>
        public List<InvestProductInfo> InvestProductInfoList { set; get; }

        public LifeUSAProduct LifeUSAProduct { set; get; }

        /// <summary>
        /// The coverage, approval and investment lists start empty. MinModalPayment is a
        /// non-nullable decimal and reads as 0 when unset, while the other limits read as null.
        /// </summary>
        public LifeProduct()
        {
            this.CoverageProductList = new List<CoverageProduct>();

            this.JurisdictionApprovalList = new List<JurisdictionApproval>();

            this.InvestProductInfoList = new List<InvestProductInfo>();

            // The LifeUSAProduct child is created eagerly, so nested access is safe on a new
            // instance.
            this.LifeUSAProduct = new LifeUSAProduct();

            this.OLifEExtension = new LifeProductOLifEExtension();
        }
    }
}
