/*
 * Supplies fixed, permissive limits for a PolicyProduct without reading any configuration.
 * Minimums are 0 and maximums are the type's MaxValue, apart from the exceptions noted below. It
 * implements the same ILimitator members as the configuration-driven limitator, so callers can use
 * either one.
 */
using FendeVan.Core.Models.ACORD2;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System;

namespace FendeVan.Core.Engines.Limitation.Limitators
{
    public class DefaultValuesLimitator : ILimitator
    {
        public DefaultValuesLimitator() { }
        /// <summary>
        /// The product is ignored. This overload matches the constructor signature that
        /// LimitatorFactory invokes through Activator.CreateInstance.
        /// </summary>
        public DefaultValuesLimitator(PolicyProduct policyProduct) { }
        public Type LimitatorTargetType
        {
            get
            {
                return typeof(PolicyProduct);
            }
        }

        public int MinNbOfInsureds { get { return 0; } }
        public int MaxNbOfInsureds { get { return int.MaxValue; } }
        public int MinNbOfCoverages { get { return 0; } }
        public int MaxNbOfCoverages { get { return int.MaxValue; } }
        public int MinNbOfPremiumAmountCaseTransactions { get { return 0; } }
        public int MaxNbOfPremiumAmountCaseTransactions { get { return int.MaxValue; } }
        public decimal MinPremiumAmount { get { return 0; } }
        public decimal MaxPremiumAmount { get { return decimal.MaxValue; } }
        public decimal MinPermRatingAmount { get { return 0; } }
        public decimal MaxPermRatingAmount { get { return decimal.MaxValue; } }
        public decimal MinTempRatingAmount { get { return 0; } }
        public decimal MaxTempRatingAmount { get { return decimal.MaxValue; } }
        public int MinTempRatingDuration { get { return 0; } }
        public int MaxTempRatingDuration { get { return int.MaxValue; } }
        /// <summary>
        /// Unlike the other minimums, this one returns int.MaxValue.
        /// </summary>
        public int BackDateToSaveAgeMinMonths { get { return int.MaxValue; } }
        public int MaxNbOfElectIncomeAgeTransactions { get { return int.MaxValue; } }
        public int MaxNbOfRecurringWithdrawalTransactions { get { return int.MaxValue; } }
        /// <summary>
        /// Annuities are pinned to exactly one, since both bounds return 1.
        /// </summary>
        public int MinNbOfAnnuities { get { return 1; } }
        public int MaxNbOfAnnuities { get { return 1; } }
        /// <summary>
        /// These three members return 0 instead of a maximum value.
        /// </summary>
        public decimal TotalFaceAmountAllCoveragesPerInsured { get { return 0; } }
        public int MinNbOfInsuredPartnerProtection { get { return 0; } }
        public int MaxIssueAmtPartnerProtection { get { return 0; } }


        public int GetJuvenileMaxAge(string jurisdictionCode = null)
        {
            // The jurisdiction is ignored, and 17 is the same default that PolicyProductLimitator
            // falls back to.
            return 17;
        }

        public int GetJuvenileMaxAgeForProductGroup(string policyProductGroup = null)
        {
            return GetJuvenileMaxAge();
        }

        public decimal MinMTR { get { return 0; } }
        /// <summary>
        /// MTR is bounded to the range 0 to 100 instead of decimal.MaxValue.
        /// </summary>
        public decimal MaxMTR { get { return 100; } }
    }
}
