/*
 * ShortBus request carrying a policy id and a connection id, answered asynchronously with an
 * AdjustEntityPreCalcCommandResponse.
 */
using FendeVan.Core.Workflows.Validation.Queries;
using ShortBus;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Validation.Commands
{
    public class AdjustEntityPreCalcCommand : IAsyncRequest<AdjustEntityPreCalcCommandResponse>
    {
        public int PolicyId {get;set;}

        public string ConnectionId { get; set; }
    }
   
}
