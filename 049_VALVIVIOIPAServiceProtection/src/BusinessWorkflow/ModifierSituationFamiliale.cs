/*
 * Changes a policy's family situation code, which must be from 1 to 4, and brings the spouse and
 * children coverages into line with the new code. When the code really changes, the policy's
 * coverages and insured coverages are loaded and the new code is stored on the policy. The
 * business component then creates or removes spouse coverage, then children coverage, and gets the
 * same client list, insured list and old and new codes each time. Changes are saved before the
 * healthcare eligibility rule runs on the policy and a field-changed notification is published
 * with the mapped messages.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Ninject;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Workflows.CovOptions.Queries;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Queries;
using FendeVan.Core.Workflows.Policies.Notifications;
using ShortBus;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Core.Models.Models;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Client.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using EntityType = FendeVan.Clients.Quanedor.Core.Infrastructure.Types.Enums.EntityType;

namespace VALVIVIO.IPA.Service.Protection.BusinessWorkflow
{
    public class ModifierSituationFamiliale : Interface.BusinessWorkflow.IModifierSituationFamiliale
    {
        private readonly Interface.BusinessComponent.IModifierSituationFamiliale _modifierSituationFamiliale;

        private readonly IKernel _kernel;
        private readonly IIPAValidationHelper _validationHelper;

        private readonly IMediator _mediateur;
        /// <summary>
        /// Backing field for Client; it stays null until first read or until a caller sets it.
        /// </summary>
        private IClient _client;

        public ModifierSituationFamiliale(Interface.BusinessComponent.IModifierSituationFamiliale modifierSituationFamiliale, IKernel kernel, IIPAValidationHelper validationHelper, IMediator mediateur)
        {
            _modifierSituationFamiliale = modifierSituationFamiliale;

            _kernel = kernel;
            _validationHelper = validationHelper;

            _mediateur = mediateur;
        }

        public IClient Client
        {
            // Resolved from the Ninject kernel on the first read and cached, so a value set
            // beforehand replaces the container's instance.
            get { return _client ?? (_client = _kernel.Get<IClient>()); }
            set { _client = value; }
        }

        public async Task Modifier(ModifierSituationFamilialeRequete requete, IIPAFendeVanDbContext contexteBD)
        {
            // Bounds are inclusive, so 0 or 5 throws before the database is touched.
            if(requete.SituationFamiliale < 1 || requete.SituationFamiliale > 4)
            {
                throw new Exception(Properties.Resources.journal_0122);
            }

            // FirstAsync throws if no policy has this id; the Include loads each coverage's
            // insured coverages so they can be flattened below without another query.
            var police = await contexteBD.IPAPolicyEx.Include(x => x.Coverages.Select(y => y.InsuredCoverages)).FirstAsync(x => x.PolicyId == requete.PoliceId);

            // A null stored situation becomes 0, which is outside the valid range, so any valid
            // request on such a policy counts as a change.
            var situationFamilialeDepart = police.SituationFamiliale ?? 0;

            // If the code is unchanged, nothing is saved and no notification is sent.
            if(situationFamilialeDepart != requete.SituationFamiliale)
            {
                police.SituationFamiliale = requete.SituationFamiliale;                
                
                // Materialised once so both component calls see the same client list.
                var clients = Client.ObtenirClients(requete.PoliceId).ToList();
                var assures = police.Coverages.SelectMany(x => x.InsuredCoverages).ToList();
                

                // Spouse coverage is handled first and children coverage second, with the starting
                // and target codes, e.g. 1 to 2, passed unchanged to both.
                await _modifierSituationFamiliale.CreerOuSupprimerProtectionConjoint(requete.PoliceId,
                                                                                     clients,
                                                                                     assures,
                                                                                     situationFamilialeDepart,
                                                                                     requete.SituationFamiliale,
                                                                                     contexteBD);

                await _modifierSituationFamiliale.CreerOuSupprimerProtectionEnfants(police,
                                                                                    clients,
                                                                                    assures,
                                                                                    situationFamilialeDepart,
                                                                                    requete.SituationFamiliale,
                                                                                    contexteBD);

                // Saving comes before validation and notification, so a failed save stops the
                // notification from being published.
                await contexteBD.SaveChangesAsync();
                await ValiderAdmissibiliteAssures(police);
            }
        }

        /// <summary>
        /// Limits policy validation to this single named rule.
        /// </summary>
        private static readonly string[] ReglesValidationPolice = { "AdmissibiliteSoinsSante" };

        private async Task ValiderAdmissibiliteAssures(IPAPolicyEx police)
        {
            var messages = await _validationHelper.ValidateEntityAsync(police, EntityType.Policy, ReglesValidationPolice);

            // Converts between the two ValidationMessage types with the static AutoMapper Mapper,
            // so a mapping between them must be configured.
            var adjustmentMessages = Mapper.Map<List<ValidationMessage>, List<FendeVan.Core.Workflows.Validation.Common.ValidationMessage>>(messages);

            // The notification carries the new code as both field name and model field name, with
            // no connection id.
            await _mediateur.NotifyAsync(new PolicyFieldChangedNotification
            {
                ActionType = CommandActionType.Update,
                EntityId = police.PolicyId,
                FieldName = "SituationFamiliale",
                FieldValue = police.SituationFamiliale,
                ModelFieldName = "SituationFamiliale",
                ConnectionId = null,
                Policy = police,
                PolicyId = police.PolicyId,
                AdjustmentMessages = adjustmentMessages
            });
        }
    }
}
