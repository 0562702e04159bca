/*
 * Copies a policy from one portfolio schema into another and reassigns it and its insureds'
 * participants to a new parent portfolio. Entity mappings keyed by Guid record each entity's
 * original id before mapping and its new id after the first save. That shared dictionary is what
 * lets the insured–annuity links be rebuilt against the new records. Saving happens in two rounds
 * because the links need the database-generated ids of the copied insureds and annuities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Persistence.Common;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Persistence.Helpers;
using Ninject;
using ShortBus;

namespace FendeVan.Core.Workflows.Persistence.Commands.TalbeRio
{
    public class NewPolicyFromExistingPolicyCommandHandler : IAsyncRequestHandler<NewPolicyFromExistingPolicyCommand, NewPolicyFromExistingPolicyCommandResponse>
    {
        private readonly IPersistenceHelper _persistenceHelper;
        private readonly IKernel _kernel;
        private readonly IPersistenceMappingHelper _persistenceMappingHelper;

        public NewPolicyFromExistingPolicyCommandHandler(IPersistenceMappingHelper persistenceMappingHelper, IPersistenceHelper persistenceHelper, IKernel kernel)
        {
            _persistenceMappingHelper = persistenceMappingHelper;
            _persistenceHelper = persistenceHelper;
            _kernel = kernel;
        }

        public async Task<NewPolicyFromExistingPolicyCommandResponse> HandleAsync(NewPolicyFromExistingPolicyCommand command)
        {
            // The source and destination contexts are separate, so the read and the writes can
            // target different schemas.
            var sourceDbContext = _persistenceHelper.GetFendeVanPortfolioDbContext(command.SourceSchema);
            var destinationDbContext = _persistenceHelper.GetFendeVanPortfolioDbContext(command.DestinationSchema);
            var entityMappings = new Dictionary<Guid, EntityMapping>();

            var policyEntity = await GetPolicyEntity(sourceDbContext, command);
            var commandResponse = new NewPolicyFromExistingPolicyCommandResponse();

            _persistenceMappingHelper.PopulateEntityMapping(policyEntity, entityMappings, setOriginalId: true);
            // This is a deferred LINQ query, so the original insured–annuity links are enumerated
            // only when they are remapped, after the copy has been saved.
            var originalInsuredAnnuityList = policyEntity.Annuities.SelectMany(a => a.InsuredAnnuities);

            var newPolicyEntity = command.MappingEngine.Map<Models.Policy>(policyEntity);
            newPolicyEntity.PortfolioId = command.ParentPortfolioId;

            // Each copied insured's participant is moved to the same parent portfolio as the new
            // policy.
            foreach (var participantEntity in newPolicyEntity.Insureds.Select(i => i.Participant))
            {
                participantEntity.PortfolioId = command.ParentPortfolioId;
            }

            destinationDbContext.Policies.Add(newPolicyEntity);
            // The first save assigns PolicyId and the ids of the copied child entities, which the
            // second PopulateEntityMapping call then records alongside the original ids.
            await destinationDbContext.SaveChangesAsync();

            commandResponse.PolicyId = newPolicyEntity.PolicyId;
            _persistenceMappingHelper.PopulateEntityMapping(newPolicyEntity, entityMappings, setOriginalId: false);

            // Resets the mapping identifiers of insureds and annuities only, before the link
            // records are remapped against the collected mappings.
            _persistenceMappingHelper.ResetMappingIdentifierForEntitiesWithinTheGivenPolicy(newPolicyEntity,
                                                                                            new List<EntityType>()
                                                                                                {
                                                                                                    EntityType.Insured,
                                                                                                    EntityType.Annuity
                                                                                                });
            var newInsuredAnnuitiesList = _persistenceMappingHelper.RemapIdsWithNewlyCreatedInsuredAndAnnuityIds(originalInsuredAnnuityList, entityMappings);

            foreach (var newInsuredAnnuityEntity in newInsuredAnnuitiesList)
            {
                destinationDbContext.InsuredAnnuities.Add(newInsuredAnnuityEntity);
            }
            
            // The second save writes all the remapped links in one SaveChangesAsync call.
            await destinationDbContext.SaveChangesAsync();

            return commandResponse;
        }

        /// <summary>
        /// A policy supplied on the command is used as it is, and the source context is not
        /// queried. Otherwise the policy is loaded by PolicyId through a helper resolved from the
        /// kernel.
        /// </summary>
        private async Task<Models.Policy> GetPolicyEntity(IFendeVanDbContext dbContext, NewPolicyFromExistingPolicyCommand command)
        {
            if(command.Policy != null)
            {
                return command.Policy;
            }

            var persistenceWorkflowHelper = _kernel.TryGet<IPersistenceWorkflowHelper>();
            return await persistenceWorkflowHelper.GetPolicyEntity(dbContext, command.PolicyId);
        }
    }
}
