using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Engines.Persistence.Requests;
using FendeVan.Clients.Quanedor.Core.Engines.Persistence.Responses;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Engines.Persistence;
using FendeVan.Core.Engines.Persistence.Extensions;
using FendeVan.Core.Engines.Persistence.Factory;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Clients.Quanedor.Core.Engines.Persistence
{
    /// <summary>
    /// Copies the participation of one policy from the source schema to the destination schema, through
    /// the entity persistences registered for them (as the policy persistence does for the
    /// policy's parents).
    /// </summary>
    public class IPAParticipationPersistence : IIPAParticipationPersistence
    {
        private readonly IPersistenceHelper _persistenceHelper;
        private readonly IPersistenceFactory _persistenceFactory;

        public IPAParticipationPersistence(IPersistenceHelper persistenceHelper, IPersistenceFactory persistenceFactory)
        {
            _persistenceHelper = persistenceHelper;
            _persistenceFactory = persistenceFactory;
        }

        /// <summary>
        /// The participation rows tied to the policy.
        /// </summary>
        public async Task<PersistIPAParticipationResponse> PersistIPAParticipation(PersistIPAParticipationRequest persistIPAParticipationRequest)
        {
            var sourceDbContext = _persistenceHelper.GetFendeVanPortfolioDbContext(persistIPAParticipationRequest.SourceSchema);
            var destinationDbContext = _persistenceHelper.GetFendeVanPortfolioDbContext(persistIPAParticipationRequest.DestinationSchema);
            var policyId = persistIPAParticipationRequest.PolicyId;

            await CopyEntities<IPAParticipation>(sourceDbContext, destinationDbContext,
                x => x.IPAPolicyEx.Any(p => p.PolicyId == policyId));

            return new PersistIPAParticipationResponse { IsValid = true, ValidationMessages = new List<ValidationMessage>() };
        }

        /// <summary>
        /// Applies the same predicate to both schemas and hands both no-tracking sets to the
        /// persistence registered for T; none registered is an error, not a silent skip.
        /// </summary>
        private async Task CopyEntities<T>(IFendeVanDbContext sourceDbContext, IFendeVanDbContext destinationDbContext, System.Linq.Expressions.Expression<System.Func<T, bool>> predicate) where T : class
        {
            var itemsSrc = await sourceDbContext.DbSet<T>().AsNoTracking().Where(predicate).ToListAsync();
            var itemsDest = await destinationDbContext.DbSet<T>().AsNoTracking().Where(predicate).ToListAsync();

            var persistenceEntity = _persistenceFactory.TryGetEntityPersistence<T>();
            if (persistenceEntity == null)
            {
                throw new System.NotImplementedException($"Aucune injection d'une classe supportant IEntityPersistence<{typeof(T)}> ");
            }
            await persistenceEntity.CopyEntities(destinationDbContext, itemsSrc, itemsDest);
        }
    }
}
