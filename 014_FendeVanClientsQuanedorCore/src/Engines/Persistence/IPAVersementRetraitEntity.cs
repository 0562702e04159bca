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
    /// Makes the destination deposits and withdrawals match the source by IdVersementRetrait: those absent from the source are
    /// deleted, then the source set is saved.
    /// </summary>
    public class IPAVersementRetraitEntity : IEntityPersistence<IPAVersementRetrait>
    {
        private readonly IPersistenceHelper _persistenceHelper;

        public IPAVersementRetraitEntity(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<IPAVersementRetrait> source, IEnumerable<IPAVersementRetrait> dest, bool preserveDates = false)
        {
            if (dest != null)
            {
                var deleted = dest.Where(d => source.All(s => s.IdVersementRetrait != d.IdVersementRetrait)).Select(x => x.IdVersementRetrait).ToList();
                deleted.ForEach(id =>
                {
                    _persistenceHelper.RemoveEntites<IPAVersementRetrait>(dbContext, x => x.IdVersementRetrait, id);
                });
                await dbContext.SaveChangesAsync();
            }

            await _persistenceHelper.SaveChangesAsync(dbContext, source, dest, x => x.IdVersementRetrait, preserveDates);
        }

        /// <summary>
        /// Copying a single record to another schema is not supported; callers must use
        /// CopyEntities.
        /// </summary>
        public Task CopyEntity(IFendeVanDbContext dbContext, SchemaName destinationSchemaName, IPAVersementRetrait entity, bool preserveDates = false)
        {
            throw new System.NotSupportedException();
        }
    }
}
