using FendeVan.Core.Models.Common;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// Represents IO BenefitPeriodOption aggregate components
    /// </summary>
    public class BenefitPeriodOption : AttributeValueItem
    {
        /// <summary>
        /// Port of Bin Gem, property to generate OLIFeExtension/@BenefitPeriod
        /// </summary>
        public BenefitPeriod BenefitPeriod { get; set; }
    }
}
