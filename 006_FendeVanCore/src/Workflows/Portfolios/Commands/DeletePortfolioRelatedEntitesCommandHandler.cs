/*
 * Removes the rows tied to one portfolio in eight tables: status histories, participants,
 * metadata, case authorities, and its reports with their files, options and metadata. It uses
 * Entity Framework Plus batch deletes, which run as direct database statements without loading
 * entities. The portfolio row itself is not touched here.
 */
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Models;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Z.EntityFramework.Plus;
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    [Bind]
    public class DeletePortfolioRelatedEntitesCommandHandler : IAsyncRequestHandler<DeletePortfolioRelatedEntitesCommand, DeletePortfolioRelatedEntitesCommandResponse>
    {
        private readonly IPersistenceHelper _persistenceHelper;

        public DeletePortfolioRelatedEntitesCommandHandler(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task<DeletePortfolioRelatedEntitesCommandResponse> HandleAsync(DeletePortfolioRelatedEntitesCommand command)
        {
            var commandResponse = new DeletePortfolioRelatedEntitesCommandResponse();
            // A caller-supplied context takes precedence over SourceSchema, so the deletes run on
            // that caller's context.
            var dbContext = command.SourceDbContext ?? _persistenceHelper.GetFendeVanPortfolioDbContext(command.SourceSchema);

            await dbContext.PortfolioStatusHistories.Where(x => x.PortfolioId == command.PortfolioId).DeleteAsync();
            await dbContext.Participants.Where(x => x.PortfolioId == command.PortfolioId).DeleteAsync();
            await dbContext.PortfolioMetadata.Where(x => x.PortfolioId == command.PortfolioId).DeleteAsync();
            await dbContext.CaseAuthorities.Where(x => x.PortfolioId == command.PortfolioId).DeleteAsync();
            // The three report-child deletes match through x.Report, so they must run before
            // Reports is cleared; afterwards the join would find nothing and those rows would
            // remain.
            await dbContext.ReportFiles.Where(x => x.Report.PortfolioId == command.PortfolioId).DeleteAsync();
            await dbContext.ReportReportOptions.Where(x => x.Report.PortfolioId == command.PortfolioId).DeleteAsync();
            await dbContext.ReportMetadata.Where(x => x.Report.PortfolioId == command.PortfolioId).DeleteAsync();
            await dbContext.Reports.Where(x => x.PortfolioId == command.PortfolioId).DeleteAsync();
            
            // Success is set unconditionally, so a failing delete surfaces as an exception rather
            // than as false.
            commandResponse.Success = true;
            return commandResponse;
        }
    }
}
