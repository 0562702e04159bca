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
    /// Makes the destination matching references match the source by IdReferenceAppariement: those absent from the source are
    /// deleted, then the source set is saved.
    /// </summary>
    public class IPAReferenceAppariementEntity : IEntityPersistence<IPAReferenceAppariement>
    {
        private readonly IPersistenceHelper _persistenceHelper;

        public IPAReferenceAppariementEntity(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<IPAReferenceAppariement> source, IEnumerable<IPAReferenceAppariement> dest, bool preserveDates = false)
        {
            if (dest != null)
            {
                var deleted = dest.Where(d => source.All(s => s.IdReferenceAppariement != d.IdReferenceAppariement)).Select(x => x.IdReferenceAppariement).ToList();
                deleted.ForEach(id =>
                {
                    _persistenceHelper.RemoveEntites<IPAReferenceAppariement>(dbContext, x => x.IdReferenceAppariement, id);
                });
                await dbContext.SaveChangesAsync();
            }

            await _persistenceHelper.SaveChangesAsync(dbContext, source, dest, x => x.IdReferenceAppariement, preserveDates);
        }

        /// <summary>
        /// Copying a single record to another schema is not supported; callers must use
        /// CopyEntities.
        /// </summary>
        public Task CopyEntity(IFendeVanDbContext dbContext, SchemaName destinationSchemaName, IPAReferenceAppariement entity, bool preserveDates = false)
        {
            throw new System.NotSupportedException();
        }
    }
}
