using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Engines.Persistence.Entity.TalbeRio
{
    /// <summary>
    /// Copies fund classes; a dest fund class is dropped with its allocations when its FundClassId is
    /// absent from source.
    /// </summary>
    public class FundClassEntity : IEntityPersistence<FundClass>
    {
        private readonly IPersistenceHelper _persistenceHelper;

        public FundClassEntity(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<FundClass> source,
            IEnumerable<FundClass> dest, bool preserveDates = false)
        {
            if (dest != null)
            {
                // The filter compares FundClassId, matching the key used for the upsert below:
                // a dest class is removed when no source class has the same FundClassId.
                var fundClassDestIdsToRemove = dest
                    .Where(d => source.All(s => s.FundClassId != d.FundClassId))
                    .Select(x => x.FundClassId)
                    .ToList();

                if (fundClassDestIdsToRemove.Any())
                {
                    fundClassDestIdsToRemove.ForEach(id => {
                        DeleteFundClassAndChildren(dbContext, id);
                    });
                    await dbContext.SaveChangesAsync(false);
                }
            }

            await _persistenceHelper.SaveChangesAsync<FundClass>(dbContext, source, dest, x => x.FundClassId, preserveDates);
        }

        public Task CopyEntity(IFendeVanDbContext dbContext, SchemaName destinationSchemaName,
            FundClass entity,
            bool preserveDates = false)
        {
            throw new System.NotSupportedException();
        }

        private void DeleteFundClassAndChildren(IFendeVanDbContext dbContext, int fundClassId)
        {
            // Allocations go before their fund class.
            _persistenceHelper.RemoveEntites<FundClassAssetAllocation>(dbContext, x => x.FundClassId, fundClassId);
            _persistenceHelper.RemoveEntites<FundClass>(dbContext, x => x.FundClassId, fundClassId);
        }
    }
}
