/*
 * Declares an awaitable creation of a Portfolio from a creation-information object, working
 * against a database context that the caller passes in.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Portfolios.Common;

namespace FendeVan.Core.Workflows.Portfolios.Commands.Helpers
{
    public interface ICreatePortfolioHelper
    {
        Task<Portfolio> Create(CreatePortfolioInformation createPortfolioInformation, IFendeVanDbContext dbContext);
    }
}
