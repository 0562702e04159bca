/*
 * Result of a proposition document lookup: the raw document bytes, and whether a stored document
 * was found.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Clients.Quanedor.Core.Workflows.DocumentProposition.Commands
{
    public class ObtenirDocumentPropositionCommandResponse: CommandResponseWithValidation
    {
        public byte[] ContenuDocumentProposition { get; set; }

        public bool IsValid { get; set; }
    }
}
