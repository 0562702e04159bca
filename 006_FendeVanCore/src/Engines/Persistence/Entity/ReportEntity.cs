/*
 * Synchronises reports between a source set and a destination set. Destination reports whose
 * ReportId is absent from source are removed along with their file and report-option rows, and
 * that removal is saved first. The helper then saves the pair keyed by ReportId. Removal is
 * skipped when the destination is null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Engines.Persistence.Helpers;

namespace FendeVan.Core.Engines.Persistence.Entity
{
    public class ReportEntity : IEntityPersistence<Report>
    {
        private readonly IPersistenceHelper _persistenceHelper;
        public ReportEntity(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<Report> source, IEnumerable<Report> dest, bool preserveDates = false)
        {
            if (dest != null)
            {
                // Example: source {1,2} and dest {2,3} select 3. An empty source selects every
                // destination report.
                var destToRemove = dest.Where(d => source.All(s => s.ReportId != d.ReportId)).Select(x => x.ReportId).ToList();
                if (destToRemove.Any())
                {
                    destToRemove.ForEach(id => 
                    {
                        // File and option rows keyed by the report id are removed before the
                        // report itself. All removals share the context and are saved together
                        // once every id has been processed.
                        _persistenceHelper.RemoveEntites<ReportFile>(dbContext, x => x.ReportId, id);
                        _persistenceHelper.RemoveEntites<ReportReportOption>(dbContext, x => x.ReportId, id);
                        _persistenceHelper.RemoveEntites<Report>(dbContext, x => x.ReportId, id);
                    });

                    await dbContext.SaveChangesAsync(false);
                }
            }        

            await _persistenceHelper.SaveChangesAsync(dbContext, source, dest, x => x.ReportId, preserveDates);
        }

        public Task CopyEntity(IFendeVanDbContext dbContext, Models.Constants.SchemaName destinationSchemaName, Report entity,
            bool preserveDates = false)
        {
            throw new System.NotImplementedException();
        }
    }
}
