/*
 * Creates and updates agent records in the Shared schema, in async and blocking pairs that follow
 * the same steps. Creation saves the agent first, then links roles looked up by name and delegates
 * looked up by agent code to its new AgentId through the role and delegate command helpers.
 * Updating loads the agent by id, hands the full role and delegate lists to those helpers, then
 * overwrites names, email and user group and saves.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.AgentDelegates.Command.Helpers;
using FendeVan.Core.Workflows.AgentRoles.Commands.Helpers;
using log4net;
using System.Threading.Tasks;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.Agents.Queries.Helpers;
using System.Data.Entity;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Roles.Queries.Helpers;

namespace FendeVan.Core.Workflows.Agents.Commands.Helpers
{
	[Bind]
	public class AgentsCommandHelper : IAgentsCommandHelper
	{
		private readonly IFendeVanDbContextFactory _dbContextFactory;
		private readonly IRolesQueryHelper _rolesQueryHelper;
		private readonly IAgentRolesCommandHelper _agentRolesCommandHelper;
		private readonly IAgentQueryHelper _agentQueryHelper;
		private readonly IAgentDelegatesCommandHelper _agentDelegatesCommandHelper;

		private readonly ILog _log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

		public AgentsCommandHelper(
			IFendeVanDbContextFactory dbContextFactory,
			IRolesQueryHelper rolesQueryHelper,
			IAgentRolesCommandHelper agentRolesCommandHelper,
			IAgentQueryHelper agentQueryHelper,
			IAgentDelegatesCommandHelper agentDelegatesCommandHelper)
		{
			_dbContextFactory = dbContextFactory;
			_rolesQueryHelper = rolesQueryHelper;
			_agentRolesCommandHelper = agentRolesCommandHelper;
			_agentQueryHelper = agentQueryHelper;
			_agentDelegatesCommandHelper = agentDelegatesCommandHelper;
		}

		/// <summary>
		/// Returns the new AgentId. The roles and delegates collections must not be null, since
		/// Any() is called on both; an empty collection just skips that linking step.
		/// </summary>
		public async Task<int> CreateAgentAsync(
			string code,
			string firstName,
			string lastName,
			string email,
			bool? isGuest,
			ICollection<string> roles,
			ICollection<string> delegates,
			string userGroup)
		{

			var dbContext = _dbContextFactory.Get(SchemaName.Shared);

			var newAgent = new Agent
			{
				Code = code,
				FirstName = firstName,
				LastName = lastName,
				Email = email,
				IsGuest = isGuest,
				UserGroup = userGroup
			};

			dbContext.Agents.Add(newAgent);

			// Saving here, before any links are made, lets Entity Framework fill in
			// newAgent.AgentId from the database. The role and delegate rows below need that id.
			await dbContext.SaveChangesAsync(false);

			if (roles.Any())
			{
				// Role names become RoleIds through the roles helper, and only the ids it returns
				// are linked.
				var dbRoles = _rolesQueryHelper.GetAllByNames(roles);

				await _agentRolesCommandHelper.CreateAgentRolesAsync(
					newAgent.AgentId,
					dbRoles.Select(x => x.RoleId).ToList()
				);
			}

			if (delegates.Any())
			{
				// Delegates arrive as agent codes and are turned into AgentIds before the link
				// rows are created.
				var dbAgents = await _agentQueryHelper.AgentsFromCodesAsync(delegates);
				await _agentDelegatesCommandHelper.CreateAgentDelegatesAsync(
					newAgent.AgentId,
					dbAgents.Select(x => x.AgentId).ToList()
				);
			}

			return newAgent.AgentId;
		}

		/// <summary>
		/// Looks up the agent by id and changes nothing if none exists. Code and IsGuest are never
		/// touched here.
		/// </summary>
		public async Task UpdateAgentAsync(
			int agentId,
			string firstName,
			string lastName,
			string email,
			ICollection<string> roles,
			ICollection<string> delegates,
			string userGroup)
		{
			var dbContext = _dbContextFactory.Get(SchemaName.Shared);

			var agent = await dbContext.Agents
				.Where(a => a.AgentId == agentId)
				.FirstOrDefaultAsync();

			if (agent == null) return;

			// Roles and delegates are passed on as complete lists even when empty, so the helpers
			// get the whole desired set, not additions.
			await _agentRolesCommandHelper.UpdateAgentRolesAsync(
				agentId,
				roles
			);

			await _agentDelegatesCommandHelper.UpdateAgentDelegatesAsync(
				agentId,
				delegates
			);

			// These four fields are overwritten with whatever the caller passes, so a null or
			// empty argument replaces the stored value.
			agent.Email = email;
			agent.FirstName = firstName;
			agent.LastName = lastName;
			agent.UserGroup = userGroup;
			await dbContext.SaveChangesAsync(false);
		}

		/// <summary>
		/// Blocking twin of CreateAgentAsync, with the same save-then-link order and the same
		/// non-null rule for roles and delegates.
		/// </summary>
		public int CreateAgent(
			string code,
			string firstName,
			string lastName,
			string email,
			bool? isGuest,
			ICollection<string> roles,
			ICollection<string> delegates,
			string userGroup)
		{

			var dbContext = _dbContextFactory.Get(SchemaName.Shared);

			var newAgent = new Agent
			{
				Code = code,
				FirstName = firstName,
				LastName = lastName,
				Email = email,
				IsGuest = isGuest,
				UserGroup = userGroup
			};

			dbContext.Agents.Add(newAgent);

			dbContext.SaveChanges(false);

			if (roles.Any())
			{
				var dbRoles = _rolesQueryHelper.GetAllByNames(roles);

				_agentRolesCommandHelper.CreateAgentRoles(
					newAgent.AgentId,
					dbRoles.Select(x => x.RoleId).ToList()
				);
			}

			if (delegates.Any())
			{
				var dbAgents = _agentQueryHelper.AgentsFromCodes(delegates);
				_agentDelegatesCommandHelper.CreateAgentDelegates(
					newAgent.AgentId, 
					dbAgents.Select(x => x.AgentId).ToList()
				);
			}

			return newAgent.AgentId;
		}

		/// <summary>
		/// Blocking twin of UpdateAgentAsync: a missing agent means nothing changes, and fields are
		/// saved after the role and delegate updates.
		/// </summary>
		public void UpdateAgent(
			int agentId,
			string firstName,
			string lastName,
			string email,
			ICollection<string> roles,
			ICollection<string> delegates,
			string userGroup)
		{
			var dbContext = _dbContextFactory.Get(SchemaName.Shared);

			var agent = dbContext.Agents
				.FirstOrDefault(a => a.AgentId == agentId);

			if (agent == null) return;

			_agentRolesCommandHelper.UpdateAgentRoles(
				agentId,
				roles
			);

			_agentDelegatesCommandHelper.UpdateAgentDelegates(
				agentId,
				delegates
			);

			agent.Email = email;
			agent.FirstName = firstName;
			agent.LastName = lastName;
			agent.UserGroup = userGroup;
			dbContext.SaveChanges(false);
		}
	}
}
