/*
 * Copies a policy from one schema into another. It reads the policy through a context for the
 * source schema. It inserts a copy through the persistence engine into a context for the
 * destination schema, then renames that copy. It then copies the participants, runs an optional
 * product-specific post-copy step and copies the generic metadata. Each later step needs the new
 * policy's id, so the insert must come first. Any failure surfaces as an exception, so a returned
 * response always has Success set to true.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Policies.Commands.Helpers;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Core.Workflows.Portfolios.Commands.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;
using Z.EntityFramework.Plus;
using FendeVan.Shared.Engines.Persistence.Interfaces;

namespace FendeVan.Core.Workflows.Persistence.Commands
{
    [Bind]
    public class DuplicatePolicyCommandHandler : IAsyncRequestHandler<DuplicatePolicyCommand, DuplicatePolicyCommandResponse>
    {
        private readonly IPersistenceEngineDbContextFactory _persistenceEngineDbContextFactory;
        private readonly IPersistenceEngine _persistenceEngine;
        private readonly IPolicyNameHelper _policyNameHelper;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IFendeVanDbContextFactory _fendeVanDbContextFactory;
        private readonly IDuplicateParticipantHelper _duplicateParticipantHelper;
        private readonly IGenericMetadataHelper _genericMetadataHelper;

        public DuplicatePolicyCommandHandler(
            IPersistenceEngineDbContextFactory persistenceEngineDbContextFactory,
            IPersistenceEngine persistenceEngine,
            IPolicyNameHelper policyNameHelper,
            IFendeVanKernel fendeVanKernel,
            IFendeVanDbContextFactory fendeVanDbContextFactory,
            IDuplicateParticipantHelper duplicateParticipantHelper,
            IGenericMetadataHelper genericMetadataHelper
        )
        {
            _persistenceEngineDbContextFactory = persistenceEngineDbContextFactory;
            _persistenceEngine = persistenceEngine;
            _policyNameHelper = policyNameHelper;
            _fendeVanKernel = fendeVanKernel;
            _fendeVanDbContextFactory = fendeVanDbContextFactory;
            _duplicateParticipantHelper = duplicateParticipantHelper;
            _genericMetadataHelper = genericMetadataHelper;
        }

        public async Task<DuplicatePolicyCommandResponse> HandleAsync(DuplicatePolicyCommand command)
        {
            var sourceDbContext = _persistenceEngineDbContextFactory.Get<IFendeVanDbContext>(command.SourceSchema);
            var destinationDbContext = _persistenceEngineDbContextFactory.Get<IFendeVanDbContext>(command.DestinationSchema);

            // FirstAsync throws when no policy has this id in the source schema.
            var policyEntity = await sourceDbContext.Policies.FirstAsync(p => p.PolicyId == command.PolicyId);

            // The default name is worked out against the destination portfolio data, before the
            // copy exists there.
            var policyName = await _policyNameHelper.GetDefaultName(policyEntity.PortfolioId, destinationDbContext);

            var insertedPolicy =
                (await _persistenceEngine.InsertEntity<Policy>(sourceDbContext, destinationDbContext, policyEntity, false)).OfType<Policy>().First();

            // This is a Z.EntityFramework.Plus batch update. It writes the name straight to the
            // database by query instead of through change tracking on the inserted entity.
            await destinationDbContext.Policies.Where(p => p.PolicyId == insertedPolicy.PolicyId)
                .UpdateAsync(p => new Policy
                {
                    Name = policyName
                });


            // Participants are copied from the source policy onto the new one.
            await _duplicateParticipantHelper.Duplicate(sourceDbContext, destinationDbContext, policyEntity, insertedPolicy, false);


            var postDuplicatePolicyHelper =
                _fendeVanKernel.TryGet<IPostDuplicatePolicyHelper>((int)insertedPolicy.PolicyProductGroupCode, insertedPolicy.PolicyProductCode);

            if (postDuplicatePolicyHelper != null)
            {
                // The helper gets a separate context for the destination schema, created from the
                // regular context factory.
                var fendeVanDbContext = _fendeVanDbContextFactory.Get(command.DestinationSchema);
                await postDuplicatePolicyHelper.TriggerLogic(insertedPolicy, fendeVanDbContext);
            }

            // Metadata is copied from the source policy id to the new policy id.
            await _genericMetadataHelper.CopyGenericMetadataBetweenPolicy(sourceDbContext, destinationDbContext, command.PolicyId, insertedPolicy.PolicyId);

            return new DuplicatePolicyCommandResponse
            {
                PolicyId = insertedPolicy.PolicyId,
                Success = true
            };
        }
    }
}
