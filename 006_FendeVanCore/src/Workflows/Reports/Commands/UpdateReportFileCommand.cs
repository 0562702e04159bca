/*
 * Update request for a report file. The base command's EntityId selects the file, and
 * AttachedFileInformation supplies the new values.
 */
using FendeVan.Core.Workflows.Common.Commands;
using FendeVan.Core.Workflows.Reports.Common;
using ShortBus;

namespace FendeVan.Core.Workflows.Reports.Commands
{
    public class UpdateReportFileCommand : IllustrationBaseUpdateCommand, IAsyncRequest<UpdateReportFileCommandResponse>
    {
        public AttachedFileInformation AttachedFileInformation { get; set; }
    }
}
