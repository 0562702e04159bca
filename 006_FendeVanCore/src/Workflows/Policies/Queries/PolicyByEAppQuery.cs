/*
 * Finds the policy linked to an e-application through the portfolio e-app link table, in either
 * the Quote or the Current schema. The async and sync handlers repeat the same steps: reject other
 * schemas, project the link's policy id, and return it or an empty response.
 */
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Exceptions;
using FendeVan.Core.Workflows.Common.Responses;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using ShortBus;

namespace FendeVan.Core.Workflows.Policies.Queries
{
    public class PolicyByEAppQuery :IAsyncRequest<PolicyByEAppQueryResponse>, IRequest<PolicyByEAppQueryResponse>
    {
        public int EAppId { get; set; }
        /// <summary>
        /// Only Quote and Current are accepted; any other value makes both handlers throw.
        /// </summary>
        public SchemaName SchemaName { get; set; }
    }

    [Bind]
    public class PolicyByEAppQueryHandler : IAsyncRequestHandler<PolicyByEAppQuery, PolicyByEAppQueryResponse>,
        IRequestHandler<PolicyByEAppQuery, PolicyByEAppQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory; 

        public PolicyByEAppQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public async Task<PolicyByEAppQueryResponse> HandleAsync(PolicyByEAppQuery request)
        {
            // Rejects the schema before any database access, with the schema value included in the
            // message.
            if (request.SchemaName != SchemaName.Quote && request.SchemaName != SchemaName.Current)
            {
                throw new QueryException($"Schema {request.SchemaName} not supported for this query");
            }

            // Projects only the nullable policy id of the first matching link row.
            var portfolioEApp = await _dbContextFactory.Get(request.SchemaName).PortfolioEApps
                .Where(po => po.EAppId == request.EAppId)
                .Select(po => po.PolicyId)
                .FirstOrDefaultAsync();
            // Null here covers both no link row for the e-app and a link row without a policy;
            // either way the response carries a null PolicyId.
            if (portfolioEApp != null)
            {
                return new PolicyByEAppQueryResponse {PolicyId = portfolioEApp.Value};
            }
            return new PolicyByEAppQueryResponse();
        }

        public PolicyByEAppQueryResponse Handle(PolicyByEAppQuery request)
        {
            if (request.SchemaName != SchemaName.Quote && request.SchemaName != SchemaName.Current)
            {
                throw new QueryException($"Schema {request.SchemaName} not supported for this query");
            }

            var portfolioEApp = _dbContextFactory.Get(request.SchemaName).PortfolioEApps
                .Where(po => po.EAppId == request.EAppId)
                .Select(po => po.PolicyId)
                .FirstOrDefault();
            // Same null handling as the async handler.
            if (portfolioEApp != null)
            {
                return new PolicyByEAppQueryResponse { PolicyId = portfolioEApp.Value };
            }
            return new PolicyByEAppQueryResponse();
        }
    }

    /// <summary>
    /// Unlike the other responses here, this one does not derive from QueryResponse, so it carries
    /// no messages.
    /// </summary>
    public class PolicyByEAppQueryResponse
    {
        public int? PolicyId { get; set; }
    }
}
