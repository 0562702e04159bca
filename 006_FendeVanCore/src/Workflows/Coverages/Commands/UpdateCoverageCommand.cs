/*
 * Applies one field change to a coverage. The command names a field and carries its value as a
 * string. A kernel binding named after the field supplies a specialised updater; otherwise the
 * value is set through reflection on a property of the same name. Unless the updater asks to skip
 * it, the policy is marked as not having up-to-date calc results. The handler then runs
 * adjustment, saves, runs optional post-update and policy-metadata helpers, and notifies about the
 * coverage field and, under the same condition, the policy flag. A CoverageUpdaterInformation
 * object carries the skip flag, the updater's adjustment messages and the hub information through
 * these steps.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Common.Commands;
using FendeVan.Core.Workflows.Coverages.Commands.Helpers;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Core.Workflows.Coverages.Commands.Updaters;
using FendeVan.Core.Workflows.Coverages.Notifications;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Messages;
using FendeVan.Shared.Workflows.Common.Information;
using ShortBus;

namespace FendeVan.Core.Workflows.Coverages.Commands
{
    /// <summary>
    /// Declares no members of its own. EntityId, FieldName, FieldValue, ConnectionId, PolicyId and
    /// ActionType used by the handler come from IllustrationBaseUpdateCommand.
    /// </summary>
    public class UpdateCoverageCommand : IllustrationBaseUpdateCommand, IAsyncRequest<UpdateCoverageCommandResponse>
    {
    }

    [Bind]
    public class UpdateCoverageCommandHandler : IAsyncRequestHandler<UpdateCoverageCommand,
        UpdateCoverageCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        private readonly IFendeVanKernel _fendeVanKernel;

        public UpdateCoverageCommandHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator,
            IFendeVanKernel fendeVanKernel)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _fendeVanKernel = fendeVanKernel;
        }

        [Logging]
        public virtual async Task<UpdateCoverageCommandResponse> HandleAsync(UpdateCoverageCommand command)
        {
            var dbContext = _dbContextFactory.Get();

            var coverageToUpdate =
                await dbContext.Coverages.FirstOrDefaultAsync(
                    c => c.CoverageId == command.EntityId);

            // A missing coverage gets an error message and no EntityId, and nothing is saved or
            // notified.
            if (coverageToUpdate == null)
            {
                return new UpdateCoverageCommandResponse
                {
                    Messages = new List<Message>
                    {
                        new Message("Unable to retrieve Coverage entity", MessageSeverity.Error)
                    }
                };
            }

            var coverageUpdaterInformation = await UpdateCoverageFieldValue(command, coverageToUpdate, dbContext);

            if (!coverageUpdaterInformation.SkipSetCalcResultsAreUpToDate)
            {
                // The helper returns a Policy, which is assigned back to the coverage before
                // adjustment and saving.
                coverageToUpdate.Policy = await SetCalcResultsAreUpToDateAsync(coverageToUpdate.Policy, false, dbContext);
            }

            var adjustmentHelper = _fendeVanKernel.Get<IAdjustCoverageHelper>();

            // Adjustment runs before the save, so changes it makes to tracked entities are written
            // by the same SaveChangesAsync call.
            var adjustmentMessages = await adjustmentHelper.Adjust(coverageToUpdate, coverageUpdaterInformation);

            await dbContext.SaveChangesAsync(false);

            // This helper is optional and runs only after the save, with the command and the
            // updater information.
            var postUpdateCoverageCommandHelper = _fendeVanKernel.TryGet<IPostUpdateCoverageCommandHelper>();

            if (postUpdateCoverageCommandHelper != null)
                await postUpdateCoverageCommandHelper.Execute(dbContext, coverageToUpdate, command,
                    coverageUpdaterInformation);

            // The updater's own messages are appended after the adjustment messages in a single
            // list.
            adjustmentMessages.AddRange(coverageUpdaterInformation.AdjustmentMessages);

            // Also optional. Any hub entries it returns for the policy are added to the list the
            // coverage notification carries.
            var insuredMetadataHelper = _fendeVanKernel.TryGet<IPolicyMetadataHelper>();

            if (insuredMetadataHelper != null)
            {
                var hubInformationList = await insuredMetadataHelper.GetPolicyMetadataHubInformation(coverageToUpdate.Policy);
                if (hubInformationList.Any())
                {
                    coverageUpdaterInformation.HubInformationList.AddRange(hubInformationList);
                }
            }

            // The coverage notification is always sent. The policy notification below depends on
            // the same skip flag that guarded the policy reset.
            await NotifyFieldChanged(command, coverageToUpdate, adjustmentMessages, coverageUpdaterInformation);

            if (!coverageUpdaterInformation.SkipSetCalcResultsAreUpToDate)
            {
                await NotifyPolicyFieldChanged(command, coverageToUpdate);
            }

            return new UpdateCoverageCommandResponse {EntityId = command.EntityId};
        }

        /// <summary>
        /// Tries a kernel binding named after FieldName first; for example, "BeginningOfYear"
        /// resolves BeginningOfYearUpdater. Only when no binding exists does it fall back to
        /// reflection.
        /// </summary>
        private async Task<CoverageUpdaterInformation> UpdateCoverageFieldValue(UpdateCoverageCommand command,
            Coverage coverageToUpdate, IFendeVanDbContext dbContext)
        {
            var coverageFieldUpdater = _fendeVanKernel.TryGet<ICoverageFieldUpdater>(command.FieldName);
            if (coverageFieldUpdater != null)
            {
                return await coverageFieldUpdater.Update(command, coverageToUpdate, dbContext);
            }
            // GetProperty is case-sensitive by default, and a name that matches no property is
            // ignored without error. The string FieldValue is passed as is, so this path only
            // works for properties whose type accepts a string.
            var propertyInfo = coverageToUpdate.GetType().GetProperty(command.FieldName);
            if (propertyInfo != null)
            {
                propertyInfo.SetValue(coverageToUpdate, command.FieldValue);
            }

            // On the fallback path the returned information is default, so
            // SkipSetCalcResultsAreUpToDate is false and the policy flag is reset.
            return new CoverageUpdaterInformation();
        }

        private async Task NotifyPolicyFieldChanged(UpdateCoverageCommand command, Coverage coverageToUpdate)
        {
            await _mediator.NotifyAsync(new PolicyFieldChangedNotification
            {
                EntityId = coverageToUpdate.Policy.PolicyId,
                FieldName = "CalcResultsAreUpToDate",
                FieldValue = coverageToUpdate.Policy.CalcResultsAreUpToDate,
                ConnectionId = command.ConnectionId,
                Policy = coverageToUpdate.Policy,
                ActionType = Core.Infrastructure.Types.Enums.CommandActionType.FieldChanged
            });
        }


        /// <summary>
        /// Always sends ForceValidation as true and a fixed RecalcLevel of Scenario1FirstYearOnly,
        /// whatever field changed.
        /// </summary>
        private async Task NotifyFieldChanged(UpdateCoverageCommand command, Coverage coverageToUpdate,
            List<Workflows.Validation.Common.ValidationMessage> adjustmentMessages,
            BaseUpdaterInformation updaterInformation)
        {
            await _mediator.NotifyAsync(new CoverageFieldChangedNotification
            {
                ActionType = command.ActionType,
                EntityId = command.EntityId,
                FieldName = command.FieldName,
                FieldValue = command.FieldValue,
                ConnectionId = command.ConnectionId,
                Coverage = coverageToUpdate,
                PolicyId = command.PolicyId,
                AdjustmentMessages = adjustmentMessages,
                HubInformationList = updaterInformation.HubInformationList,
                ForceValidation = true,
                RecalcLevel = IllustrationLevel.Scenario1FirstYearOnly
            });
        }


        /// <summary>
        /// Delegates to a kernel-resolved helper and returns the Policy it gives back, which the
        /// caller stores on the coverage.
        /// </summary>
        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            var calcResultsAreUpToDateHelper = _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>();
            return await calcResultsAreUpToDateHelper.SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);
        }
    }
}
