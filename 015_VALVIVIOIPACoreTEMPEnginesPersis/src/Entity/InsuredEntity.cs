/*
 * Makes the stored insured records match a source collection, keyed by InsuredId. When dest is
 * given, insureds missing from source are deleted together with their coverages, and each source
 * insured takes the ParticipantId of its dest counterpart. Source insureds whose participant
 * already exists then lose the Participant reference, except with the snapshot context. The
 * persistence helper saves last. The order matters because the existence check reads the
 * ParticipantId copied in the step before it.
 */
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Persistence;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;

namespace VALVIVIO.IPA.Core.TEMP.Engines.Persistence.Entity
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

                // Must run before the next step, which looks participants up by ParticipantId.
                UpdateParticipantIdWithinInsuredEntity(source, dest);

                RemoveParticipantPropertyWithinInsuredEntity(dbContext, source, dest);
            }

            await _persistenceHelper.SaveChangesAsync(dbContext, source, dest, x => x.InsuredId, preserveDates);
        }

        public Task CopyEntity(IFendeVanDbContext dbContext, SchemaName destinationSchemaName, Insured entity, bool preserveDates = false)
        {
            throw new System.NotImplementedException();
        }

        private async Task DeleteInsureds(IFendeVanDbContext dbContext, IEnumerable<Insured> source, IEnumerable<Insured> dest)
        {
            // An ID is deleted only if no source item has it. For example, source {1, 2} and dest
            // {1, 3} give {3}.
            var deletedInsuredIds = dest.Where(d => source.All(s => s.InsuredId != d.InsuredId)).Select(x => x.InsuredId).ToList();
            if (!deletedInsuredIds.Any()) return;

            deletedInsuredIds.ForEach(id =>
            {
                // The coverages for each ID are removed before the insured itself, within the same
                // pass.
                _persistenceHelper.RemoveEntites<InsuredCoverage>(dbContext, x => x.InsuredId, id);
                _persistenceHelper.RemoveEntites<Insured>(dbContext, x => x.InsuredId, id);
            });

            // This save commits the removals before the later steps and the final save run.
            await dbContext.SaveChangesAsync();
        }

        private void UpdateParticipantIdWithinInsuredEntity(IEnumerable<Insured> source, IEnumerable<Insured> dest)
        {
            var destInsureds = dest.Where(d => source.Any(s => s.InsuredId == d.InsuredId)).ToList();
            if (!destInsureds.Any()) return;

            // Update insured in source
            foreach (var destInsured in destInsureds)
            {
                // This cannot be null, because destInsureds holds only IDs present in source. The
                // assignment changes the source objects in place, so source must enumerate the
                // same instances each time for the change to reach the save.
                var sourceInsured = source.FirstOrDefault(x => x.InsuredId == destInsured.InsuredId);
                sourceInsured.ParticipantId = destInsured.ParticipantId;
            }
        }

        private void RemoveParticipantPropertyWithinInsuredEntity(IFendeVanDbContext dbContext, IEnumerable<Insured> source, IEnumerable<Insured> dest)
        {
            // The snapshot context keeps the Participant references unchanged.
            if (dbContext is FendeVanSnapshotDbContext) return;

            source.ToList().ForEach(insuredEntity =>
            {
                // Runs one database query per source insured.
                if (dbContext.Participants.Any(p => p.ParticipantId == insuredEntity.ParticipantId))
                {
                    // The insured then points to the existing participant only through
                    // ParticipantId.
                    insuredEntity.Participant = null;
                }
            });
        }
    }
}
