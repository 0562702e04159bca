/*
 * Builds a snapshot of a policy's current context for an agent. The handler first reads the policy
 * from the Quote schema to get its portfolio, product code and issue state, and falls back to the
 * query's own values when no policy row matches. It then reads the portfolio's name and
 * modification date from Quote and compares them with the Current schema copy to tell whether it
 * is saved and up to date. Finally it sets ownership and authorization flags for the agent, loads
 * the product definition and the policy context list. The async entry point just runs the
 * synchronous one.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using ShortBus;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.CurrentInformation.Helpers;
using FendeVan.Core.Workflows.PolicyProducts.Helpers;
using FendeVan.Core.Workflows.Portfolios.Helpers;
using FendeVan.Core.Workflows.Agents.Queries.Helpers;
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.CurrentInformation;

namespace FendeVan.Core.Workflows.Policies.Queries
{
    /// <summary>
    /// PolicyId takes precedence: PortfolioId and ProductCode are used only when no policy row
    /// matches it. A non-blank AgentCode is required for the agent lookup, the authorization check
    /// and the product load, and it is compared for ownership.
    /// </summary>
    public class CurrentInformationPolicyQuery : IAsyncRequest<CurrentInformationPolicyQueryResponse>, IRequest<CurrentInformationPolicyQueryResponse>
    {
        public int? PortfolioId { get; set; }
        public int? PolicyId { get; set; }
        public string ProductCode { get; set; }
        public string AgentCode { get; set; }
    }

    [Bind]
    public class CurrentInformationPolicyQueryHandler
        : IAsyncRequestHandler<CurrentInformationPolicyQuery, CurrentInformationPolicyQueryResponse>,
        IRequestHandler<CurrentInformationPolicyQuery, CurrentInformationPolicyQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IAgentQueryHelper _agentQueryHelper;
        private readonly IPortfolioAuthorizeHelper _portfolioAuthorizeHelper;
        private readonly IPolicyContextQueryHelper _policyContextQueryHelper;
        /// <summary>
        /// Used only to resolve IPolicyProductHelper inside Handle, and only when a product is to
        /// be loaded.
        /// </summary>
        private readonly IFendeVanKernel _fendeVanKernel;

        public CurrentInformationPolicyQueryHandler(IFendeVanDbContextFactory dbContextFactory,
            IAgentQueryHelper agentQueryHelper,
            IPortfolioAuthorizeHelper portfolioAuthorizeHelper,
            IPolicyContextQueryHelper policyContextQueryHelper,
            IFendeVanKernel fendeVanKernel)
        {
            _dbContextFactory = dbContextFactory;
            _agentQueryHelper = agentQueryHelper;
            _portfolioAuthorizeHelper = portfolioAuthorizeHelper;
            _policyContextQueryHelper = policyContextQueryHelper;
            _fendeVanKernel = fendeVanKernel;
        }

        /// <summary>
        /// Contains no await, so the whole query runs synchronously on the caller's thread and the
        /// task is already complete when returned.
        /// </summary>
        [Logging]
        public virtual async Task<CurrentInformationPolicyQueryResponse> HandleAsync(CurrentInformationPolicyQuery query)
        {
            return Handle(query);
        }

        [Logging]
        public virtual CurrentInformationPolicyQueryResponse Handle(CurrentInformationPolicyQuery query)
        {
            // PolicyId is echoed back even when no policy with that id exists.
            var response = new CurrentInformationPolicyQueryResponse { PolicyId = query.PolicyId };

            if (!string.IsNullOrWhiteSpace(query.AgentCode))
            {
                // CurrentAgent stays null when AgentCode is blank.
                response.CurrentAgent = _agentQueryHelper.AgentFromCode(query.AgentCode);
            }

            // This Quote context serves both the policy and portfolio lookups; the Current schema
            // is read only for the saved modification date.
            var dbContext = _dbContextFactory.Get(SchemaName.Quote);
            // Projects just three columns; the result is null when no policy row matches, and the
            // later fallbacks all key off that null.
            var policyInformation = dbContext.Policies.Where(p => p.PolicyId == query.PolicyId).
                Select(p => new { PortfolioId = p.PortfolioId, p.PolicyProductCode, p.IssueStateCode }).
                FirstOrDefault();

            // Example: policy 7 stored in portfolio 3 gives PortfolioId 3 even if the query said
            // 5; an unmatched policy keeps the query's PortfolioId, possibly null.
            response.PortfolioId = policyInformation != null ? policyInformation.PortfolioId : query.PortfolioId;

            if (response.PortfolioId.HasValue)
            {
                var portfolioId = response.PortfolioId.Value;
                var portfolioInformation = dbContext.Portfolios.Where(p => p.PortfolioId == portfolioId).
                    Select(p => new { PortfolioName = p.Name, LastModifiedDate = p.ModifiedDate, AgentCode = p.Agent.Code }).
                    FirstOrDefault();

                response.PortfolioName = portfolioInformation.PortfolioName;

                // Reads the same portfolio's modification date from the Current schema, and a
                // value there is taken to mean the portfolio has been saved.
                System.DateTime? portfolioModifiedDate = _dbContextFactory.Get(SchemaName.Current).Portfolios.
                    Where(p => p.PortfolioId == portfolioId).
                    Select(p => p.ModifiedDate).
                    FirstOrDefault();

                response.IsAlreadySaved = portfolioModifiedDate.HasValue;
                // Up to date means the Quote change is no later than the saved one: Quote 10:05
                // against Current 10:00 gives false, and 10:00 against 10:05 gives true. With no
                // saved date the flag is false.
                response.IsPortfolioSaveUpToDate = portfolioModifiedDate.HasValue ? portfolioInformation.LastModifiedDate <= portfolioModifiedDate.Value : false;
                // Exact string match between the portfolio's agent code and the requesting code.
                response.IsCaseOwner = portfolioInformation.AgentCode == query.AgentCode;
            }

            // Authorization is checked only when a portfolio and an agent code are both known;
            // otherwise the flag keeps its default of false.
            if (response.PortfolioId.HasValue && !string.IsNullOrWhiteSpace(query.AgentCode))
            {
                response.IsCurrentAgentAuthorized = _portfolioAuthorizeHelper.IsAuthorizeSync(response.PortfolioId.Value, query.AgentCode);
            }

            // The policy's own product code wins over the query's ProductCode.
            var productCode = policyInformation != null ? policyInformation.PolicyProductCode : query.ProductCode;
            if (!string.IsNullOrWhiteSpace(productCode) && !string.IsNullOrWhiteSpace(query.AgentCode))
            {
                var helper = _fendeVanKernel.Get<IPolicyProductHelper>();
                // Issue state is null when no policy matched, so the product is then looked up
                // without a state.
                response.PolicyProduct = helper.GetPolicyProduct(productCode, policyInformation?.IssueStateCode, null);
            }

            // Passes the query's original ids, not the portfolio id resolved from the policy
            // above.
            response.PolicyContextInformation = _policyContextQueryHelper.GetAllPolicyContextForPortfolio(query.PortfolioId, query.PolicyId);
          
            response.IssueStateCode = policyInformation?.IssueStateCode;

            return response;
        }
    }

    /// <summary>
    /// Boolean flags stay false whenever the check that sets them is skipped.
    /// </summary>
    public class CurrentInformationPolicyQueryResponse : QueryResponse
    {
        public int? PortfolioId { get; set; }
        public int? PolicyId { get; set; }
        public PolicyProduct PolicyProduct { get; set; }
        public IList<PolicyContextInformation> PolicyContextInformation { get; set; }
        public AgentInformation CurrentAgent { get; set; }
        public bool IsCurrentAgentAuthorized { get; set; }
        public string IssueStateCode { get; set; }
        public string PortfolioName { get; set; }
        public bool IsAlreadySaved { get; set; }
        public bool IsPortfolioSaveUpToDate { get; set; }
        public bool IsCaseOwner { get; set; }
    }
}
