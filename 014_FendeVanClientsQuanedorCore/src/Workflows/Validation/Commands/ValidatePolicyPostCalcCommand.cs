/*
 * ShortBus request that carries only a PolicyId and expects a
 * ValidatePolicyPostCalcCommandResponse.
 */
using ShortBus;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Validation.Commands
{
    public class ValidatePolicyPostCalcCommand : IAsyncRequest<ValidatePolicyPostCalcCommandResponse>
    {
        public int PolicyId { get; set; }
    }
}
