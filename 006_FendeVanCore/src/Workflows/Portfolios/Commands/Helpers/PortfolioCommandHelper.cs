/*
 * Reassigns portfolios from one agent to another in the case database and, for the bulk methods,
 * in the snapshot database too. AssignCase moves one portfolio, and only when the portfolio's
 * current agent code matches the connected agent or the caller is home office. It throws before
 * any change if the portfolio or its agent is missing. AssignCases moves every portfolio of one
 * agent. AssignListCases applies AssignCase's permission rule to each listed portfolio in both
 * contexts.
 */
using log4net;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Portfolios.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Portfolios.Commands.Helpers
{
    [Bind(SchemaName.Case)]
    public class PortfolioCommandHelper : IPortfolioCommandHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ILog _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public PortfolioCommandHelper(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public async Task<AssignPortfolioInformation> AssignCase(int portfolioId, int agentId, string connectedAgent, bool isHomeOffice)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Case);

            var portfolioEntity = await dbContext.Portfolios.FirstOrDefaultAsync(i => i.PortfolioId == portfolioId);
            if (portfolioEntity == null)
            {
                throw new Exception("Error Reading Case");
            }

            var agentEntity = await dbContext.Agents.FirstOrDefaultAsync(a => a.AgentId == portfolioEntity.AgentId);
            if (agentEntity is null)
            {
                throw new Exception("Error Reading Agent");
            }

            // The check compares against the portfolio's current owner, so a caller who is not
            // home office can move only portfolios owned by the connected agent. For example, if
            // the connected agent is A12 and the owner is A12, the move is allowed.
            if (agentEntity.Code == connectedAgent || isHomeOffice)
            {
                portfolioEntity.AgentId = agentId;
            }

            await dbContext.SaveChangesAsync();

            return new AssignPortfolioInformation()
            {
                PortfolioId = portfolioEntity.PortfolioId,
                AgentId = agentEntity.AgentId,
                AgentFirstName = agentEntity.FirstName,
                AgentLastName = agentEntity.LastName
            };
        }

        public async Task<bool> AssignCases(int fromAgentId, int toAgentId)
        {
            var success = await InnerAssignCases(_dbContextFactory.Get(SchemaName.Case), fromAgentId, toAgentId);
            if (success)
            {
                // The snapshot context is updated only after the case context save finishes. Each
                // context is saved by its own SaveChangesAsync call.
                success = await InnerAssignCases(_dbContextFactory.Get<Core.Models.DatabaseContexts.ISnapshotDbContext>(), fromAgentId, toAgentId);
            }

            return success;
        }

        private async Task<bool> InnerAssignCases(IFendeVanDbContext dbContext, int fromAgentId, int toAgentId)
        {
            // Every portfolio of the source agent is loaded and its AgentId changed in memory, and
            // one SaveChangesAsync writes them all. An agent with no portfolios still reaches the
            // save, with nothing to write.
            var caseEntities = await dbContext.Portfolios.Where(c => c.AgentId == fromAgentId).ToListAsync();
            foreach(var caseEntity in caseEntities)
            {
                caseEntity.AgentId = toAgentId;
            }

            await dbContext.SaveChangesAsync();
            return true;
        }

        public async Task<AssignPortfolioInformation> AssignListCases(List<int> portfolioId, int agentId, string connectedAgent, bool isHomeOffice)
        {
            var nonSnapShotDbContext = _dbContextFactory.Get(SchemaName.Case);
            var snapshotDbContext = _dbContextFactory.Get<Core.Models.DatabaseContexts.ISnapshotDbContext>();

            var contexts = new List<Core.Models.DatabaseContexts.IFendeVanDbContext>
            {
                nonSnapShotDbContext,
                snapshotDbContext
            };

            foreach (var dbContext in contexts)
            {
                // The permission rule runs for each portfolio against that context's own Agents
                // table, so a portfolio can move in one context and not the other if the owners
                // differ. The returned object carries only the target agent id.
                var portfolioEntities = dbContext.Portfolios.Where(p => portfolioId.Contains(p.PortfolioId));

                foreach (var caseEntity in portfolioEntities)
                {
                    var agentEntity = await dbContext.Agents.FirstOrDefaultAsync(a => a.AgentId == caseEntity.AgentId);
                    if (agentEntity is null)
                    {
                        throw new Exception("Error Reading Agent");
                    }

                    if (agentEntity.Code == connectedAgent || isHomeOffice)
                    {
                        caseEntity.AgentId = agentId;
                    }
                }

                await dbContext.SaveChangesAsync();
            }

            return new AssignPortfolioInformation()
            {
                AgentId = agentId
            };
        }
    }
}
