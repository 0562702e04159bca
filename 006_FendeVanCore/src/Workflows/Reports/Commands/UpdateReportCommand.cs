/*
 * Update request for a report, built on the shared illustration update command, that adds an
 * IsReportOption flag.
 */
using FendeVan.Core.Workflows.Common.Commands;
using ShortBus;

namespace FendeVan.Core.Workflows.Reports.Commands
{
    public class UpdateReportCommand : IllustrationBaseUpdateCommand, IAsyncRequest<UpdateReportCommandResponse>
    {
        public bool IsReportOption { get; set; }
    }
}
