/*
 * Limit values that a limitator exposes for its target type. They include paired minimum and
 * maximum counts for insureds, coverages, premium-amount transactions and annuities. They also
 * include paired bounds on premium, permanent and temporary rating amounts, temporary rating
 * duration and MTR. Several single caps and two juvenile maximum-age lookups complete the set.
 */
using System;

namespace FendeVan.Core.Engines.Limitation.Limitators
{
    // Limitation targeted for a particular object type
    public interface ILimitator
    {
        // Type object which is going to be limited (e.g. Policy , Portfolio)
        Type LimitatorTargetType { get; }

        int MinNbOfInsureds { get; }
        int MaxNbOfInsureds { get; }
        int MinNbOfCoverages { get; }
        int MaxNbOfCoverages { get; }
        int MinNbOfPremiumAmountCaseTransactions { get; }
        int MaxNbOfPremiumAmountCaseTransactions { get; }
        decimal MinPremiumAmount { get; }
        decimal MaxPremiumAmount { get; }
        decimal MinPermRatingAmount { get; }
        decimal MaxPermRatingAmount { get; }
        decimal MinTempRatingAmount { get; }
        decimal MaxTempRatingAmount { get; }
        int MinTempRatingDuration { get; }
        int MaxTempRatingDuration { get; }
        /// <summary>
        /// A single value with no paired maximum, read in months.
        /// </summary>
        int BackDateToSaveAgeMinMonths { get; }
        int MaxNbOfElectIncomeAgeTransactions { get; }
        int MaxNbOfRecurringWithdrawalTransactions { get; }
        int MinNbOfAnnuities { get; }
        int MaxNbOfAnnuities { get; }
        decimal TotalFaceAmountAllCoveragesPerInsured { get; }
        int MinNbOfInsuredPartnerProtection { get; }
        /// <summary>
        /// Declared as int, unlike the decimal amount bounds above it.
        /// </summary>
        int MaxIssueAmtPartnerProtection { get; }
        decimal MinMTR { get; }
        decimal MaxMTR { get; }
        /// <summary>
        /// jurisdictionCode is optional and defaults to null.
        /// </summary>
        int GetJuvenileMaxAge(string jurisdictionCode = null);
        /// <summary>
        /// Same lookup, keyed by product group code instead of jurisdiction.
        /// </summary>
        int GetJuvenileMaxAgeForProductGroup(string productGroupCode = null);
    }
}
