/*
 * Shared contact data: the inherited base fields plus the ContactId.
 */
using FendeVan.Shared.Models.Common;

namespace FendeVan.Core.Workflows.Contacts.Common
{
    public class ContactInformation : BaseContactInformation
    {
        public int ContactId { get; set; }
    }
}
