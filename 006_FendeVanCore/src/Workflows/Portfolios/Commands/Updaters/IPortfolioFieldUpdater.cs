/*
 * Declares an awaitable field update that applies an UpdatePortfolioCommand to a given Portfolio
 * through a supplied database context. It takes an existing BaseUpdaterInformation and returns
 * one.
 */
using System.Linq.Expressions;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Workflows.Common.Information;

namespace FendeVan.Core.Workflows.Portfolios.Commands.Updaters
{
    public interface IPortfolioFieldUpdater
    {
       Task<BaseUpdaterInformation> Update(UpdatePortfolioCommand command, Portfolio portfolioToUpdate, IFendeVanDbContext dbContext, BaseUpdaterInformation portfolioUpdaterInformation);
    }
}
