/*
 * Update response that echoes the targeted report id, even when not found.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Reports.Commands
{
    public class UpdateReportCommandResponse : CommandResponse
    {
        public int? EntityId { get; set; }
    }
}
