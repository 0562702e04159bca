/*
 * Synchronises report-option link rows between a source set and a destination set. Destination
 * rows whose ReportReportOptionId is absent from source are removed through the persistence helper
 * and saved first. The helper then saves the pair keyed by that id. A null destination skips
 * removal.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Engines.Persistence.Helpers;

namespace FendeVan.Core.Engines.Persistence.Entity
{
    public class ReportReportOptionEntity : IEntityPersistence<ReportReportOption>
    {
        private readonly IPersistenceHelper _persistenceHelper;
        public ReportReportOptionEntity(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<ReportReportOption> source, IEnumerable<ReportReportOption> dest, bool preserveDates = false)
        {
            if (dest != null)
            {
                // Example: source {7,8} and dest {8,9} remove 9. An empty source removes every
                // destination row. Source must be non-null here because it is enumerated for each
                // destination item.
                var destToRemove = dest.Where(d => source.All(s => s.ReportReportOptionId != d.ReportReportOptionId)).Select(x => x.ReportReportOptionId).ToList();
                if (destToRemove.Any())
                {
                    destToRemove.ForEach(id => 
                        _persistenceHelper.RemoveEntites<ReportReportOption>(dbContext, x => x.ReportReportOptionId, id));

                    await dbContext.SaveChangesAsync(false);
                }
            }        

            // This runs even when nothing was removed, and also when dest is null.
            await _persistenceHelper.SaveChangesAsync(dbContext, source, dest, x => x.ReportReportOptionId, preserveDates);
        }

        public Task CopyEntity(IFendeVanDbContext dbContext, Models.Constants.SchemaName destinationSchemaName, ReportReportOption entity,
            bool preserveDates = false)
        {
            throw new System.NotImplementedException();
        }
    }
}
