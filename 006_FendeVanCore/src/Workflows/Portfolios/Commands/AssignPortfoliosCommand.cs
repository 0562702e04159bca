/*
 * Request to reassign cases from one agent id to another, answered by
 * AssignPortfoliosCommandResponse.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    public class AssignPortfoliosCommand : IAsyncRequest<AssignPortfoliosCommandResponse>
    {
        public int FromAgentId { get; set; }
        public int ToAgentId { get; set; }        
    }
}
