/*
 * Converts contacts with AutoMapper between the entity, the shared information type, and the
 * command and response types. The constructor registers every map on Store first and only then
 * builds the mapper from it. Each Map call below therefore depends on a registration made in
 * Configure.
 */
using AutoMapper;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Contacts.Commands;
using FendeVan.Core.Workflows.Contacts.Common;
using FendeVan.Core.Workflows.Contacts.Queries;
using FendeVan.Core.Infrastructure.AutoMapper;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Contacts.Mappers
{
    [Bind]
    public class ContactMapper : BaseMapper, IContactMapper
    {
        // constructor
        public ContactMapper()
        {
            Configure();
            // The configuration is built from Store as it stands at this point, so maps must
            // already be registered before this line.
            MappingEngine = new Mapper(new MapperConfiguration(Store));
        }

        // methods
        public void Configure()
        {
            // Maps are registered in both directions between ContactInformation and the Contact
            // entity.
            Store.CreateMap<ContactInformation, Contact>();
            Store.CreateMap<Contact, ContactInformation>();

            Store.CreateMap<ContactInformation, ContactQueryResponse>();

            Store.CreateMap<ContactInformation, CreateContactCommand>();
            Store.CreateMap<ContactInformation, CreateContactCommandResponse>();
        }

        public Contact MapContact(ContactInformation contactInformation)
        {
            return MappingEngine.Map<Contact>(contactInformation);
        }

        public ContactInformation MapContactInformation(Contact contactEntity)
        {
            return MappingEngine.Map<ContactInformation>(contactEntity);
        }

        public ContactInformation MapContactInformation(CreateContactCommand createContactCommand)
        {
            // Maps into a new CreateContactCommand, which is returned through its
            // ContactInformation base type.
            return MappingEngine.Map<CreateContactCommand>(createContactCommand);
        }

        public CreateContactCommandResponse MapCreateContactCommandResponse(ContactInformation contactInformation)
        {
            return MappingEngine.Map<CreateContactCommandResponse>(contactInformation);
        }

        public ContactQueryResponse MapContactQueryResponse(ContactInformation contactInformation)
        {
            return MappingEngine.Map<ContactQueryResponse>(contactInformation);
        }
    }

}
