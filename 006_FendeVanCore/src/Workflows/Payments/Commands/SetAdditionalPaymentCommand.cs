/*
 * Request asking for a policy's additional payment to be included or left out, identified by
 * policy and connection id.
 */
using FendeVan.Core.Workflows.Payments.Information;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Payments.Commands
{
    public class SetAdditionalPaymentCommand : IAsyncRequest<SetAdditionalPaymentCommandResponse>
    {
        public int PolicyId { get; set; }

        public string ConnectionId { get; set; }

        public bool IncludeAdditionalPayment { get; set; }
    }
}
