using FendeVan.Core.Models.Common;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// 保單貸款設定
    /// </summary>
    public class LoanProvision : AttributeValueItem
    {
        /// <summary>
        /// 第一次開放首次貸款年度
        /// </summary>
        public int FirstYearAvailable { set; get; }

        /// <summary>
        /// 最高可貸款比例
        /// </summary>
        public decimal MaxAvailablePercent { set; get; }

        /// <summary>
        /// 計息頻率
        /// </summary>
        public AttributeValueItem LoanIntTiming { set; get; }

        /// <summary>
        /// 計息方式 代收/外收
        /// </summary>
        public AttributeValueItem LoanIntType { set; get; }

        /// <summary>
        /// 單次最小貸款金額 (for Flex term 0)
        /// </summary>
        public decimal? MinSingleLoan { set; get; }

        /// <summary>
        /// Hides the inherited member of the same name. Through a LoanProvision reference this
        /// property is used.
        /// </summary>
        new public object OLifEExtension { set; get; }

        /// <summary>
        /// FirstYearAvailable and MaxAvailablePercent are non-nullable and read as 0 until set.
        /// MinSingleLoan reads as null.
        /// </summary>
        public LoanProvision()
        {
            LoanIntTiming = new AttributeValueItem();
            LoanIntType = new AttributeValueItem();
            this.OLifEExtension = new OLifEExtension();
        }
    }

}
