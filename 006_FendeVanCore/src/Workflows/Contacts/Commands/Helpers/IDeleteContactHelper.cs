/*
 * Deletes one contact by id or every contact of a participant, each in a sync and an async form,
 * with an optional database context that defaults to null.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.Contacts.Commands.Helpers
{
    public interface IDeleteContactHelper
    {
        void DeleteContact(int contactId, IFendeVanDbContext inputDbContext = null);

        Task DeleteContactAsync(int contactId, IFendeVanDbContext inputDbContext = null);

        void DeleteAllContactsForParticipant(int participantId, IFendeVanDbContext inputDbContext = null);

        Task DeleteAllContactsForParticipantAsync(int participantId, IFendeVanDbContext inputDbContext = null);
    }
}
