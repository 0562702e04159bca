/*
 * Reads a portfolio from the snapshot context and flattens it into a summary: name, modified date,
 * product codes, the first participant's name and the assigned agent's name. It also flags whether
 * the signed-in agent, fetched from the current-information service, is the portfolio's agent. A
 * missing portfolio returns an error message and leaves the other fields at their defaults.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Messages;
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Queries
{
    [Bind]
    public class PortfolioRenameQueryHandler : IAsyncRequestHandler<PortfolioRenameQuery, PortfolioRenameQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ICurrentInformationService _currentInformationService;

        public PortfolioRenameQueryHandler(IFendeVanDbContextFactory dbContextFactory, ICurrentInformationService currentInformationService)
        {
            _currentInformationService = currentInformationService;
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public virtual async Task<PortfolioRenameQueryResponse> HandleAsync(PortfolioRenameQuery query)
        {
            var db = _dbContextFactory.Get<ISnapshotDbContext>();
            var queryResponse = new PortfolioRenameQueryResponse();
            var portFolioEntity = await db.Portfolios.Where(p => p.PortfolioId == query.PortfolioId).FirstOrDefaultAsync();

            if (portFolioEntity == null)
            {
                queryResponse.Messages.Add(new Message("ErrorOnPortfolioFromSnapshotQueryAsync", MessageSeverity.Error, "PortfolioEntityNotFound"));
                return queryResponse;
            }

            // The current agent is looked up only after the portfolio is found, so the not-found
            // path makes no service call.
            var getCurrentAgent = await _currentInformationService.GetCurrentAgent();
            // The first participant in the collection's order is treated as the first insured;
            // with no participants, both insured names are null.
            var firstInsuredInformation = portFolioEntity.Participants.FirstOrDefault();

            queryResponse.PortfolioId = portFolioEntity.PortfolioId;
            queryResponse.ModifiedDate = portFolioEntity.ModifiedDate;
            queryResponse.Description = portFolioEntity.Name;
            // A null Policies collection yields a null list, not an empty one.
            queryResponse.PolicyProductCodes = portFolioEntity.Policies?.Select(p => p.PolicyProductCode).ToList();
            queryResponse.FirstInsuredFirstName = firstInsuredInformation?.FirstName;
            queryResponse.FirstInsuredLastName = firstInsuredInformation?.LastName;
            queryResponse.AgentId = portFolioEntity.AgentId;
            // Blank or whitespace-only agent names are turned into empty strings.
            queryResponse.AgentFirstName = !string.IsNullOrWhiteSpace(portFolioEntity.Agent.FirstName) ? portFolioEntity.Agent.FirstName : string.Empty;
            queryResponse.AgentLastName = !string.IsNullOrWhiteSpace(portFolioEntity.Agent.LastName) ? portFolioEntity.Agent.LastName : string.Empty;
            // True only when the stored AgentId equals the current agent's id.
            queryResponse.IsOwner = portFolioEntity.AgentId == getCurrentAgent.AgentId;

            return queryResponse;

        }
    }
}
