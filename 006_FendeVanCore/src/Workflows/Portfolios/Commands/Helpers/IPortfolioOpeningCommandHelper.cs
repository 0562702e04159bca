/*
 * Declares awaitable steps that add and remove an opening marker for an agent and a policy or
 * portfolio. AddIsOpening returns a nullable id, and each database context parameter defaults to
 * null.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.Portfolios.Commands.Helpers
{
    public interface IPortfolioOpeningCommandHelper
    {
        Task<int?> AddIsOpening(int agentId, int? policyId, int? portfolioId, IFendeVanDbContext dbContext = null);

        Task RemoveIsOpening(int entityLoadingId, IFendeVanDbContext dbContext = null);
    }
}
