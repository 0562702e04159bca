/*
 * Applies one field edit from a client to a company (a legal person) attached to a policy, then
 * saves it and broadcasts the change. HandleAsync loads the policy and its company from a fresh
 * database context and rejects unknown companies and fields not on the allowed list. It then
 * applies the value with a per-field rule: the name is cleaned, the type is converted to an
 * integer, and the holder flag is converted to a boolean and also triggers an owner-count
 * validation. The policy is marked obsolete and saved before an EntrepriseFieldChangedNotification
 * carries any resulting messages to listeners through the mediator.
 */
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.DatabaseContexts;
using ShortBus;
using System.Collections.Generic;
using System;
using System.Data.Entity;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Workflows.Entreprise.Notifications;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Workflows.Entreprise.Queries;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Helpers;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using AutoMapper;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Entreprise.Commands
{
    public class UpdateIPAEntrepriseCommandHandler : IAsyncRequestHandler<UpdateIPAEntrepriseCommand, UpdateIPAEntrepriseCommandResponse>

    {
        #region Accesseurs
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        /// <summary>
        /// Used only when IPA_EstPreneur changes, to run the "PolicyHasMinMaxOwnerCount" rule
        /// against the whole policy.
        /// </summary>
        private readonly IIPAValidationHelper _validationHelper;
        private readonly IOutilsEstObsolete _outilsEstObsolete;
        /// <summary>
        /// Receives the policy together with the handler's own context, so its work happens in the
        /// same context that SaveChanges later commits.
        /// </summary>
        private readonly IPolice _policeWF;
        #endregion

        /// <summary>
        /// The company's fields that a client may change (those the clients tab edits); its keys,
        /// its policy and its search name are not among them.
        /// </summary>
        private static readonly string[] UpdatableFields = { "IPA_RaisonSocialeNom", "IPA_TypeRaisonSociale", "IPA_EstPreneur" };


        public UpdateIPAEntrepriseCommandHandler(IFendeVanDbContextFactory dbContextFactory,
                                                IMediator mediator, IIPAValidationHelper validationHelper, IOutilsEstObsolete outilsEstObsolete, IPolice policeWF)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _validationHelper = validationHelper;
            _outilsEstObsolete = outilsEstObsolete;
            _policeWF = policeWF;
        }

        [Logging]
        public virtual async Task<UpdateIPAEntrepriseCommandResponse> HandleAsync(UpdateIPAEntrepriseCommand command)
        {
            // One context per call, disposed only after the notification has been sent.
            using (var iPAcontextBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(FendeVan.Core.Models.Constants.SchemaName.Default))
            {
                var policy = await iPAcontextBD.IPAPolicyEx.FirstOrDefaultAsync(e => e.PolicyId == command.PolicyId);
                // The company is looked up among the policy's legal persons, so an EntityId that
                // belongs to another policy is treated as not found.
                var IPAEntrepriseToUpdate = policy.IPA_PersonnesMorales.FirstOrDefault(x => x.IPA_EntrepriseId == command.EntityId);

                var commandResponse = new UpdateIPAEntrepriseCommandResponse { EntityId = command.EntityId };

                // An unknown company ends the call with an error message, with nothing saved and
                // no notification sent.
                if (IPAEntrepriseToUpdate == null)
                {
                    commandResponse.Messages.Add(new FendeVan.Core.Models.Messages.Message(
                        "ErrorUpdatingEntreprise",
                        FendeVan.Core.Models.Messages.MessageSeverity.Error,
                        "EntrepriseToUpdateNotFound"));
                    return commandResponse;
                }

                // Fields off the allowed list are refused the same way; for example, FieldName
                // "IPA_EntrepriseId" returns "EntrepriseFieldCannotBeUpdated".
                if (!UpdatableFields.Contains(command.FieldName))
                {
                    commandResponse.Messages.Add(new FendeVan.Core.Models.Messages.Message(
                        "ErrorUpdatingEntreprise",
                        FendeVan.Core.Models.Messages.MessageSeverity.Error,
                        "EntrepriseFieldCannotBeUpdated"));
                    return commandResponse;
                }

                List<ValidationMessage> notificationMessages = new List<ValidationMessage>();
                List<string> notificationRuleSet = new List<string>();

                switch (command.FieldName)
                {
                    case "IPA_RaisonSocialeNom":
                        // Verifier si le champ fieldValue est vide
                        if (string.IsNullOrWhiteSpace(command.FieldValue))
                        {
                            // A blank name is not written. The call still saves and notifies, and
                            // the recorded rule later produces an error adjustment message.
                            notificationRuleSet.Add("EntrepriseName");
                        }
                        else
                        {
                            // Angle brackets and double quotes are stripped, then the result is
                            // trimmed: "  <Nord> \"SA\" " becomes "Nord SA".
                            IPAEntrepriseToUpdate.IPA_RaisonSocialeNom = RetirerCaratereInterdit(command.FieldValue);
                        }
                        break;
                    case "IPA_TypeRaisonSociale":
                        // Convert.ToInt32 turns a null string into 0 and throws FormatException on
                        // non-numeric text such as "abc".
                        IPAEntrepriseToUpdate.IPA_TypeRaisonSociale = Convert.ToInt32(command.FieldValue);
                        await _policeWF.InvaliderCalculsEtSauvegarder(policy, iPAcontextBD, true);

                        break;
                    case "IPA_EstPreneur":
                        // Convert.ToBoolean accepts "true" or "false" in any letter case and turns
                        // a null string into false.
                        IPAEntrepriseToUpdate.IPA_EstPreneur = Convert.ToBoolean(command.FieldValue);
                        // The flag is set before validation so that the owner count sees the new
                        // value. The resulting messages are then mapped to the validation message
                        // type that the notification expects.
                        List<FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common.ValidationMessage> notificationMessagesCore = _validationHelper.ValidateEntityAsync(policy, EntityType.Policy, "PolicyHasMinMaxOwnerCount").Result;
                        notificationMessages.AddRange(Mapper.Map<List<FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common.ValidationMessage>, List<ValidationMessage>>((notificationMessagesCore)));

                        await _policeWF.InvaliderCalculsEtSauvegarder(policy, iPAcontextBD, true);

                        break;
                    default:
                        // Modifier le modele dans l'element remanié
                        UpdateField(iPAcontextBD, command.FieldName, IPAEntrepriseToUpdate, command);
                        break;
                }

                // This replaces the message list rather than appending to it; that is harmless
                // only because the name branch never fills it.
                if (notificationRuleSet.Any())
                    notificationMessages = new List<ValidationMessage>
                    {
                       new ValidationMessage
                       {
                            EntityId = IPAEntrepriseToUpdate.IPA_EntrepriseId,
                            EntityInfo = IPAEntrepriseToUpdate.IPA_RaisonSocialeNom,
                            EntityType = (FendeVan.Core.Infrastructure.Types.Enums.EntityType)EntityType.Policy,
                            Key = "AdjustEntrepriseRaisonSocialeCannotBeEmpty",
                            Limits = null,
                            Type = FendeVan.Core.Infrastructure.Types.Enums.ValidationMessageType.Error,
                            ValidationGroup = null
                        }
                    };

                // The policy is marked obsolete before SaveChanges, which commits every change
                // still tracked by this context, including the edited company field.
                _outilsEstObsolete.RendreObsolete(command.PolicyId);
                iPAcontextBD.SaveChanges();

                // The notification is sent only after the save, so listeners see persisted data
                // and get any owner-count or empty-name messages.
                await _mediator.NotifyAsync(new EntrepriseFieldChangedNotification
                {
                    Entreprise = IPAEntrepriseToUpdate,
                    PolicyId = command.PolicyId,
                    EntityType = (FendeVan.Core.Infrastructure.Types.Enums.EntityType)EntityType.Policy,
                    ActionType = command.ActionType,
                    EntityId = command.EntityId,
                    FieldName = command.FieldName,
                    FieldValue = command.FieldValue,
                    ModelFieldName = command.FieldName,
                    ConnectionId = command.ConnectionId,
                    AdjustmentMessages = notificationMessages
                });

                return commandResponse;
            }
        }


        /// <summary>
        /// Removes the characters &lt;, &gt; and " anywhere in the text, then trims whitespace from
        /// both ends.
        /// </summary>
        private string RetirerCaratereInterdit(string chaineCaratere)
        {
            return chaineCaratere.Replace("<", "").Replace(">", "").Replace("\"", "").Trim();
        }


        /// <summary>
        /// Copies a value through Entity Framework's change tracker: it reads the property named
        /// ModelFieldName from the command's own company object and writes it into the tracked
        /// entity's property named fieldName.
        /// </summary>
        private void UpdateField(IIPAFendeVanDbContext dbContext, string fieldName, IPAEntreprise IPAEntrepriseToUpdate, UpdateIPAEntrepriseCommand command)
        {
            // If no property has that name, GetProperty returns null and the GetValue call throws.
            var value = command.IPAEntreprise.GetType().GetProperty(command.ModelFieldName).GetValue(command.IPAEntreprise, null);
            dbContext.Entry(IPAEntrepriseToUpdate).Property(fieldName).CurrentValue = value;
        }

    }
}
