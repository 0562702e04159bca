/*
 * Decides whether a request may open a portfolio, through parallel async and sync paths. Agent
 * authorization comes from the helper, by numeric agent id when one is given and by agent code
 * otherwise. A desktop-mode setting or a home-office role overrides that result. In every case the
 * portfolio must also exist in the default context for access to be granted.
 */
using System;
using System.Configuration;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Portfolios.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Messages;
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Queries
{
    [Bind]
    public class PortfolioIsAccessibleByAgentQueryHandler : IAsyncRequestHandler<PortfolioByAgentQuery, PortfolioIsAccessibleByAgentQueryResponse>, IRequestHandler<PortfolioByAgentQuery, PortfolioIsAccessibleByAgentQueryResponse>
    {
        private readonly IPortfolioAuthorizeHelper _portfolioAuthorizeHelper;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public PortfolioIsAccessibleByAgentQueryHandler(IPortfolioAuthorizeHelper portfolioAuthorizeHelper, IFendeVanDbContextFactory dbContextFactory)
        {
            _portfolioAuthorizeHelper = portfolioAuthorizeHelper;
            _dbContextFactory = dbContextFactory;
        }

        public async Task<PortfolioIsAccessibleByAgentQueryResponse> HandleAsync(PortfolioByAgentQuery query)
        {

            // AgentId takes precedence; AgentCode is used only when AgentId is null, even if both
            // are set.
            var isAuthorize = query.AgentId.HasValue
                ? await _portfolioAuthorizeHelper.IsAuthorize(query.PortfolioId, query.AgentId.Value)
                : await _portfolioAuthorizeHelper.IsAuthorize(query.PortfolioId, query.AgentCode);

            return new PortfolioIsAccessibleByAgentQueryResponse
            {
                IsAuthorized = InnerCaseIsAccessibleByAgentQueryHandler() | isAuthorize && await PortfolioExistAsync(query.PortfolioId)
            };
        }

        public PortfolioIsAccessibleByAgentQueryResponse Handle(PortfolioByAgentQuery query)
        {
            var isAuthorize = query.AgentId.HasValue
                ? _portfolioAuthorizeHelper.IsAuthorizeSync(query.PortfolioId, query.AgentId.Value)
                : _portfolioAuthorizeHelper.IsAuthorizeSync(query.PortfolioId, query.AgentCode);

            return new PortfolioIsAccessibleByAgentQueryResponse
            {
                IsAuthorized = InnerCaseIsAccessibleByAgentQueryHandler() | isAuthorize && PortfolioExist(query.PortfolioId)
            };
        }

        private bool PortfolioExist(int portfolioId)
        {
            return _dbContextFactory.Get().Portfolios.Any(x => x.PortfolioId == portfolioId);
        }

        private async Task<bool> PortfolioExistAsync(int portfolioId)
        {
            return await _dbContextFactory.Get().Portfolios.AnyAsync(x => x.PortfolioId == portfolioId);
        }

        private static bool InnerCaseIsAccessibleByAgentQueryHandler()
        {
            // A missing DesktopMode setting is treated as "false". Any other value, such as "true"
            // or "yes", turns the override on without checking roles.
            var desktopMode = ConfigurationManager.AppSettings["DesktopMode"] ?? "false";
            if (!desktopMode.Equals("false", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }

            // Outside desktop mode, the override is granted only when the current web user is in
            // the home-office role.
            return HttpContext.Current.User.IsInRole("HO (Home Office)");
        }
    }
}
