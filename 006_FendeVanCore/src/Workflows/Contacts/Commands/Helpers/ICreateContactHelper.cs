/*
 * Creates a contact for a participant from contact information and returns an int, with an
 * optional database context that defaults to null.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Contacts.Common;

namespace FendeVan.Core.Workflows.Contacts.Commands.Helpers
{
    public interface ICreateContactHelper
    {
        Task<int> CreateContact(int participantId, ContactInformation contactInformation, IFendeVanDbContext inputDbContext = null);
    }
}
