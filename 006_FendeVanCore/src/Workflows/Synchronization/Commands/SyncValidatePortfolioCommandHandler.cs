/*
 * Handles the validate-portfolio command by passing it unchanged to the injected helper and
 * returning the helper's response as is. All lookups, checks and status choices happen in the
 * helper. The handler has no try/catch, so an exception from the helper reaches the caller.
 */
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Synchronization.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.Synchronization.Commands
{
    [Bind]
    public class SyncValidatePortfolioCommandHandler : IAsyncRequestHandler<SyncValidatePortfolioCommand, SyncValidatePortfolioCommandResponse>
    {
        #region Variables
        private readonly ISyncValidatePortfolioHelper _syncValidatePortfolioHelper;
        #endregion

        #region Constructor
        public SyncValidatePortfolioCommandHandler(ISyncValidatePortfolioHelper syncValidatePortfolioHelper)
        {
            _syncValidatePortfolioHelper = syncValidatePortfolioHelper;
        }
        #endregion

        #region Publics
        [Logging]
        public async Task<SyncValidatePortfolioCommandResponse> HandleAsync(SyncValidatePortfolioCommand command)
        {
            return await _syncValidatePortfolioHelper.ValidatePortfolio(command);
        }
        #endregion
    }
}
