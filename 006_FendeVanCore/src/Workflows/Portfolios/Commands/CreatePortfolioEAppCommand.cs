/*
 * Creates an e-application and links it to a portfolio. If no PortfolioId is given, a new
 * portfolio is first created in Server mode for the current agent through CreatePortfolioCommand.
 * The e-app is then created through the mediator. Its Version is 1000 when the portfolio already
 * holds a policy with one specific product code, and null otherwise. Link rows are written to the
 * Common context: a single row with no policy when PolicyIds is null or empty, otherwise one row
 * per policy id, all sharing the new EAppId.
 */
using System.Linq;
using System.Threading.Tasks;
using Common.Logging;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using ShortBus;
using FendeVan.Shared.EApp.Commands.CreateEApp;
using System.Collections.Generic;
using System.Xml.Linq;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    public class CreatePortfolioEAppCommand: IAsyncRequest<CreatePortfolioEAppCommandResponse>
    {
        public CreatePortfolioEAppCommand()
        {
            // Starts PolicyIds empty so callers can add ids without checking for null. It is a
            // public field and can still be set to null, which the handler treats the same as an
            // empty list.
            PolicyIds = new List<int>();
        }

        public int? PortfolioId { get; set; }
        public List<int> PolicyIds;
        public string ProductCode { get; set; }
        public XDocument BusinessSubmissionDocument { get; set; }
    }

    [Bind]
    public class CreatePortfolioEAppCommandHandler : IAsyncRequestHandler<CreatePortfolioEAppCommand, CreatePortfolioEAppCommandResponse>
    {
        private readonly IMediator _mediator;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly ILog _log = LogManager.GetCurrentClassLogger();

        public CreatePortfolioEAppCommandHandler(IMediator mediator, IFendeVanDbContextFactory dbContextFactory, ICurrentInformationService currentInformationService)
        {
            _mediator = mediator;
            _dbContextFactory = dbContextFactory;
            _currentInformationService = currentInformationService;
        }

        public async Task<CreatePortfolioEAppCommandResponse> HandleAsync(CreatePortfolioEAppCommand request)
        {
            var portfolioId = 0;

            if (!request.PortfolioId.HasValue)
            {
                portfolioId = await CreatePortfolio(request);
            }
            else
            {
                portfolioId = request.PortfolioId.Value;
            }

            var commonDb = _dbContextFactory.Get<ICommonDbContext>();

            // Checks the chosen portfolio, whether new or existing, for a policy with this product
            // code. The result decides the Version sent with CreateEAppCommand below.
            bool policiesToCreateExist = commonDb.Policies.Any(x => x.PortfolioId == portfolioId && x.PolicyProductCode == "C80FAB43-FB20-4536-840B-0044A82F5AA4");

            var response = await _mediator.RequestThrowAsync(new CreateEAppCommand
            {
                Version = policiesToCreateExist ? 1000 : (int?)null,
                ProductCode = request.ProductCode,
                BusinessSubmissionDocument = request.BusinessSubmissionDocument
            });

            // When the list is null or empty, a single link row is written with PolicyId left
            // unset.
            if (request.PolicyIds == null || !request.PolicyIds.Any())
            {
                CreatePortfolioEApp(portfolioId, response.EAppId);
            }
            else
            {
                CreatePortfolioEApp(portfolioId, request.PolicyIds, response.EAppId);
            }

            return new CreatePortfolioEAppCommandResponse
            {
                EAppId = response.EAppId
            };
        }

        /// <summary>
        /// Reads AgentId from the current agent synchronously and asks the mediator for a
        /// Server-mode portfolio with the request's product code. The new PortfolioId is logged and
        /// returned.
        /// </summary>
        private async Task<int> CreatePortfolio(CreatePortfolioEAppCommand request)
        {
            var agentId = _currentInformationService.GetCurrentAgentSync().AgentId;
            _log.Debug($"Create portfolio - agentId={agentId} productCode={request.ProductCode}");

            var response = await _mediator.RequestThrowAsync(new CreatePortfolioCommand
            {
                ProductCode = request.ProductCode,
                CreationMode = CaseCreationMode.Server,
                AgentId = agentId
            });
            _log.Debug($"Created portfolio id:{response.Portfolio.PortfolioId}");
            return response.Portfolio.PortfolioId;
        }

        private void CreatePortfolioEApp(int portfolioId, int eAppId)
        {
            var commonDb = _dbContextFactory.Get<ICommonDbContext>();

            var portfolioEApp = new PortfolioEApp
            {
                PortfolioId = portfolioId,
                EAppId = eAppId
            };

            commonDb.PortfolioEApps.Add(portfolioEApp);
            commonDb.SaveChanges();
        }

        /// <summary>
        /// Adds every row before calling SaveChanges once. For example, policy ids [5, 7] produce
        /// two rows with the same PortfolioId and EAppId, saved together. Duplicate ids would
        /// produce duplicate rows.
        /// </summary>
        private void CreatePortfolioEApp(int portfolioId, IEnumerable<int> policyIds, int eAppId)
        {
            var commonDb = _dbContextFactory.Get<ICommonDbContext>();

            foreach (var policyId in policyIds)
            {
                var portfolioEApp = new PortfolioEApp
                {
                    PortfolioId = portfolioId,
                    PolicyId = policyId,
                    EAppId = eAppId
                };
                commonDb.PortfolioEApps.Add(portfolioEApp);
            }

            commonDb.SaveChanges();
        }
    }

    public class CreatePortfolioEAppCommandResponse : Workflows.Common.Responses.CommandResponse
    {
        public int EAppId { get; set; }
        /// <summary>
        /// This handler never sets VersionId, so it stays 0.
        /// </summary>
        public int VersionId { get; set; }
    }
}
