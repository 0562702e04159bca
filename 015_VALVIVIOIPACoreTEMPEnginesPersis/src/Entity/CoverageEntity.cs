/*
 * Syncs a set of coverages into a database context. Coverages in dest whose CoverageId is missing
 * from source are deleted, together with their descendants and the case transactions and
 * insured-coverage rows that reference them. That deletion is saved first. Then the source and
 * dest sets go to the persistence helper's SaveChangesAsync, keyed on CoverageId, so the helper
 * works against a context that no longer holds the removed rows.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Persistence;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Engines.Persistence.Extensions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;

namespace VALVIVIO.IPA.Core.TEMP.Engines.Persistence.Entity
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
                // Matching is on CoverageId only; for example, dest ids 1, 2, 3 against source ids
                // 2, 3 selects coverage 1 for deletion.
                var deleteCoverages = dest.Where(d => source.All(s => s.CoverageId != d.CoverageId)).ToList();
                if (deleteCoverages.Any())
                {
                    deleteCoverages.ForEach(c => DeleteCoverageAndChildren(dbContext, c));
                    // Saved only when something was removed, so no extra round trip happens when
                    // nothing needs deleting.
                    await dbContext.SaveChangesAsync();
                }
            }

            await _persistenceHelper.SaveChangesAsync(dbContext, source, dest, x=> x.CoverageId, preserveDates);
        }

        public Task CopyEntity(IFendeVanDbContext dbContext, SchemaName destinationSchemaName, Coverage entity, bool preserveDates = false)
        {
            throw new System.NotImplementedException();
        }

        private void DeleteCoverageAndChildren(IFendeVanDbContext dbContext, Coverage cov)
        {
            if (cov.ChildCoverages != null && cov.ChildCoverages.Any())
            { 
                // Recurses before this coverage's own rows are touched, so descendants at any
                // depth are queued for removal ahead of their parent.
                cov.ChildCoverages.ToList().ForEach(c => DeleteCoverageAndChildren(dbContext, c));
            }

            // Rows are loaded by CoverageId and removed one by one; nothing is saved here, and the
            // SaveChangesAsync in CopyEntities commits them.
            var dbsetCaseTransaction = dbContext.DbSet<CaseTransaction>();
            dbsetCaseTransaction.Where(c => c.CoverageId == cov.CoverageId).ToList().ForEach(entity => dbsetCaseTransaction.Remove(entity));

            var dbsetInsuredCoverage = dbContext.DbSet<InsuredCoverage>();
            dbsetInsuredCoverage.Where(c => c.CoverageId == cov.CoverageId).ToList().ForEach(entity => dbsetInsuredCoverage.Remove(entity));

            var dbsetCoverage = dbContext.DbSet<Coverage>();
            dbsetCoverage.Where(c => c.CoverageId == cov.CoverageId).ToList().ForEach(entity => dbsetCoverage.Remove(entity));
        }
    }
}
