/*
 * Contract for creating desktop tokens from an agent code and CPU id, saving a given token by
 * create or update, and deleting every token, in async and sync forms.
 */
using FendeVan.Core.Models;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.DesktopTokens.Commands.Helpers
{
    public interface IDesktopTokenCommandHelper
    {
        Task<DesktopToken> CreateDesktopTokenAsync(string agentCode, string cpuId);
        DesktopToken CreateDesktopToken(string agentCode, string cpuId);

        Task CreateOrUpdateTokenFromTokenAsync(DesktopToken desktopToken);
        void CreateOrUpdateTokenFromToken(DesktopToken desktopToken);

        Task DeleteAllDesktopTokensAsync();
        void DeleteAllDesktopTokens();
    }
}
