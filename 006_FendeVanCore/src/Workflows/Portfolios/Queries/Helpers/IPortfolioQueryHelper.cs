/*
 * Declares a dirty-state check for one portfolio id, in both awaitable and blocking forms.
 */
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Portfolios.Queries.Helpers
{
    public interface IPortfolioQueryHelper
    {
        Task<bool> CaseIsDirtyAsync(int portfolioId);

        bool CaseIsDirty(int portfolioId);
    }
}
