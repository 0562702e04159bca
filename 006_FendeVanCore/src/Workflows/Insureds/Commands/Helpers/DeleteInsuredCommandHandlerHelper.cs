/*
 * Deletes the participant whose id matches, using the library's batch DeleteAsync query rather
 * than loading the entity first.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using EntityFramework.Extensions;

namespace FendeVan.Core.Workflows.Insureds.Commands.Helpers
{
    public class DeleteInsuredCommandHandlerHelper : IDeleteInsuredCommandHandlerHelper
    {
        public async Task CleanUpRelatedParticipant(IFendeVanDbContext dbContext, int participantId)
        {
            // An id of zero means there is no participant, so no query is run.
            if (participantId == 0)
                return;

            await dbContext.Participants.Where(p => p.ParticipantId == participantId).DeleteAsync();
        }
    }
}
