/*
 * Exposes a PolicyProduct's limits by reading them from the LimitConfiguration stored in the
 * product's PolicyProductOLifEExtension. The configuration is captured once in the constructor,
 * and almost every member passes a value straight through from it. The juvenile age lookups are
 * the only members with their own logic: they search a per-jurisdiction list and fall back to 17.
 * The class carries the binding name "PolicyProductLimitator" and reports PolicyProduct as its
 * target type, which is the key LimitatorFactory matches on.
 */
using System;
using System.Linq;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Engines.Limitation.Limitators
{
    [Bind("PolicyProductLimitator")]
    public class PolicyProductLimitator : ILimitator
    {
        /// <summary>
        /// With this constructor LimitConfiguration stays null, so every pass-through property
        /// throws NullReferenceException; only GetJuvenileMaxAge guards against that.
        /// </summary>
        public PolicyProductLimitator() { }
        public PolicyProductLimitator(PolicyProduct policyProduct)
        {
            // The cast requires OLifEExtension to be a PolicyProductOLifEExtension, and any other
            // type throws InvalidCastException. A null extension or a null configuration along the
            // chain throws NullReferenceException.
            LimitConfiguration = ((PolicyProductOLifEExtension)policyProduct.OLifEExtension).PolicyProductConfiguration.LimitConfiguration;
        }
        
        /// <summary>
        /// Reports this class's own type; LimitatorFactory reads GetType and LimitatorTargetType,
        /// not this property.
        /// </summary>
        public Type LimitatorType
        {
            get
            {
                return typeof(PolicyProductLimitator);
            }
        }

        public Type LimitatorTargetType
        {
            get
            {
                return typeof(PolicyProduct);
            }
        }

        private LimitConfiguration LimitConfiguration { get; set; }

        public int MinNbOfInsureds { get { return LimitConfiguration.MinNbOfInsureds; } }
        public int MaxNbOfInsureds { get { return LimitConfiguration.MaxNbOfInsureds; } }
        public int MinNbOfCoverages { get { return LimitConfiguration.MinNbOfCoverages; } }
        public int MaxNbOfCoverages { get { return LimitConfiguration.MaxNbOfCoverages; } }
        public int MinNbOfPremiumAmountCaseTransactions { get { return LimitConfiguration.MinNbOfPremiumAmountCaseTransactions; } }
        public int MaxNbOfPremiumAmountCaseTransactions { get { return LimitConfiguration.MaxNbOfPremiumAmountCaseTransactions; } }
        public decimal MinPremiumAmount { get { return LimitConfiguration.MinPremiumAmount; } }
        public decimal MaxPremiumAmount { get { return LimitConfiguration.MaxPremiumAmount; } }
        public decimal MinPermRatingAmount { get { return LimitConfiguration.MinPermRatingAmount; } }
        public decimal MaxPermRatingAmount { get { return LimitConfiguration.MaxPermRatingAmount; } }
        public decimal MinTempRatingAmount { get { return LimitConfiguration.MinTempRatingAmount; } }
        public decimal MaxTempRatingAmount { get { return LimitConfiguration.MaxTempRatingAmount; } }
        public int MinTempRatingDuration { get { return LimitConfiguration.MinTempRatingDuration; } }
        public int MaxTempRatingDuration { get { return LimitConfiguration.MaxTempRatingDuration; } }
        public int BackDateToSaveAgeMinMonths { get { return LimitConfiguration.BackDateToSaveAgeMinMonths; } }
        public int MaxNbOfElectIncomeAgeTransactions { get { return LimitConfiguration.MaxNbOfElectIncomeAgeTransactions; } }
        public int MaxNbOfRecurringWithdrawalTransactions { get { return LimitConfiguration.MaxNbOfRecurringWithdrawalTransactions; } }
        public int MinNbOfAnnuities { get { return LimitConfiguration.MinNbOfAnnuities; } }
        public int MaxNbOfAnnuities { get { return LimitConfiguration.MaxNbOfAnnuities; } }
        /// <summary>
        /// The members from here through the graph bar widths exist only on this limitator, not on
        /// DefaultValuesLimitator.
        /// </summary>
        public int MinIncomeGoalYearAmount { get { return LimitConfiguration.MinIncomeGoalYearAmount; } }
        public int MinIncomeGoalMonthAmount { get { return LimitConfiguration.MinIncomeGoalMonthAmount; } }
        public int MaxIncomeGoalYearAmount { get { return LimitConfiguration.MaxIncomeGoalYearAmount; } }
        public int MaxIncomeGoalMonthAmount { get { return LimitConfiguration.MaxIncomeGoalMonthAmount; } }
        public int MaxIncomeGoalStartAgeNonRegisteredOrTFSA { get { return LimitConfiguration.MaxIncomeGoalStartAgeNonRegisteredOrTFSA; } }
        public int MaxIncomeGoalStartAgeRRSPToRRIF { get { return LimitConfiguration.MaxIncomeGoalStartAgeRRSPToRRIF; } }
        public int MinInsuredAgeWithRRIF { get { return LimitConfiguration.MinInsuredAgeWithRRIF; } }
        public int MaxAgeGapWithSpouseWithRRSPToRIFF { get { return LimitConfiguration.MaxAgeGapWithSpouseWithRRSPToRIFF; } }
        public int MaxGraphIntervalAge { get { return LimitConfiguration.MaxGraphIntervalAge; } }
        public int MinGraphIntervalAge { get { return LimitConfiguration.MinGraphIntervalAge; } }
        public int MaxGraphBarWidth { get { return LimitConfiguration.MaxGraphBarWidth; } }
        public int MinGraphBarWidth { get { return LimitConfiguration.MinGraphBarWidth; } }
        /// <summary>
        /// The configured value is cast to decimal to match this member's type.
        /// </summary>
        public decimal TotalFaceAmountAllCoveragesPerInsured { get { return (decimal)LimitConfiguration.TotalFaceAmountAllCoveragesPerInsured; } }

        public int MinNbOfInsuredPartnerProtection { get { return LimitConfiguration.MinNbOfInsuredPartnerProtection; } }
        public int MaxIssueAmtPartnerProtection { get { return LimitConfiguration.MaxIssueAmtPartnerProtection; } }
        public int GetJuvenileMaxAge(string jurisdictionCode = null)
        {
            const int Default = 17;
            // This guard covers the parameterless constructor: without a configuration, the
            // default age is returned.
            if (LimitConfiguration == null) { return Default; }

            // Takes the first entry that either has no jurisdiction or matches the code, so list
            // order decides: an entry without a jurisdiction placed first wins over a later exact
            // match. A null code matches only entries with no jurisdiction or a null Value. A null
            // list makes FirstOrDefault throw ArgumentNullException.
            var maxAge = LimitConfiguration.JuvenileLimitList.FirstOrDefault(j => j.Jurisdiction == null || j.Jurisdiction.Value == jurisdictionCode);


            // A missing entry and a non-positive age both fall back to 17. For example, an entry
            // with JuvenileMaxAge 0 yields 17, and one with 15 yields 15.
            if (maxAge != null && maxAge.JuvenileMaxAge > 0)
                return maxAge.JuvenileMaxAge;

            return Default;
        }

        public int GetJuvenileMaxAgeForProductGroup(string policyProductGroup = null)
        {
            // The product group is not used, and calling with no jurisdiction means only entries
            // without one can match.
            return GetJuvenileMaxAge();
        }
        /// <summary>
        /// Like the other pass-through members, these throw when LimitConfiguration is null.
        /// </summary>
        public decimal MinMTR { get { return LimitConfiguration.MinMTR; } }
        public decimal MaxMTR { get { return LimitConfiguration.MaxMTR; } }
    }
}
