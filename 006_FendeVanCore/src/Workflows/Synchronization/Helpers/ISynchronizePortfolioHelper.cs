/*
 * Runs one portfolio synchronization command asynchronously and returns its response.
 */
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Synchronization.Commands;

namespace FendeVan.Core.Workflows.Synchronization.Helpers
{
    public  interface ISynchronizePortfolioHelper
    {
        Task<SynchronizePortfolioCommandResponse> Synchronize(SynchronizePortfolioCommand command);
    }
}
