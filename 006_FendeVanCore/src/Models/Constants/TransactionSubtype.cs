/*
 * Lists the numeric codes that refine a transaction type, grouped by comments into tax bracket,
 * premium, withdrawal and loan, solve, offset and transfer families. Every value is explicit, so
 * reordering members is harmless, but renumbering one changes what a stored or exchanged integer
 * means.
 */
namespace FendeVan.Core.Models.Constants
{
    public enum TransactionSubType
    {
        Before = 1,

        After = 2,

        // TaxBracket
        TaxBracketSpecified = 20,

        // Level PremiumType
        Retain = 201,
        Increase = 202,
        IncreaseAndReverse = 203,

        // PremiumAmount
        PremiumAmountSpecified = 30,
        PremiumAmount = 32,
        MinimumPremium = 34,
        PremiumGuaranteedMinimumDeathBenefit = 37,

        OneTimeWithdrawal = 50,
        RecurringWithdrawal = 52,
        RecurringLoan = 53,
        OneTimeLoan = 54,

        InterestRateSpecified = 80,

        SolveForCashValue = 131,
        SolveForDepositSpecified = 135,
        FaceAmountSpecified = 137,

        YearlyMaximum = 300,
        LevelMaximum = 301,

        DurationSolve = 340,
        LevelMinimum = 341,

        MaximumWithdrawal = 520,
        LoanInterestRate = 525,
        MaximumLoan = 530,

        // Premium offsets
        MaximumPremium = 700,
        MinimumPremiumFace = 701,
        COIOverrideAmount = 702,
        COIOverridePercentage = 703,
        ComissionOverride = 704,

        // PremiumType
        Level = 11,
        Indexed = 12,
        IndexedROP = 13,
        IndexedACB = 14,
        FaceAmountPlusFund = 15,

        // GenuineBasisForIllustrating
        GuaranteedDeathBenefitPremiumFace = 76,

        // RequestReportCommand
        SolveForTargetPremium = 35,
        SolveForSevenPay = 36,
        SolveForMaximumNonMEC = 38,
        SolveForGuideline = 39,
        AdditionalPremium = 41,
        BasedOnMinimumPremium = 73,
        BasedOnSevenPay = 75,
        /// <summary>
        /// BasedOnTargetPremium has the same value, 76, as GuaranteedDeathBenefitPremiumFace, so
        /// the two compare equal and converting either to text may yield the other name.
        /// </summary>
        BasedOnTargetPremium = 76,
        BasedOnGuideline = 77,
        BasedOnMaximumMEC = 78,
        SolveForTargetFaceAmount = 133,

        TransferOneTime = 8010,
        TransferRecurring = 8011,
        TransferSpreadOverTime = 8012,

        /// <summary>
        /// LumpSum shares 41 with AdditionalPremium, so a switch cannot list both as separate
        /// cases, since duplicate case values do not compile.
        /// </summary>
        LumpSum = 41,
        RRIFMap = 10002,
        DollarAmount = 10003,
        Percentage = 10004,
        Age = 10005,
        Series = 10006,

        PremiumOffsetEarliest = 1999988,
        PremiumOffsetSpecified = 1999989,
        /// <summary>
        /// 00000 is just zero, so PremiumOffsetNone is also default(TransactionSubType) and the
        /// value an unassigned non-nullable field of this enum holds.
        /// </summary>
        PremiumOffsetNone = 00000,

        PenaltyFree = 20000,

        /// <summary>
        /// Configuration marker: the subtype is taken from the case, so none is stored.
        /// </summary>
        CaseValue = int.MaxValue - 1,

        /// <summary>
        /// Other and CaseValue take the two largest int values, above every other code listed here.
        /// </summary>
        Other = int.MaxValue
    }
}
