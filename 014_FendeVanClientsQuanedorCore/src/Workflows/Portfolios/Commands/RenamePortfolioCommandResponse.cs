using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Commands
{
    /// <summary>
    /// Résultat du renommage; ValidationMessages holds the reasons the name was refused.
    /// </summary>
    public class RenamePortfolioCommandResponse : IPACommandResponseWithValidation
    {
        public int PortfolioId { get; set; }
    }
}
