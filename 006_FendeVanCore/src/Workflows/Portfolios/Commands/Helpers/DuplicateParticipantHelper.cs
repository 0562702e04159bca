/*
 * Copies the participants behind a policy's insureds from one context into another, then repoints
 * the copied insureds at the new participant rows. Participants are read through the source
 * policy's insureds and inserted into the destination one at a time by the persistence engine. A
 * set-based update then rewrites ParticipantId on those destination insureds of the inserted
 * policy that still hold the source id, so the insureds must already exist in the destination.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Z.EntityFramework.Plus;

namespace FendeVan.Core.Workflows.Portfolios.Commands.Helpers
{
    [Bind(SchemaName.Case)]
    public class DuplicateParticipantHelper : IDuplicateParticipantHelper
    {
        private readonly FendeVan.Shared.Engines.Persistence.Interfaces.IPersistenceEngine _persistenceEngine;

        public DuplicateParticipantHelper(FendeVan.Shared.Engines.Persistence.Interfaces.IPersistenceEngine persistenceEngine)
        {
            _persistenceEngine = persistenceEngine;
        }

        public async Task Duplicate(IFendeVanDbContext sourceDbContext, IFendeVanDbContext destDbContext, Policy sourcePolicy, Policy insertedPolicy, bool preserveIdentity = true)
        {
            var participants = await sourceDbContext.Insureds
               .Where(insured => insured.PolicyId == sourcePolicy.PolicyId)
               .Select(x => x.Participant)
               .ToListAsync();

            foreach (var participant in participants)
            {
                var sourceParticipantId = participant.ParticipantId;
                // Set on the tracked source entity, so the copy carries the inserted policy's
                // portfolio.
                participant.PortfolioId = insertedPolicy.PortfolioId;

                var insertedEntities = await _persistenceEngine.InsertEntity<Participant>(sourceDbContext, destDbContext, participant, preserveIdentity, SchemaName.Case);
                var insertedParticipant = insertedEntities.OfType<Participant>().First();

                // This runs as one database update without loading the entities. Because it
                // matches on the id captured before the insert, each pass only touches rows that
                // still hold that source participant.
                await destDbContext.Insureds
                    .Where(insured => insured.ParticipantId == sourceParticipantId && insured.PolicyId == insertedPolicy.PolicyId)
                    .UpdateAsync(insured => new Insured()
                    {
                        ParticipantId = insertedParticipant.ParticipantId
                    });
            }
        }
    }
}
