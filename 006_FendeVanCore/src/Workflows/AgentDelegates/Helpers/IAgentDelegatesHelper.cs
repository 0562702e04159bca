using System.Threading.Tasks;
using FendeVan.Core.Workflows.AgentDelegates.Queries;

namespace FendeVan.Core.Workflows.AgentDelegates.Helpers
{
    /// <summary>
    /// Reads the delegates of an agent.
    /// </summary>
    public interface IAgentDelegatesHelper
    {
        Task<AgentDelegatesQueryResponse> GetAgentDelegates(AgentDelegatesQuery query);
    }
}
