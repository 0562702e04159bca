using System.Threading.Tasks;
using FendeVan.Core.Workflows.Synchronization.Commands;

namespace FendeVan.Core.Workflows.Synchronization.Helpers
{
    /// <summary>
    /// Defines a set of methods that helps with validating sync portfolio
    /// </summary>
    public interface ISyncValidatePortfolioHelper
    {
        /// <summary>
        /// Validate portfolio for Sync
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        Task<SyncValidatePortfolioCommandResponse> ValidatePortfolio(SyncValidatePortfolioCommand command);
    }
}
