/*
 * Supplies a fixed set of policy-product limits: every numeric limit and both juvenile-age methods
 * return 5, and the target type is PolicyProduct. It is internal, so only this assembly can use
 * it, and it keeps no state and needs no call order.
 */
using FendeVan.Core.Engines.Limitation.Limitators;
using FendeVan.Core.Models.ACORD2;
using System;

namespace FendeVan.Clients.Quanedor.Core.Engines.Limitation.Limitators
{
    internal class DummyPolicyProductLimitator : ILimitator
    {
        public int BackDateToSaveAgeMinMonths => 5;

        /// <summary>
        /// Reports PolicyProduct as the type these limits apply to.
        /// </summary>
        public Type LimitatorTargetType => typeof(PolicyProduct);

        public int MaxIssueAmtPartnerProtection => 5;

        public decimal MaxMTR => 5.0m;

        public int MaxNbOfAnnuities => 5;

        public int MaxNbOfCoverages => 5;

        public int MaxNbOfElectIncomeAgeTransactions => 5;

        public int MaxNbOfInsureds => 5;

        public int MaxNbOfPremiumAmountCaseTransactions => 5;

        public int MaxNbOfRecurringWithdrawalTransactions => 5;

        public decimal MaxPermRatingAmount => 5m;

        public decimal MaxPremiumAmount => 5m;

        public decimal MaxTempRatingAmount => 5m;

        public int MaxTempRatingDuration => 5;

        /// <summary>
        /// Each Min/Max pair here returns the same value, so for example MinMTR and MaxMTR are both
        /// 5.
        /// </summary>
        public decimal MinMTR => 5m;

        public int MinNbOfAnnuities => 5;

        public int MinNbOfCoverages => 5;

        public int MinNbOfInsuredPartnerProtection => 5;

        public int MinNbOfInsureds => 5;

        public int MinNbOfPremiumAmountCaseTransactions => 5;

        public decimal MinPermRatingAmount => 5m;

        public decimal MinPremiumAmount => 5m;

        public decimal MinTempRatingAmount => 5m;

        public int MinTempRatingDuration => 5;

        public decimal TotalFaceAmountAllCoveragesPerInsured => 5m;

        /// <summary>
        /// The jurisdiction code is ignored: null (the default) or any code yields 5.
        /// </summary>
        public int GetJuvenileMaxAge(string jurisdictionCode = null) => 5;

        /// <summary>
        /// The product group code is ignored here as well.
        /// </summary>
        public int GetJuvenileMaxAgeForProductGroup(string productGroupCode = null) => 5;
    }
}
