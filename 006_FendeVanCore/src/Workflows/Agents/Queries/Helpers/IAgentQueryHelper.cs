/*
 * Contract for looking up agents by id or code, returning AgentInformation for a single match and
 * AgentMiniInformation lists for code searches, each in async and sync forms.
 */
using FendeVan.Core.Workflows.Agents.Common;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Agents.Queries.Helpers
{
    public interface IAgentQueryHelper
    {
        Task<bool> AgentExistsAsync(string agentCode);
        bool AgentExists(string agentCode);

        Task<AgentInformation> AgentFromIdAsync(int agentId);
        AgentInformation AgentFromId(int agentId);

        Task<AgentInformation> AgentFromCodeAsync(string agentCode);
        AgentInformation AgentFromCode(string agentCode);

        /// <summary>
        /// A single code can yield a list here, and the isHomeOffice flag is passed along with it.
        /// </summary>
        Task<List<AgentMiniInformation>> AgentsFromCodeAsync(string agentCode, bool isHomeOffice);
        List<AgentMiniInformation> AgentsFromCode(string agentCode, bool isHomeOffice);

        /// <summary>
        /// Takes a collection of codes and returns one list.
        /// </summary>
        Task<List<AgentMiniInformation>> AgentsFromCodesAsync(ICollection<string> agentCodes);
        List<AgentMiniInformation> AgentsFromCodes(ICollection<string> agentCodes);
    }
}
