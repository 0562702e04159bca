/*
 * Synchronises a destination set of coverages with a source set in one context. Destination
 * coverages whose CoverageId is missing from source are removed together with their child
 * coverages and the transaction and insured-coverage rows keyed to them, and that removal is saved
 * first. The persistence helper then saves the pair keyed by CoverageId.
 */
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Engines.Persistence.Helpers;

namespace FendeVan.Core.Engines.Persistence.Entity
{
    public class CoverageEntity : IEntityPersistence<Coverage>
    {
        private readonly IPersistenceHelper _persistenceHelper;
        public CoverageEntity(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<Coverage> source, IEnumerable<Coverage> dest, bool preserveDates = false)
        {

            if (dest != null)
            {
                // Example: source ids {1,2} and dest ids {2,3} give {3}. An empty source selects
                // every destination coverage. Source is enumerated once per destination item, so
                // it must be non-null here.
                var destToDelete = dest
                    .Where(d => source.All(s => s.CoverageId != d.CoverageId)).ToList();

                if (destToDelete.Any())
                {
                    destToDelete.ForEach(c => DeleteCoverageAndChildren(dbContext, c));

                    // Removals are saved before the helper runs, and only when something was
                    // selected.
                    await dbContext.SaveChangesAsync(false);
                }
            }

            await _persistenceHelper.SaveChangesAsync(dbContext, source, dest, x => x.CoverageId, preserveDates);
        }

        private void DeleteCoverageAndChildren(IFendeVanDbContext dbContext, Coverage cov)
        {
            // Recursion is depth-first, so a whole subtree is handled before its parent. ToList
            // walks a copy, so changes to ChildCoverages during removal do not disturb the loop.
            if(cov.ChildCoverages != null && cov.ChildCoverages.Any())
                cov.ChildCoverages.ToList().ForEach(c => DeleteCoverageAndChildren(dbContext, c));

            _persistenceHelper.RemoveEntites<Transaction>(dbContext, c => c.CoverageId, cov.CoverageId);
            _persistenceHelper.RemoveEntites<InsuredCoverage>(dbContext, c => c.CoverageId, cov.CoverageId);
            _persistenceHelper.RemoveEntites<Coverage>(dbContext, c => c.CoverageId, cov.CoverageId);
        }

        public Task CopyEntity(IFendeVanDbContext dbContext, Models.Constants.SchemaName destinationSchemaName, Coverage entity,
            bool preserveDates = false)
        {
            throw new System.NotImplementedException();
        }
    }
}
