/*
 * Applies an update-contact command to a contact entity through the given context, taking a
 * ContactUpdaterInformation and returning one as a Task.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Contacts.Common;

namespace FendeVan.Core.Workflows.Contacts.Commands.Updaters
{
    public interface IContactFieldUpdater
    {
        Task<ContactUpdaterInformation> Update(UpdateContactCommand command, Core.Models.Contact contactToUpdate, IFendeVanDbContext dbContext, ContactUpdaterInformation contactUpdaterInformation);
    }
}
