/*
 * Sets one field on a policy participant and re-checks the policy when the owner flag changes,
 * then saves and notifies listeners. The handler loads the policy through the client-specific
 * context and finds the insured whose participant matches EntityId. It then branches on FieldName.
 * Changing the owner flag can save early, adjust the insured, validate the policy and mark its
 * calculations stale. Other fields only go through UpdateField. Every path ends with the
 * obsolescence call, a final save and a notification unless Notify is explicitly false. Adjustment
 * and validation messages travel in that notification, not in the returned response.
 */
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Helpers;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Engines.Adjustment.Helpers;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Clients.Quanedor.Core.Workflows.Participants.Common;
using FendeVan.Core.Workflows.Policies.Commands;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Rules;
using System.Data.Entity;
using System;
using System.Collections.Generic;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using ShortBus;
using ValidationMessage = FendeVan.Core.Workflows.Validation.Common.ValidationMessage;
using IPAValidationMessage = FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common.ValidationMessage;
using IPAEntityType = FendeVan.Clients.Quanedor.Core.Infrastructure.Types.Enums.EntityType;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Participants.Commands
{
    public class UpdateParticipantCommand : IAsyncRequest<UpdateParticipantCommandResponse>
    {
        /// <summary>
        /// Copied unchanged into the notification.
        /// </summary>
        public CommandActionType ActionType { get; set; }
        /// <summary>
        /// Matched against Participant.ParticipantId, not against an insured id.
        /// </summary>
        public int EntityId { get; set; }
        public string FieldName { get; set; }
        public string FieldValue { get; set; }
        public string ConnectionId { get; set; }
        /// <summary>
        /// Names the property read by reflection in UpdateField; for the owner flag it is
        /// overwritten with "IPA_EstPreneur".
        /// </summary>
        public string ModelFieldName { get; set; }
        public ParticipantInformation Participant { get; set; }
        public int PolicyId { get; set; }
        /// <summary>
        /// Null counts as true; only an explicit false suppresses the notification.
        /// </summary>
        public bool? Notify { get; set; }
    }

    public class UpdateParticipantCommandResponse : CommandResponse
    {
        public int? EntityId { get; set; }
        public bool OwnerMaxReached { get; set; }
        public bool OwnerMinReached { get; set; }
    }


    public class UpdateParticipantCommandHandler : IAsyncRequestHandler<UpdateParticipantCommand, UpdateParticipantCommandResponse>
    {
        private readonly IAdjustmentHelper _adjustmentHelper;
        private readonly IIPAValidationHelper _validationHelper;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        private readonly IIPAValidationRulesProvider _validationRulesProvider;
        private readonly IOutilsEstObsolete _outilsEstObsolete;

        public UpdateParticipantCommandHandler(IFendeVanDbContextFactory dbContextFactory,
            IMediator mediator,
            IIPAValidationHelper validationHelper,
            IAdjustmentHelper adjustmentHelper,
            IIPAValidationRulesProvider validationRulesProvider,
            IOutilsEstObsolete outilsEstObsolete)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _validationHelper = validationHelper;
            _outilsEstObsolete = outilsEstObsolete;
            _adjustmentHelper = adjustmentHelper;
            _validationRulesProvider = validationRulesProvider;
        }

        [Logging]
        public virtual async Task<UpdateParticipantCommandResponse> HandleAsync(UpdateParticipantCommand command)
        {
            using (var contexteBD = (IPAFendeVanDbContext)_dbContextFactory.Get())
            {
                var policyId = command.PolicyId;
                // FirstAsync and First throw when the policy or a matching insured is missing, so
                // those cases end in an exception, not a message.
                var policy = await contexteBD.IPAPolicyEx.FirstAsync(e => e.PolicyId == policyId);
                var assure = policy.Insureds.First(x => x.Participant.ParticipantId == command.EntityId);
                var participantToUpdate = (IPAParticipantEx)assure.Participant;
                var commandResponse = new UpdateParticipantCommandResponse { EntityId = command.EntityId };

                if (participantToUpdate == null)
                {
                    commandResponse.Messages.Add(new Message("ErrorUpdatingInsured", MessageSeverity.Error, "InsuredToUpdateNotFound"));
                    return commandResponse;
                }

                var notificationMessages = new List<ValidationMessage>();

                var validationMessages = new List<IPAValidationMessage>();

                switch (command.FieldName)
                {
                    // Both names are normalized to "IPA_EstPreneur", so the notification always
                    // carries the stored field name.
                    case "IPA_EstPreneur":
                    case "IsOwner":
                        command.FieldName = "IPA_EstPreneur";
                        command.ModelFieldName = "IPA_EstPreneur";
                        // Case-insensitive match against "True": "TRUE" or "true" sets owner.
                        // "yes", "1", an empty string or null all clear it.
                        participantToUpdate.IPA_EstPreneur = string.Compare(command.FieldValue, true.ToString(), StringComparison.OrdinalIgnoreCase) == 0;

                        UpdateField(contexteBD, command.FieldName, participantToUpdate, command);

                        // On losing owner status the change is saved first, so the database holds
                        // the non-owner value when the insured is adjusted for "Assure_Garantie".
                        // The adjustment messages go into the notification.
                        if (!participantToUpdate.IPA_EstPreneur)
                        {
                            await contexteBD.SaveChangesAsync();
                            notificationMessages.AddRange(await _adjustmentHelper.AdjustEntityAsync(assure, EntityType.Insured, new[] {"Assure_Garantie"}));
                        }

                        // The whole policy is validated with the policy rules after any owner
                        // change, whichever way the flag moved.
                        validationMessages.AddRange(
                            await _validationHelper.ValidateEntityAsync(policy,
                                                          IPAEntityType.Policy,
                                                          _validationRulesProvider.GetPolicyValidationRules()));
                        // RequestThrowAsync turns a failed flag update into an exception rather
                        // than a message.
                        await _mediator.RequestThrowAsync<UpdatePolicyCommandResponse>(
                            new UpdatePolicyCalcFlagCommand { PolicyId = command.PolicyId, CalcResultsAreUpToDate = false });
                        break;
                    // Other fields are not converted from FieldValue here; UpdateField copies
                    // whatever the entity currently holds.
                    default:
                        UpdateField(contexteBD, command.FieldName, participantToUpdate, command);
                        break;
                }


                // Runs for every field, not only for owner changes.
                _outilsEstObsolete.RendreObsolete(command.PolicyId);

                await contexteBD.SaveChangesAsync();

                // The client-specific validation messages are mapped with AutoMapper's static
                // Mapper into the core message type before joining the adjustment messages.
                notificationMessages.AddRange(Mapper.Map<List<IPAValidationMessage>, List<ValidationMessage>>(validationMessages));

                if (command.Notify != false)
                await _mediator.NotifyAsync(new Notifications.ParticipantFieldChangedNotification
                {
                    Participant = participantToUpdate,
                    PolicyId = command.PolicyId,
                    EntityType = EntityType.Participant,
                    ActionType = command.ActionType,
                    EntityId = command.EntityId,
                    FieldName = command.FieldName,
                    FieldValue = command.FieldValue,
                    ModelFieldName = command.ModelFieldName,
                    ConnectionId = "0",
                    AdjustmentMessages = notificationMessages
                });

                return commandResponse;
            }
        }

        /// <summary>
        /// Reads the value of the property named ModelFieldName from the participant and assigns it
        /// to the tracked property fieldName through the context entry. For the owner flag both
        /// names match, so the value just set goes through the entry. If no property has that name,
        /// the null-conditional yields null and null is written.
        /// </summary>
        private void UpdateField(IFendeVanDbContext dbContext, string fieldName,
            Participant participantUpdate, UpdateParticipantCommand command)
        {
            var property = participantUpdate.GetType().GetProperty(command.ModelFieldName);
            var typedConvertedProperty = property?.GetValue(participantUpdate, null);
            dbContext.Entry(participantUpdate).Property(fieldName).CurrentValue = typedConvertedProperty;
        }
    }
}
