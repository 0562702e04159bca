/*
 * Request sent through the ShortBus mediator to add a rate of the given type and optional subtype
 * to a policy; ConnectionId is forwarded to notifications.
 */
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.Rates.Commands
{
    public class AddRateCommand : IAsyncRequest<AddRateCommandResponse>
    {
        public int PolicyId { get; set; }
        public InterestRateType InterestRateType { get; set; }
        public InterestRateSubType? InterestRateSubType { get; set; }
        public string ConnectionId { get; set; }
    }
}
