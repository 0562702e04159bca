/*
 * Request for a new premium payment on the policy with PolicyId, tagged with the caller's
 * ConnectionId.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Payments.Commands
{
    public class CreatePaymentCommand : IAsyncRequest<CreatePaymentCommandResponse>
    {
        public int PolicyId { get; set; }
        public string ConnectionId { get; set; }
    }
}
