/*
 * Defines a ShortBus request naming a parent coverage, and a handler that deletes every coverage
 * whose ParentCoverageId equals it. The handler gets a context from the injected factory, loads
 * the matching children into a list, then passes each child and its Policy to the delete helper on
 * that same context. Children are deleted one after another, each finishing before the next
 * starts. Both the async and blocking paths return a new, empty CommandResponse, and neither reads
 * ConnectionId or ActionType.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Coverages.Commands
{
    public class DeleteChildCoveragesCommand : IAsyncRequest<CommandResponse>
    {
        public int ParentCoverageId { get; set; }
        public string ConnectionId { get; set; }
        public CommandActionType ActionType { get; set; }
    }

    [Bind(target:null)]
    public class DeleteChildCoveragesCommandHandler : IAsyncRequestHandler<DeleteChildCoveragesCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IDeleteCoverageHelper _deleteCoverageHelper;

        public DeleteChildCoveragesCommandHandler(IFendeVanDbContextFactory dbContextFactory, IDeleteCoverageHelper deleteCoverageHelper)
        {
            _dbContextFactory = dbContextFactory;
            _deleteCoverageHelper = deleteCoverageHelper;
        }

        [Logging]
        public virtual async Task<CommandResponse> HandleAsync(DeleteChildCoveragesCommand command)
        {
            var commandResponse = new CommandResponse();
            var dbContext = _dbContextFactory.Get();

            // The children are materialized into a list before any deletion, so the helper never
            // works on the context while this query is still being read; with no children the loop
            // is skipped and the empty response is returned.
            var childCoverages = await dbContext.Coverages.Where(c => c.ParentCoverageId == command.ParentCoverageId).ToListAsync();
            foreach (var childCoverage in childCoverages)
            {
                // Each delete is awaited before the next one starts because an Entity Framework
                // context does not support overlapping async operations.
                await _deleteCoverageHelper.DeleteCoverage(dbContext, childCoverage, childCoverage.Policy);
            }
            return commandResponse;
        }

        /// <summary>
        /// Synchronous path shares the context and query with HandleAsync and waits on each
        /// task DeleteCoverage returns before starting the next.
        /// </summary>
        [Logging]
        public virtual CommandResponse Handle(DeleteChildCoveragesCommand command)
        {
            var commandResponse = new CommandResponse();
            var dbContext = _dbContextFactory.Get();

            var childCoverages = dbContext.Coverages.Where(c => c.ParentCoverageId == command.ParentCoverageId).ToList();
            foreach (var childCoverage in childCoverages)
            {
                // GetAwaiter().GetResult() blocks until the helper's task completes and rethrows
                // its original exception rather than an AggregateException.
                _deleteCoverageHelper.DeleteCoverage(dbContext, childCoverage, childCoverage.Policy).GetAwaiter().GetResult();
            }
            return commandResponse;
        }
    }
}
