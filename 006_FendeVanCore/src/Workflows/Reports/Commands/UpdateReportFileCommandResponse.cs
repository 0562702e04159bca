/*
 * Response that echoes the id of the updated report file.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Reports.Commands
{
    public class UpdateReportFileCommandResponse : CommandResponse
    {
        public int EntityId { get; set; }
    }
}
