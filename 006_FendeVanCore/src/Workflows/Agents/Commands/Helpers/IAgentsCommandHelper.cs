/*
 * Creates and updates agents, each in an async and a sync form with the same parameters. Creating
 * returns the new agent's int id; updating takes an agent id and has no parameters for the code or
 * the guest flag.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Agents.Commands.Helpers
{
    public interface IAgentsCommandHelper
    {
        Task<int> CreateAgentAsync(
            string code,
            string firstName,
            string lastName,
            string email,
            bool? isGuest,
            ICollection<string> roles,
            ICollection<string> delegates,
            string userGroup);

        Task UpdateAgentAsync(
            int agentId,
            string firstName,
            string lastName,
            string email,
            ICollection<string> roles,
            ICollection<string> delegates,
            string userGroup);


        /// <summary>
        /// Synchronous twin of CreateAgentAsync with an identical parameter list.
        /// </summary>
        int CreateAgent(
            string code,
            string firstName,
            string lastName,
            string email,
            bool? isGuest,
            ICollection<string> roles,
            ICollection<string> delegates,
            string userGroup);

        void UpdateAgent(
            int agentId,
            string firstName,
            string lastName,
            string email,
            ICollection<string> roles,
            ICollection<string> delegates,
            string userGroup);
    }
}
