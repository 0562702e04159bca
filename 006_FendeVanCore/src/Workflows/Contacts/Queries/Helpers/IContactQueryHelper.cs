/*
 * Fetches contact information by contact id or by participant id, with an optional database
 * context that defaults to null.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Contacts.Common;

namespace FendeVan.Core.Workflows.Contacts.Queries.Helpers
{
    public interface IContactQueryHelper
    {
        Task<ContactInformation> GetContactById(int contactId, IFendeVanDbContext inputDbContext = null);

        Task<ContactInformation> GetContactByParticipantId(int participantId, IFendeVanDbContext inputDbContext = null);
    }
}
