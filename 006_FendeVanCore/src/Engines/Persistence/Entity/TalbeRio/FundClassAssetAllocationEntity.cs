/*
 * Syncs destination fund class asset allocations to a source set. Any destination allocation whose
 * FundClassAssetAllocationId has no match in source is removed, and that removal is saved. The
 * helper then saves source against dest keyed on the same id. Copying a single allocation throws
 * NotSupportedException.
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
    public class FundClassAssetAllocationEntity : IEntityPersistence<FundClassAssetAllocation>
    {
        private readonly IPersistenceHelper _persistenceHelper;

        public FundClassAssetAllocationEntity(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<FundClassAssetAllocation> source,
            IEnumerable<FundClassAssetAllocation> dest, bool preserveDates = false)
        {
            // A null dest skips removal entirely and goes straight to the helper's save.
            if (dest != null)
            {
                // Allocations have no dependents handled here, so each unmatched id is removed
                // directly; for example, dest {10, 11} with source {11} removes only 10.
                var fundClassAssetDestIdsToRemove = dest
                    .Where(d => source.All(s => s.FundClassAssetAllocationId != d.FundClassAssetAllocationId))
                    .Select(x => x.FundClassAssetAllocationId)
                    .ToList();

                if (fundClassAssetDestIdsToRemove.Any())
                {
                    fundClassAssetDestIdsToRemove.ForEach(id =>
                    {
                        _persistenceHelper.RemoveEntites<FundClassAssetAllocation>(dbContext, y => y.FundClassAssetAllocationId, id);
                    });
                    // The removal is committed with preserveDates false before the helper's save
                    // runs.
                    await dbContext.SaveChangesAsync(false);
                }
            }

            await _persistenceHelper.SaveChangesAsync<FundClassAssetAllocation>(dbContext, source, dest, x => x.FundClassAssetAllocationId, preserveDates);
        }

        public Task CopyEntity(IFendeVanDbContext dbContext, SchemaName destinationSchemaName,
            FundClassAssetAllocation entity,
            bool preserveDates = false)
        {
            throw new System.NotSupportedException();
        }

    }
}
