/*
 * Decides whether the current user may open an eApp and returns the answer as a flag. The eApp row
 * is read from the snapshot context first. An eApp with no policy, or one whose portfolio belongs
 * to the current agent, can be opened at once. Only otherwise is a PolicyQuery sent through the
 * mediator, and its CalcResultsAreUpToDate value becomes the answer.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Policies.Queries;
using FendeVan.Core.Repositories.Services;
using ShortBus;
using FendeVan.Shared.Infrastructure.Extensions;

namespace FendeVan.Core.Workflows.EApp.Command
{
    public class IsEAppCanBeOpenedCommand : IAsyncRequest<IsEAppCanBeOpenedCommandResponse>
    {
        public int EAppId { set; get; }
    }

    public class IsEAppCanBeOpenedCommandHandler : IAsyncRequestHandler<IsEAppCanBeOpenedCommand, IsEAppCanBeOpenedCommandResponse>
    {
        private readonly IMediator _mediator;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ICurrentInformationService _currentInformationService;
        public IsEAppCanBeOpenedCommandHandler(IMediator mediator,
            IFendeVanDbContextFactory dbContextFactory,
            ICurrentInformationService currentInformationService)
        {
            _mediator = mediator;
            _dbContextFactory = dbContextFactory;
            _currentInformationService = currentInformationService;
        }

        public async Task<IsEAppCanBeOpenedCommandResponse> HandleAsync(IsEAppCanBeOpenedCommand command)
        {
            var snapshotContext = _dbContextFactory.Get<ISnapshotDbContext>();

            // FirstAsync throws when no eApp has this id, so the lookup never yields null and the
            // later checks never test for it.
            var porfolioEapp = await snapshotContext.PortfolioEApps.FirstAsync(eapp => eapp.EAppId == command.EAppId);

            // An eApp not yet tied to a policy has no calculation results to go stale, so it is
            // allowed without looking up the agent.
            if (porfolioEapp.PolicyId == null)
                return new IsEAppCanBeOpenedCommandResponse
                {
                    IsEAppCanBeOpened = true
                };

            var currentAgent = await _currentInformationService.GetCurrentAgent();

            // This matches both the agent and the portfolio id, so a portfolio with the same id
            // held by another agent gives null here.
            var portfolio = await snapshotContext.Portfolios.FirstOrDefaultAsync(po => po.AgentId == currentAgent.AgentId && po.PortfolioId == porfolioEapp.PortfolioId);

            if (portfolio != null)
            {
                return new IsEAppCanBeOpenedCommandResponse
                {
                    IsEAppCanBeOpened = true
                };
            }

            // PolicyId.Value is safe to read because the null case returned earlier.
            var policyQueryResponse = await _mediator.RequestThrowAsync(new PolicyQuery() { PolicyId = porfolioEapp.PolicyId.Value });



            // For example, a policy whose calculation results are outdated and whose portfolio is
            // not the current agent's gets false.
            if (policyQueryResponse.CalcResultsAreUpToDate)
            {
                return new IsEAppCanBeOpenedCommandResponse
                {
                    IsEAppCanBeOpened = true
                };
            }
            else
            {
                return new IsEAppCanBeOpenedCommandResponse
                {
                    IsEAppCanBeOpened = false
                };
            }


        }
    }

    public class IsEAppCanBeOpenedCommandResponse
    {
        public bool IsEAppCanBeOpened { set; get; }
    }
}
