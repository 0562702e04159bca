/*
 * Replaces one insured on a protection with another, refreshes the avenants when the replaced
 * insured is primary, then revalidates the policy and publishes a field-change notification
 * through the ShortBus mediator. The protection workflow is resolved lazily from the Ninject
 * kernel, while the other collaborators arrive through the constructor. Steps run strictly in
 * sequence, each awaited before the next, so validation runs on the policy after both writes.
 */
using AutoMapper;
using VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Helpers;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Workflows;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;
using Ninject;
using ShortBus;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Protection.BusinessWorkflow
{
    public class RemplacementAssureSoinsSante : IRemplacementAssureSoinsSante
    {
        private readonly IKernel _kernel;
        private readonly IActualiserAvenantsSoinsSante _actualiserAvenantsSoinsSante;
        private readonly IIPAValidationHelper _validationHelper;
        private readonly IMediator _mediateur;
        private IProtection _protection;

        /// <summary>
        /// Resolved from the kernel on first read and cached in the field; assigning the property
        /// overrides it, and assigning null makes the next read resolve again.
        /// </summary>
        public IProtection Protection { get => _protection ?? (_protection = _kernel.Get<IProtection>()); set => _protection = value; }

        public RemplacementAssureSoinsSante(IKernel kernel, IActualiserAvenantsSoinsSante actualiserAvenantsSoinsSante, IIPAValidationHelper validationHelper, IMediator mediateur)
        {
            _kernel = kernel;
            _actualiserAvenantsSoinsSante = actualiserAvenantsSoinsSante;
            _validationHelper = validationHelper;
            _mediateur = mediateur;
        }

        /// <summary>
        /// EstSucces is true whenever every awaited step completes without throwing; the results of
        /// the replacement and refresh calls are not inspected.
        /// </summary>
        public async Task<ReponseService> RemplacerAssure(RemplacerAssureSoinsSanteRequete requete, IIPAFendeVanDbContext contexteBD)
        {
            // The incoming command is passed through unchanged, so the same field name and value
            // reach both the replacement and the later notification.
            await Protection.RemplacerAssure(new RemplacerAssureRequete
            {
                PoliceId = requete.PoliceId,
                ProtectionId = requete.ProtectionId,
                AssureRetireId = requete.AssureRetireId,
                AssureAjouteId = requete.AssureAjouteId,
                Command = requete.Command
            });

            // Avenants are refreshed only when the request's TypeAssure is primary; other types go
            // straight to validation.
            if (requete.TypeAssure == InsuredType.Primary)
            {
                await _actualiserAvenantsSoinsSante.ActualiserAvenants(requete.PoliceId, contexteBD);
            }

            await ValiderAdmissibiliteAssures(requete, contexteBD);

            return new ReponseService {EstSucces = true};
        }
        /// <summary>
        /// Only this one named rule is run when the policy is validated.
        /// </summary>
        private static readonly string[] ReglesValidationPolice = { "AdmissibiliteSoinsSante" };
        /// <summary>
        /// Reloads the policy from the given context, validates it, converts the messages and
        /// publishes one notification built from the request's command.
        /// </summary>
        private async Task ValiderAdmissibiliteAssures(RemplacerAssureSoinsSanteRequete requete, IIPAFendeVanDbContext contexteBD)
        {
            // Find looks the policy up by key in the same context used by the earlier steps.
            var police = contexteBD.IPAPolicyEx.Find(requete.PoliceId);

            var messages = await _validationHelper.ValidateEntityAsync(police, EntityType.Policy, ReglesValidationPolice);
            // Uses AutoMapper's static Mapper, which needs a map between the two ValidationMessage
            // types configured before this runs.
            var adjustmentMessages = Mapper.Map<System.Collections.Generic.List<ValidationMessage>, System.Collections.Generic.List<FendeVan.Core.Workflows.Validation.Common.ValidationMessage>>(messages);

            // FieldName and ModelFieldName both take the command's field name, ConnectionId is
            // null, and the policy itself plus the mapped messages travel with the notification.
            await _mediateur.NotifyAsync(new PolicyFieldChangedNotification
            {
                ActionType = FendeVan.Core.Infrastructure.Types.Enums.CommandActionType.Update,
                EntityId = police.PolicyId,
                FieldName = requete.Command.FieldName,
                FieldValue = requete.Command.FieldValue,
                ModelFieldName = requete.Command.FieldName,
                ConnectionId = null,
                Policy = police,
                PolicyId = police.PolicyId,
                AdjustmentMessages = adjustmentMessages
            });

        }
    }
}
