using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.Coverages.Commands.Helpers
{
    /// <summary>
    /// CoverageLivesTypeTransactionAdjustorHelper interface
    /// </summary>
    public interface ICoverageLivesTypeTransactionAdjustorHelper
    {
        /// <summary>
        /// Given the <paramref name="policyEntity"/> will update all transactions.
        /// </summary>
        /// <param name="dbContext"></param>
        /// <param name="policyEntity"></param>
        void AdjustTransactionsEndYear(IFendeVanDbContext dbContext, Policy policyEntity);
    }
}
