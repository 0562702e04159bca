/*
 * Implements two policy-level edits for the alternate interest rate type. The mode edit passes the
 * raw value and InterestRateType.Alternate to the shared rate-mode helper. The on/off edit reads a
 * boolean: true builds default alternate rates and stages the first one for insert, while false
 * deletes the policy's alternate rates through the delete helper. Either way, an added-or-removed
 * notification is raised before the handler saves.
 */
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.Rates.Commands.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using FendeVan.Shared.Workflows.Common.Information;
using ShortBus;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.Core.Workflows.Rates.Commands.Updaters
{
    /// <summary>
    /// Bound to "AlternateInterestRateMode"; all logic lives in the rate-mode helper, which the
    /// dividend scale mode updater also uses.
    /// </summary>
    [Bind("AlternateInterestRateMode")]
    public class AlternateRateModeUpdater : IRatesFieldUpdater
    {
        private readonly IUpdateRateModeHelper _updateRateModeHelper;

        public AlternateRateModeUpdater(IUpdateRateModeHelper updateRateModeHelper)
        {
            _updateRateModeHelper = updateRateModeHelper;
        }

        public async Task<BaseUpdaterInformation> Update(UpdateRatesCommand command, Models.Policy policyToUpdate, IFendeVanDbContext dbContext)
        {
            await _updateRateModeHelper.UpdateRateMode(policyToUpdate, InterestRateType.Alternate, command.FieldValue);

            return new BaseUpdaterInformation();
        }
    }

    /// <summary>
    /// Bound to "HasAlternateInterestRate"; switches whether the policy has alternate rates.
    /// </summary>
    [Bind("HasAlternateInterestRate")]
    public class AlternateRateUpdater : IRatesFieldUpdater
    {
        private readonly IMediator _mediator;
        private readonly IDeleteRatesHelper _deleteRatesHelper;
        private readonly ICreateRateDefaultHelper _createRateDefaultHelper;
        private readonly IUpdaterValueHelper _updaterValueHelper;

        public AlternateRateUpdater(IMediator mediator, IDeleteRatesHelper deleteRatesHelper, ICreateRateDefaultHelper createRateDefaultHelper, IUpdaterValueHelper updaterValueHelper)
        {
            _mediator = mediator;
            _deleteRatesHelper = deleteRatesHelper;
            _createRateDefaultHelper = createRateDefaultHelper;
            _updaterValueHelper = updaterValueHelper;
        }

        public async Task<BaseUpdaterInformation> Update(UpdateRatesCommand command, Models.Policy policyToUpdate, IFendeVanDbContext dbContext)
        {
            // A missing policy is a no-op rather than an error, and no notification is sent.
            if (policyToUpdate == null)
            {
                return new BaseUpdaterInformation();
            }

            if (_updaterValueHelper.GetBool(command.FieldValue))
            {
                // The helper may return several rates, but only the first is added to the context;
                // the null third argument is passed through as-is.
                var rates = await _createRateDefaultHelper.CreateDefaultWithType(policyToUpdate, InterestRateType.Alternate, null);
                dbContext.Rates.Add(rates.First());
                await NotifyInterestRateAdded(command, policyToUpdate);
            }
            else
            {
                // The context is passed along, and the handler's later save commits whatever the
                // helper staged.
                await _deleteRatesHelper.DeleteWithType(policyToUpdate, InterestRateType.Alternate, dbContext);
                await NotifyRateRemoved(command, policyToUpdate);
            }

            return new BaseUpdaterInformation();
        }

        /// <summary>
        /// Runs before the handler's SaveChangesAsync, so the new rate has no database id yet;
        /// EntityId is sent as 0, and only PolicyId and PortfolioId locate the change.
        /// </summary>
        private async Task NotifyInterestRateAdded(UpdateRatesCommand command, Models.Policy policy)
        {
            await _mediator.NotifyAsync(new EntityAddedOrRemovedNotification
            {
                ActionType = default(CommandActionType),
                EntityType = EntityType.Rate,
                ConnectionId = command.ConnectionId,
                PortfolioId = policy.PortfolioId,
                EntityId = default(int),
                EntityAddRemoveType = EntityAddRemoveType.Added,
                AdjustmentMessages = new List<Validation.Common.ValidationMessage>(),
                PolicyId = policy.PolicyId
            });
        }

        /// <summary>
        /// Same shape as the added notification except for EntityAddRemoveType.Removed; no single
        /// rate id is carried.
        /// </summary>
        private async Task NotifyRateRemoved(UpdateRatesCommand command, Models.Policy policy)
        {
            await _mediator.NotifyAsync(new EntityAddedOrRemovedNotification
            {
                ActionType = default(CommandActionType),
                EntityType = EntityType.Rate,
                ConnectionId = command.ConnectionId,
                PortfolioId = policy.PortfolioId,
                EntityId = default(int),
                EntityAddRemoveType = EntityAddRemoveType.Removed,
                AdjustmentMessages = new List<Validation.Common.ValidationMessage>(),
                PolicyId = policy.PolicyId
            });
        }
    }
}
