/*
 * Result of portfolio creation, carrying the Portfolio entity returned by the create helper.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    public class CreatePortfolioCommandResponse : CommandResponse
    {
        public Portfolio Portfolio { get; set; }                
    }
}
