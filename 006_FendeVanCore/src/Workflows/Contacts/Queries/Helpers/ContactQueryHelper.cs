/*
 * Reads a single contact, either by its own id or by participant id, and maps it to contact
 * information. Each method uses the caller's context when one is given and otherwise takes one
 * from the factory.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Contacts.Common;
using FendeVan.Core.Workflows.Contacts.Mappers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Contacts.Queries.Helpers
{
    [Bind]
    public class ContactQueryHelper : IContactQueryHelper
    {
        // constructor
        public ContactQueryHelper(IFendeVanDbContextFactory dbContextFactory, IContactMapper contactMapper)
        {
            _dbContextFactory = dbContextFactory;
            _contactMapper = contactMapper;
        }

        // methods
        public async Task<ContactInformation> GetContactById(int contactId, IFendeVanDbContext inputDbContext = null)
        {
            // FirstOrDefaultAsync yields null when no contact matches, and that null is passed to
            // the mapper as it is.
            var contactEntity = await (inputDbContext ?? _dbContextFactory.Get()).Contacts.Where(x => x.ContactId == contactId).FirstOrDefaultAsync();

            return _contactMapper.MapContactInformation(contactEntity);
        }

        public async Task<ContactInformation> GetContactByParticipantId(int participantId, IFendeVanDbContext inputDbContext = null)
        {
            // Filters through the Participant navigation property; if several contacts match, only
            // the first row returned is used.
            var contactEntity = await (inputDbContext ?? _dbContextFactory.Get()).Contacts.Where(x => x.Participant.ParticipantId == participantId).FirstOrDefaultAsync();

            return _contactMapper.MapContactInformation(contactEntity);
        }

        // fields
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IContactMapper _contactMapper;
    }

}
