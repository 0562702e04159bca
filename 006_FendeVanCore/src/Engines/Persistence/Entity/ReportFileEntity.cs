/*
 * Synchronises report files between a source set and a destination set. Destination files whose
 * ReportFileId is absent from source are removed through the persistence helper and saved first.
 * The helper then saves the pair keyed by ReportFileId. A null destination skips removal.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Engines.Persistence.Helpers;

namespace FendeVan.Core.Engines.Persistence.Entity
{
    public class ReportFileEntity : IEntityPersistence<ReportFile>
    {
        private readonly IPersistenceHelper _persistenceHelper;
        public ReportFileEntity(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<ReportFile> source, IEnumerable<ReportFile> dest, bool preserveDates = false)
        {
            if (dest != null)
            {
                // Example: source {10} and dest {10,11} remove 11. An empty source removes every
                // destination file. Source must be non-null here because it is enumerated for each
                // destination item.
                var destToRemove = dest.Where(d => source.All(s => s.ReportFileId != d.ReportFileId)).Select(x => x.ReportFileId).ToList();
                if (destToRemove.Any())
                {
                    destToRemove.ForEach(id => 
                        _persistenceHelper.RemoveEntites<ReportFile>(dbContext, x => x.ReportFileId, id));

                    await dbContext.SaveChangesAsync(false);
                }
            }        

            await _persistenceHelper.SaveChangesAsync(dbContext, source, dest, x => x.ReportFileId, preserveDates);
        }

        public Task CopyEntity(IFendeVanDbContext dbContext, Models.Constants.SchemaName destinationSchemaName, ReportFile entity,
            bool preserveDates = false)
        {
            throw new System.NotImplementedException();
        }
    }
}
