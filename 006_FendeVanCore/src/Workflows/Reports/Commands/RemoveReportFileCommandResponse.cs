/*
 * Response to RemoveReportFileCommand. IsSuccessful stays false until a handler sets it.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Reports.Commands
{
    public class RemoveReportFileCommandResponse : CommandResponse
    {
        public bool IsSuccessful { get; set; }
    }
}
