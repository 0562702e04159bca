/*
 * Maintains the AgentRole rows that link an agent to its roles in the Common schema, with sync and
 * async versions that share the same logic. Create adds one row per role id. Delete loads an
 * agent's rows, or a role's rows, and removes the ones that match. Update turns role names into
 * ids through the roles query helper, compares them with the agent's current role ids, and calls
 * delete and then create for the difference. Each method gets a context from the factory and
 * commits with its own save, so an update that both removes and adds performs two separate saves.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Roles.Common;
using FendeVan.Core.Workflows.Roles.Queries.Helpers;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Common.Logging;
using System.Reflection;

namespace FendeVan.Core.Workflows.AgentRoles.Commands.Helpers
{
    public class AgentRolesCommandHelper : IAgentRolesCommandHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IRolesQueryHelper _rolesQueryHelper;

        public AgentRolesCommandHelper(IFendeVanDbContextFactory dbContextFactory,
            IRolesQueryHelper rolesQueryHelper)
        {
            _dbContextFactory = dbContextFactory;
            _rolesQueryHelper = rolesQueryHelper;
        }
        readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


        /// <summary>
        /// Every entry in roleIds becomes a new AgentRole row, repeats included, and nothing here
        /// checks for an existing link. An empty collection still leads to a save, which has no
        /// pending changes.
        /// </summary>
        public void CreateAgentRoles(int agentId, ICollection<int> roleIds)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);
            foreach (var newAgentRole in roleIds.Select(roleId => new AgentRole { AgentId = agentId, RoleId = roleId }))
            {
                dbContext.AgentRoles.Add(newAgentRole);
            }

            dbContext.SaveChanges();
        }

        /// <summary>
        /// Same steps as CreateAgentRoles, but commits with SaveChangesAsync.
        /// </summary>
        public async Task CreateAgentRolesAsync(int agentId, ICollection<int> roleIds)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);
            foreach (var newAgentRole in roleIds.Select(roleId => new AgentRole { AgentId = agentId, RoleId = roleId }))
            {
                dbContext.AgentRoles.Add(newAgentRole);
            }

            await dbContext.SaveChangesAsync();
        }

        /// <summary>
        /// Loads all of the agent's rows, then filters them in memory against roleIds. If the agent
        /// has no rows, it returns without saving. Example: the agent holds roles 1, 2 and 3, and
        /// roleIds is {2, 5}. Only the row for role 2 is removed, and 5 is ignored.
        /// </summary>
        public void DeleteAgentRoles(int agentId, ICollection<int> roleIds)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            // check exist
            var agentRolesToDelete = dbContext.AgentRoles.Where(c => c.AgentId == agentId).ToList();
            if (!agentRolesToDelete.Any()) return;

            // remove matching.
            foreach (var agentRole in agentRolesToDelete.Where(agentRole => roleIds.Contains(agentRole.RoleId)))
            {
                dbContext.AgentRoles.Remove(agentRole);
            }

            dbContext.SaveChanges();
        }

        /// <summary>
        /// Same logic as DeleteAgentRoles, with the query and the save awaited.
        /// </summary>
        public async Task DeleteAgentRolesAsync(int agentId, ICollection<int> roleIds)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            // check exist
            var agentRolesToDelete = await dbContext.AgentRoles.Where(c => c.AgentId == agentId).ToListAsync();
            if (!agentRolesToDelete.Any()) return;

            // remove matching.
            foreach (var agentRole in agentRolesToDelete.Where(agentRole => roleIds.Contains(agentRole.RoleId)))
            {
                dbContext.AgentRoles.Remove(agentRole);
            }

            await dbContext.SaveChangesAsync();
        }

        /// <summary>
        /// Removes every AgentRole row for this role, whichever agent holds it. If there are none,
        /// it returns without saving.
        /// </summary>
        public void DeleteAgentRolesFromRoleId(int roleId)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            // check exist
            var agentRolesToDelete = dbContext.AgentRoles.Where(c => c.RoleId == roleId).ToList();
            if (!agentRolesToDelete.Any()) return;

            // remove all.
            foreach (var agentRole in agentRolesToDelete)
            {
                dbContext.AgentRoles.Remove(agentRole);
            }

            dbContext.SaveChanges();
        }

        /// <summary>
        /// Async form of DeleteAgentRolesFromRoleId, with the same early return when no rows exist.
        /// </summary>
        public async Task DeleteAgentRolesFromRoleIdAsync(int roleId)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            // check exist
            var agentRolesToDelete = await dbContext.AgentRoles.Where(c => c.RoleId == roleId).ToListAsync();
            if (!agentRolesToDelete.Any()) return;

            // remove all.
            foreach (var agentRole in agentRolesToDelete)
            {
                dbContext.AgentRoles.Remove(agentRole);
            }

            await dbContext.SaveChangesAsync();
        }

        /// <summary>
        /// Treats the role ids returned by GetAllByNames as the full wanted set, so any current
        /// role of the agent outside that set is removed. Example: the agent holds {1, 2} and the
        /// names resolve to {2, 3}. Role 1 is deleted, role 3 is added, and role 2 is left alone.
        /// </summary>
        public void UpdateAgentRoles(int agentId, ICollection<string> roleNames)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            // Get all agentRoles by id.
            var agentRolesId = dbContext.AgentRoles.Where(ar => ar.AgentId == agentId)
                .Select(rp => rp.RoleId).ToList();

            // Get all roles by names and retrieve their IDs
            var rolesInformation = _rolesQueryHelper.GetAllByNames(roleNames);
            var roleIds = rolesInformation.Select(pi => pi.RoleId).ToList();

            // The ones to delete - exist in agentRoles but not in the new roleIds.
            var agentRolesToDelete = agentRolesId.Except(roleIds).ToList();

            // The ones to add - exist in the new roles but not in the existing agentRoles.
            var agentRolesToAdd = roleIds.Except(agentRolesId).ToList();

            // Except returns distinct values, so a role id appearing twice in the lookup is added
            // only once. Deletion runs before creation, and each step saves separately.
            if (agentRolesToDelete.Any()) DeleteAgentRoles(agentId, agentRolesToDelete);
            if (agentRolesToAdd.Any()) CreateAgentRoles(agentId, agentRolesToAdd);
        }

        /// <summary>
        /// Mirrors UpdateAgentRoles, except that GetAllByNames is still called synchronously. The
        /// delete and create steps are awaited one after the other.
        /// </summary>
        public async Task UpdateAgentRolesAsync(int agentId, ICollection<string> roleNames)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            // Get all agentRoles by id.
            var agentRolesId = await dbContext.AgentRoles.Where(ar => ar.AgentId == agentId)
                .Select(rp => rp.RoleId).ToListAsync();

            // Get all roles by names and retrieve their IDs
            var rolesInformation = _rolesQueryHelper.GetAllByNames(roleNames);
            var roleIds = rolesInformation.Select(pi => pi.RoleId).ToList();

            // The ones to delete - exist in agentRoles but not in the new roleIds.
            var agentRolesToDelete = agentRolesId.Except(roleIds).ToList();

            // The ones to add - exist in the new roles but not in the existing agentRoles.
            var agentRolesToAdd = roleIds.Except(agentRolesId).ToList();

            if (agentRolesToDelete.Any()) await DeleteAgentRolesAsync(agentId, agentRolesToDelete);
            if (agentRolesToAdd.Any()) await CreateAgentRolesAsync(agentId, agentRolesToAdd);
        }
    }
}
