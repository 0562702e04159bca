/*
 * Result of a delete request, mapping each processed portfolio id, as a string, to its
 * DeletePortfolioInformation status.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.Portfolios.Common;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    public class DeletePortfolioCommandResponse : CommandResponse
    {
        public Dictionary<string, DeletePortfolioInformation> DeleteStatus { get; set; }        
    }
}
