/*
 * Applies one field edit from the client to a stored policy and broadcasts the change. HandleAsync
 * loads the tracked policy from the dbo schema and routes the edit by ModelFieldName to a direct
 * assignment, a reflection-based copy from PolicyDetail, or an external province service. It then
 * resets the flag that says calculation results are up to date, runs any triggered adjustment
 * rules, marks the policy obsolete and saves. Only after saving does it run age-based protection
 * processing for effective-date edits and publish a PolicyFieldChangedNotification, plus a second
 * one when the flag changed.
 */
using System.Threading.Tasks;
using System.Linq;
using System.Collections.Generic;
using Microsoft.AspNet.SignalR.Hubs;
using ShortBus;
using System.Data.Entity;
using System;
using System.Linq.Expressions;
using System.Reflection;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Clients.Quanedor.Core.Workflows.Policies.Commands;
using FendeVan.Core.Engines.Adjustment.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Persistence.Commands;
using FendeVan.Core.Workflows.Policies.Commands;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Core.Workflows.Policies.Queries;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using VALVIVIO.IPA.Service.Protection.Interface.Services;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Policies.Commands
{
    public class UpdateIPAPolicyExCommandHandler : IAsyncRequestHandler<UpdateIPAPolicyExCommand, UpdatePolicyCommandResponse>
    {

        #region Fields and Constructor

        private readonly IHub _hub;
        private readonly IMediator _mediator;
        private readonly IAdjustmentHelper _adjustmentHelper;
        private readonly IOutilsEstObsolete _outilsEstObsolete;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IProtection _protectionService;
        private readonly IPolice _policeBW;

        public UpdateIPAPolicyExCommandHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator
            , IAdjustmentHelper adjustmentHelper
            , IOutilsEstObsolete outilsEstObsolete
            , IHub hub, IProtection protectionService, IPolice policeBW)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _adjustmentHelper = adjustmentHelper;
            _outilsEstObsolete = outilsEstObsolete;
            _hub = hub;
            _protectionService = protectionService;
            _policeBW = policeBW;
        }

        #endregion Fields and Constructor  


        #region Public Methods

        [Logging]
        public virtual async Task<UpdatePolicyCommandResponse> HandleAsync(UpdateIPAPolicyExCommand command)
        {
            UpdatePolicyCommandResponse commandResponse = new UpdatePolicyCommandResponse
            {
                EntityId = command.EntityId
            };

            IFendeVanDbContext dbContext = _dbContextFactory.Get(SchemaName.dbo);

            // Include toutes les relations qui pourraient être modifiée lors de l'exécution d'une règle
            Policy policyEntity = await dbContext.Policies
                                                 .Include(i => i.Coverages.Select(s => s.InsuredCoverages.Select(s2 => s2.Insured.Participant)))
                                                 .FirstOrDefaultAsync(e => e.PolicyId == command.EntityId);

            // A missing policy ends the command with an error message; nothing is saved and no
            // notification is sent.
            if (policyEntity == null)
            {
                commandResponse.Messages.Add(new FendeVan.Core.Models.Messages.Message("ErrorUpdatingPolicy", MessageSeverity.Error, "PolicyEntityNotFound"));

                return commandResponse;
            }


            // Stays empty unless a rule set runs or the effective date changed; it is passed with
            // the notification either way.
            List<ValidationMessage> adjustmentMessages = new List<ValidationMessage>();
            // Only the EffectiveDate branch adds a rule set, so adjustment rules run only for that
            // field.
            List<string> notificationRuleSet = new List<string>();

            // On set la bonne propriété de l'entité Policy avec la nouvelle valeur
            switch (command.ModelFieldName)
            {
                case "EffectiveDate":
                    SetFieldValue(command, policyEntity, dbContext);

                    notificationRuleSet.Add("PlanDetails_BackDateToSaveAge");

                    break;

                case "PaymentMode":

                    // Copied from the typed PolicyDetail and stored as an int instead of going
                    // through the reflection path.
                    policyEntity.PaymentMode = (int)command.PolicyDetail.PaymentMode;

                    // Si changement de frequence de paiement dans ongler Depot
                    // On rafraichit les depots recus du groupe par rapport au bon mode
                    if (command.OngletCourant == "Depot")
                    {
                        _hub.Clients.Client("").RafraichirOngletDepotChangementFrequence(command.OngletCourant, policyEntity.PaymentMode);
                    }
                    break;

                case "PolicyProductGroupCode":
                    // Reads the untyped FieldValue, converts it to an int and casts it to the
                    // enum, unlike the other branches, which read PolicyDetail.
                    policyEntity.PolicyProductGroupCode = (PolicyProductGroupCode)Convert.ToInt32(command.FieldValue);
                    break;

                case "IPA_CodeProvince":
                    // The province change is handed to the service by policy id; the tracked
                    // entity is not modified in this branch.
                    await _policeBW.ModifierProvince(policyEntity.PolicyId, command.PolicyDetail.IPA_CodeProvince);
                    break;
                default:
                    // Any other field name goes through reflection, so it must name a property
                    // that exists on both PolicyDetail and the Policy entity.
                    SetFieldValue(command, policyEntity, dbContext);
                    break;
            }

            // Every edit clears the flag except a ShowQuickCompare edit, which keeps its current
            // value. With the flag true, a PaymentMode edit gives false and a change notice; a
            // ShowQuickCompare edit gives true and no notice.
            bool calcResultsAreUpToDate = command.FieldName == "ShowQuickCompare" && policyEntity.CalcResultsAreUpToDate;
            bool notifyCalcResultsAreUpToDateChange = calcResultsAreUpToDate != policyEntity.CalcResultsAreUpToDate;

            policyEntity.CalcResultsAreUpToDate = calcResultsAreUpToDate;


            // Si des règles ont été trigger on applique les modifications
            if (notificationRuleSet.Any())
            {
                // Rules run before SaveChangesAsync, so whatever they change on the tracked policy
                // is saved in the same call.
                adjustmentMessages = await _adjustmentHelper.AdjustEntityAsync(policyEntity, EntityType.Policy, notificationRuleSet.ToArray());
            }

            _outilsEstObsolete.RendreObsolete(policyEntity.PolicyId);

            await dbContext.SaveChangesAsync();

            // Runs after saving, so the new effective date is already stored when age-based
            // processing starts. Each returned message becomes an Information message against the
            // Product entity type.
            if (command.ModelFieldName == "EffectiveDate")
            {
                ReponseService reponse = await _protectionService.DeclencherTraitementsSelonAge(policyEntity.PolicyId, null);
                adjustmentMessages.AddRange(reponse.Messages.Select(x => new ValidationMessage()
                {
                    Key = x.Description,
                    Type = ValidationMessageType.Information,
                    EntityId = command.EntityId,
                    EntityType = EntityType.Product
                }));
            }

            // Sent after the save and carries the modified policy and any adjustment messages for
            // the field the client edited.
            await _mediator.NotifyAsync(new PolicyFieldChangedNotification
            {
                EntityId = command.EntityId,
                FieldName = command.FieldName,
                FieldValue = command.FieldValue,
                ModelFieldName = command.ModelFieldName,
                ConnectionId = command.ConnectionId,
                Policy = policyEntity,
                ActionType = CommandActionType.Edit,
                AdjustmentMessages = adjustmentMessages,
                PolicyId = command.EntityId
            });

            // A second notification, carrying the new flag value, goes out only when the flag
            // actually changed.
            if (notifyCalcResultsAreUpToDateChange)
            {
                await _mediator.NotifyAsync(new PolicyFieldChangedNotification
                {
                    EntityId = policyEntity.PolicyId,
                    FieldName = "CalcResultsAreUpToDate",
                    FieldValue = policyEntity.CalcResultsAreUpToDate,
                    ModelFieldName = "CalcResultsAreUpToDate",
                    ConnectionId = command.ConnectionId,
                    Policy = policyEntity,
                    PolicyId = policyEntity.PolicyId,
                    ActionType = CommandActionType.Edit
                });
            }

            return commandResponse;
        }

        #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// Reads the property named by ModelFieldName from PolicyDetail by reflection and writes it
        /// through the context entry, so change tracking marks that property as modified. If
        /// PolicyDetail has no such property, GetProperty returns null and the GetValue call
        /// throws. If the entity has no such property, Property throws.
        /// </summary>
        private void SetFieldValue(UpdateIPAPolicyExCommand command, Policy policyEntity, IFendeVanDbContext dbContext)
        {            
            dynamic fieldValue = command.PolicyDetail.GetType().GetProperty(command.ModelFieldName).GetValue(command.PolicyDetail, null);

            dbContext.Entry(policyEntity).Property(command.ModelFieldName).CurrentValue = fieldValue;
        }

        #endregion
    }
}
