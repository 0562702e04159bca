/*
 * Answers a request for the contact tied to a participant. The handler takes a context from the
 * factory and has the query helper read the contact by participant id through that context. It
 * then maps the resulting contact information to a query response.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Contacts.Mappers;
using FendeVan.Core.Workflows.Contacts.Queries.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.Contacts.Queries
{
    public class ContactByParticipantQuery : IAsyncRequest<ContactQueryResponse>
    {
        public int ParticipantId { get; set; }
    }

    [Bind]
    public class ContactByParticipantQueryHandler : IAsyncRequestHandler<ContactByParticipantQuery, ContactQueryResponse>
    {
        // constructor
        public ContactByParticipantQueryHandler(IFendeVanDbContextFactory dbContextFactory, IContactQueryHelper contactQueryHelper, IContactMapper contactMapper)
        {
            _contactQueryHelper = contactQueryHelper;
            _dbContextFactory = dbContextFactory;
            _contactMapper = contactMapper;
        }

        // methods
        public async Task<ContactQueryResponse> HandleAsync(ContactByParticipantQuery query)
        {
            var dbContext = _dbContextFactory.Get();

            // Passing the context means the helper uses it and does not take a second one from the
            // factory.
            var contactInformation = await _contactQueryHelper.GetContactByParticipantId(query.ParticipantId, dbContext);

            // The helper's result is passed to the mapper as it is, with no check here.
            return _contactMapper.MapContactQueryResponse(contactInformation);
        }

        // fields
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IContactQueryHelper _contactQueryHelper;
        private readonly IContactMapper _contactMapper;
    }
}
