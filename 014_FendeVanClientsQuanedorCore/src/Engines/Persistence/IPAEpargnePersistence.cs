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
    /// Copies the savings, deposits and withdrawals of one policy from the source schema to the destination schema, through
    /// the entity persistences registered for them (as the policy persistence does for the
    /// policy's parents).
    /// </summary>
    public class IPAEpargnePersistence : IIPAEpargnePersistence
    {
        private readonly IPersistenceHelper _persistenceHelper;
        private readonly IPersistenceFactory _persistenceFactory;

        public IPAEpargnePersistence(IPersistenceHelper persistenceHelper, IPersistenceFactory persistenceFactory)
        {
            _persistenceHelper = persistenceHelper;
            _persistenceFactory = persistenceFactory;
        }

        /// <summary>
        /// Savings first, then the deposits and withdrawals reached through them.
        /// </summary>
        public async Task<PersistIPAEpargneResponse> PersistIPAEpargne(PersistIPAEpargneRequest persistIPAEpargneRequest)
        {
            var sourceDbContext = _persistenceHelper.GetFendeVanPortfolioDbContext(persistIPAEpargneRequest.SourceSchema);
            var destinationDbContext = _persistenceHelper.GetFendeVanPortfolioDbContext(persistIPAEpargneRequest.DestinationSchema);
            var policyId = persistIPAEpargneRequest.PolicyId;

            await CopyEntities<IPAEpargne>(sourceDbContext, destinationDbContext,
                x => x.IPAPolicyEx.Any(p => p.PolicyId == policyId));
            await CopyEntities<IPAVersementRetrait>(sourceDbContext, destinationDbContext,
                versement => versement.IPA_Epargne != null && versement.IPA_Epargne.IPAPolicyEx.Any(p => p.PolicyId == policyId));

            return new PersistIPAEpargneResponse { IsValid = true, ValidationMessages = new List<ValidationMessage>() };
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
