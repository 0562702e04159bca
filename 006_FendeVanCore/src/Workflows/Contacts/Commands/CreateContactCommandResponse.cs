/*
 * Result of contact creation: the contact's fields and its assigned ContactId.
 */
using FendeVan.Core.Workflows.Contacts.Common;

namespace FendeVan.Core.Workflows.Contacts.Commands
{
    public class CreateContactCommandResponse : ContactInformation
    {
    }
}
