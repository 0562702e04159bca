/*
 * Contract that sets the current user context from a Policy, a policy id, a portfolio, a product
 * code or an eApp id. The portfolio, eApp and agent-authorization variants also take a ShortBus
 * IMediator.
 */
using FendeVan.Core.Models;
using ShortBus;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers
{
    public interface ISetCurrentInformationHelper
    {
        void SetCurrentUserContext(Policy police);
        void SetCurrentUserContext(int policyID);
        void SetCurrentUserContextByPortfolio(int portfolioId, IMediator mediator);
        void SetCurrentUserContext(string policyProductCode);
        void SetCurrentContextForEApp(int eAppId, IMediator mediator);
        void SetCurrentAgentPortfolioAuthorized(int? policyId, string agentCode, IMediator mediator);
    }
}
