/*
 * Applies one field edit that concerns a policy's rates as a whole rather than a single rate.
 * EntityId names the policy. A named IRatesFieldUpdater may add, delete or re-mode its rates;
 * otherwise a same-named policy property is set by reflection. The calculation results are then
 * marked stale, everything is saved once, an optional post-update hook runs, and both the flag
 * change and the edit itself are broadcast. Unlike the single-rate handler, there is no adjustment
 * step.
 */
using FendeVan.Core.Engines.Adjustment.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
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
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Common.Commands;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Shared.Workflows.Common.Information;

namespace FendeVan.Core.Workflows.Rates.Commands
{
    public class UpdateRatesCommand : IllustrationBaseUpdateCommand, IAsyncRequest<CommandResponse>
    {
    }

    [Bind]
    public class UpdateRatesCommandHandler : IAsyncRequestHandler<UpdateRatesCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IMediator _mediator;

        public UpdateRatesCommandHandler(IFendeVanDbContextFactory dbContextFactory, IFendeVanKernel fendeVanKernel, IMediator mediator)
        {
            _dbContextFactory = dbContextFactory;
            _fendeVanKernel = fendeVanKernel;
            _mediator = mediator;
        }

        public async Task<CommandResponse> HandleAsync(UpdateRatesCommand command)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.FendeVan);
            // EntityId is compared with PolicyId, so this command targets a policy. A null result
            // is still passed on, and AlternateRateUpdater checks for it.
            var policyToUpdate = await dbContext.Policies.Where(p => p.PolicyId == command.EntityId).FirstOrDefaultAsync();

            // The returned updater information is not used here, so no adjustment rules run.
            await UpdateRateFieldValue(command, policyToUpdate, dbContext);
            policyToUpdate = await SetCalcResultsAreUpToDateAsync(policyToUpdate, false, dbContext);

            // Rates created or deleted by updaters stay tracked changes until this single save.
            await dbContext.SaveChangesAsync();

            // Optional hook, skipped when the kernel resolves nothing.
            var postUpdateRatesHelper = _fendeVanKernel.TryGet<IPostUpdateRatesHelper>();

            if (postUpdateRatesHelper != null)
            {
                await postUpdateRatesHelper.TriggerLogic(dbContext, policyToUpdate);
            }

            await _mediator.NotifyAsync(new PolicyFieldChangedNotification
            {
                EntityId = policyToUpdate.PolicyId,
                FieldName = "CalcResultsAreUpToDate",
                FieldValue = policyToUpdate.CalcResultsAreUpToDate,
                ConnectionId = command.ConnectionId,
                Policy = policyToUpdate,
                ActionType = CommandActionType.Updated,
            });

            // No single rate belongs to this edit, so Rate is null and no adjustment messages are
            // sent; the notification carries PolicyId and the field instead.
            await _mediator.NotifyAsync(new RateField
            {
                ActionType = command.ActionType,
                EntityId = command.EntityId,
                FieldName = command.FieldName,
                FieldValue = command.FieldValue,
                ConnectionId = command.ConnectionId,
                Rate = null,
                PolicyId = command.PolicyId,
                AdjustmentMessages = new List<ValidationMessage>()
            });

            return new CommandResponse();
        }

        /// <summary>
        /// Looks up the updater bound under FieldName, such as "HasAlternateInterestRate" or
        /// "PrimaryDividendScaleMode". Otherwise a same-named public policy property is set, so
        /// FieldValue must be assignable to its type, and an unknown name is ignored.
        /// </summary>
        private async Task<BaseUpdaterInformation> UpdateRateFieldValue(UpdateRatesCommand command, Policy policyToUpdate, IFendeVanDbContext dbContext)
        {
            var updater = _fendeVanKernel.TryGet<IRatesFieldUpdater>(command.FieldName);

            if (updater != null)
            {
                return await updater.Update(command, policyToUpdate, dbContext);
            }

            var property = policyToUpdate.GetType().GetProperty(command.FieldName);

            if (property != null)
            {
                property.SetValue(policyToUpdate, command.FieldValue);
            }

            return new CoverageUpdaterInformation();
        }

        /// <summary>
        /// Requires a binding for the helper, and the policy it returns replaces the caller's.
        /// </summary>
        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            var calcResultsAreUpToDateHelper = _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>();

            return await calcResultsAreUpToDateHelper.SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);
        }
    }
}
