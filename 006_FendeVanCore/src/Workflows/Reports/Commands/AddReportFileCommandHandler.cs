/*
 * Stores an uploaded file against an existing report in the dbo schema, publishes a
 * ReportFileAddedOrRemovedNotification through the mediator, and returns the stored file's name,
 * key and contents. The report is looked up first, so no file row is created for an unknown
 * ReportId. The notification is sent only after the save, so listeners see the row already
 * written.
 */
namespace FendeVan.Core.Workflows.Reports.Commands
{
    using System.Threading.Tasks;
    using FendeVan.Core.Models;
    using FendeVan.Core.Models.DatabaseContexts;
    using FendeVan.Core.Workflows.Reports.Common;
    using FendeVan.Core.Workflows.Reports.Notifications;
    using FendeVan.Core.Infrastructure.Interceptors;
    using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
    using FendeVan.Core.Models.Constants;
    using ShortBus;
    using System.Data.Entity;

    /// <summary> AddReportFileCommandHandler </summary>
    [Bind]
    public class AddReportFileCommandHandler : IAsyncRequestHandler<AddReportFileCommand, AddReportFileCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;

        /// <summary>Initializes a new instance of the <see cref="AddReportFileCommandHandler"/> class.</summary>
        /// <param name="dbContextFactory">The database context factory.</param>
        /// <param name="mediator">The mediator.</param>
        public AddReportFileCommandHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator)
        {
            this._dbContextFactory = dbContextFactory;
            this._mediator = mediator;
        }

        /// <summary>Handles the specified command.</summary>
        /// <param name="command">The command.</param>
        /// <returns>The task result contains the add report file command response.</returns>
        [Logging]
        public async Task<AddReportFileCommandResponse> HandleAsync(AddReportFileCommand command)
        {
            // One context serves both the report lookup and the insert, so the loaded report
            // entity and the new file are tracked together.
            var dbContext = this._dbContextFactory.Get(SchemaName.dbo);
            Report reportEntity = await dbContext.Reports.FirstOrDefaultAsync(r => r.ReportId == command.ReportId);
            // For an unknown ReportId nothing is written or notified, and the returned response
            // does not have IsSuccessful set to true.
            if (reportEntity == null)
            {
                return new AddReportFileCommandResponse();
            }

            ReportFile reportFileEntity = new ReportFile()
                {
                    ReportId = command.ReportId, 
                    FileName = command.FileName, 
                    FileType = command.FileType, 
                    FileSize = command.FileSize, 
                    Included = command.Included, 
                    File = command.File
                };

            dbContext.ReportFiles.Add(reportFileEntity);
            // ReportFileId is read from the entity only after this save, so the notification and
            // the response carry whatever key the entity holds once saved. Moving those reads
            // above this line would send the value it had before saving.
            await dbContext.SaveChangesAsync(false);

            await this._mediator.NotifyAsync(new ReportFileAddedOrRemovedNotification { ReportId = command.ReportId, ReportFileId = reportFileEntity.ReportFileId, Report = reportEntity, ConnectionId = command.ConnectionId });
            // The response echoes the file bytes back from the saved entity rather than from the
            // command.
            return new AddReportFileCommandResponse
            {
                AttachedFileInformation = new AttachedFileInformation { FileName = reportFileEntity.FileName, ReportFileId = reportFileEntity.ReportFileId, File = reportFileEntity.File },
                IsSuccessful = true
            };
        }
    }
}
