/*
 * Synchronises policies between a source set and a destination set. Destination policies whose
 * PolicyId is absent from source are removed through the persistence helper and saved before
 * anything else. The helper then saves the pair keyed by PolicyId. Removal is skipped when the
 * destination is null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Engines.Persistence.Helpers;

namespace FendeVan.Core.Engines.Persistence.Entity
{
    public class PolicyEntity : IEntityPersistence<Policy>
    {
        private readonly IPersistenceHelper _persistenceHelper;
        public PolicyEntity(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<Policy> source, IEnumerable<Policy> dest, bool preserveDates = false)
        {
            if (dest != null)
            {
                // Example: source {4,5} and dest {5,6} remove 6. An empty source removes every
                // destination policy, and source must be non-null whenever dest is.
                var destToRemove = dest.Where(d => source.All(s => s.PolicyId != d.PolicyId)).Select(x => x.PolicyId).ToList();
                if (destToRemove.Any())
                {
                    destToRemove.ForEach(id => 
                        _persistenceHelper.RemoveEntites<Policy>(dbContext, x => x.PolicyId, id));

                    await dbContext.SaveChangesAsync(false);
                }
            }        

            await _persistenceHelper.SaveChangesAsync(dbContext, source, dest, x => x.PolicyId, preserveDates);
        }

        public Task CopyEntity(IFendeVanDbContext dbContext, Models.Constants.SchemaName destinationSchemaName, Policy entity,
            bool preserveDates = false)
        {
            throw new System.NotImplementedException();
        }
    }
}
