namespace FendeVan.Core.Workflows.Tools.Common
{
    /// <summary>
    /// Identifies a calc tool policy by its portfolio and product code.
    /// </summary>
    public class CalcToolPolicyInformation
    {
        /// <summary>
        /// Gets/Sets property that holds value indicating PortfolioId.
        /// </summary>
        public int PortfolioId { get; set; }

        /// <summary>
        /// Gets/Sets property that holds value indicating ProductCode.
        /// </summary>
        public string ProductCode { get; set; }
    }
}
