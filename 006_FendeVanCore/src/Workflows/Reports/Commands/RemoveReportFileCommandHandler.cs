/*
 * Deletes one file from a report in the dbo schema and publishes a
 * ReportFileAddedOrRemovedNotification. The report must exist and the file must belong to it.
 * Otherwise the handler returns an unsuccessful response without deleting anything or notifying.
 */
namespace FendeVan.Core.Workflows.Reports.Commands
{
    using System.Linq;
    using System.Threading.Tasks;
    using FendeVan.Core.Models.DatabaseContexts;
    using FendeVan.Core.Workflows.Reports.Notifications;
    using FendeVan.Core.Infrastructure.Interceptors;
    using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
    using FendeVan.Core.Models.Constants;
    using ShortBus;
    using System.Data.Entity;
    using Z.EntityFramework.Plus;

    /// <summary> Remove Report File Command Handler </summary>
    [Bind]
    public class RemoveReportFileCommandHandler : IAsyncRequestHandler<RemoveReportFileCommand, RemoveReportFileCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;

        /// <summary>Initializes a new instance of the <see cref="RemoveReportFileCommandHandler"/> class.</summary>
        /// <param name="dbContextFactory">The database context factory.</param>
        /// <param name="mediator">The mediator</param>
        public RemoveReportFileCommandHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator)
        {
            this._dbContextFactory = dbContextFactory;
            this._mediator = mediator;
        }

        /// <summary>Handles the specified command.</summary>
        /// <param name="command">The command.</param>
        /// <returns>The task result contains the remove report file command response.</returns>
        [Logging]
        public virtual async Task<RemoveReportFileCommandResponse> HandleAsync(RemoveReportFileCommand command)
        {
            // The report entity is loaded rather than just checked for existence, because the
            // notification carries it.
            var dbContext = this._dbContextFactory.Get(SchemaName.dbo);
            var reportEntity = await dbContext.Reports.FirstOrDefaultAsync(r => r.ReportId == command.ReportId);
            if (reportEntity == null)
            {
                return new RemoveReportFileCommandResponse();
            }

            // Matching on both IDs prevents a file from being removed through a report it is not
            // attached to.
            if (!await dbContext.ReportFiles.AnyAsync(r => r.ReportFileId == command.ReportFileId && r.ReportId == command.ReportId))
            {
                return new RemoveReportFileCommandResponse();
            }

            // DeleteAsync from Z.EntityFramework.Plus issues the delete in the database directly,
            // so no SaveChanges call is needed.
            await dbContext.ReportFiles.Where(r => r.ReportFileId == command.ReportFileId && r.ReportId == command.ReportId).DeleteAsync();

            // ReportFileId is null because the row no longer exists; listeners receive the report
            // entity loaded above.
            await this._mediator.NotifyAsync(new ReportFileAddedOrRemovedNotification { ReportId = command.ReportId, ReportFileId = null, Report = reportEntity, ConnectionId = command.ConnectionId });
            return new RemoveReportFileCommandResponse { IsSuccessful = true };
        }
    }
}
