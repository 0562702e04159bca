/*
 * Declares authorization checks of a portfolio against an agent. The agent is given as a numeric
 * id or as an agent code, and each check has an awaitable form and a blocking "Sync" form.
 */
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Portfolios.Helpers
{
    public interface IPortfolioAuthorizeHelper
    {
        Task<bool> IsAuthorize(int portfolioId, int agentId);

        bool IsAuthorizeSync(int portfolioId, int agentId);

        Task<bool> IsAuthorize(int portfolioId, string agentCode);

        bool IsAuthorizeSync(int portfolioId, string agentCode);
    }
}
