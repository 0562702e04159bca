/*
 * Deletes a list of portfolios for the signed-in agent and reports a result for each portfolio.
 * The current agent is resolved once. Each id then passes an authorization check through the
 * authorize helper and, unless ForceDelete is set, a case-authority check against the default
 * schema. Allowed portfolios are removed through the delete helper, either from the archive schema
 * alone or from the snapshot and default schemas together.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.CaseAuthorities.Extensions;
using FendeVan.Core.Workflows.Portfolios.Commands.Helpers;
using FendeVan.Core.Workflows.Portfolios.Common;
using FendeVan.Core.Workflows.Portfolios.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Agents.Common;
using log4net;
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    [Bind]
    public class DeletePortfolioCommandHandler : IAsyncRequestHandler<DeletePortfolioCommand, DeletePortfolioCommandResponse>
    {        
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IPortfolioAuthorizeHelper _portfolioAuthorizeHelper;
        private readonly IDeletePortfolioHelper _deletePortfolioHelper;        

        public DeletePortfolioCommandHandler(IFendeVanDbContextFactory dbContextFactory, ICurrentInformationService currentInformationService, IPortfolioAuthorizeHelper portfolioAuthorizeHelper, IDeletePortfolioHelper deletePortfolioHelper)
        {
            _dbContextFactory = dbContextFactory;
            _currentInformationService = currentInformationService;
            _portfolioAuthorizeHelper = portfolioAuthorizeHelper;
            _deletePortfolioHelper = deletePortfolioHelper;            
        }

        [Logging]
        public virtual async Task<DeletePortfolioCommandResponse> HandleAsync(DeletePortfolioCommand command)
        {            
            // Keys are the portfolio ids as strings. Each id the loop reaches gets an entry even
            // when it is refused.
            var commandResponse = new DeletePortfolioCommandResponse
            {
                DeleteStatus = new Dictionary<string, DeletePortfolioInformation>()
            };

            var currentAgent = await _currentInformationService.GetCurrentAgent();
            // With no current agent, nothing is checked or deleted and the status dictionary comes
            // back empty.
            if (currentAgent == null)
            {
                return commandResponse;
            }

            // ToList iterates a copy of the ids. A duplicate id makes Dictionary.Add throw
            // ArgumentException, which ends the request after the earlier ids were already
            // handled.
            foreach (var portfolioId in command.PortfolioIds.ToList())
            {
                var portfolioIdKey = portfolioId.ToString();
                commandResponse.DeleteStatus.Add(portfolioIdKey, new DeletePortfolioInformation());
                var canDelete = command.ForceDelete
                    ? await IsPortfolioAuthorized(portfolioId, currentAgent)
                    : await CanDeletePortfolio(portfolioId, currentAgent);
                if (canDelete)
                {
                    // Any schema other than Archive, including Snapshot itself, takes the
                    // two-schema path below.
                    if (command.SourceSchema == SchemaName.Archive)
                    {
                        if (await _deletePortfolioHelper.Delete(command.SourceSchema, portfolioId))
                        {
                            commandResponse.DeleteStatus[portfolioIdKey].IsDeleteSuccessful = true;
                        }
                    }
                    else
                    {
                        // Both deletes run before their results are combined, so the
                        // default-schema delete is attempted even when the snapshot one fails; for
                        // example, true and false give an unsuccessful status.
                        var snapshotDeleteSuccessful = await _deletePortfolioHelper.Delete(SchemaName.Snapshot, portfolioId);
                        var deleteSuccessful = await _deletePortfolioHelper.Delete(SchemaName.Default, portfolioId);
                        commandResponse.DeleteStatus[portfolioIdKey].IsDeleteSuccessful = snapshotDeleteSuccessful && deleteSuccessful;
                    }
                }
            }

            return commandResponse;
        }

        /// <summary>
        /// Denies when the authorization check fails. Otherwise it allows the delete if the
        /// portfolio has no case authority, the authority belongs to the current agent, or it has
        /// expired.
        /// </summary>
        private async Task<bool> CanDeletePortfolio(int portfolioId, AgentInformation currentAgent)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Default);
            if (!await IsPortfolioAuthorized(portfolioId, currentAgent))
            {
                return false;
            }

            // FirstOrDefaultAsync applies no ordering, so when there are several authority rows
            // only one of them is checked.
            var caseAuthority = await dbContext.CaseAuthorities.FirstOrDefaultAsync(ca => ca.PortfolioId == portfolioId);            

            return caseAuthority == null || caseAuthority.AgentId == currentAgent.AgentId || caseAuthority.HasExpired();                
        }

        private async Task<bool> IsPortfolioAuthorized(int portfolioId, AgentInformation currentAgent)
        {
            // Id zero is refused without calling the authorize helper.
            if (portfolioId == 0)
                return false;

            return await _portfolioAuthorizeHelper.IsAuthorize(portfolioId, currentAgent.AgentId);
        }
    }
}
