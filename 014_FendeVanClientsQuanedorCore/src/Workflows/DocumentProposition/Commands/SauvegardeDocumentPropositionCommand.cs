/*
 * Request to save or clear a policy's proposition document; the handler uses EstNouvellePropo to
 * choose between deleting existing documents and storing the supplied one.
 */
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Clients.Quanedor.Core.Workflows.DocumentProposition.Commands
{
    public class SauvegardeDocumentPropositionCommand : IAsyncRequest<SauvegardeDocumentPropositionCommandResponse>
    {
        public int PortfolioId { get; set; }

        public int PolicyId { get; set; }

        public string NomDocumentProposition { get; set; }

        public byte[] ContenuDocumentProposition { get; set; }

        public System.DateTime DateReceptionDocumentProposition { get; set; }

        public bool IsHomeOffice { get; set; }
        public bool EstNouvellePropo { get; set; }
    }
}
