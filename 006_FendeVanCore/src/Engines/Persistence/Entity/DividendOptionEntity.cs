/*
 * Brings a destination's dividend options in line with a source set. Destination options whose
 * DividendOptionId occurs nowhere in the source are deleted through the persistence helper, and
 * that deletion is saved. The helper's SaveChangesAsync then adds or updates the source options
 * keyed on DividendOptionId, with preserveDates passed through.
 */
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;

namespace FendeVan.Core.Engines.Persistence.Entity
{
    public class DividendOptionEntity : IEntityPersistence<DividendOption>
    {
        private readonly IPersistenceHelper _persistenceHelper;
        public DividendOptionEntity(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<DividendOption> source, IEnumerable<DividendOption> dest, bool preserveDates = false)
        {
            if (dest != null)
            {
                // The source is scanned once per destination option, so an empty source marks
                // every destination option for deletion. The save below commits these deletions
                // before the helper's upsert runs.
                dest.Where(d => source.All(s => s.DividendOptionId != d.DividendOptionId)).Select(x => x.DividendOptionId).ToList().ForEach(id =>
                    _persistenceHelper.RemoveEntites<DividendOption>(dbContext, x => x.DividendOptionId, id));
                await dbContext.SaveChangesAsync();
            }

            await _persistenceHelper.SaveChangesAsync(dbContext, source, dest, x => x.DividendOptionId, preserveDates);
        }

        public Task CopyEntity(IFendeVanDbContext dbContext, SchemaName destinationSchemaName, DividendOption entity,
            bool preserveDates = false)
        {
            throw new System.NotImplementedException();
        }
    }
}
