/*
 * Contract for reading desktop tokens: a single token, or an agent's tokens with a flag for
 * showing expired ones.
 */
using FendeVan.Core.Workflows.DesktopTokens.Common;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.DesktopTokens.Queries.Helpers
{
    public interface IDesktopTokenQueryHelper
    {
        DesktopTokenInformation GetOnlyDesktopToken();
        Task<DesktopTokenInformation> GetOnlyDesktopTokenAsync();
        /// <summary>
        /// Async despite having no Async suffix, and it has no synchronous counterpart.
        /// </summary>
        Task<List<DesktopTokenInformation>> GetDesktopTokensFromAgentCode(string agentCode, bool showExpiredTokens);
    }
}
