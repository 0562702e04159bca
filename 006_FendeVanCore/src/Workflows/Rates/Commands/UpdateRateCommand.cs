/*
 * Applies one field edit to a single interest rate and broadcasts the result. The handler loads
 * the rate by EntityId and lets the IRateFieldUpdater bound under FieldName change it, or falls
 * back to setting a same-named property by reflection. It runs adjustment rules when the updater
 * returned any, marks the owning policy's calculation results stale, saves once, runs an optional
 * post-update hook and then raises two notifications. Updaters only change tracked entities, so
 * nothing reaches the database before the single SaveChangesAsync here.
 */
using FendeVan.Core.Engines.Adjustment.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Core.Workflows.Rates.Commands.Helpers;
using FendeVan.Core.Workflows.Rates.Commands.Updaters;
using FendeVan.Core.Workflows.Rates.Notifications;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Common.Commands;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Shared.Workflows.Common.Information;

namespace FendeVan.Core.Workflows.Rates.Commands
{
    /// <summary>
    /// The handler reads EntityId, PolicyId, FieldName, FieldValue, ConnectionId and ActionType
    /// from this command, all coming from its base type.
    /// </summary>
    public class UpdateRateCommand : IllustrationBaseUpdateCommand, IAsyncRequest<CommandResponse>
    {
    }

    [Bind]
    public class UpdateRateCommandHandler : IAsyncRequestHandler<UpdateRateCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IMediator _mediator;
        private readonly IAdjustmentHelper _adjustmentHelper;

        public UpdateRateCommandHandler(IFendeVanDbContextFactory dbContextFactory, IFendeVanKernel fendeVanKernel, IMediator mediator, IAdjustmentHelper adjustmentHelper)
        {
            _dbContextFactory = dbContextFactory;
            _fendeVanKernel = fendeVanKernel;
            _mediator = mediator;
            _adjustmentHelper = adjustmentHelper;
        }

        public async Task<CommandResponse> HandleAsync(UpdateRateCommand command)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.FendeVan);
            // EntityId is matched against InterestRateId, so for this command it names a rate, not
            // a policy.
            var rateToUpdate = await dbContext.Rates.Where(c => c.InterestRateId == command.EntityId).FirstOrDefaultAsync();
            var updaterInformation = await UpdateRateFieldValue(command, rateToUpdate, dbContext);

            var notificationMessages = new List<ValidationMessage>();

            // Adjustment runs only when the updater supplied rules; its validation messages go out
            // with the RateField notification, and otherwise an empty list is sent.
            if (updaterInformation.NotificationRuleSet.Any())
            {
                notificationMessages = await _adjustmentHelper.AdjustEntityAsync(rateToUpdate, EntityType.Rate, updaterInformation.NotificationRuleSet.ToArray());
            }

            // Any rate edit clears the flag before saving, and the returned policy replaces the
            // navigation value that the first notification reports.
            rateToUpdate.Policy = await SetCalcResultsAreUpToDateAsync(rateToUpdate.Policy, false, dbContext);

            await dbContext.SaveChangesAsync();
            // Queried after the save so the post-update hook sees persisted state; FirstAsync
            // throws if no policy has command.PolicyId.
            var policy = await dbContext.Policies.FirstAsync(p => p.PolicyId == command.PolicyId);

            // Optional hook: when TryGet returns null the step is skipped.
            var postUpdateRateHelper = _fendeVanKernel.TryGet<IPostUpdateRateHelper>();
            if (postUpdateRateHelper != null)
            {
                await postUpdateRateHelper.TriggerLogic(dbContext, policy);
            }

            await _mediator.NotifyAsync(new PolicyFieldChangedNotification
            {
                EntityId = rateToUpdate.Policy.PolicyId,
                FieldName = "CalcResultsAreUpToDate",
                FieldValue = rateToUpdate.Policy.CalcResultsAreUpToDate,
                ConnectionId = command.ConnectionId,
                Policy = rateToUpdate.Policy,
                ActionType = CommandActionType.Updated,
            });

            // Echoes the original edit with the updated rate and any adjustment messages.
            await _mediator.NotifyAsync(new RateField
            {
                ActionType = command.ActionType,
                EntityId = command.EntityId,
                FieldName = command.FieldName,
                FieldValue = command.FieldValue,
                ConnectionId = command.ConnectionId,
                Rate = rateToUpdate,
                PolicyId = command.PolicyId,
                AdjustmentMessages = notificationMessages
            });

            return new CommandResponse();
        }

        /// <summary>
        /// Picks the updater bound under FieldName; for example "ToYear" selects EndYearUpdater.
        /// Without one, a public rate property of that name is set directly, so FieldValue must be
        /// assignable to its type or SetValue throws, and an unknown name changes nothing.
        /// </summary>
        private async Task<BaseUpdaterInformation> UpdateRateFieldValue(UpdateRateCommand command, Rate rateToUpdate, IFendeVanDbContext dbContext)
        {
            var updater = _fendeVanKernel.TryGet<IRateFieldUpdater>(command.FieldName);

            if (updater != null)
            {
                return await updater.Update(command, rateToUpdate, dbContext);
            }

            PropertyInfo property = rateToUpdate.GetType().GetProperty(command.FieldName);

            if (property != null)
            {
                property.SetValue(rateToUpdate, command.FieldValue);
            }

            return new CoverageUpdaterInformation();
        }

        /// <summary>
        /// Resolved with Get, so this helper must be bound; the policy it returns is used in place
        /// of the one passed.
        /// </summary>
        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            var calcResultsAreUpToDateHelper = _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>();

            return await calcResultsAreUpToDateHelper.SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);
        }
    }
}
