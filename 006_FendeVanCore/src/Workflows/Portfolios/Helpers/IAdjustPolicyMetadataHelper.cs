/*
 * Declares an awaitable metadata adjustment for one policy id within a database context the caller
 * supplies.
 */
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Portfolios.Helpers
{
    public interface IAdjustPolicyMetadataHelper
    {
        Task AdjustPolicyMetadata(int policyId, Models.DatabaseContexts.IFendeVanDbContext dbContext);
    }
}
