/*
 * Keeps rate rows in step with a source list by InterestRateId. Rates found only in dest are
 * removed, then the persistence helper saves the source rates against dest.
 */
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Engines.Persistence.Entity
{
    public class RateEntity : IEntityPersistence<Rate>
    {
        private readonly IPersistenceHelper _persistenceHelper;

        public RateEntity(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<Rate> source, IEnumerable<Rate> dest, bool preserveDates = false)
        {
            if (dest != null)
            {
                // A removal is queued for each missing id. For example, dest {1,2} and source {2}
                // removes rate 1.
                dest.Where(d => source.All(s => s.InterestRateId != d.InterestRateId))
                    .Select(x => x.InterestRateId)
                    .ToList()
                    .ForEach(id => _persistenceHelper.RemoveEntites<Rate>(dbContext, x => x.InterestRateId, id));

                // This save runs whenever dest is non-null, even if no id was removed.
                await dbContext.SaveChangesAsync(false);
            }

            // The deletes above are already committed when the helper saves source.
            await _persistenceHelper.SaveChangesAsync(dbContext, source, dest, x => x.InterestRateId, preserveDates);
        }

        public Task CopyEntity(IFendeVanDbContext dbContext, Models.Constants.SchemaName destinationSchemaName, Rate entity,
            bool preserveDates = false)
        {
            throw new System.NotImplementedException();
        }
    }
}
