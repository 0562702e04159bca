/*
 * Handles the portfolio display-info query through the ShortBus mediator. It first resolves the
 * agent from the request's agent code. It then reads that agent's portfolios from the snapshot
 * database context and turns each one into a description, a product code and a server case id. An
 * agent lookup that reports an exception, or any exception thrown in the handler, makes it return
 * null instead of a response; only thrown exceptions are logged.
 */
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Synchronization;
using FendeVan.Core.Workflows.Synchronization.Queries;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.Agents.Queries;
using log4net;
using ShortBus;

namespace FendeVan.Core.Engines.Synchronization.Responses
{
    public class SyncCaseDisplayInfoResponse : IAsyncRequestHandler<SyncPortfolioDisplayInfoQuery, SyncPortfolioDisplayInfoQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        /// <summary>
        /// The logger is named after the declaring type, found through reflection.
        /// </summary>
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly IMediator _mediator;

        public SyncCaseDisplayInfoResponse(IFendeVanDbContextFactory dbContextFactory, IMediator mediator)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
        }

        [Logging]
        public async Task<SyncPortfolioDisplayInfoQueryResponse> HandleAsync(SyncPortfolioDisplayInfoQuery request)
        {
            try
            {
                // The agent query goes through the same mediator; its Data.Agent.AgentId is used
                // below both for logging and as the portfolio filter.
                var response = await _mediator.RequestAsync(new AgentQuery { AgentCode = request.AgentCode });

                // No log entry is written on this path; the caller just gets null.
                if (response.HasException())
                    return null;

                _log.Debug(string.Format("Getting Case Display Information from dbContext for AgentId {0}.", response.Data.Agent.AgentId));

                var dbContext = _dbContextFactory.Get<ISnapshotDbContext>();
                // The projection runs against the database when ToList executes. That happens
                // inside the try, so query errors also end in the catch.
                var portfolioDisplayResponse = new SyncPortfolioDisplayInfoQueryResponse
                {
                    DisplayInformations = dbContext.Portfolios
                        .Where(c => c.AgentId == response.Data.Agent.AgentId)
                        .Select(
                            c =>
                            new SyncPortfolioDisplayInformation
                            {
                                Description = c.Name,
                                ProductCode = c.Policies.Select(p => p.PolicyProductCode).FirstOrDefault(),
                                ServerCaseId = c.PortfolioId,
                            }
                        )
                        .ToList()
                };

                return portfolioDisplayResponse;
            }
            catch (System.Exception ex)
            {
                _log.Error("Error getting case display information from requestHandler.", ex);
                return null;
            }
        }
    }
}
