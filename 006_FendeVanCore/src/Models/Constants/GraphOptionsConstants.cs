namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Annuity graph options
    /// </summary>
    public static class GraphOptionsConstants
    {
        /// <summary>
        /// Graph type
        /// </summary>
        public const string GraphType = "GraphType";

        /// <summary>
        /// Potential Income line
        /// </summary>
        public const string GraphPotentialIncome = "GraphPotentialIncome";

        /// <summary>
        /// Withdrawal line
        /// </summary>
        public const string GraphWithdrawal = "GraphWithdrawal";

        /// <summary>
        /// Guaranteed Income line
        /// </summary>
        public const string GraphGuaranteedIncome = "GraphGuaranteedIncome";

        /// <summary>
        /// Income Annual Reset line
        /// </summary>
        public const string GraphIncomeAnnualReset = "GraphIncomeAnnualReset";

        /// <summary>
        /// Market Value line
        /// </summary>
        public const string GraphTotalMarketValue = "GraphTotalMarketValue";

        /// <summary>
        /// Lifetime Income Reset line
        /// </summary>
        public const string GraphLifeTimeIncomeReset = "GraphLifeTimeIncomeReset";

        /// <summary>
        /// Minimum Income line
        /// </summary>
        public const string GraphMinimumIncome = "GraphMinimumIncome";

        /// <summary>
        /// Cash Value line
        /// </summary>
        public const string GraphCashValue = "GraphCashValue";

        /// <summary>
        /// Total Deposits line
        /// </summary>
        public const string GraphTotalDeposits = "GraphTotalDeposits";
    }
}
