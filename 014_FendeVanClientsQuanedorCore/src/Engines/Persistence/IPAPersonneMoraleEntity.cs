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
    /// Makes the destination businesses (legal persons) of a policy match the source by IPA_EntrepriseId: those absent from the source are
    /// deleted, then the source set is saved.
    /// </summary>
    public class IPAPersonneMoraleEntity : IEntityPersistence<IPAEntreprise>
    {
        private readonly IPersistenceHelper _persistenceHelper;

        public IPAPersonneMoraleEntity(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<IPAEntreprise> source, IEnumerable<IPAEntreprise> dest, bool preserveDates = false)
        {
            if (dest != null)
            {
                var deleted = dest.Where(d => source.All(s => s.IPA_EntrepriseId != d.IPA_EntrepriseId)).Select(x => x.IPA_EntrepriseId).ToList();
                deleted.ForEach(id =>
                {
                    _persistenceHelper.RemoveEntites<IPAEntreprise>(dbContext, x => x.IPA_EntrepriseId, id);
                });
                await dbContext.SaveChangesAsync();
            }

            await _persistenceHelper.SaveChangesAsync(dbContext, source, dest, x => x.IPA_EntrepriseId, preserveDates);
        }

        /// <summary>
        /// Copying a single record to another schema is not supported; callers must use
        /// CopyEntities.
        /// </summary>
        public Task CopyEntity(IFendeVanDbContext dbContext, SchemaName destinationSchemaName, IPAEntreprise entity, bool preserveDates = false)
        {
            throw new System.NotSupportedException();
        }
    }
}
