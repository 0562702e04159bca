/*
 * Result of clearing a portfolio's dependent rows; Success is set true once all deletes complete.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    public class DeletePortfolioRelatedEntitesCommandResponse : CommandResponse
    {        
        public bool Success { get; set; }
    }
}
