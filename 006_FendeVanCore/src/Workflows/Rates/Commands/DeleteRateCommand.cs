/*
 * Request to delete one rate from a policy, identified by InterestRateId and its type;
 * ConnectionId is forwarded to the handler's notifications.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Rates.Commands
{
    public class DeleteRateCommand : IAsyncRequest<CommandResponse>
    {
        public int PolicyId { get; set; }
        public int InterestRateId { get; set; }
        public string ConnectionId { get; set; }
        public InterestRateType InterestRateType { get; set; }
    }
}
