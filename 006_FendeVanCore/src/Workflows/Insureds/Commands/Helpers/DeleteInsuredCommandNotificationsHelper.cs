/*
 * Announces an insured's removal through the ShortBus mediator. SendNotifications first publishes
 * an EntityAddedOrRemovedNotification that carries both hub objects produced by the delete. It
 * then publishes a PolicyFieldChangedNotification that carries the policy's current
 * CalcResultsAreUpToDate value. The two notifications are awaited one after the other, so the
 * second is published only after the first completes without throwing.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.CovOptions.Commands.Information;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Types.Enums;
using ShortBus;

namespace FendeVan.Core.Workflows.Insureds.Commands.Helpers
{
    [Bind]
    public class DeleteInsuredCommandNotificationsHelper : IDeleteInsuredCommandNotificationsHelper
    {
        private readonly IMediator _mediator;
        public DeleteInsuredCommandNotificationsHelper(IMediator mediator)
        {
            _mediator = mediator;
        }
        public async Task SendNotifications(Policy policyEntity, DeleteInsuredCommand command, OptionalBenefitHubInformation optionalBenefitHubInformation, CoverageToRemoveHubInformation coverageToRemoveHubInformation)
        {
            // HubInformationList holds both hub objects in a fixed order, optional benefits first
            // and then removed coverage ids, for whoever handles the removal notification.
            await _mediator.NotifyAsync(new EntityAddedOrRemovedNotification()
            {
                EntityType = EntityType.Insured,
                PortfolioId = policyEntity.PortfolioId,
                ConnectionId = command.ConnectionId,
                EntityId = command.InsuredId,
                PolicyId = policyEntity.PolicyId,
                EntityAddRemoveType = EntityAddRemoveType.Removed,
                HubInformationList = new List<object>() { optionalBenefitHubInformation, coverageToRemoveHubInformation }
            });
            // FieldValue is read from policyEntity at send time, so the caller must pass the
            // policy in its state after the delete.
            await _mediator.NotifyAsync(new PolicyFieldChangedNotification()
            {
                EntityId = policyEntity.PolicyId,
                FieldName = "CalcResultsAreUpToDate",
                FieldValue = policyEntity.CalcResultsAreUpToDate,
                ConnectionId = command.ConnectionId,
                Policy = policyEntity,
                ActionType = CommandActionType.Update
            });
        }
    }
}
