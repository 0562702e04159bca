/*
 * Outcome of a contact update: the inherited messages plus the requested contact id.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Contacts.Commands
{
    public class UpdateContactCommandResponse : CommandResponse
    {
        public int? EntityId { get; set; }
    }
}
