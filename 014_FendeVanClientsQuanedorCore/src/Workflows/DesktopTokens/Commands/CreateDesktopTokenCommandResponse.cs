/*
 * Response returned by the desktop token handler, carrying the token the helper created.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Clients.Quanedor.Core.Workflows.DesktopTokens.Commands
{
    public class CreateDesktopTokenCommandResponse : CommandResponse
    {
        public DesktopToken DesktopToken { get; set; }
    }
}
