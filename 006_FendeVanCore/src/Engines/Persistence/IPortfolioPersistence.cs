/*
 * Contract that persists a portfolio from a PersistPortfolioRequest and returns the outcome as a
 * PersistPortfolioResponse, asynchronously.
 */
using System.Threading.Tasks;
using FendeVan.Core.Engines.Persistence.Requests;
using FendeVan.Core.Engines.Persistence.Responses;
using FendeVan.Core.Infrastructure.DependencyInjection;

namespace FendeVan.Core.Engines.Persistence
{
    public interface IPortfolioPersistence : ITransientDependency
    {
        Task<PersistPortfolioResponse> PersistPortfolio(PersistPortfolioRequest persistPortfolioRequest);
    }
}
