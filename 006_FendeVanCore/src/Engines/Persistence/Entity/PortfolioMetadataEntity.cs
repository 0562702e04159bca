/*
 * Reconciles portfolio metadata between two lists. Any PortfolioMetadataId in dest but not in
 * source is removed and the removal committed. The persistence helper then saves source relative
 * to dest using the same id.
 */
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Engines.Persistence.Entity
{
    public class PortfolioMetadataEntity : IEntityPersistence<PortfolioMetadata>
    {
        private readonly IPersistenceHelper _persistenceHelper;

        public PortfolioMetadataEntity(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<PortfolioMetadata> source, IEnumerable<PortfolioMetadata> dest, bool preserveDates = false)
        {
            if (dest != null)
            {
                // For example, dest {10,11} and source {11} gives {10}. When dest is null this
                // whole step is skipped and nothing is deleted.
                var removedIds = dest.Where(d => source.All(s => s.PortfolioMetadataId != d.PortfolioMetadataId))
                            .Select(x => x.PortfolioMetadataId).ToList();

                if (removedIds.Any())
                {
                    removedIds.ForEach(id => _persistenceHelper.RemoveEntites<PortfolioMetadata>(dbContext, x => x.PortfolioMetadataId, id));

                    // The deletes are committed before the helper runs, so the helper works
                    // against a context where the stale rows are already gone.
                    await dbContext.SaveChangesAsync(false);
                }
            }

            await _persistenceHelper.SaveChangesAsync(dbContext, source, dest, x => x.PortfolioMetadataId, preserveDates);
        }

        public Task CopyEntity(IFendeVanDbContext dbContext, Models.Constants.SchemaName destinationSchemaName, PortfolioMetadata entity,
            bool preserveDates = false)
        {
            throw new System.NotImplementedException();
        }
    }
}
