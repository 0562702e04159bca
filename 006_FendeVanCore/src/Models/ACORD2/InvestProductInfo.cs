using FendeVan.Core.Models.ACORD2.Extensions;
using System;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// 投資型專案資訊
    /// </summary>
    public class InvestProductInfo
    {
        /// <summary>
        /// 投資標的ID
        /// </summary>
        public string FullName { set; get; }

        /// <summary>
        /// 銷售開始日
        /// </summary>
        public DateTime SaleEffectiveDate { set; get; }

        /// <summary>
        /// 銷售結束日
        /// 有值就顯示起始至結束
        /// 沒有就顯示僅顯示起始
        /// </summary>
        public DateTime? SaleExpirationDate { set; get; }

        /// <summary>
        /// 投資配置金額比例(上限)
        /// </summary>
        public decimal MaxAmt { set; get; }

        /// <summary>
        /// 最小的投資配置金額比例(下限)
        /// </summary>
        public decimal MinAmt { set; get; }

        /// <summary>
        /// 投資配置金額比例
        /// </summary>
        public decimal Amount { set; get; }

        /// <summary>
        /// Declared as object, but the constructor stores the product-specific extension type, so
        /// readers must cast to that type.
        /// </summary>
        public object OLifEExtension { get; set; }


        /// <summary>
        /// SaleEffectiveDate is a non-nullable DateTime, so an unset instance carries
        /// DateTime.MinValue. Only SaleExpirationDate can be absent.
        /// </summary>
        public InvestProductInfo()
        {
            this.OLifEExtension = new InvestProductInfoOLifEExtension();
        }
    }
}
