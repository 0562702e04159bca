#nullable enable

namespace FendeVan.Core.Workflows.Coverages.Helpers
{
    /// <summary>
    /// SolvedCoverageAmountHelper interface
    /// </summary>
    public interface ISolvedCoverageAmountHelper
    {
        /// <summary>
        /// Get solved coverage amount
        /// </summary>
        /// <returns></returns>
        decimal GetSolvedCoverageAmount(int policyId);
    }
}
