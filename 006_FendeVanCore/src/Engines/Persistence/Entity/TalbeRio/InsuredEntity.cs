/*
 * Syncs destination insureds to a source set in a fixed order when a destination set exists.
 * Unmatched destination insureds and their insured-annuity links are deleted and saved. Each
 * surviving source insured then takes its ParticipantId from the matching destination row, and
 * outside the snapshot context its Participant reference is cleared where that participant already
 * exists. The helper finally saves source against dest keyed on InsuredId. The middle two steps
 * change the source objects themselves.
 */
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Engines.Persistence.Entity.TalbeRio
{
    public class InsuredEntity : IEntityPersistence<Insured>
    {
        private readonly IPersistenceHelper _persistenceHelper;

        public InsuredEntity(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<Insured> source,
            IEnumerable<Insured> dest, bool preserveDates = false)
        {
            if (dest != null)
            {
                await DeleteInsureds(dbContext, source, dest);
                // Must run before the next step, which checks Participants using the ParticipantId
                // copied here.
                UpdateParticipantIdWithinInsuredEntity(source, dest);
                RemoveParticipantPropertyWithinInsuredEntity(dbContext, source, dest);
            }

            await _persistenceHelper.SaveChangesAsync<Insured>(dbContext, source, dest, x => x.InsuredId, preserveDates);
        }

        public Task CopyEntity(IFendeVanDbContext dbContext, SchemaName destinationSchemaName,
            Insured entity,
            bool preserveDates = false)
        {
            throw new System.NotSupportedException();
        }

        private async Task DeleteInsureds(IFendeVanDbContext dbContext, IEnumerable<Insured> source,
            IEnumerable<Insured> dest)
        {
            var insuredDestIdsToRemove = dest
                .Where(d => source.All(s => s.InsuredId != d.InsuredId))
                .Select(x => x.InsuredId)
                .ToList();

            // No unmatched ids means nothing is deleted and no save is issued.
            if (!insuredDestIdsToRemove.Any())
            {
                return;
            }
            insuredDestIdsToRemove.ForEach(id =>
            {
                // Insured-annuity links go before the insured they point to.
                _persistenceHelper.RemoveEntites<InsuredAnnuity>(dbContext, x => x.InsuredId, id);
                _persistenceHelper.RemoveEntites<Insured>(dbContext, x => x.InsuredId, id);
            });
            await dbContext.SaveChangesAsync(false);
        }

        /// <summary>
        /// ParticipantId field of Insured entity is nullable
        /// </summary>
        /// <param name="source"></param>
        /// <param name="dest"></param>
        private void UpdateParticipantIdWithinInsuredEntity(IEnumerable<Insured> source, IEnumerable<Insured> dest)
        {
            // Only dest insureds that also exist in source are kept, so the FirstOrDefault below
            // always finds a row.
            var destInsuredList = dest.Where(d => source.Any(s => s.InsuredId == d.InsuredId)).ToList();
            if (!destInsuredList.Any())
            {
                return;
            }
            foreach (var destInsuredEntity in destInsuredList)
            {
                // Dest value wins: source insured 7 with ParticipantId 3 and dest insured 7 with
                // ParticipantId 9 leaves source 7 holding 9.
                source.FirstOrDefault(x => x.InsuredId == destInsuredEntity.InsuredId)
                    .ParticipantId = destInsuredEntity.ParticipantId;
            }
        }

        /// <summary>
        /// ParticipantId field of Insured entity is nullable
        /// </summary>
        /// <param name="source"></param>
        /// <param name="dest"></param>
        private void RemoveParticipantPropertyWithinInsuredEntity(IFendeVanDbContext dbContext, IEnumerable<Insured> source,
            IEnumerable<Insured> dest)
        {
            // Exact type comparison, so a context derived from the snapshot type still goes on to
            // the checks below.
            if (dbContext.GetType() == typeof(FendeVan.Core.Models.DatabaseContexts.FendeVanSnapshotDbContext))
                return;

            var sourceInsuredList = source.ToList();

            sourceInsuredList.ForEach(insuredEntity =>
            {
                // One Participants query per source insured; when the id is found, the object
                // reference is dropped and only ParticipantId remains for the save.
                if(dbContext.Participants.Any(p => p.ParticipantId == insuredEntity.ParticipantId))
                    insuredEntity.Participant = null;
            });
        }
    }
}
