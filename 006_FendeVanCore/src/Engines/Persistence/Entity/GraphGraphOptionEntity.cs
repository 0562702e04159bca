/*
 * Brings stored graph options in line with a source list. Options whose GraphGraphOptionId is in
 * dest but not in source are deleted and committed. The persistence helper then saves source
 * against dest by that id.
 */
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Engines.Persistence.Entity
{
    public class GraphGraphOptionEntity : IEntityPersistence<GraphGraphOption>
    {
        private readonly IPersistenceHelper _persistenceHelper;

        public GraphGraphOptionEntity(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<GraphGraphOption> source, IEnumerable<GraphGraphOption> dest, bool preserveDates = false)
        {
            if (dest != null)
            {
                // These are the dest ids with no match in source. For example, dest {5,6} and
                // source {6,7} gives {5}. Source is scanned once per dest item.
                var removedIds = dest.Where(d => source.All(s => s.GraphGraphOptionId != d.GraphGraphOptionId))
                                .Select(x => x.GraphGraphOptionId).ToList();

                // The delete save is skipped when no id is removed, so an unchanged set costs only
                // the helper's save.
                if (removedIds.Any())
                {
                    removedIds.ForEach(id => _persistenceHelper.RemoveEntites<GraphGraphOption>(dbContext, x => x.GraphGraphOptionId, id));

                    await dbContext.SaveChangesAsync(false);
                }
            }

            await _persistenceHelper.SaveChangesAsync(dbContext, source, dest, x => x.GraphGraphOptionId, preserveDates);
        }

        public Task CopyEntity(IFendeVanDbContext dbContext, Models.Constants.SchemaName destinationSchemaName, GraphGraphOption entity,
            bool preserveDates = false)
        {
            throw new System.NotImplementedException();
        }
    }
}
