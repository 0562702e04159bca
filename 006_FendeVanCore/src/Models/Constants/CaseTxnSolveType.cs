namespace FendeVan.Core.Models.Constants
{
    public enum CaseTxnSolveType
    {

        /// <summary>
        /// Zero means no solve type is set.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Either of the following(according to published standard):
        /// AmountOfPremiumToPay, AmountOfRate, AmountOfCost, AmountOfCashValueToWithdrawSurrender, MonthlyGuaranteedDividend, AmountOfGuaranteedAnnualDividend , AmountIncreaseToCompensateForLossOfDividend, AmountUsed
        /// </summary>
        Amount = 1,

        /// <summary>
        /// Either (according to published standard) of the following:
        /// DurationForWhichPremiumSupported, DurationForWhichPolicySupported,
        /// </summary>
        Duration = 2

    }
}
