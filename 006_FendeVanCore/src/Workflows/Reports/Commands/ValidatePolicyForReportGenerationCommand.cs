/*
 * Request carrying a policy id and a connection id, answered through ShortBus with a
 * ValidatePolicyForReportGenerationCommandResponse.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Reports.Commands
{
    public class ValidatePolicyForReportGenerationCommand : IAsyncRequest<ValidatePolicyForReportGenerationCommandResponse>
    {
        public int PolicyId { get; set; }
        public string ConnectionId { get; set; }
    }
}
