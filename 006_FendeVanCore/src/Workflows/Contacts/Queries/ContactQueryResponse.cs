/*
 * Query result carrying a contact's fields, as produced by the mapper.
 */
using FendeVan.Core.Workflows.Contacts.Common;

namespace FendeVan.Core.Workflows.Contacts.Queries
{
    public class ContactQueryResponse : ContactInformation
    {
    }
}
