namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Graph types constants
    /// </summary>
    public static class GraphTypeConstants
    {
        /// <summary>
        /// Quoting behaviour summary
        /// </summary>
        public const string QuotingBehaviourSummary = "QuotingBehaviourSummary";

        /// <summary>
        /// Number of coverage per illustration
        /// </summary>
        public const string NumCoveragePerIllustration = "NumCoveragePerIllustration";

        /// <summary>
        /// Number of insured per illustration
        /// </summary>
        public const string NumInsuredPerIllustration = "NumInsuredPerIllustration";

        /// <summary>
        /// Number of coverage by coverage type
        /// </summary>
        public const string NumCoverageByCoverageType = "NumCoverageByCoverageType";

        /// <summary>
        /// Optional benefits usage
        /// </summary>
        public const string OptionalBenefitsUsage = "OptionalBenefitsUsage";

        /// <summary>
        /// Product usage
        /// </summary>
        public const string ProductUsage = "ProductUsage";

        /// <summary>
        /// Quoting behaviour per illustration
        /// </summary>
        public const string QuotingBehavioursPerIllustration = "QuotingBehavioursPerIllustration";

        /// <summary>
        /// Sales statistics
        /// </summary>
        public const string SalesStatistics = "SalesStatistics";

        /// <summary>
        /// Sales statistics details
        /// </summary>
        public const string SalesStatisticsDetails = "SalesStatisticsDetails";
    }
}
