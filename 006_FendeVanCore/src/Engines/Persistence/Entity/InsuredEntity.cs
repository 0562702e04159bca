/*
 * Synchronises insured records between a source set and a destination set. When a destination set
 * exists, insureds missing from source are deleted with their coverage links and relations and
 * saved. Matching source insureds then take the destination's ParticipantId, and their Participant
 * reference is cleared where that participant already exists in the context. Finally the helper
 * saves the pair keyed by InsuredId. The participant steps change the source objects, so callers
 * see those changes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Engines.Persistence.Helpers;

namespace FendeVan.Core.Engines.Persistence.Entity
{
    public class InsuredEntity : IEntityPersistence<Insured>
    {
        private readonly IPersistenceHelper _persistenceHelper;
        public InsuredEntity(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<Insured> source, IEnumerable<Insured> dest, bool preserveDates = false)
        {
            if (dest != null)
            {
                await DeleteInsureds(dbContext, source, dest);

                // This must run before the clearing step below, which tests the ParticipantId
                // copied in here.
                UpdateParticipantIdWithinInsuredEntity(source, dest);

                RemoveParticipantPropertyWithinInsuredEntity(dbContext, source, dest);
            }            

            await _persistenceHelper.SaveChangesAsync(dbContext, source, dest, x => x.InsuredId, preserveDates);
        }

        private async Task DeleteInsureds(IFendeVanDbContext dbContext, IEnumerable<Insured> source, IEnumerable<Insured> dest)
        {
            // Example: source {5,6} and dest {6,7} delete 7. For each id, coverage links and
            // relations where the insured is either parent or child are removed before the insured
            // itself.
            var destInsuredIdsToDelete = dest.Where(d => source.All(s => s.InsuredId != d.InsuredId)).Select(x => x.InsuredId).ToList();
            if (!destInsuredIdsToDelete.Any())
                return;

            destInsuredIdsToDelete.ForEach(id =>
            {
                _persistenceHelper.RemoveEntites<InsuredCoverage>(dbContext, x => x.InsuredId, id);
                _persistenceHelper.RemoveEntites<InsuredRelation>(dbContext, x => x.ParentInsuredId, id);
                _persistenceHelper.RemoveEntites<InsuredRelation>(dbContext, x => x.ChildInsuredId, id);
                _persistenceHelper.RemoveEntites<Insured>(dbContext, x => x.InsuredId, id);
            });

                await dbContext.SaveChangesAsync(false);
        }

        private void UpdateParticipantIdWithinInsuredEntity(IEnumerable<Insured> source, IEnumerable<Insured> dest)
        {
            var commonInsuredEntities = dest.Where(d => source.Any(s => s.InsuredId == d.InsuredId)).ToList();
            if (!commonInsuredEntities.Any())
                return;

            foreach (var destInsuredEntity in commonInsuredEntities)
                source.FirstOrDefault(x => x.InsuredId == destInsuredEntity.InsuredId).ParticipantId = destInsuredEntity.ParticipantId;
        }

        private void RemoveParticipantPropertyWithinInsuredEntity(IFendeVanDbContext dbContext, IEnumerable<Insured> source, IEnumerable<Insured> dest)
        {
            // The check compares the exact type, so a subclass of the snapshot context is not
            // skipped.
            if (dbContext.GetType() == typeof(FendeVanSnapshotDbContext))
                return;

            source.ToList().ForEach(insuredEntity =>
            {
                // This runs one query per source insured. Clearing the reference leaves only
                // ParticipantId for the save step.
                if (dbContext.Participants.Any(p => p.ParticipantId == insuredEntity.ParticipantId))
                    insuredEntity.Participant = null;
            });
        }

        public Task CopyEntity(IFendeVanDbContext dbContext, Models.Constants.SchemaName destinationSchemaName, Insured entity,
            bool preserveDates = false)
        {
            throw new System.NotImplementedException();
        }
    }
}
