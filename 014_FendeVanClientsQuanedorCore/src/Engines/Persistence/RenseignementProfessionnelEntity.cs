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
    /// Makes the destination professional details match the source by IdRenseignementProfessionnel: those absent from the source are
    /// deleted, then the source set is saved.
    /// </summary>
    public class RenseignementProfessionnelEntity : IEntityPersistence<RenseignementProfessionnel>
    {
        private readonly IPersistenceHelper _persistenceHelper;

        public RenseignementProfessionnelEntity(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<RenseignementProfessionnel> source, IEnumerable<RenseignementProfessionnel> dest, bool preserveDates = false)
        {
            if (dest != null)
            {
                var deleted = dest.Where(d => source.All(s => s.IdRenseignementProfessionnel != d.IdRenseignementProfessionnel)).Select(x => x.IdRenseignementProfessionnel).ToList();
                deleted.ForEach(id =>
                {
                    _persistenceHelper.RemoveEntites<RenseignementProfessionnel>(dbContext, x => x.IdRenseignementProfessionnel, id);
                });
                await dbContext.SaveChangesAsync();
            }

            await _persistenceHelper.SaveChangesAsync(dbContext, source, dest, x => x.IdRenseignementProfessionnel, preserveDates);
        }

        /// <summary>
        /// Copying a single record to another schema is not supported; callers must use
        /// CopyEntities.
        /// </summary>
        public Task CopyEntity(IFendeVanDbContext dbContext, SchemaName destinationSchemaName, RenseignementProfessionnel entity, bool preserveDates = false)
        {
            throw new System.NotSupportedException();
        }
    }
}
