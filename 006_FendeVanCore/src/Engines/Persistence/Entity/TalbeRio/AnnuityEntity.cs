/*
 * Brings a destination set of annuities in line with a source set. Destination annuities whose
 * AnnuityId is absent from source are deleted together with their dependent rows, and that
 * deletion is saved first. The helper then saves source against dest keyed on AnnuityId. Copying a
 * single annuity is not supported and throws.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Engines.Persistence.Entity.TalbeRio
{
    public class AnnuityEntity : IEntityPersistence<Annuity>
    {
        private readonly IPersistenceHelper _persistenceHelper;

        public AnnuityEntity(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<Annuity> source,
            IEnumerable<Annuity> dest, bool preserveDates = false)
        {
            if (dest != null)
            {
                // Example: dest ids {1, 2, 3} and source ids {2, 3, 4} give [1], while id 4 is
                // left to the helper's save; an empty source marks every dest annuity for removal.
                var annuityDestIdsToRemove = dest
                    .Where(d => source.All(s => s.AnnuityId != d.AnnuityId))
                    .Select(x => x.AnnuityId)
                    .ToList();

                if (annuityDestIdsToRemove.Any())
                {
                    annuityDestIdsToRemove.ForEach(id => {
                        DeleteAnnuityAndChildren(dbContext, id);
                    });
                    // Deletions are committed, passing false for preserveDates, before the
                    // helper's save below runs.
                    await dbContext.SaveChangesAsync(false);
                }
            }

            await _persistenceHelper.SaveChangesAsync<Annuity>(dbContext, source, dest, x => x.AnnuityId, preserveDates);
        }

        public Task CopyEntity(IFendeVanDbContext dbContext, SchemaName destinationSchemaName,
            Annuity entity,
            bool preserveDates = false)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Removes dependents before the annuity itself: transactions, insured links, each fund
        /// class's asset allocations, then the fund classes, so no remaining row still points at a
        /// removed parent.
        /// </summary>
        private void DeleteAnnuityAndChildren(IFendeVanDbContext dbContext, int annuityId)
        {
            _persistenceHelper.RemoveEntites<Transaction>(dbContext, x => x.AnnuityId, annuityId);
            _persistenceHelper.RemoveEntites<InsuredAnnuity>(dbContext, x => x.AnnuityId, annuityId);
            var fundClassIdsList = dbContext.FundClasses.Where(x => x.AnnuityId == annuityId).Select(x => x.FundClassId);
            foreach (var fundClassId in fundClassIdsList)
            {
                _persistenceHelper.RemoveEntites<FundClassAssetAllocation>(dbContext, x => x.FundClassId, fundClassId);
            }

            _persistenceHelper.RemoveEntites<FundClass>(dbContext, x => x.AnnuityId, annuityId);
            _persistenceHelper.RemoveEntites<Annuity>(dbContext, x => x.AnnuityId, annuityId);
        }
    }
}
