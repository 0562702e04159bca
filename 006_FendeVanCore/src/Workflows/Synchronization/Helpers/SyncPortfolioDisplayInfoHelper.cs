/*
 * Builds the list of portfolios an agent may synchronize, each with summaries of its policies. It
 * resolves the agent from its code and, unless the query asks for owner only, adds the ids of the
 * agent's delegates. It then turns the agent's role permissions into allowed product guids using
 * cached product-permission data. Portfolios owned by any of those agents are kept when they have
 * no policies or when their first policy's product code is allowed, sorted newest-modified first.
 * Each kept portfolio is then filled with policy summaries by its own query. Failed agent or
 * delegate lookups return a response holding only a warning message.
 */
using System;
using System.Linq;
using System.Data.Entity;
using System.Reflection;
using System.Threading.Tasks;
using log4net;
using System.Collections.Generic;
using ShortBus;
using FendeVan.Core.Models.Messages;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.AgentDelegates.Helpers;
using FendeVan.Core.Workflows.AgentDelegates.Queries;
using FendeVan.Core.Workflows.Agents.Queries.Helpers;
using FendeVan.Core.Workflows.ProductPermissions.Queries.Helpers;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Models.Synchronization;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Synchronization.Queries;

namespace FendeVan.Core.Workflows.Synchronization.Helpers
{
    [Bind(typeof(ISyncPortfolioDisplayInfoHelper))]
    public class SyncPortfolioDisplayInfoHelper : ISyncPortfolioDisplayInfoHelper
    {
        public SyncPortfolioDisplayInfoHelper(
            IFendeVanDbContextFactory dbFactory,
            IAgentDelegatesHelper agentDelegatesHelper,
            IProductPermissionsCachingHelper productPermissionsCachingHelper,
            IAgentQueryHelper agentQueryHelper
            )
        {
            _dbFactory = dbFactory;
            _agentDelegatesHelper = agentDelegatesHelper;
            _productPermissionsCachingHelper = productPermissionsCachingHelper;
            _agentQueryHelper = agentQueryHelper;
        }

        private readonly IAgentDelegatesHelper _agentDelegatesHelper;
        private readonly IFendeVanDbContextFactory _dbFactory;
        private readonly IProductPermissionsCachingHelper _productPermissionsCachingHelper;
        private readonly IAgentQueryHelper _agentQueryHelper;
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public async Task<SyncPortfolioDisplayInfoQueryResponse> GetSyncPortfolioDisplayInformation(SyncPortfolioDisplayInfoQuery query)
        {
            var queryResponse = new SyncPortfolioDisplayInfoQueryResponse();
            // One context serves both the portfolio query and the per-portfolio policy queries
            // below.
            var dbContext = _dbFactory.Get<ISnapshotDbContext>();

            FendeVan.Core.Workflows.Agents.Common.AgentInformation agentInformation;
            try
            {
                // Any exception here is treated as an unknown agent code: the response returns
                // with a warning and no DisplayInformations.
                agentInformation = await _agentQueryHelper.AgentFromCodeAsync(query.AgentCode);
            }
            catch (Exception )
            {
                _log.InfoFormat("SyncCaseDisplayInfoQuery requestHandler could not find an Agent with AgentCode {0}", query.AgentCode);
                queryResponse.Messages.Add(new Message("SyncCaseDisplayInfoQuery", MessageSeverity.Warning, "InvalidAgentCode"));
                return queryResponse;
            }

            // The agent's own id is always in the list; IsOwner below compares each portfolio
            // against it.
            var agentIds = new List<int> { agentInformation.AgentId };

            if (!query.IsOwnerOnly)
            {
                AgentDelegatesQueryResponse agentDelegatesResponse;
                try
                {
                    agentDelegatesResponse = await _agentDelegatesHelper.GetAgentDelegates(new AgentDelegatesQuery
                    {
                        AgentId = agentInformation.AgentId,
                    });

                    // A duplicate id would be harmless, because the list is only used for Contains
                    // in the query.
                    agentIds.AddRange(agentDelegatesResponse.Delegates.Select(d => d.AgentId)); 
                }
                catch (Exception)
                {
                    // A delegate lookup failure discards everything, including the owner's own
                    // portfolios, and returns only a warning.
                    _log.Info($"AgentDelegatesQuery requestHandler could not find an Agent with AgentCode {query.AgentCode}");
                    queryResponse.Messages.Add(new Message("AgentDelegatesQuery", MessageSeverity.Warning, "InvalidAgentCode"));
                    return queryResponse;
                }
            }

            // Permission ids are flattened across all roles and deduplicated, e.g. roles with
            // permissions {1,2} and {2,3} give [1,2,3].
            var permissionIds = agentInformation.Roles.SelectMany(ri => ri.Permissions).Select(pi => pi.PermissionId).Distinct().ToList();
            // Entries with a null Permission are skipped. The remaining product guids are matched
            // against policy product codes in the portfolio filter.
            var productPermissionInformation = _productPermissionsCachingHelper.GetProductPermissionsInformation().
                Where(x => x.Permission != null && permissionIds.Contains(x.Permission.PermissionId)).
                Select(pp=>pp.ProductGuid).
                ToList();

            // Only the first policy's product code is checked, so a portfolio whose other policies
            // have disallowed products still passes. Portfolios with no policies always pass, as
            // long as an agent in the list owns them.
            queryResponse.DisplayInformations = await dbContext.Portfolios
                .Where(p => agentIds.Contains(p.AgentId)&&(!p.Policies.Any()||productPermissionInformation.Contains(p.Policies.FirstOrDefault().PolicyProductCode)))
                .Select(p => new SyncPortfolioDisplayInformation
                {
                    PortfolioId = p.PortfolioId,
                    Description = p.Name,
                    ModifiedDate = p.ModifiedDate,
                    ProductCode = p.Policies.FirstOrDefault().PolicyProductCode,
                    ServerCaseId = p.PortfolioServerId,
                    SynchronizationDate = p.SynchronizationDate,
                    IsOwner = p.AgentId == agentInformation.AgentId
                })
                .OrderByDescending(p => p.ModifiedDate)
                .ToListAsync();

            // With no matches, the per-portfolio policy queries are skipped and a
            // NoCasesFoundForAgent warning is returned.
            if (!queryResponse.DisplayInformations.Any())
            {
                queryResponse.Messages.Add(new Message("SyncCaseDisplayInfoQuery", MessageSeverity.Warning, "NoCasesFoundForAgent"));
                return queryResponse;
            }

            // Each portfolio triggers its own awaited query, run one after another on the shared
            // context.
            foreach (var portfolioInformation in queryResponse.DisplayInformations)
            {
                // The first and last names come from the participant of the policy's first
                // insured.
                portfolioInformation.SyncPolicyDisplayInformations = await dbContext.Policies.Where(p => p.PortfolioId == portfolioInformation.PortfolioId).Select(p => new SyncPolicyDisplayInformation
                {
                    Name = p.Name,
                    ProductCode = p.PolicyProductCode,
                    FirstName = p.Insureds.FirstOrDefault().Participant.FirstName,
                    LastName = p.Insureds.FirstOrDefault().Participant.LastName
                }).ToListAsync();
                // IllustrationNumber is just the count of loaded policy summaries, e.g. a
                // portfolio with three policies gets 3.
                portfolioInformation.IllustrationNumber = portfolioInformation.SyncPolicyDisplayInformations.Count;
            }

            return queryResponse;
        }
    }
}
