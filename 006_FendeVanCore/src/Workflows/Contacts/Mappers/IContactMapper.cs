/*
 * Converts between contact entities, contact information, the create-contact command and the query
 * and create responses; contact information is on one side of every mapping, so it is the hub all
 * conversions pass through.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Contacts.Commands;
using FendeVan.Core.Workflows.Contacts.Common;
using FendeVan.Core.Workflows.Contacts.Queries;

namespace FendeVan.Core.Workflows.Contacts.Mappers
{
    public interface IContactMapper
    {
        Contact MapContact(ContactInformation contactInformation);

        ContactInformation MapContactInformation(Contact contactEntity);

        ContactInformation MapContactInformation(CreateContactCommand createContactCommand);

        ContactQueryResponse MapContactQueryResponse(ContactInformation contactInformation);

        CreateContactCommandResponse MapCreateContactCommandResponse(ContactInformation contactInformation);
    }
}
