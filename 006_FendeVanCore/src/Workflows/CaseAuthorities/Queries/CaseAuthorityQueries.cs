/*
 * Two read-only queries over case-authority claims, each of which returns a fixed answer early
 * when the feature flag is off. One filters a list of portfolio ids down to those not held by
 * another agent. The other reports which other agents hold a claim on one portfolio that is still
 * live, meaning still within a configured number of minutes after its last action. Neither query
 * changes any claim.
 */
using FendeVan.Shared.Infrastructure.Configuration;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.CaseAuthorities.Queries
{
    public class GetPortfolioIdsNoClaimedQuery : IAsyncRequest<GetPortfolioIdsNoClaimedQueryResponse>
    {
        public List<int> PortfolioIds { get; set; }
        public int AgentId { get; set; }
    }

    public class CaseAuthorityClaimQuery : IAsyncRequest<CaseAuthorityClaimQueryResponse>
    {
        public int PortfolioId { get; set; }
        public int AgentId { get; set; }
    }

    [Bind]
    public class GetPortfolioIdsNoClaimedQueryHandler : IAsyncRequestHandler<GetPortfolioIdsNoClaimedQuery, GetPortfolioIdsNoClaimedQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ApplicationConfiguration _applicationConfiguration;

        public GetPortfolioIdsNoClaimedQueryHandler(IFendeVanDbContextFactory dbContextFactory, ApplicationConfiguration applicationConfiguration)
        {
            _dbContextFactory = dbContextFactory;
            _applicationConfiguration = applicationConfiguration;
        }

        public virtual async Task<GetPortfolioIdsNoClaimedQueryResponse> HandleAsync(GetPortfolioIdsNoClaimedQuery query)
        {
            if (!_applicationConfiguration.CaseAuthorityFeatureEnabled)
            {
                // With the feature off, the input list is returned as it is, including any
                // duplicates or a null list.
                return new GetPortfolioIdsNoClaimedQueryResponse
                {
                    PortfolioIds = query.PortfolioIds
                };
            }

            // Any row for a listed portfolio that belongs to a different agent counts, whatever
            // its LastActionDate, so even an expired claim excludes the portfolio. The query uses
            // the context for SchemaName.Ie.
            var existingPortfolioIds = await _dbContextFactory.Get(SchemaName.Ie).CaseAuthorities.Where(c => c.AgentId != query.AgentId && query.PortfolioIds.Any(p => c.PortfolioId == p))
                .Select(p => p.PortfolioId).ToListAsync();

            // Except also drops duplicates from the input. For example, input [1,2,2,3] with
            // portfolio 2 held by another agent gives [1,3].
            var portfolioIdsNotExist = query.PortfolioIds.Except(existingPortfolioIds).ToList();
            return new GetPortfolioIdsNoClaimedQueryResponse
            {
                PortfolioIds = portfolioIdsNotExist
            };
        }
    }

    [Bind]
    public class CaseAuthorityClaimQueryHandler : IAsyncRequestHandler<CaseAuthorityClaimQuery, CaseAuthorityClaimQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ApplicationConfiguration _applicationConfiguration;

        public CaseAuthorityClaimQueryHandler(IFendeVanDbContextFactory dbContextFactory, ApplicationConfiguration applicationConfiguration)
        {
            _dbContextFactory = dbContextFactory;
            _applicationConfiguration = applicationConfiguration;
        }

        public virtual async Task<CaseAuthorityClaimQueryResponse> HandleAsync(CaseAuthorityClaimQuery query)
        {
            if (!_applicationConfiguration.CaseAuthorityFeatureEnabled)
            {
                // With the feature off, the portfolio is never reported as claimed and
                // ClaimedByUserIds stays null.
                return new CaseAuthorityClaimQueryResponse
                {
                    IsClaimed = false
                };
            }

            var dbContext = _dbContextFactory.Get();
            var timeout = _applicationConfiguration.CaseAuthorityTimeoutMinutes;

            // Rows for the asking agent are excluded, so an agent's own claim never counts. A
            // claim stays live while LastActionDate plus the timeout is at or after the current
            // UTC time: with a 30-minute timeout and a last action at 10:00, it counts through
            // 10:30 and is free at 10:31.
            var claimedByUserIds = await dbContext.CaseAuthorities
                .Where(c => c.PortfolioId == query.PortfolioId && c.AgentId != query.AgentId && c.LastActionDate != null && DbFunctions.AddMinutes(c.LastActionDate.Value, timeout) >= DateTime.UtcNow)
                .Select(c => c.AgentId)
                .ToListAsync();

            // ClaimedByUserIds holds agent ids, one per matching row, so an id can repeat.
            return new CaseAuthorityClaimQueryResponse
            {
                IsClaimed = claimedByUserIds.Any(),
                ClaimedByUserIds = claimedByUserIds
            };
        }
    }

    public class GetPortfolioIdsNoClaimedQueryResponse : QueryResponse
    {
        /// <summary>
        /// Holds the requested ids minus those claimed by another agent, or the unfiltered input
        /// when the feature is off.
        /// </summary>
        public List<int> PortfolioIds { get; set; }
    }
    
    public class CaseAuthorityClaimQueryResponse : QueryResponse
    {
        public bool IsClaimed { get; set; }
        public List<int> ClaimedByUserIds { get; set; }
    }
}
