/*
 * Decides whether an agent may access a policy. Access is granted when the agent owns the policy's
 * portfolio or holds the DSIGN_IACCILLUSTRTOUSRES authorization. Failing that, an agent with
 * DSIGN_IACCILLUSTRRESEAU gets access only when it and the owner are two distinct agents sharing
 * exactly one IPA_ReseauId. The loaded policy is returned even when access is denied.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Securite;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Validation.Helpers;
using FendeVan.Core.Workflows.Validation.Queries;
using ShortBus;
using System;
using System.Linq;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using System.Data.Entity;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Validation.Queries
{
    public class IPAPolicyAccessQuery : IRequest<IPAPolicyAccessQueryResponse> {
        #region public access
        public int PolicyId { get; set; }
        public int AgentId { get; set; }
        #endregion
    }

    
    public class IPAPolicyAccessQueryHandler : IRequestHandler<IPAPolicyAccessQuery, IPAPolicyAccessQueryResponse> {
        #region private access
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        #endregion

        #region constructor
        public IPAPolicyAccessQueryHandler(IFendeVanDbContextFactory dbContextFactory) {
            _dbContextFactory = dbContextFactory;
        }
        #endregion

        #region business methods

        [Logging]
        public IPAPolicyAccessQueryResponse Handle(IPAPolicyAccessQuery query) {
           
            // Starts denied, so the result stays false with a null Police when no policy matches
            // the id.
            IPAPolicyAccessQueryResponse result = new IPAPolicyAccessQueryResponse {
                AAcces=false
            };

            using (var dbContext = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Default)) {
                dbContext.Configuration.ProxyCreationEnabled = false;
                dbContext.Configuration.LazyLoadingEnabled = false;
                // With proxies and lazy loading off, the portfolio is reachable only because it is
                // included here; the entity is untracked, and the context is disposed before the
                // result is returned.
                var police = dbContext.IPAPolicyEx.AsNoTracking().Include(p => p.Portfolio).FirstOrDefault(p => p.PolicyId == query.PolicyId);
                if (police != null) {
                    result.Police = police;
                    if (police.Portfolio.AgentId == query.AgentId || Autorisation.AAcces("DSIGN_IACCILLUSTRTOUSRES")) {
                        result.AAcces = true;
                    } else if (Autorisation.AAcces("DSIGN_IACCILLUSTRRESEAU")) {
                        var ipaAgentEx = dbContext.IPAAgentEx.AsNoTracking();
                        var reseau = ipaAgentEx
                            .Where(i => i.AgentId == query.AgentId || i.AgentId == police.Portfolio.AgentId)
                            .Select(s => s.IPA_ReseauId).Distinct();
                        var countNumberOfUniqueNetwork = reseau.Count();
                        var countNumberOfAgentsFound = ipaAgentEx
                            .Where(i => i.AgentId == query.AgentId || i.AgentId == police.Portfolio.AgentId)
                            .Select(s => s.AgentId).Distinct().Count();
                        // Example: agent 5 and owner 9, both in network 2, give one network and
                        // two agents, so access is granted. If either agent has no IPAAgentEx row,
                        // only one agent is counted and access is denied. Rows spread over two
                        // networks also deny access.
                        result.AAcces = countNumberOfUniqueNetwork == 1 && countNumberOfAgentsFound == 2;
                    }
                }
            }
            return result;
        }
        #endregion
    }
}
