/*
 * Reads agents through a context for the Common schema and turns each one into an
 * AgentInformation, filling its roles through one roles-query-helper lookup per agent-role link.
 * The single-agent methods return null when no agent has the given id, and the list methods return
 * one entry per stored agent, or an empty list when there are none. The async and sync variants
 * follow the same steps, but only the agent query is awaited, and the role lookups stay
 * synchronous in both. The single-agent results copy UserGroup, while the list results leave it
 * unset.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Logging;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Workflows.Roles.Common;
using FendeVan.Core.Workflows.Roles.Queries.Helpers;
using FendeVan.Shared;
using System.Data.Entity;
using Agent = FendeVan.Core.Models.Agent;

namespace FendeVan.Core.Workflows.AgentRoles.Queries.Helpers
{
    public class AgentRolesQueryHelper : IAgentRolesQueryHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ILog _log = LogManager.GetCurrentClassLogger();
        private readonly IRolesQueryHelper _rolesQueryHelper;

        public AgentRolesQueryHelper(IFendeVanDbContextFactory dbContextFactory,
            IRolesQueryHelper rolesQueryHelper)
        {
            _dbContextFactory = dbContextFactory;
            _rolesQueryHelper = rolesQueryHelper;
        }

        /// <summary>
        /// Only the agent query is awaited here; the role details come from synchronous GetById
        /// calls inside the loop.
        /// </summary>
        public async Task<AgentInformation> AgentRolesFromAgentIdAsync(int agentId)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            // FirstOrDefaultAsync yields null when no agent has this id, and null is then
            // returned as the not-found result.
            var agentEntity = await dbContext.Agents
                .FirstOrDefaultAsync(ar => ar.AgentId == agentId);

            if (agentEntity == null)
                return null;

            var roles = new List<RoleInformation>();

            // One GetById call per link, in link order; an agent with three role links causes
            // three lookups and yields three entries in roles.
            foreach (var agentRole in agentEntity.AgentRoles)
            {
                var roleInformation =_rolesQueryHelper.GetById(agentRole.RoleId);
                roles.Add(roleInformation);
            }

            // An agent with no role links still comes back with an empty, non-null Roles list.
            return new AgentInformation
            {
                AgentId = agentEntity.AgentId,
                AgentFirstName = agentEntity.FirstName,
                AgentLastName = agentEntity.LastName,
                Code = agentEntity.Code,
                Roles = roles,
                UserGroup = agentEntity.UserGroup
            };
        }

        /// <summary>
        /// Synchronous twin of AgentRolesFromAgentIdAsync, with the same null result for an unknown
        /// id and the same role order.
        /// </summary>
        public AgentInformation AgentRolesFromAgentId(int agentId)
        {
            var dbContext =_dbContextFactory.Get(SchemaName.Common);

            // A missing agent gives null here, and null is then returned as the not-found
            // result.
            var agentEntity = dbContext.Agents
                .FirstOrDefault(ar => ar.AgentId == agentId);

            if (agentEntity == null)
                return null;

            var roles = new List<RoleInformation>();

            foreach (var agentRole in agentEntity.AgentRoles)
            {
                var roleInformation = _rolesQueryHelper.GetById(agentRole.RoleId);
                roles.Add(roleInformation);
            }

            var agentInformation = new AgentInformation
            {
                AgentId = agentEntity.AgentId,
                AgentFirstName = agentEntity.FirstName,
                AgentLastName = agentEntity.LastName,
                Code = agentEntity.Code,
                Roles = roles,
                UserGroup = agentEntity.UserGroup
            };
            return agentInformation;
        }

        /// <summary>
        /// ToListAsync loads every agent into memory first, so the loop runs over a list rather
        /// than the query; 10 agents with 2 links each then make 20 GetById calls.
        /// </summary>
        public async Task<List<AgentInformation>> AllAgentRolesAsync()
        {
            var dbContext =_dbContextFactory.Get(SchemaName.Common);

            var agentInformations = new List<AgentInformation>();

            var agentEntityList = await dbContext.Agents
                .ToListAsync();

            foreach (var agentEntity in agentEntityList)
            {
                var roleInformations = new List<RoleInformation>();

                foreach (var agentRole in agentEntity.AgentRoles)
                {
                    var roleInformation = _rolesQueryHelper.GetById(agentRole.RoleId);
                    roleInformations.Add(roleInformation);
                }


                // UserGroup is not set here, unlike the single-agent methods, so list entries
                // carry that property's default value.
                agentInformations.Add(new AgentInformation
                {
                    AgentId = agentEntity.AgentId,
                    AgentFirstName = agentEntity.FirstName,
                    AgentLastName = agentEntity.LastName,
                    Code = agentEntity.Code,
                    Roles = roleInformations
                });
            }
            return agentInformations;
        }

        /// <summary>
        /// Synchronous version of AllAgentRolesAsync; returns an empty list when the Agents set has
        /// no rows.
        /// </summary>
        public List<AgentInformation> AllAgentRoles()
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            var agentInformations = new List<AgentInformation>();

            var agentEntityList = dbContext.Agents
                .ToList();

            foreach (var agentEntity in agentEntityList)
            {
                var roleInformations = new List<RoleInformation>();

                foreach (var agentRole in agentEntity.AgentRoles)
                {
                    var roleInformation =_rolesQueryHelper.GetById(agentRole.RoleId);
                    roleInformations.Add(roleInformation);
                }


                // As in the async list, UserGroup is left unset, so the two list methods return
                // equal data for the same rows.
                agentInformations.Add(new AgentInformation
                {
                    AgentId = agentEntity.AgentId,
                    AgentFirstName = agentEntity.FirstName,
                    AgentLastName = agentEntity.LastName,
                    Code = agentEntity.Code,
                    Roles = roleInformations
                });
            }
            return agentInformations;
        }
    }
}
