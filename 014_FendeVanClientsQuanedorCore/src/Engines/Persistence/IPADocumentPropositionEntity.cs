/*
 * Brings a destination set of IPADocumentProposition rows in line with a source set, matching rows
 * by IdDocumentProposition. Destination rows with no counterpart in the source are removed and
 * saved first. The persistence helper then reconciles source against dest. Copying a single entity
 * into another schema is not supported and throws.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Engines.Persistence;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Core.Engines.Persistence
{
    public class IPADocumentPropositionEntity : IEntityPersistence<IPADocumentProposition>
    {
        private readonly IPersistenceHelper _persistenceHelper;

        public IPADocumentPropositionEntity(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<IPADocumentProposition> source, IEnumerable<IPADocumentProposition> dest, bool preserveDates = false)
        {
            if (dest != null)
            {
                // A destination id counts as deleted when no source item shares it. For example,
                // dest ids {1,2,3} and source ids {2,3,4} give [1]. The source is enumerated once
                // per destination item.
                var deleted = dest.Where(d => source.All(s => s.IdDocumentProposition != d.IdDocumentProposition)).Select(x => x.IdDocumentProposition).ToList();
                deleted.ForEach(id =>
                {
                    _persistenceHelper.RemoveEntites<IPADocumentProposition>(dbContext, x => x.IdDocumentProposition, id);
                });
                // Removals are committed here, before the helper's own save runs.
                await dbContext.SaveChangesAsync();
            }

            await _persistenceHelper.SaveChangesAsync(dbContext, source, dest, x => x.IdDocumentProposition, preserveDates);
        }

        public Task CopyEntity(IFendeVanDbContext dbContext, SchemaName destinationSchemaName, IPADocumentProposition entity, bool preserveDates = false)
        {
            throw new System.NotSupportedException();
        }
    }
}
