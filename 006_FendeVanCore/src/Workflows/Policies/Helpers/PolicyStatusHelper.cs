/*
 * Sets whether a policy's calculation results are up to date and broadcasts that flag. Setting the
 * flag is passed on to an ICalcResultsAreUpToDateHelper fetched from the kernel on each call. The
 * notify methods publish a PolicyFieldChangedNotification through the mediator. That notification
 * reads CalcResultsAreUpToDate from the entity at send time, so notifying after setting sends the
 * new value.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Types.Enums;
using ShortBus;

namespace FendeVan.Core.Workflows.Policies.Helpers
{
    [Bind]
    public class PolicyStatusHelper:IPolicyStatusHelper
    {
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IMediator _mediator;

        public PolicyStatusHelper(IFendeVanKernel fendeVanKernel,IMediator mediator)
        {
            _fendeVanKernel = fendeVanKernel;
            _mediator = mediator;
        }

        /// <summary>
        /// Async setter: resolves the helper and awaits its SetCalcResultsAreUpToDateAsync, passing
        /// on the caller's context.
        /// </summary>
        public async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policyEntity, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            // The helper is resolved from the kernel at call time instead of through the
            // constructor. Its result, a Policy, is returned unchanged.
            var calcResultsAreUpToDateHelper =
                _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>();

            return await calcResultsAreUpToDateHelper.SetCalcResultsAreUpToDateAsync(policyEntity, calcResultsAreUpToDate,dbContext);
        }

        /// <summary>
        /// Blocking counterpart of the async setter, calling the helper's synchronous method with
        /// the same arguments.
        /// </summary>
        public Policy SetCalcResultsAreUpToDate(Policy policyEntity, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            var calcResultsAreUpToDateHelper =
                _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>();

            return calcResultsAreUpToDateHelper.SetCalcResultsAreUpToDate(policyEntity, calcResultsAreUpToDate, dbContext);
        }

        public async Task NotifyCalcResultsStatusAsync(Policy policyEntity, string connectionId)
        {
            // The notification carries the whole policy entity, the caller's connection id and an
            // Update action type. FieldName names the flag so receivers can tell which field
            // changed.
            await _mediator.NotifyAsync(new PolicyFieldChangedNotification
            {
                EntityId = policyEntity.PolicyId,
                FieldName = "CalcResultsAreUpToDate",
                FieldValue = policyEntity.CalcResultsAreUpToDate,
                ConnectionId = connectionId,
                Policy = policyEntity,
                ActionType = CommandActionType.Update
            });
        }

        public void NotifyCalcResultsStatus(Policy policyEntity, string connectionId)
        {
            // Synchronous twin of NotifyCalcResultsStatusAsync: it builds the same notification
            // and sends it with Notify.
            _mediator.Notify(new PolicyFieldChangedNotification
            {
                EntityId = policyEntity.PolicyId,
                FieldName = "CalcResultsAreUpToDate",
                FieldValue = policyEntity.CalcResultsAreUpToDate,
                ConnectionId = connectionId,
                Policy = policyEntity,
                ActionType = CommandActionType.Update
            });
        }
    }
}
