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
    /// <summary>
    /// Makes the destination investments match the source by IdPlacement: those absent from the source are
    /// deleted, then the source set is saved.
    /// </summary>
    public class IPAPlacementEntity : IEntityPersistence<IPAPlacement>
    {
        private readonly IPersistenceHelper _persistenceHelper;

        public IPAPlacementEntity(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<IPAPlacement> source, IEnumerable<IPAPlacement> dest, bool preserveDates = false)
        {
            if (dest != null)
            {
                var deleted = dest.Where(d => source.All(s => s.IdPlacement != d.IdPlacement)).Select(x => x.IdPlacement).ToList();
                deleted.ForEach(id =>
                {
                    _persistenceHelper.RemoveEntites<IPAPlacement>(dbContext, x => x.IdPlacement, id);
                });
                await dbContext.SaveChangesAsync();
            }

            await _persistenceHelper.SaveChangesAsync(dbContext, source, dest, x => x.IdPlacement, preserveDates);
        }

        /// <summary>
        /// Copying a single record to another schema is not supported; callers must use
        /// CopyEntities.
        /// </summary>
        public Task CopyEntity(IFendeVanDbContext dbContext, SchemaName destinationSchemaName, IPAPlacement entity, bool preserveDates = false)
        {
            throw new System.NotSupportedException();
        }
    }
}
