/*
 * Request message asking for a desktop token for an agent code and CPU identifier.
 */
using ShortBus;

namespace FendeVan.Clients.Quanedor.Core.Workflows.DesktopTokens.Commands
{
    public class CreateDesktopTokenCommand : IAsyncRequest<CreateDesktopTokenCommandResponse>
    {
        public string AgentCode { get; set; }
        public string CPUId { get; set; }
    }
}
