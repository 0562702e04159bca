/*
 * Result of a bulk reassignment, whose Success holds the helper's boolean outcome.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    public class AssignPortfoliosCommandResponse : CommandResponse
    {
        public bool Success { get; set; }        
    }
}
