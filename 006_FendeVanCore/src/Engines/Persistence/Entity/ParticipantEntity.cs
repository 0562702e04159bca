/*
 * Synchronises participants between a source set and a destination set. Destination participants
 * whose ParticipantId is absent from source are removed one id at a time through the persistence
 * helper, and the removal is saved. The helper then saves the pair keyed by ParticipantId. A null
 * destination skips removal entirely.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Engines.Persistence.Helpers;

namespace FendeVan.Core.Engines.Persistence.Entity
{
    public class ParticipantEntity : IEntityPersistence<Participant>
    {
        private readonly IPersistenceHelper _persistenceHelper;
        public ParticipantEntity(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<Participant> source, IEnumerable<Participant> dest, bool preserveDates = false)
        {
            if (dest != null)
            {
                // Example: source {1} and dest {1,2} remove 2. An empty source removes every
                // destination participant. Source must be non-null here because it is enumerated
                // for each destination item.
                var destToRemove = dest.Where(d => source.All(s => s.ParticipantId != d.ParticipantId)).Select(x => x.ParticipantId).ToList();
                if (destToRemove.Any())
                {
                    destToRemove.ForEach(id => 
                        _persistenceHelper.RemoveEntites<Participant>(dbContext, x => x.ParticipantId, id));

                    await dbContext.SaveChangesAsync(false);
                }
            }        

            await _persistenceHelper.SaveChangesAsync(dbContext, source, dest, x => x.ParticipantId, preserveDates);
        }

        public Task CopyEntity(IFendeVanDbContext dbContext, Models.Constants.SchemaName destinationSchemaName, Participant entity,
            bool preserveDates = false)
        {
            throw new System.NotImplementedException();
        }
    }
}
