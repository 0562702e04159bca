/*
 * Copies an existing policy into the portfolio database for the destination schema and returns the
 * new policy's id. The handler takes the source policy from the command, or loads it, and maps it
 * into a new Policy owned by the parent portfolio. It saves that copy, then rebuilds the
 * insured-coverage links against the copy's entities and saves again. A Guid-keyed dictionary is
 * filled from the source before the first save and from the copy after it. Later remapping steps
 * read that dictionary, so the first save must come before them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Ninject;
using FendeVan.Core.Engines.Persistence.Common;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Persistence.Helpers;

namespace FendeVan.Core.Workflows.Persistence.Commands
{
    public class NewPolicyFromExistingPolicyCommand : ShortBus.IAsyncRequest<NewPolicyFromExistingPolicyCommandResponse>
    {
        public IMapper MappingEngine { get; set; }

        public int ParentPortfolioId { get; set; }

        public int PolicyId { get; set; }

        /// <summary>
        /// When set, this policy is copied as given, and PolicyId and SourceSchema are not used to
        /// load one.
        /// </summary>
        public Policy Policy { get; set; }

        public SchemaName SourceSchema { get; set; }

        public SchemaName DestinationSchema { get; set; }
    }

    public class NewPolicyFromExistingPolicyCommandHandler : ShortBus.IAsyncRequestHandler<NewPolicyFromExistingPolicyCommand, NewPolicyFromExistingPolicyCommandResponse>
    {
        private readonly IKernel _kernel;
        private readonly IPersistenceHelper _persistenceHelper;
        private readonly IPersistenceMappingHelper _persistenceMappingHelper;

        public NewPolicyFromExistingPolicyCommandHandler(IPersistenceMappingHelper persistenceMappingHelper,
                                                         IPersistenceHelper persistenceHelper, IKernel kernel)
        {
            _persistenceMappingHelper = persistenceMappingHelper;
            _persistenceHelper = persistenceHelper;
            _kernel = kernel;
        }

        public async Task<NewPolicyFromExistingPolicyCommandResponse> HandleAsync(NewPolicyFromExistingPolicyCommand command)
        {
            var destinationDbContext = _persistenceHelper.GetFendeVanPortfolioDbContext(command.DestinationSchema);
            var entityMappings = new Dictionary<System.Guid, EntityMapping>();
            // Uses the command's Policy if present, otherwise loads it by PolicyId from
            // SourceSchema.
            var policyEntity = await GetPolicyEntity(command.SourceSchema, command);
            var commandResponse = new NewPolicyFromExistingPolicyCommandResponse();

            _persistenceMappingHelper.PopulateEntityMapping(policyEntity, entityMappings, true);

            // Deferred LINQ over the source policy's coverages, not the copy's; it is enumerated
            // later when passed to the remapping helper.
            var originalInsuredCoverageList = policyEntity.Coverages.SelectMany(co => co.InsuredCoverages);
            var originalCoverageChildrenList = _persistenceMappingHelper.GenerateParentCoverageToChildrenCoveragesMapping(policyEntity);
            var newPolicyEntity = command.MappingEngine.Map<Policy>(policyEntity);

            // The copy and every insured's participant are moved to the parent portfolio before
            // the first save.
            newPolicyEntity.PortfolioId = command.ParentPortfolioId;

            foreach (var participantEntity in newPolicyEntity.Insureds.Select(i => i.Participant))
            {
                participantEntity.PortfolioId = command.ParentPortfolioId;
            }

            destinationDbContext.Policies.Add(newPolicyEntity);

            // First save, so that the copy's store-generated keys are set before ids are read or
            // remapped below.
            await destinationDbContext.SaveChangesAsync();

            commandResponse.PolicyId = newPolicyEntity.PolicyId;

            // The second call adds the saved copy's entities to the same dictionary that was
            // filled from the source.
            _persistenceMappingHelper.PopulateEntityMapping(newPolicyEntity, entityMappings, false);
            _persistenceMappingHelper.RemapCoverageChildrenIdsWithNewlyCreatedCoverageIds(newPolicyEntity, originalCoverageChildrenList, entityMappings);
            _persistenceMappingHelper.ResetMappingIdentifierForEntitiesWithinTheGivenPolicy(newPolicyEntity, new List<EntityType> {EntityType.Insured, EntityType.Coverage});

            var newInsuredCoveragesList = _persistenceMappingHelper.RemapIdsWithNewlyCreatedInsuredAndCoverageIds(originalInsuredCoverageList, entityMappings);

            foreach (var newInsuredCoverageEntity in newInsuredCoveragesList)
            {
                destinationDbContext.InsuredCoverages.Add(newInsuredCoverageEntity);
            }

            // Persists the rebuilt insured-coverage rows; Success is set only once both saves have
            // completed without throwing.
            await destinationDbContext.SaveChangesAsync();

            commandResponse.Success = true;

            return commandResponse;
        }

        /// <summary>
        /// A non-null command.Policy wins; otherwise the workflow helper is resolved from the
        /// kernel on each call and loads the policy from the given schema.
        /// </summary>
        private async Task<Policy> GetPolicyEntity(SchemaName sourceSchema, NewPolicyFromExistingPolicyCommand command)
        {
            if (command.Policy != null)
            {
                return command.Policy;
            }

            var persistenceWorkflowHelper = _kernel.Get<IPersistenceWorkflowHelper>();

            return await persistenceWorkflowHelper.GetPolicyEntity(sourceSchema, command.PolicyId);
        }
    }

    public class NewPolicyFromExistingPolicyCommandResponse : CommandResponse
    {
        public int PolicyId { get; set; }

        public bool Success { get; set; }
    }
}
