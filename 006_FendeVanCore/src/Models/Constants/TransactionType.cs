namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Values are grouped into bands by region, so new codes should go into the band that fits.
    /// </summary>
    public enum TransactionType
    {
        #region Integration

        DeathBenefitOption = 1,

        TaxBracket = 2,

        PremiumAmount = 3,

        /// <summary>
        /// As the comment says, lump sums fall back to premium handling.
        /// </summary>
        LumpSumPayment = 4, // not handled default to premium

        Withdrawal = 5, // future And present

        Loan = 6,

        FaceAmount = 7,

        InterestRate = 8,

        SolveForDeposit = 17,

        TaxExemptionStrategy = 20, // maximumTaxFreeWithdrawals

        IllustrationOverride = 70,

        Transfer = 80,

        /// <summary>
        /// Illustrated values (such as a target cash value) that the case asks the calculation for.
        /// </summary>
        Illustrated = 90,

        CovOption = 100, // TerminationDateOverride , ConversionDateOverride, ChangeRiderFaceAmount

        #endregion

        #region CaseLife

        RequiredMinimumDistribution = 20000,

        #endregion

        #region USAnnuities

        RecurringWithdrawal = 30000,
        OneTimeWithdrawal = 30001,
        ElectIncome  = 40000,

        #endregion

        #region NBP_EU

        PlusPremium = 50000,

        #endregion

        /// <summary>
        /// TaxRate lies outside every region band.
        /// </summary>
        TaxRate = 1000000,

        #region Offset

        /// <summary>
        /// The offset subtypes 1999988 and 1999989 sit just below this value.
        /// </summary>
        PremiumOffset = 1999999,

        #endregion

        Other = int.MaxValue
    }
}
