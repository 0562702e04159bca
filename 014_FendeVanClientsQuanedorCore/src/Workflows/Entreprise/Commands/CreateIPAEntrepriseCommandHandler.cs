/*
 * Adds a new IPAEntreprise to an existing policy and makes it the policyholder entry. It loads the
 * policy, increments its IPA_DernierNoPersonneMorale counter and clears IPA_EstPreneur on each
 * insured's participant. It then builds the entity with a name generated from the product code and
 * the new counter. That entity, the counter, the cleared flags and CalcResultsAreUpToDate = false
 * are all committed by one SaveChanges. After the save, the policy is checked against the
 * "PolicyHasMinMaxOwnerCount" rule. The resulting messages are mapped to the core message type and
 * published in an EntityAddedOrRemovedNotification. The response hands back the saved entity.
 */
using System.Data.Entity;
using System.Linq;
using ShortBus;
using System.Threading.Tasks;
using System.Collections.Generic;
using Common.Logging;
using AutoMapper;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Infrastructure.Interceptors;
using AddModel = FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Tools;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Helpers;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Validation.Common;
using System;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using IPA_TypeRaisonSociale = FendeVan.Clients.Quanedor.Core.Types.Enums.TypeRaisonSociale;  // the enum of the IPA_TypeRaisonSociale column

namespace FendeVan.Clients.Quanedor.Core.Workflows.Entreprise.Commands
{
    public class CreateIPAEntrepriseCommandHandler : IAsyncRequestHandler<CreateIPAEntrepriseCommand, CreateIPAEntrepriseCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        private readonly IIPAValidationHelper _validationHelper;
        private readonly IResourceTool _resourceTool;
        private readonly IOutilsEstObsolete _outilsEstObsolete;

        public CreateIPAEntrepriseCommandHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator, IIPAValidationHelper validationHelper, IResourceTool resourceTool, IOutilsEstObsolete outilsEstObsolete)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _validationHelper = validationHelper;
            _resourceTool = resourceTool;
            _outilsEstObsolete = outilsEstObsolete;
        }

        [Logging]
        public async Task<CreateIPAEntrepriseCommandResponse> HandleAsync(CreateIPAEntrepriseCommand command)
        {
            var commandResponse = new CreateIPAEntrepriseCommandResponse();
            // The hard cast throws InvalidCastException if the factory returns another context
            // type. The using block keeps the context alive until after the notification has been
            // awaited.
            using (var dbContext = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Common))
            {

                var policyEntity = await dbContext.IPAPolicyEx.FirstAsync(c => c.PolicyId == command.PolicyId);
                // Incremented before the name is generated, so the name uses the new number. For
                // example, a counter of 3 becomes 4 and the name is built from 4. The increment is
                // persisted by the same SaveChanges.
                policyEntity.IPA_DernierNoPersonneMorale += 1;
                // ToList materialises the insureds so List.ForEach can modify each tracked
                // participant in memory.
                var existingInsureds = dbContext.Insureds.Where(i => i.PolicyId == policyEntity.PolicyId).ToList();

                // Each participant is cast to IPAParticipantEx, so a participant of another type
                // throws InvalidCastException here. Existing IPAEntreprise rows are not touched,
                // only insured participants.
                existingInsureds.ForEach(i => ((IPAParticipantEx)i.Participant).IPA_EstPreneur = false);
                commandResponse.IPAEntreprise = new IPAEntreprise
                {
                    IPA_TypeRaisonSociale = (int)IPA_TypeRaisonSociale.PersonneMorale,
                    IPA_EstPreneur = true,
                    IPA_RaisonSocialeNom = _resourceTool.GenerateEntrepriseRaisonSocialeNomIPA(policyEntity.PolicyProductCode, policyEntity.IPA_DernierNoPersonneMorale),
                    IPA_PolicyId = command.PolicyId,
                };
                // The new entity's IPA_EntrepriseId is read only after SaveChanges, so the
                // notification carries the key as saved.
                dbContext.IPAEntreprise.Add(commandResponse.IPAEntreprise);
                _outilsEstObsolete.RendreObsolete(command.PolicyId);
                // IPARunIllustrationAndValidateCommandHandler checks this flag. Setting it to
                // false makes the next illustration run recalculate instead of skipping.
                policyEntity.CalcResultsAreUpToDate = false;
                // The single synchronous save commits the counter, the cleared flags, the new
                // entity and the stale flag together.
                dbContext.SaveChanges();

                // Validation runs after the save, on the same policy instance, and is limited to
                // the named rule.
                var messages = _validationHelper.ValidateEntity(policyEntity, Clients.Quanedor.Core.Infrastructure.Types.Enums.EntityType.Policy, "PolicyHasMinMaxOwnerCount");

                // EntityType here is the core enum, while the validation call above uses the
                // client enum of the same name. That is why both are fully qualified.
                await _mediator.NotifyAsync(new EntityAddedOrRemovedNotification
                {
                    EntityType = FendeVan.Core.Infrastructure.Types.Enums.EntityType.Policy,
                    ConnectionId = command.ConnectionId,
                    PortfolioId = policyEntity.PortfolioId,
                    PolicyId = commandResponse.IPAEntreprise.IPA_PolicyId,
                    ActionType = command.ActionType,
                    EntityId = commandResponse.IPAEntreprise.IPA_EntrepriseId,
                    EntityAddRemoveType = EntityAddRemoveType.Added,
                    AdjustmentMessages = Mapper.Map<List<Clients.Quanedor.Core.Workflows.Validation.Common.ValidationMessage>, List<FendeVan.Core.Workflows.Validation.Common.ValidationMessage>>(messages)
                });
                return commandResponse;
            }
        }
    }
}
