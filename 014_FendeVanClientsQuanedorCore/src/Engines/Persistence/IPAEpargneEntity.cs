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
    /// Makes the destination savings records match the source by IdEpargne: those absent from the source are
    /// deleted, then the source set is saved.
    /// </summary>
    public class IPAEpargneEntity : IEntityPersistence<IPAEpargne>
    {
        private readonly IPersistenceHelper _persistenceHelper;

        public IPAEpargneEntity(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<IPAEpargne> source, IEnumerable<IPAEpargne> dest, bool preserveDates = false)
        {
            if (dest != null)
            {
                var deleted = dest.Where(d => source.All(s => s.IdEpargne != d.IdEpargne)).Select(x => x.IdEpargne).ToList();
                deleted.ForEach(id =>
                {
                    _persistenceHelper.RemoveEntites<IPAEpargne>(dbContext, x => x.IdEpargne, id);
                });
                await dbContext.SaveChangesAsync();
            }

            await _persistenceHelper.SaveChangesAsync(dbContext, source, dest, x => x.IdEpargne, preserveDates);
        }

        /// <summary>
        /// Copying a single record to another schema is not supported; callers must use
        /// CopyEntities.
        /// </summary>
        public Task CopyEntity(IFendeVanDbContext dbContext, SchemaName destinationSchemaName, IPAEpargne entity, bool preserveDates = false)
        {
            throw new System.NotSupportedException();
        }
    }
}
