/*
 * Loads a report file from the staging schema using the command's EntityId. It copies only the
 * Included flag from AttachedFileInformation, saves the change and returns the same id.
 */
using System.Data.Entity;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.Reports.Commands
{
    [Bind]
    public class UpdateReportFileCommandHandler : IAsyncRequestHandler<UpdateReportFileCommand, UpdateReportFileCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public UpdateReportFileCommandHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public async Task<UpdateReportFileCommandResponse> HandleAsync(UpdateReportFileCommand command)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.StagingSchemaName);

            var reportFile =
                await dbContext.ReportFiles.FirstOrDefaultAsync(r => r.ReportFileId == command.EntityId);
            // Only Included is written, and every other value in AttachedFileInformation is
            // ignored.
            reportFile.Included = command.AttachedFileInformation.Included;
            await dbContext.SaveChangesAsync(false);

            // The response echoes the requested id rather than one read back from the saved
            // entity.
            return new UpdateReportFileCommandResponse {EntityId = command.EntityId};
        }
    }
}
