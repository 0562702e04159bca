/*
 * Syncs policy metadata from source to dest. Rows keyed by PolicyMetadataId that exist only in
 * dest are removed and saved first. The persistence helper then writes the source rows and passes
 * preserveDates through.
 */
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Engines.Persistence.Entity
{
    public class PolicyMetadataEntity : IEntityPersistence<PolicyMetadata>
    {
        private readonly IPersistenceHelper _persistenceHelper;

        public PolicyMetadataEntity(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<PolicyMetadata> source, IEnumerable<PolicyMetadata> dest, bool preserveDates = false)
        {
            if (dest != null)
            {
                // The ids are put into a list, so they are fixed before any removal is queued.
                var removedIds = dest.Where(d => source.All(s => s.PolicyMetadataId != d.PolicyMetadataId))
                            .Select(x => x.PolicyMetadataId).ToList();

                if (removedIds.Any())
                {
                    // Each removal is queued by id. The save below commits them with false as its
                    // flag, while the final save uses preserveDates.
                    removedIds.ForEach(id => _persistenceHelper.RemoveEntites<PolicyMetadata>(dbContext, x => x.PolicyMetadataId, id));

                    await dbContext.SaveChangesAsync(false);
                }
            }

            await _persistenceHelper.SaveChangesAsync(dbContext, source, dest, x => x.PolicyMetadataId, preserveDates);
        }

        public Task CopyEntity(IFendeVanDbContext dbContext, Models.Constants.SchemaName destinationSchemaName, PolicyMetadata entity,
            bool preserveDates = false)
        {
            throw new System.NotImplementedException();
        }
    }
}
