/*
 * Contract for changing an agent's delegate links, with each operation offered as a blocking call
 * and a Task-returning twin taking the same parameters.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.AgentDelegates.Command.Helpers
{
    public interface IAgentDelegatesCommandHelper
    {
        void CreateAgentDelegates(int agentId, ICollection<int> delegateIds);
        Task CreateAgentDelegatesAsync(int agentId, ICollection<int> delegateIds);

        void DeleteAgentDelegates(int agentId, ICollection<int> delegateIds);
        Task DeleteAgentDelegatesAsync(int agentId, ICollection<int> delegateIds);

        /// <summary>
        /// Unlike create and delete, the update takes delegate codes as strings rather than numeric
        /// ids.
        /// </summary>
        void UpdateAgentDelegates(int agentId, ICollection<string> delegateCodes);
        Task UpdateAgentDelegatesAsync(int agentId, ICollection<string> delegateCodes);
    }
}
