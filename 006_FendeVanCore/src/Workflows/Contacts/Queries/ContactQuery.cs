/*
 * Answers a request for one contact by its ContactId. The handler takes a context from the
 * factory, the query helper reads the contact through it, and the mapper turns the result into a
 * query response.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Contacts.Mappers;
using FendeVan.Core.Workflows.Contacts.Queries.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.Contacts.Queries
{
    public class ContactQuery : IAsyncRequest<ContactQueryResponse>
    {
        public int ContactId { get; set; }
    }

    [Bind]
    public class ContactQueryHandler : IAsyncRequestHandler<ContactQuery, ContactQueryResponse>
    {
        // constructor
        public ContactQueryHandler(IFendeVanDbContextFactory dbContextFactory, IContactQueryHelper contactQueryHelper, IContactMapper contactMapper)
        {
            _contactQueryHelper = contactQueryHelper;
            _dbContextFactory = dbContextFactory;
            _contactMapper = contactMapper;
        }

        // methods
        public async Task<ContactQueryResponse> HandleAsync(ContactQuery query)
        {
            var dbContext = _dbContextFactory.Get();

            // The same context is handed on, so the helper reads through it and does not take one
            // from the factory.
            var contactInformation = await _contactQueryHelper.GetContactById(query.ContactId, dbContext);

            return _contactMapper.MapContactQueryResponse(contactInformation);
        }

        // fields
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IContactQueryHelper _contactQueryHelper;
        private readonly IContactMapper _contactMapper;
    }
}
