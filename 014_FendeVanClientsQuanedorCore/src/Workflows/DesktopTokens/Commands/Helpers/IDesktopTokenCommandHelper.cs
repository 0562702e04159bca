using FendeVan.Core.Models;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Core.Workflows.DesktopTokens.Commands.Helpers
{
    /// <summary>
    /// Interface spécifique to the app for the commands of the desktop token
    /// </summary>
    public interface IDesktopTokenCommandHelper
    {
        /// <summary>
        /// Every operation comes as an async and a sync pair. Implementations should keep the two
        /// behaving the same.
        /// </summary>
        Task<DesktopToken> CreateDesktopTokenAsync(string agentCode, string cpuId);
        DesktopToken CreateDesktopToken(string agentCode, string cpuId);

        /// <summary>
        /// This creates the token if it is absent and updates it otherwise, so calling it twice
        /// with the same token gives no duplicate.
        /// </summary>
        Task CreateOrUpdateTokenFromTokenAsync(DesktopToken desktopToken);
        void CreateOrUpdateTokenFromToken(DesktopToken desktopToken);

        /// <summary>
        /// This removes every desktop token, not only those of one agent.
        /// </summary>
        Task DeleteAllDesktopTokensAsync();
        void DeleteAllDesktopTokens();
    }
}
