/*
 * Carries a policy product's tax-withholding settings; the constructor fills the withholding
 * object and a generic extension so neither is null on a new instance.
 */
using FendeVan.Core.Models.Common;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// 財務資訊
    /// </summary>
    public class FinancialActivity : AttributeValueItem
    {
        /// <summary>
        /// 稅務
        /// </summary>
        public TaxWithholding TaxWithholding { set; get; }

        new public object OLifEExtension { set; get; }

        public FinancialActivity()
        {
            this.TaxWithholding = new TaxWithholding();
            this.OLifEExtension = new OLifEExtension();
        }
    }
}
