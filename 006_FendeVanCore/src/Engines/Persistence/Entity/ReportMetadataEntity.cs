/*
 * Synchronises report metadata. Entries whose ReportMetadataId is in dest but not in source are
 * deleted and saved. The persistence helper then persists source against dest, with preserveDates
 * passed along.
 */
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Engines.Persistence.Entity
{
    public class ReportMetadataEntity : IEntityPersistence<ReportMetadata>
    {
        private readonly IPersistenceHelper _persistenceHelper;

        public ReportMetadataEntity(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<ReportMetadata> source, IEnumerable<ReportMetadata> dest, bool preserveDates = false)
        {
            if (dest != null)
            {
                // Matching uses only ReportMetadataId, so an entry with changed fields but the
                // same id is kept and left to the helper's save.
                var removedIds = dest.Where(d => source.All(s => s.ReportMetadataId != d.ReportMetadataId))
                              .Select(x => x.ReportMetadataId).ToList();

                // An empty removal list skips the extra save.
                if (removedIds.Any())
                {
                    removedIds.ForEach(id => _persistenceHelper.RemoveEntites<ReportMetadata>(dbContext, x => x.ReportMetadataId, id));

                    await dbContext.SaveChangesAsync(false);
                }
            }

            // The helper is called whether dest is null or not.
            await _persistenceHelper.SaveChangesAsync(dbContext, source, dest, x => x.ReportMetadataId, preserveDates);
        }

        public Task CopyEntity(IFendeVanDbContext dbContext, Models.Constants.SchemaName destinationSchemaName, ReportMetadata entity,
            bool preserveDates = false)
        {
            throw new System.NotImplementedException();
        }
    }
}
