/*
 * Result of saving or clearing a proposition document; PortfolioId is set only on the save path.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Clients.Quanedor.Core.Workflows.DocumentProposition.Commands
{
    public class SauvegardeDocumentPropositionCommandResponse : CommandResponseWithValidation
    {
        public int PortfolioId { get; set; }

        public bool IsValid { get; set; }
    }
}
