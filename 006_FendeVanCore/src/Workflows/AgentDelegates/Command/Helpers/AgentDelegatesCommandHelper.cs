/*
 * Keeps the set of delegate agents linked to an agent, stored as AgentDelegate rows in the context
 * the factory returns for the Common schema. Create and Delete add or remove rows for given
 * delegate ids and save once per call; each has a synchronous and an awaited form with the same
 * logic. Update resolves delegate codes to agent ids, works out which links are new and which are
 * gone, and passes those lists to Delete and then Create, so it may save twice.
 */
namespace FendeVan.Core.Workflows.AgentDelegates.Command.Helpers
{
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;
    using System.Threading.Tasks;

    using global::Common.Logging;
    using FendeVan.Core.Models;
    using FendeVan.Core.Models.Constants;
    using FendeVan.Core.Models.DatabaseContexts;
    using FendeVan.Core.Workflows.Agents.Queries.Helpers;

    public class AgentDelegatesCommandHelper : IAgentDelegatesCommandHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IAgentQueryHelper _agentQueryHelper;
        private readonly ILog _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public AgentDelegatesCommandHelper(IFendeVanDbContextFactory dbContextFactory, IAgentQueryHelper agentQueryHelper)
        {
            _dbContextFactory = dbContextFactory;
            _agentQueryHelper = agentQueryHelper;
        }

        public void CreateAgentDelegates(int agentId, ICollection<int> delegateIds)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);
            // Rows are added without checking existing links; Update passes only ids not yet
            // linked.
            foreach (var newAgentDelegate in delegateIds.Select(delegateId => new AgentDelegate { AgentId = agentId, DelegateId = delegateId }))
            {
                dbContext.AgentDelegates.Add(newAgentDelegate);
            }

            dbContext.SaveChanges();
        }

        public async Task CreateAgentDelegatesAsync(int agentId, ICollection<int> delegateIds)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);
            foreach (var newAgentDelegate in delegateIds.Select(delegateId => new AgentDelegate { AgentId = agentId, DelegateId = delegateId }))
            {
                dbContext.AgentDelegates.Add(newAgentDelegate);
            }

            await dbContext.SaveChangesAsync();
        }

        public void DeleteAgentDelegates(int agentId, ICollection<int> delegateIds)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);
            // All of the agent's rows are loaded and then filtered in memory by delegateIds; ids
            // with no matching row are ignored, and an empty list removes nothing.
            var agentDelegatesToDelete = dbContext.AgentDelegates.Where(c => c.AgentId == agentId).ToList();
            foreach (var agentDelegate in agentDelegatesToDelete.Where(agentDelegate => delegateIds.Contains(agentDelegate.DelegateId)))
            {
                dbContext.AgentDelegates.Remove(agentDelegate);
            }

            dbContext.SaveChanges();
        }

        public async Task DeleteAgentDelegatesAsync(int agentId, ICollection<int> delegateIds)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);
            var agentDelegatesToDelete = await dbContext.AgentDelegates.Where(c => c.AgentId == agentId).ToListAsync();
            foreach (var agentDelegate in agentDelegatesToDelete.Where(agentDelegate => delegateIds.Contains(agentDelegate.DelegateId)))
            {
                dbContext.AgentDelegates.Remove(agentDelegate);
            }

            await dbContext.SaveChangesAsync();
        }

        public void UpdateAgentDelegates(int agentId, ICollection<string> delegateCodes)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);
            var agentDelegatesId = dbContext.AgentDelegates.Where(ad => ad.AgentId == agentId).Select(ad => ad.DelegateId).ToList();
            // Only the agents returned for the codes count as wanted; an existing link whose
            // delegate is not among them is deleted below.
            var agentMiniInformations = _agentQueryHelper.AgentsFromCodes(delegateCodes);

            // The agent itself is dropped so it never becomes its own delegate.
            var delegateIds = agentMiniInformations.Where(ad => ad.AgentId != agentId).Select(ad => ad.AgentId).ToList();

            var agentDelegatesToDelete = agentDelegatesId.Except(delegateIds).ToList();
            // Example: existing delegates {2, 3} and resolved ids {3, 4} give delete {2} and add
            // {4}; Except also removes duplicates, so a delegate listed twice yields one link.
            var agentDelegatesToAdd = delegateIds.Except(agentDelegatesId).ToList();
            if (agentDelegatesToDelete.Any())
            {
                // Deletion runs before creation, and each helper calls SaveChanges on its own, so
                // a failure while adding leaves the deletions already saved.
                this.DeleteAgentDelegates(agentId, agentDelegatesToDelete);
            }

            if (agentDelegatesToAdd.Any())
            {
                this.CreateAgentDelegates(agentId, agentDelegatesToAdd);
            }
        }

        public async Task UpdateAgentDelegatesAsync(int agentId, ICollection<string> delegateCodes)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);
            var agentDelegatesId = await dbContext.AgentDelegates.Where(ad => ad.AgentId == agentId).Select(ad => ad.DelegateId).ToListAsync();
            // Same diff as the synchronous version, with the existing ids and the code lookup
            // awaited one after the other.
            var agentMiniInformations = await _agentQueryHelper.AgentsFromCodesAsync(delegateCodes);

            var delegateIds = agentMiniInformations.Where(ad => ad.AgentId != agentId).Select(ad => ad.AgentId).ToList();

            var agentDelegatesToDelete = agentDelegatesId.Except(delegateIds).ToList();
            var agentDelegatesToAdd = delegateIds.Except(agentDelegatesId).ToList();
            if (agentDelegatesToDelete.Any())
            {
                await this.DeleteAgentDelegatesAsync(agentId, agentDelegatesToDelete);
            }

            if (agentDelegatesToAdd.Any())
            {
                await this.CreateAgentDelegatesAsync(agentId, agentDelegatesToAdd);
            }
        }
    }
}
