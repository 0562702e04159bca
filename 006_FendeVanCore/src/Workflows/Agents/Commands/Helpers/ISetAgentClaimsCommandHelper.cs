/*
 * Handles a set-agent-claims command and returns its response as a Task.
 */
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Agents.Commands.Helpers
{
    public interface ISetAgentClaimsCommandHelper
    {
        Task<SetAgentClaimsCommandResponse> SetAgentClaims(SetAgentClaimsCommand command);
    }
}
