/*
 * Response to CreateReportCommand that carries the created Report along with the base command
 * response.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Reports.Commands
{
    public class CreateReportCommandResponse : CommandResponse
    {
        public Report Report { get; set; }
    }
}
