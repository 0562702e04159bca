/*
 * Request to mark, by policy id, whether a policy's calculation results are current.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Policies.Commands
{
    public class UpdatePolicyCalcFlagCommand : IAsyncRequest<UpdatePolicyCommandResponse>
    {
        public int PolicyId { get; set; }
        public bool CalcResultsAreUpToDate { get; set; }
    }
}
