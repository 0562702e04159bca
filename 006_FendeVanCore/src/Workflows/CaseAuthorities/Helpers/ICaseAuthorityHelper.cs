/*
 * Tells whether a portfolio is claimed by an agent; the database context is optional and defaults
 * to null.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.CaseAuthorities.Helpers
{
    public interface ICaseAuthorityHelper
    {
        Task<bool> IsClaimedByAgent(int portfolioId, int agentId, IFendeVanDbContext inputDbContext = null);
    }
}
