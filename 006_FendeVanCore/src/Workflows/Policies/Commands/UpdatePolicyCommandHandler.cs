/*
 * Updates one named field of a policy and broadcasts the change. The handler loads the policy and
 * hands the change to a field-specific updater resolved by name from the kernel, falling back to
 * setting the property by name. For most fields it then resets the calc-results flag, runs any
 * adjustment rules the updater asked for, saves, and fires notifications. Updaters report back
 * through a shared PolicyUpdaterInformation, which collects rule sets, hub information and extra
 * notification tasks. All of these tasks are awaited before the handler returns.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.Policies.Commands.Updaters;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Engines.Adjustment.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Policies.Commands.Information;
using log4net;
using ShortBus;

namespace FendeVan.Core.Workflows.Policies.Commands
{
    [Bind]
    public class UpdatePolicyCommandHandler : IAsyncRequestHandler<UpdatePolicyCommand, UpdatePolicyCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        private readonly IAdjustmentHelper _adjustmentHelper;
        private readonly IFendeVanKernel _fendeVanKernel;

        public UpdatePolicyCommandHandler(IFendeVanDbContextFactory dbContextFactory,
            IMediator mediator,
            IAdjustmentHelper adjustmentHelper,
            IFendeVanKernel fendeVanKernel)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _adjustmentHelper = adjustmentHelper;
            _fendeVanKernel = fendeVanKernel;
        }

        [Logging]
        public virtual async Task<UpdatePolicyCommandResponse> HandleAsync(UpdatePolicyCommand command)
        {
            var dbContext = _dbContextFactory.Get();

            // A missing policy returns a response carrying an error message instead of throwing;
            // nothing is changed or saved in that case.
            var policyToUpdate = await dbContext.Policies.FirstOrDefaultAsync(e => e.PolicyId == command.PolicyId);

            var commandResponse = new UpdatePolicyCommandResponse
            {
                EntityId = command.PolicyId
            };

            if (policyToUpdate == null)
            {
                commandResponse.Messages.Add(
                    new Message("ErrorUpdatingPolicy", MessageSeverity.Error, "PolicyEntityNotFound"));

                return commandResponse;
            }

            // Only ShowQuickCompare and Name keep the current flag; any other field marks the
            // results as stale. For example, updating PaymentMode on a policy whose flag is true
            // yields false here.
            var calcResultsAreUpToDate = (command.FieldName == "ShowQuickCompare" || command.FieldName == "Name")
                ? policyToUpdate.CalcResultsAreUpToDate
                : false;

            // This is true only when the flag actually flips. When results were already stale, the
            // extra notification is not sent.
            var notifyCalcResultsAreUpToDateChange =
                calcResultsAreUpToDate != policyToUpdate.CalcResultsAreUpToDate;


            var policyUpdaterInformation = new PolicyUpdaterInformation();


            // Updaters are bound under a field name, as NameUpdater is bound under "Name". The
            // null check covers fields that have no updater.
            var policyFieldUpdater = _fendeVanKernel.TryGet<IPolicyFieldUpdater>(command.FieldName);

            if (policyFieldUpdater != null)
            {
                await policyFieldUpdater.Update(command, policyToUpdate, dbContext, policyUpdaterInformation);
            }
            else
            {
                // The fallback writes the raw value through the change tracker, so FieldName must
                // be a mapped property of Policy whose type accepts FieldValue.
                dbContext.Entry(policyToUpdate).Property(command.FieldName).CurrentValue = command.FieldValue;
            }

            // The helper returns an entity that replaces the local reference, and every later step
            // uses the returned one.
            policyToUpdate = await SetCalcResultsAreUpToDateAsync(policyToUpdate,
                calcResultsAreUpToDate,
                dbContext);

            var adjustmentMessages = new List<ValidationMessage>();

            // Adjustments run only when the updater registered rule sets. Their messages go out
            // with the field-change notification.
            if (policyUpdaterInformation.NotificationRuleSet.Any() == true)
            {
                adjustmentMessages = await _adjustmentHelper
                    .AdjustEntityAsync(
                        policyToUpdate,
                        EntityType.Policy,
                        policyUpdaterInformation.NotificationRuleSet.ToArray());
            }

            // Saving comes before all notifications, so if the save throws, none of them are sent.
            await dbContext.SaveChangesAsync();


            NotifyPolicyFieldChanged(command, policyToUpdate, policyUpdaterInformation, adjustmentMessages);

            if (notifyCalcResultsAreUpToDateChange)
            {
                NotifyPolicyFieldCalcResultsAreUpToDateChanged(command, policyToUpdate, policyUpdaterInformation);
            }

            // The notifications were started without being awaited. This waits for them together
            // with any tasks an updater queued, so their failures reach the caller.
            await Task.WhenAll(policyUpdaterInformation.NotificationTasks);

            return commandResponse;
        }

        private void NotifyPolicyFieldChanged(
            UpdatePolicyCommand command,
            Policy policyToUpdate,
            PolicyUpdaterInformation policyUpdaterInformation,
            List<ValidationMessage> notificationMessages)
        {
            var policyFieldChangedTask = _mediator.NotifyAsync(
                new PolicyFieldChangedNotification
                {
                    EntityId = command.PolicyId,
                    FieldName = command.FieldName,
                    FieldValue = command.FieldValue,
                    ConnectionId = command.ConnectionId,
                    Policy = policyToUpdate,
                    ActionType = CommandActionType.PolicyField,
                    AdjustmentMessages = notificationMessages,
                    HubInformationList = policyUpdaterInformation.HubInformationList,
                    PolicyId = command.PolicyId
                });

            policyUpdaterInformation.NotificationTasks.Add(policyFieldChangedTask);
        }

        /// <summary>
        /// Sends the flag's value as read from the entity after the update, and carries no
        /// adjustment messages or hub information.
        /// </summary>
        private void NotifyPolicyFieldCalcResultsAreUpToDateChanged(
            UpdatePolicyCommand command,
            Policy policyToUpdate,
            PolicyUpdaterInformation policyUpdaterInformation)
        {
            var calcResultsAreUpToDateChangedTask = _mediator.NotifyAsync(
                new PolicyFieldChangedNotification
                {
                    EntityId = policyToUpdate.PolicyId,
                    FieldName = "CalcResultsAreUpToDate",
                    FieldValue = policyToUpdate.CalcResultsAreUpToDate,
                    ConnectionId = command.ConnectionId,
                    Policy = policyToUpdate,
                    ActionType = CommandActionType.CalcResultsAreUpToDate
                });

            policyUpdaterInformation.NotificationTasks.Add(calcResultsAreUpToDateChangedTask);
        }

        /// <summary>
        /// The helper is resolved from the kernel on each call rather than injected.
        /// </summary>
        private async Task<Policy> SetCalcResultsAreUpToDateAsync(
            Policy policy,
            bool calcResultsAreUpToDate,
            IFendeVanDbContext dbContext)
        {
            var policyRefreshedEntity = await _fendeVanKernel
                .Get<ICalcResultsAreUpToDateHelper>()
                .SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);

            return policyRefreshedEntity;
        }
    }

    /// <summary>
    /// EntityId echoes the requested policy id, including on the not-found error path.
    /// </summary>
    public class UpdatePolicyCommandResponse : CommandResponse
    {
        public int? EntityId { get; set; }
    }
}
