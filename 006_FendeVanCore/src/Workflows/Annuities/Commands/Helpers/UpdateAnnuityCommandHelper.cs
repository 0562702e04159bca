/*
 * Applies a single field change to an annuity and broadcasts the result. The annuity is loaded
 * first, with its id resolved from the policy when the command lacks one. The change then goes
 * through an IAnnuityFieldUpdater bound under the field's name, or else the property value is
 * written generically. After that the annuity may be reloaded, one SaveChangesAsync commits
 * everything, and notifications are published. One context instance is shared by the loader, the
 * updater and the save, so whatever an updater changes is committed together.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Engines.Persistence;
using FendeVan.Core.Workflows.Annuities.Commands.Updaters;
using ShortBus;
using FendeVan.Core.Workflows.Annuities.Notifications;
using System.Linq;
using FendeVan.Core.Workflows.Annuities.Commands.Information;
using FendeVan.Shared.Workflows.Common.Information;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Core.Workflows.Annuities.Commands.Helpers
{
    [Bind]
    public class UpdateAnnuityCommandHelper : IUpdateAnnuityCommandHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IFieldPersistance _fieldPersistance;

        public UpdateAnnuityCommandHelper
        (
            IFendeVanDbContextFactory dbContextFactory,
            IMediator mediator,
            IFendeVanKernel fendeVanKernel,
            IFieldPersistance fieldPersistance
        )
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _fendeVanKernel = fendeVanKernel;
            _fieldPersistance = fieldPersistance;
        }

        public async Task<CommandResponse> UpdateAnnuity(UpdateAnnuityCommand command)
        {

            // The same context is handed to the updater, so its tracked changes are included in
            // the SaveChangesAsync below.
            var dbContext = _dbContextFactory.Get(SchemaName.FendeVan);
            var notificationTasks = new List<Task>();

            // This may also write AnnuityId back onto the command, which the reload and later
            // steps then use.
            var annuityToUpdate = await GetAnnuityToUpdate(dbContext, command);

            // Null only when no annuity has the id. When the id had to be resolved from a policy
            // with no annuity, FirstAsync throws before this point.
            if (annuityToUpdate == null)
            {
                // This shouldn't happen
                return new CommandResponse
                {
                    Messages = new List<Message>
                    {
                        new Message(messageId: "Unable to retrieve Annuity entity",
                            messageSeverity: MessageSeverity.Error)
                    }
                };
            }

            var updaterInformation = await UpdateAnnuityFieldValue(command, annuityToUpdate, dbContext);

            // Only an AnnuityUpdaterInformation can request a reload. Other BaseUpdaterInformation
            // subtypes skip the reload check.
            var annuityUpdaterInformation = updaterInformation as AnnuityUpdaterInformation;

            // AnnuityLivesTypeUpdater sets MustReloadAnnuity after adding a joint insured, so the
            // notifications carry the new insured list.
            if (annuityUpdaterInformation != null && annuityUpdaterInformation.MustReloadAnnuity)
            {
                // When the annuity needs to be reloaded, always retrieve the data from the backend
                annuityToUpdate = await GetAnnuityToUpdate(dbContext, command);
            }

            // Saving comes before any notification is created. If the save throws, nothing is
            // published.
            await dbContext.SaveChangesAsync();

            notificationTasks.AddRange(GetRequiredFieldChangedNotificationTasks(annuityToUpdate, command, updaterInformation));

            // The notifications run concurrently and are awaited together. A failure in any of
            // them surfaces as an exception only after all have finished.
            await Task.WhenAll(notificationTasks);

            return new CommandResponse();
        }
        private async Task<BaseUpdaterInformation> UpdateAnnuityFieldValue(UpdateAnnuityCommand command, Annuity annuityToUpdate, IFendeVanDbContext dbContext)
        {
            // The updater is looked up by the command's field name, matching Bind names such as
            // "PlanType", "AnnuityLivesType" or "EconomicScenarioType". A null result means the
            // field has no special handling.
            var annuityUpdater = _fendeVanKernel.TryGet<IAnnuityFieldUpdater>(command.FieldName);

            if (annuityUpdater != null)
            {
                return await annuityUpdater.Update(command, annuityToUpdate, dbContext);
            }

            // The generic path reads the value from the AnnuityInformation property named exactly
            // FieldName. If no such public property exists, GetProperty returns null and this line
            // throws.
            var value = command.AnnuityInformation.GetType().GetProperty(command.FieldName).GetValue(command.AnnuityInformation, null);

            _fieldPersistance.Persist(annuityToUpdate, annuityToUpdate.AnnuityId, command.FieldName, value, dbContext);

            return new AnnuityUpdaterInformation();
        }


        private static async Task<Annuity> GetAnnuityToUpdate(IFendeVanDbContext dbContext, UpdateAnnuityCommand command)
        {
            // Without an AnnuityId, the first annuity of the command's policy is used, and its id
            // is stored on the command so a reload reuses it.
            if (!command.AnnuityId.HasValue)
            {
                var annId = await dbContext.Annuities.Where(x => x.Policy.PolicyId == command.PolicyId).Select(x => x.AnnuityId).FirstAsync();

                command.AnnuityId = annId;
            }

            // InsuredAnnuities is eagerly loaded so updaters can inspect the insureds, for example
            // to find a joint annuitant.
            return await dbContext.Annuities.Where(a => a.AnnuityId == command.AnnuityId)
                .Include(c => c.InsuredAnnuities)
                .FirstOrDefaultAsync();
        }

        private IEnumerable<Task> GetRequiredFieldChangedNotificationTasks(Annuity annuityToUpdate, UpdateAnnuityCommand command, BaseUpdaterInformation baseUpdaterInformation)
        {
            var notificationTasks = new List<Task>();

            // An annuity in wizard mode gets a wizard-market notification instead of the regular
            // annuity-field one. The policy notification is added in both cases.
            if (annuityToUpdate.WizardMode != null)
            {
                notificationTasks.Add(NotifyWizardMarketFieldChanged(annuityToUpdate, command));
            }
            else

            {
                notificationTasks.Add(NotifyAnnuityFieldChanged(annuityToUpdate, command, baseUpdaterInformation));
            }

            notificationTasks.Add(NotifyPolicyFieldChanged(annuityToUpdate, command));

            return notificationTasks;
        }

        private Task NotifyWizardMarketFieldChanged(Annuity annuityToUpdate,
            UpdateAnnuityCommand command)
        {
            var notification = new WizardMarketFieldChangedNotification
            {
                AnnuityId = annuityToUpdate.AnnuityId,
                ConnectionId = command.ConnectionId,
                FieldName = command.FieldName,
                FieldValue = command.FieldValue,
                PortfolioId = annuityToUpdate.Policy.PortfolioId,
                PolicyId = command.PolicyId
            };

            return _mediator.NotifyAsync(notification);
        }

        private Task NotifyAnnuityFieldChanged(Annuity annuityToUpdate,
            UpdateAnnuityCommand command, BaseUpdaterInformation baseUpdaterInformation)
        {
            // Adjustment messages start empty. Hub information comes from whichever updater
            // handled the field.
            var notification = new AnnuityFieldChangedNotification
            {
                ActionType = command.ActionType,
                EntityType = EntityType.Annuity,
                EntityId = annuityToUpdate.AnnuityId,
                FieldName = command.FieldName,
                FieldValue = command.FieldValue,
                ConnectionId = command.ConnectionId,
                Annuity = annuityToUpdate,
                PortfolioId = annuityToUpdate.Policy.PortfolioId,
                PolicyId = command.PolicyId,
                AdjustmentMessages = new List<ValidationMessage>(),
                HubInformationList = baseUpdaterInformation.HubInformationList
            };

            return _mediator.NotifyAsync(notification);
        }

        private Task NotifyPolicyFieldChanged(Annuity annuityToUpdate,
            UpdateAnnuityCommand command)
        {
            // Whatever field was edited, this always reports the policy's CalcResultsAreUpToDate
            // value. Every updater shown here sets that value to false.
            var notification = new PolicyFieldChangedNotification
            {
                EntityId = annuityToUpdate.Policy.PolicyId,
                FieldName = "CalcResultsAreUpToDate",
                FieldValue = annuityToUpdate.Policy.CalcResultsAreUpToDate,
                ConnectionId = command.ConnectionId,
                Policy = annuityToUpdate.Policy,
                ActionType = CommandActionType.Update,
                AdjustmentMessages = new List<ValidationMessage>()
            };

            return _mediator.NotifyAsync(notification);
        }
    }
}
