/*
 * Deletes a batch of portfolios for the current agent and reports an outcome for each id.
 * HandleAsync resolves the agent, then for each id asks CanDeletePortfolio whether the delete is
 * allowed. If it is, HandleAsync runs DeletePortfolio against Snapshot when the command comes from
 * there, then against Main. DeletePortfolio works inside one schema's context and removes the
 * portfolio's policies through product-specific mediators, then its related entities through the
 * shared mediator, and only then the portfolio row. Each id handled gets a status entry that
 * starts at false, so a refused or failed id still shows in the result.
 */
using FendeVan.Core.Repositories.Services;
using ShortBus;
using System.Linq;
using System.Data.Entity;
using System;
using FendeVan.Core.Models.DatabaseContexts;
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.CaseAuthority.Extensions;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Infrastructure.Extensions;
using static FendeVan.Shared.Infrastructure.Extensions.ResponseExtensions;
using Common.Logging;
using FendeVan.Core.Infrastructure.Interceptors;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Portfolios.Helpers;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Workflows.Portfolios.Commands;
using FendeVan.Core.Workflows.Policies.Commands;
using EntityFramework.Extensions;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Commands
{
    public class DeletePortfolioCommandHandler : IAsyncRequestHandler<DeletePortfolioCommand, DeletePortfolioCommandResponse>
    {
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        private readonly IPersistenceHelper _persistenceHelper;
        private readonly IPolicySpecificMediatorHelper _policySpecificMediatorHelper;
        private readonly IPortfolioAuthorizeHelper _portfolioAuthorizeHelper;
        private readonly ILog _log = LogManager.GetLogger(typeof(DeletePortfolioCommandHandler));

        public DeletePortfolioCommandHandler(IFendeVanDbContextFactory dbContextFactory,
            ICurrentInformationService currentInformationService,
            IPortfolioAuthorizeHelper portfolioAuthorizeHelper,
            IMediator mediator,
            IPersistenceHelper persistenceHelper,
            IPolicySpecificMediatorHelper policySpecificMediatorHelper)
        {
            _dbContextFactory = dbContextFactory;
            _currentInformationService = currentInformationService;
            _portfolioAuthorizeHelper = portfolioAuthorizeHelper;
            _mediator = mediator;
            _persistenceHelper = persistenceHelper;
            _policySpecificMediatorHelper = policySpecificMediatorHelper;
        }

        [Logging]
        public virtual async Task<DeletePortfolioCommandResponse> HandleAsync(DeletePortfolioCommand command)
        {
            // The dictionary is created before the agent check, so callers get an empty map rather
            // than null when no agent is found.
            var commandResponse = new DeletePortfolioCommandResponse { DeleteStatus = new Dictionary<int, bool>() };

            var currentAgent = await _currentInformationService.GetCurrentAgent();
            // Without a current agent, no id is checked or deleted and none is added to the status
            // map.
            if (currentAgent == null)
            {
                return commandResponse;
            }

            foreach (var portfolioId in command.PortfolioIds.ToList())
            {
                // The id is marked false first and overwritten only after the delete attempts, so
                // an id refused by CanDeletePortfolio keeps false.
                commandResponse.DeleteStatus.Add(portfolioId, false);

                if (!await CanDeletePortfolio(portfolioId, currentAgent))
                {
                    continue; // User is not authorize to delete this portfolio
                }

                var deleteSuccessful = true;
                // The snapshot copy (the saved one the search lists) is deleted before the working
                // copy. A file counts as deleted only if every schema it was attempted in succeeds,
                // so a failure in Snapshot still lets Main run but reports false.
                if (command.SourceSchema == SchemaName.Snapshot)
                {
                    deleteSuccessful &= await DeletePortfolio(SchemaName.Snapshot, portfolioId);
                }

                deleteSuccessful &= await DeletePortfolio(SchemaName.Main, portfolioId);

                commandResponse.DeleteStatus[portfolioId] = deleteSuccessful;
            }

            return commandResponse;
        }

        /// <summary>
        /// Returns true only when every policy, the related entities and the portfolio row are
        /// removed from the given schema; any failed stage or exception returns false.
        /// </summary>
        public async Task<bool> DeletePortfolio(SchemaName sourceSchema, int portfolioId)
        {
            try
            {
                var fendeVanPortfolioDbContext = _persistenceHelper.GetFendeVanPortfolioDbContext(sourceSchema);

                var success = true;

                // The existence check skips the projection query entirely when the portfolio has
                // no policies.
                var policiesExist = await fendeVanPortfolioDbContext.Policies.AnyAsync(p => p.PortfolioId == portfolioId);
                if (policiesExist)
                {
                    var policies = await fendeVanPortfolioDbContext.Policies
                        .Where(policy => policy.PortfolioId == portfolioId)
                        .Select(policy => new { policy.PolicyId, policy.PolicyProductCode, policy.PolicyProductGroupCode, policy.PolicyProductType })
                        .ToListAsync();

                    foreach (var policy in policies)
                    {
                        // Each policy's mediator is chosen from its product group and product
                        // code, and it gets the same schema so the policy is removed from the
                        // context being cleaned.
                        var mediator = _policySpecificMediatorHelper.GetInstance(policy.PolicyProductGroupCode, policy.PolicyProductCode);

                        var response = await mediator.RequestThrowAsync(new DeletePolicyCommand { PolicyId = policy.PolicyId, SourceSchema = sourceSchema });
                        if (!response.Data.Success)
                        {
                            success = false;
                        }
                    }
                }

                // The policy loop tries every policy even after one fails, but any failure stops
                // here before related entities or the portfolio row are touched.
                if (!success)
                {
                    return false;
                }

                // Related entities are removed through the context for this schema, passed in the
                // command, so the portfolio row is deleted last.
                var successDeletePortfolioComponents = await _mediator.RequestAsync(new DeletePortfolioRelatedEntitesCommand { PortfolioId = portfolioId, SourceDbContext = fendeVanPortfolioDbContext });
                if (successDeletePortfolioComponents.HasError() || !successDeletePortfolioComponents.Data.Success)
                {
                    return false;
                }

                // DeleteAsync from EntityFramework.Extensions runs a batch delete on the filtered
                // query instead of loading tracked entities, so no SaveChanges call follows.
                await fendeVanPortfolioDbContext.Portfolios.Where(x => x.PortfolioId == portfolioId).DeleteAsync();

                return true;
            }
            catch (Exception ex)
            {
                // Any exception from a query or mediator call becomes false for this schema, and
                // HandleAsync carries on with the next id.
                return false;
            }
        }

        /// <summary>
        /// Refuses in this order: id 0, an agent not authorized for the portfolio, a snapshot copy
        /// with StatutIllustration 1, or a case authority on Main that another agent holds and that
        /// has not expired.
        /// </summary>
        private async Task<bool> CanDeletePortfolio(int portfolioId, AgentInformation currentAgent)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Main);
            var dbContextSnapshot = _dbContextFactory.Get(SchemaName.Snapshot);

            if (portfolioId == 0)
            {
                return false;
            }

            if (!await _portfolioAuthorizeHelper.IsAuthorize(portfolioId, currentAgent.AgentId))
            {
                return false;
            }

            // The processing status is read from the snapshot, while the lock is read from Main.
            var portfolioEX = dbContextSnapshot.Portfolios.Where(w => w.PortfolioId == portfolioId).FirstOrDefault() as IPAPortfolioEx;
            if(portfolioEX != null && portfolioEX.StatutIllustration == 1)
            {
                return false;//Interdire la suppression d'un dossier en traitement pour la dematerialisation.
            }
            var caseAuthorityEntity = await dbContext.CaseAuthorities.FirstOrDefaultAsync(ca => ca.PortfolioId == portfolioId);
            // Example: if agent 7 holds an unexpired authority, agent 5 is refused; the check
            // passes once it expires, when agent 5 is the holder, or when no authority row exists.
            if (caseAuthorityEntity != null && caseAuthorityEntity.AgentId != currentAgent.AgentId && !caseAuthorityEntity.HasExpired())
            {
                return false;
            }

            return true;
        }
    }
}
