/*
 * Response to AddReportFileCommand. IsSuccessful starts out false, so a handler has to set it to
 * report success.
 */
using FendeVan.Core.Workflows.Reports.Common;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Reports.Commands
{
    public class AddReportFileCommandResponse : CommandResponse
    {
        public AttachedFileInformation AttachedFileInformation { get; set; }
        public bool IsSuccessful { get; set; } = false;
    }
}
