/*
 * Builds the list of portfolio summaries an agent can sync. It resolves the agent by code through
 * the mediator, then fetches the agent's delegates. It then loads from the snapshot context every
 * portfolio owned by the agent or any delegate that holds at least one policy. Each portfolio
 * becomes one display record whose product fields are read from its first policy. A failed lookup
 * or an empty result is not thrown; it is returned as an AccessDenied message, so callers must
 * check Messages as well as DisplayInformations.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Agents.Queries;
using FendeVan.Core.Workflows.AgentDelegates.Queries;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Core.Models.Messages;
using Common.Logging;
using ShortBus;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Core.Models.Models.Synchronization;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Synchronization.Queries
{
    public class SyncPortfolioDisplayInfoQueryHandler : IAsyncRequestHandler<SyncPortfolioDisplayInfoQuery, SyncPortfolioDisplayInfoQueryResponse>
    {
        private static readonly ILog _log = LogManager.GetLogger(typeof(SyncPortfolioDisplayInfoQueryHandler));
        private readonly IFendeVanDbContextFactory _dbFactory;

        private readonly IMediator _mediator;

        public SyncPortfolioDisplayInfoQueryHandler(IFendeVanDbContextFactory dbFactory, IMediator mediator)
        {
            _dbFactory = dbFactory;
            _mediator = mediator;
        }

        public async Task<SyncPortfolioDisplayInfoQueryResponse> HandleAsync(SyncPortfolioDisplayInfoQuery query)
        {
            SyncPortfolioDisplayInfoQueryResponse response = new SyncPortfolioDisplayInfoQueryResponse();

            var snapshotDbContext = _dbFactory.Get<ISnapshotDbContext>();
            
            // The agent must resolve first, because the delegate query that follows is keyed by
            // the resolved AgentId, not by the incoming code.
            var agent = await _mediator.RequestAsync(new AgentQuery { AgentCode = query.AgentCode });
            if (agent.HasQueryError())
            {
                _log.Info($"SyncCaseDisplayInfoQuery queryHandler could not find an Agent with AgentCode {query.AgentCode}");
                response.Messages.Add(new Message("SyncCaseDisplayInfoQuery", MessageSeverity.AccessDenied, "InvalidAgentCode"));
                return response;
            }

            var agentDelegates = await _mediator.RequestAsync(new AgentDelegatesQuery { AgentId = agent.Data.Agent.AgentId });
            if (agentDelegates.HasQueryError())
            {
                _log.Info($"AgentDelegatesQuery requestHandler could not find an Agent with AgentCode {query.AgentCode}");
                response.Messages.Add(new Message(nameof(AgentDelegatesQuery), MessageSeverity.AccessDenied, "InvalidAgentCode"));
                return response;
            }

            // The requesting agent is added after its delegates. For example, delegates 12 and 15
            // and agent 9 give [12, 15, 9]. A repeated id has no effect, because the list is only
            // used through Contains.
            List<int> agentIds = agentDelegates.Data.Delegates.Select(d => d.AgentId).ToList();

            agentIds.Add(agent.Data.Agent.AgentId);

            // The Policies.Any() filter means every loaded portfolio has at least one policy,
            // which the First() calls in the projection below rely on.
            var listeDossiers = await snapshotDbContext.Portfolios
                                                       .Where(p => agentIds.Contains(p.AgentId) && p.Policies.Any())
                                                       .ToListAsync();            

            // IsOwner is true only for the requesting agent's own portfolios, and false for those
            // reached through a delegate. ProductCodePremiereProtection is null when the first
            // policy has no coverage of type Coverage. Otherwise it is the first such coverage's
            // ProductCode, converted to int and then to a string.
            var casesDisplayInformation = listeDossiers.Select(p => new IPASyncCaseDisplayInformation
            {
                PortfolioId = p.PortfolioId,
                Description = p.Name,
                ModifiedDate = p.ModifiedDate,
                ProductCode = p.Policies.FirstOrDefault().PolicyProductCode
                , ServerCaseId = p.PortfolioServerId
                , SynchronizationDate = p.SynchronizationDate
                , IsOwner = (p.AgentId == agent.Data.Agent.AgentId)
                , ProductCodePremiereProtection = (p.Policies.First() as IPAPolicyEx).Coverages.Any(x => x.CoverageType == FendeVan.Core.Models.Constants.CoverageType.Coverage) == false ? null :
                                                  ((int)((p.Policies.FirstOrDefault() as IPAPolicyEx)?.Coverages.FirstOrDefault(x => x.CoverageType == FendeVan.Core.Models.Constants.CoverageType.Coverage)?.ProductCode)).ToString()
                , IdParcours = (p.Policies.First() as IPAPolicyEx).IdParcours
            });
            
            // The Select above is deferred, so the projection runs here against the already loaded
            // list.
            response.DisplayInformations = casesDisplayInformation.ToList();

            if (response.DisplayInformations.Any())
            {
                return response;
            }

            // When no portfolio matches, the response still carries an empty DisplayInformations
            // list together with this message.
            response.Messages.Add(new Message("SyncCaseDisplayInfoQuery", MessageSeverity.AccessDenied, "NoCasesFoundForAgent"));
            return response;
        }
    }
}
