/*
 * Brings a destination's graphs in line with a source set. For each destination graph whose
 * GraphId is absent from the source, its GraphGraphOption link rows are deleted by GraphId and
 * saved. The persistence helper then adds or updates the source graphs keyed on GraphId.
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
    public class GraphEntity : IEntityPersistence<Graph>
    {
        private readonly IPersistenceHelper _persistenceHelper;
        public GraphEntity(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<Graph> source, IEnumerable<Graph> dest, bool preserveDates = false)
        {
            if (dest != null)
            {
                var removableGraphs = dest.Where(d => source.All(s => s.GraphId != d.GraphId)).Select(x => x.GraphId).ToList();
                // The extra save is skipped when no graph drops out. Otherwise the link-row
                // deletions are committed before the helper's save, which for a common-schema
                // context also deletes the dropped graph rows themselves.
                if (removableGraphs.Any())
                {
                    removableGraphs.ForEach(id => _persistenceHelper.RemoveEntites<GraphGraphOption>(dbContext, x => x.GraphId, id));
                    await dbContext.SaveChangesAsync();
                }
            }

            await _persistenceHelper.SaveChangesAsync(dbContext, source, dest, x => x.GraphId, preserveDates);
        }

        public Task CopyEntity(IFendeVanDbContext dbContext, SchemaName destinationSchemaName, Graph entity,
            bool preserveDates = false)
        {
            throw new System.NotImplementedException();
        }
    }
}
