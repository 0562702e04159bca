/*
 * Removes a coverage, with async and sync entry points that follow the same steps. Each one finds
 * the coverage by id, loads its policy, and passes both to a kernel-resolved delete helper. The
 * helper returns the ids of insured whose hub data must be refreshed, and those ids go out in a
 * removed-entity notification. A policy CalcResultsAreUpToDate notification follows. A missing
 * coverage or a null list from the helper ends the call early with no notifications, and the
 * response is always an empty CommandResponse.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.Coverages.Commands;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Core.Workflows.Coverages.Helpers;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Coverages.Commands
{
    /// <summary>
    /// Implements both the async and the sync handler interface for the same command, so a change
    /// to one method usually has to be mirrored in the other.
    /// </summary>
    [Bind]
    public class DeleteCoverageCommandHandler : IAsyncRequestHandler<DeleteCoverageCommand,
        CommandResponse>, IRequestHandler<DeleteCoverageCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IMediator _mediator;

        public DeleteCoverageCommandHandler(IFendeVanDbContextFactory dbContextFactory,
            IFendeVanKernel fendeVanKernel, IMediator mediator)
        {
            _dbContextFactory = dbContextFactory;
            _fendeVanKernel = fendeVanKernel;
            _mediator = mediator;
        }

        [Logging]
        public virtual async Task<CommandResponse> HandleAsync(DeleteCoverageCommand command)
        {
            var commandResponse = new CommandResponse();

            var dbContext = _dbContextFactory.Get();

            // The lookup is synchronous even in the async path.
            var coverageToDelete =
                dbContext.Coverages.FirstOrDefault(c => c.CoverageId == command.CoverageId);

            // An unknown id returns an empty response with no message. The update handler, by
            // contrast, returns an error message in this case.
            if (coverageToDelete == null)
            {
                return commandResponse;
            }

            // The policy is found through the coverage's own PolicyId, not through any id on the
            // command.
            var policy = dbContext.Policies.FirstOrDefault(p => p.PolicyId == coverageToDelete.PolicyId);

            var deleteCoverageHelper = _fendeVanKernel.TryGet<IDeleteCoverageHelper>();

            // The helper gets the context, the coverage and its policy, and returns the insured
            // ids whose hub view needs a refresh.
            List<int> insuredToRefreshHub =
                await deleteCoverageHelper.DeleteCoverage(dbContext, coverageToDelete, policy);

            // Only null stops the notifications. An empty list still sends them, with an empty
            // InsuredIds.
            if (insuredToRefreshHub == null)
            {
                return commandResponse;
            }

            // The ids are wrapped as an InsuredToRefreshHubInformation inside a list of objects,
            // which is the form HubInformationList takes.
            var hubInformationList = new List<object>
            {
                new InsuredToRefreshHubInformation {InsuredIds = insuredToRefreshHub}
            };

            // The removed notification goes through this helper, which also receives the policy,
            // rather than straight through the mediator.
            var entityAddedOrRemovedNotificationHelper =
                _fendeVanKernel.Get<IEntityAddedOrRemovedNotificationHelper>();

            // ActionType is copied from the command, whereas the create handler always sends Add.
            await entityAddedOrRemovedNotificationHelper.SendEntityAddedOrRemovedNotificationAsync(
                new EntityAddedOrRemovedNotification
                {
                    EntityType = Infrastructure.Types.Enums.EntityType.Coverage,
                    ConnectionId = command.ConnectionId,
                    PortfolioId = policy.PortfolioId,
                    PolicyId = policy.PolicyId,
                    ActionType = command.ActionType,
                    EntityId = command.CoverageId,
                    EntityAddRemoveType = Infrastructure.Types.Enums.EntityAddRemoveType.Removed,
                    HubInformationList = hubInformationList
                }, policy);

            // Sent after the removed notification, with the policy's CalcResultsAreUpToDate as it
            // stands after the helper ran.
            await _mediator.NotifyAsync(new PolicyFieldChangedNotification
            {
                EntityId = policy.PolicyId,
                FieldName = "CalcResultsAreUpToDate",
                FieldValue = policy.CalcResultsAreUpToDate,
                ConnectionId = command.ConnectionId,
                Policy = policy,
                ActionType = Core.Infrastructure.Types.Enums.CommandActionType.FieldChanged
            });

            return commandResponse;
        }

        /// <summary>
        /// Synchronous twin of HandleAsync. It calls DeleteCoverageSync and the non-async
        /// notification methods in the same order.
        /// </summary>
        [Logging]
        public virtual CommandResponse Handle(DeleteCoverageCommand command)
        {
            var commandResponse = new CommandResponse();

            var dbContext = _dbContextFactory.Get();

            var coverageToDelete =
                dbContext.Coverages.FirstOrDefault(c => c.CoverageId == command.CoverageId);

            if (coverageToDelete == null)
            {
                return commandResponse;
            }

            var policy = dbContext.Policies.FirstOrDefault(p => p.PolicyId == coverageToDelete.PolicyId);

            var deleteCoverageHelper = _fendeVanKernel.TryGet<IDeleteCoverageHelper>();

            List<int> insuredToRefreshHub = deleteCoverageHelper.DeleteCoverageSync(dbContext, coverageToDelete, policy);

            if (insuredToRefreshHub == null)
            {
                return commandResponse;
            }

            var hubInformationList = new List<object>
            {
                new InsuredToRefreshHubInformation {InsuredIds = insuredToRefreshHub}
            };

            var entityAddedOrRemovedNotificationHelper =
                _fendeVanKernel.Get<IEntityAddedOrRemovedNotificationHelper>();

            entityAddedOrRemovedNotificationHelper.SendEntityAddedOrRemovedNotification(
                new EntityAddedOrRemovedNotification
                {
                    EntityType = Infrastructure.Types.Enums.EntityType.Coverage,
                    ConnectionId = command.ConnectionId,
                    PortfolioId = policy.PortfolioId,
                    PolicyId = policy.PolicyId,
                    ActionType = command.ActionType,
                    EntityId = command.CoverageId,
                    EntityAddRemoveType = Infrastructure.Types.Enums.EntityAddRemoveType.Removed,
                    HubInformationList = hubInformationList
                }, policy);

            _mediator.Notify(new PolicyFieldChangedNotification
            {
                EntityId = policy.PolicyId,
                FieldName = "CalcResultsAreUpToDate",
                FieldValue = policy.CalcResultsAreUpToDate,
                ConnectionId = command.ConnectionId,
                Policy = policy,
                ActionType = Core.Infrastructure.Types.Enums.CommandActionType.FieldChanged
            });

            return commandResponse;
        }
    }
}
