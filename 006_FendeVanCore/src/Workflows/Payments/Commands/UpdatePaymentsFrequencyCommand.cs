/*
 * Request to set every premium payment of the policy with PolicyId to PaymentsFrequency;
 * ConnectionId is passed on to the notifications sent afterwards.
 */
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.Payments.Commands
{
    public class UpdatePaymentsFrequencyCommand : IAsyncRequest<UpdatePaymentsFrequencyCommandResponse>
    {
        public int PolicyId { get; set; }
        public string ConnectionId { get; set; }
        public TransactionFrequency PaymentsFrequency { get; set; }
    }
}
