/*
 * Request to run the calculation and full validation for a policy, optionally across multiple
 * scenarios.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Reports.Commands
{
    public class RunCalcAndValidatePolicyCommand : IAsyncRequest<RunCalcAndValidatePolicyCommandResponse>
    {
        public int PolicyId { get; set; }
        public string ConnectionId { get; set; }
        public bool GenerateMultipleScenarios { get; set; }
    }
}
