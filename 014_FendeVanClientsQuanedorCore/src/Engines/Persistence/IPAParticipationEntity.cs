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
    /// Makes the destination participation records match the source by IdParticipation: those absent from the source are
    /// deleted, then the source set is saved.
    /// </summary>
    public class IPAParticipationEntity : IEntityPersistence<IPAParticipation>
    {
        private readonly IPersistenceHelper _persistenceHelper;

        public IPAParticipationEntity(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<IPAParticipation> source, IEnumerable<IPAParticipation> dest, bool preserveDates = false)
        {
            if (dest != null)
            {
                var deleted = dest.Where(d => source.All(s => s.IdParticipation != d.IdParticipation)).Select(x => x.IdParticipation).ToList();
                deleted.ForEach(id =>
                {
                    _persistenceHelper.RemoveEntites<IPAParticipation>(dbContext, x => x.IdParticipation, id);
                });
                await dbContext.SaveChangesAsync();
            }

            await _persistenceHelper.SaveChangesAsync(dbContext, source, dest, x => x.IdParticipation, preserveDates);
        }

        /// <summary>
        /// Copying a single record to another schema is not supported; callers must use
        /// CopyEntities.
        /// </summary>
        public Task CopyEntity(IFendeVanDbContext dbContext, SchemaName destinationSchemaName, IPAParticipation entity, bool preserveDates = false)
        {
            throw new System.NotSupportedException();
        }
    }
}
