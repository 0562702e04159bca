/*
 * Data holder for one premium calculation method: enum codes for type, substandard rule, mortality
 * and interest assumptions, a tabular-rate flag and an optional duration.
 */
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// OLifE aggregated component
    /// </summary>
    public class IRSPremCalcMethod
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public IRSPremCalcMethod()
        {
            OLifEExtension = new OLifEExtension();
        }

        public IRSPremCalcTypeCode IRSPremCalcType { get; set; }

        public TamraSubstandardRateRuleCode SubstandardRateRule { get; set; }

        public bool TabularRateInd { get; set; }

        public MortalityAssumptionCode MortalityAssumption { get; set; }

        public InterestAssumptionCode InterestAssumption { get; set; }

        /// <summary>
        /// Nullable, so an unset duration stays null while the enum members fall back to their zero
        /// value.
        /// </summary>
        public int? Duration { get; set; }

        public PaymentMode DurQualifier { get; set; }

        public IOLifEExtension OLifEExtension { get; set; }
    }
}
