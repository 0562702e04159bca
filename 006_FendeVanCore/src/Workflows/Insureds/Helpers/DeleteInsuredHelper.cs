/*
 * Removes a participant and its contacts inside a database context supplied by the caller,
 * offering asynchronous and synchronous forms with the same steps. Contacts are deleted first, and
 * then the participant row is removed by a batch delete sent directly to the database.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Contacts.Commands.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System.Linq;
using Z.EntityFramework.Plus;

namespace FendeVan.Core.Workflows.Insureds.Helpers
{
    [Bind]
    public class DeleteInsuredHelper : IDeleteInsuredHelper
    {
        private readonly IDeleteContactHelper _deleteContactHelper;

        public DeleteInsuredHelper(IDeleteContactHelper deleteContactHelper)
        {
            _deleteContactHelper = deleteContactHelper;
        }

        public async Task CleanUpRelatedParticipant(IFendeVanDbContext dbContext, int participantId)
        {
            // A participant id of 0 skips both deletions entirely.
            if (participantId == 0) return;

            await _deleteContactHelper.DeleteAllContactsForParticipantAsync(participantId, dbContext);

            // The batch delete runs immediately and bypasses the context's change tracking, so no
            // SaveChanges call is needed for it.
            await dbContext
                .Participants
                .Where(p => p.ParticipantId == participantId)
                .DeleteAsync();
        }

        public void CleanUpRelatedParticipantSync(IFendeVanDbContext dbContext, int participantId)
        {
            if (participantId == 0) return;
            _deleteContactHelper.DeleteAllContactsForParticipant(participantId, dbContext);

            dbContext
                .Participants
                .Where(p => p.ParticipantId == participantId)
                .Delete();
        }
    }
}
