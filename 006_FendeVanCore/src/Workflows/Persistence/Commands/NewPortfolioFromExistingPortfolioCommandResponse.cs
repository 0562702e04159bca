/*
 * Result of a portfolio copy: the new portfolio's id and whether the copy succeeded.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Persistence.Commands
{
    public class NewPortfolioFromExistingPortfolioCommandResponse : CommandResponse
    {
        public int PortfolioId { get; set; }
        public bool Success { get; set; }
    }
}
