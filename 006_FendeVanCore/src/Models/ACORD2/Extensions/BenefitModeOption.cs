using FendeVan.Core.Models.Common;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models.ACORD2.Extensions
{
    /// <summary>
    /// 給付方式/類別
    /// </summary>
    public class BenefitModeOption : AttributeValueItem
    {
        /// <summary>
        /// 給付方式/類別
        /// </summary>
        public PaymentMode BenefitMode { set; get; }
    }
}
