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
    /// Makes the destination custom projections match the source by IdProjectionPerso: those absent from the source are
    /// deleted, then the source set is saved.
    /// </summary>
    public class IPAProjectionPersoEntity : IEntityPersistence<IPAProjectionPerso>
    {
        private readonly IPersistenceHelper _persistenceHelper;

        public IPAProjectionPersoEntity(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<IPAProjectionPerso> source, IEnumerable<IPAProjectionPerso> dest, bool preserveDates = false)
        {
            if (dest != null)
            {
                var deleted = dest.Where(d => source.All(s => s.IdProjectionPerso != d.IdProjectionPerso)).Select(x => x.IdProjectionPerso).ToList();
                deleted.ForEach(id =>
                {
                    _persistenceHelper.RemoveEntites<IPAProjectionPerso>(dbContext, x => x.IdProjectionPerso, id);
                });
                await dbContext.SaveChangesAsync();
            }

            await _persistenceHelper.SaveChangesAsync(dbContext, source, dest, x => x.IdProjectionPerso, preserveDates);
        }

        /// <summary>
        /// Copying a single record to another schema is not supported; callers must use
        /// CopyEntities.
        /// </summary>
        public Task CopyEntity(IFendeVanDbContext dbContext, SchemaName destinationSchemaName, IPAProjectionPerso entity, bool preserveDates = false)
        {
            throw new System.NotSupportedException();
        }
    }
}
