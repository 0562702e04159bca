/*
 * Request sent through ShortBus that asks for an existing policy to be moved to another product
 * code.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Policies.Commands
{
    public class ChangePolicyProductCommand : IAsyncRequest<ChangePolicyProductCommandResponse>
    {
        public int PolicyId { get; set; }
        public string ProductCode { get; set; }
        public string ConnectionId { get; set; }
    }
}
