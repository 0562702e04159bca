/*
 * Applies one field edit to an insured. The insured is loaded with its coverages and participant.
 * The change then goes either to a field updater picked by name or to generic field persistence,
 * and the result is saved, adjusted, saved again and announced. One InsuredUpdaterInformation
 * instance collects the updater's hub information and passes it on to the final notification. The
 * policy's CalcResultsAreUpToDate flag is read before any change, so a separate status
 * notification goes out only when the edit flips it.
 */
using AutoMapper;
using System.Data.Entity;
using FendeVan.Core.Infrastructure.Ninject.Extensions;
using FendeVan.Core.Infrastructure.ShortBus;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Commands;
using FendeVan.Core.Workflows.Insureds.Notifications;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Shared.Workflows.Common;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Persistence;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.Insureds.Commands.Helpers;
using FendeVan.Core.Workflows.Insureds.Commands.Information;
using FendeVan.Core.Workflows.Insureds.Commands.Updaters;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using System;
using System.Data.Entity.Migrations;
namespace FendeVan.Core.Workflows.Insureds.Commands
{
    /// <summary>
    /// FieldName, FieldValue, EntityId, PolicyId and ConnectionId, which the handler reads, come
    /// from IllustrationBaseUpdateCommand.
    /// </summary>
    public class UpdateInsuredCommand : IllustrationBaseUpdateCommand, IAsyncRequest<UpdateInsuredCommandResponse>
    {
        public int InsuredId { get; set; }
        public string SectionSelector { get; set; }
        // The web's UpdateInsuredMapper fills these from the edited field.
        public string ModelFieldName { get; set; }
        public Common.InsuredInformation Insured { get; set; }
    }

    [Bind]
    public class UpdateInsuredCommandHandler : IAsyncRequestHandler<UpdateInsuredCommand, UpdateInsuredCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanMediator _mediator;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IPolicyStatusHelper _policyStatusHelper;
        private readonly IFieldPersistance _fieldPersistance;

        public UpdateInsuredCommandHandler(
            IFendeVanDbContextFactory dbContextFactory,
            IFendeVanMediator mediator,
            IFendeVanKernel fendeVanKernel,
            IPolicyStatusHelper policyStatusHelper,
            IFieldPersistance fieldPersistance
        )
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _fendeVanKernel = fendeVanKernel;
            _policyStatusHelper = policyStatusHelper;
            _fieldPersistance = fieldPersistance;
        }

        [Logging]
        public virtual async Task<UpdateInsuredCommandResponse> HandleAsync(UpdateInsuredCommand command)
        {
            // EntityId is set to the requested insured id before the lookup, so it is present even
            // in the not-found error response.
            var commandResponse = new UpdateInsuredCommandResponse { EntityId = command.InsuredId };

            var dbContext = _dbContextFactory.Get(SchemaName.DEFAULT);
            var insuredToUpdate = await GetInsuredToUpdate(command, dbContext);


            if (insuredToUpdate == null)
            {
                commandResponse.Messages.Add(new Message("ErrorUpdatingInsured", MessageSeverity.Error, "InsuredToUpdateNotFound"));

                return commandResponse;
            }

            var insuredUpdaterInformation = new InsuredUpdaterInformation();

            // Read before any update so it can be compared with the value after both saves.
            var previousCalcResultsAreUpToDateValue = insuredToUpdate.Policy.CalcResultsAreUpToDate;

            var insuredFieldUpdater = GetInsuredFieldUpdater(insuredToUpdate.InsuredType, command.FieldName);

            if (insuredFieldUpdater != null)
            {
                insuredUpdaterInformation = await insuredFieldUpdater.Update(command, insuredToUpdate, dbContext, insuredUpdaterInformation);
            }
            else
            {
                // With no specific updater bound, the raw field name and value are written through
                // generic persistence; this path uses command.EntityId rather than InsuredId.
                _fieldPersistance.Persist(insuredToUpdate, command.EntityId, command.FieldName, command.FieldValue, dbContext);
            }

            // The field change is saved before the adjustment helper runs, and the second save
            // stores whatever the adjustment changed through the same context.
            await dbContext.SaveChangesAsync();

            var adjustInsuredHelper = _fendeVanKernel.Get<IAdjustInsuredHelper>();
            // The returned validation messages are not added to the response; they travel only
            // inside the field-changed notification.
            var notificationMessages = await adjustInsuredHelper.AdjustAsync(insuredToUpdate, insuredUpdaterInformation);
            
            await dbContext.SaveChangesAsync();

            await NotifyInsuredFieldChanged(command, insuredToUpdate, insuredUpdaterInformation, notificationMessages);

            // For example, if the flag was true and the update or adjustment set it to false, a
            // status notification is sent; if it ends unchanged, nothing extra is sent.
            if (previousCalcResultsAreUpToDateValue != insuredToUpdate.Policy.CalcResultsAreUpToDate)
            {
                await _policyStatusHelper.NotifyCalcResultsStatusAsync(insuredToUpdate.Policy, command.ConnectionId);
            }

            return commandResponse;
        }

        /// <summary>
        /// For Additional insureds, a binding named "AdditionalInsured" plus the field name is
        /// tried first, so field "Age" looks up "AdditionalInsuredAge". Otherwise, or if that
        /// lookup yields nothing, the binding named by the plain field name is used. If neither
        /// yields an updater, the null result sends HandleAsync to generic persistence.
        /// </summary>
        private IInsuredFieldUpdater GetInsuredFieldUpdater(
            InsuredType insuredType,
            string commandFieldName
        )
        {
            var insuredFieldUpdater = insuredType == InsuredType.Additional
                ? _fendeVanKernel.TryGet<IInsuredFieldUpdater>($@"AdditionalInsured{commandFieldName}")
                : null;

            return insuredFieldUpdater ?? _fendeVanKernel.TryGet<IInsuredFieldUpdater>(commandFieldName);
        }

        /// <summary>
        /// Eager-loads coverages and participant for the updaters; returns null when no insured has
        /// the id, which HandleAsync reports as InsuredToUpdateNotFound.
        /// </summary>
        private async Task<Insured> GetInsuredToUpdate(
            UpdateInsuredCommand command,
            IFendeVanDbContext dbContext
        )
        {
            return await dbContext.Insureds
                .Include(i => i.InsuredCoverages)
                .Include(i => i.Participant)
                .FirstOrDefaultAsync(e => e.InsuredId == command.InsuredId);
        }

        /// <summary>
        /// Sent after both saves, so subscribers receive the insured as adjusted, together with the
        /// adjustment messages and the hub information gathered by the updater.
        /// </summary>
        private async Task NotifyInsuredFieldChanged(
            UpdateInsuredCommand command,
            Insured insuredToUpdate,
            InsuredUpdaterInformation insuredUpdaterInformation,
            List<ValidationMessage> notificationMessages
        )
        {
            await _mediator.NotifyAsync(new InsuredFieldChangedNotification
            {
                EntityId = command.InsuredId,
                PolicyId = command.PolicyId,
                FieldName = command.FieldName,
                FieldValue = command.FieldValue,
                ConnectionId = command.ConnectionId,
                Insured = insuredToUpdate,
                AdjustmentMessages = notificationMessages,
                HubInformationList = insuredUpdaterInformation.HubInformationList,
                SectionSelector = command.SectionSelector
            });
        }
    }

    public class UpdateInsuredCommandResponse : CommandResponse
    {
        /// <summary>
        /// Holds the insured id that was requested, whether or not the update succeeded.
        /// </summary>
        public int? EntityId { get; set; }

    }
}
