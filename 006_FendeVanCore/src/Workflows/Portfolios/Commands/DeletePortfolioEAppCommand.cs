/*
 * Deletes e-applications and their portfolio links. The ids removed are the caller's EAppIds plus,
 * when PortfolioId is set, every EAppId linked to that portfolio in the Snapshot context.
 * DeleteEAppCommand is sent for the combined list. Then the matching PortfolioEApp rows are
 * bulk-deleted from both the Snapshot and Common contexts.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using EntityFramework.Extensions;
using FendeVan.Core.Models.DatabaseContexts;
using ShortBus;
using FendeVan.Shared.EApp.Commands.DeleteEApp;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    public class DeletePortfolioEAppCommand : IAsyncRequest<DeletePortfolioEAppCommandResponse>
    {
        public int? PortfolioId { get; set; }
        public List<int> EAppIds { get; set; }
    }

    public class DeletePortfolioEAppCommandHandler : IAsyncRequestHandler<DeletePortfolioEAppCommand, DeletePortfolioEAppCommandResponse>
    {
        private readonly IMediator _mediator;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public DeletePortfolioEAppCommandHandler(IMediator mediator, IFendeVanDbContextFactory dbContextFactory)
        {
            _mediator = mediator;
            _dbContextFactory = dbContextFactory;
        }

        public async Task<DeletePortfolioEAppCommandResponse> HandleAsync(DeletePortfolioEAppCommand request)
        {
            var snapshotDbContext = _dbContextFactory.Get<ISnapshotDbContext>();
            var commonDbContext = _dbContextFactory.Get<ICommonDbContext>();

            if (request.EAppIds == null)
            {
                // A null list is replaced with an empty one so AddRange and Contains below can
                // run. This changes the incoming request object.
                request.EAppIds = new List<int>();
            }

            if (request.PortfolioId.HasValue)
            {
                // The portfolio's e-apps are looked up in Snapshot links only. Duplicates are
                // kept, so an id passed by the caller that is also linked to the portfolio appears
                // twice.
                var eAppIds = await snapshotDbContext.PortfolioEApps.Where(portfolioEApp => portfolioEApp.PortfolioId == request.PortfolioId).Select(portfolioEApp => portfolioEApp.EAppId).ToListAsync();
                request.EAppIds.AddRange(eAppIds);
            }

            // This is sent even when the list is empty. Unlike the bulk deletes below, it is not
            // guarded by Any.
            await _mediator.RequestAsync(new DeleteEAppCommand { EAppIds = request.EAppIds });

            if (request.EAppIds.Any())
            {
                // DeleteAsync issues a set-based delete straight to the database without loading
                // rows or calling SaveChanges.
                await snapshotDbContext.PortfolioEApps.Where(x => request.EAppIds.Contains(x.EAppId)).DeleteAsync();
                await commonDbContext.PortfolioEApps.Where(x => request.EAppIds.Contains(x.EAppId)).DeleteAsync();
            }

            return new DeletePortfolioEAppCommandResponse();
        }
    }

    public class DeletePortfolioEAppCommandResponse
    {

    }
}
