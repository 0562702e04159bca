/*
 * Looks agents up in the Common schema context and turns them into role-bearing or slim records.
 * Every public lookup has a blocking twin and an async twin with the same logic. The id and code
 * lookups confirm that the agent row exists, logging and throwing AgentException when it does not,
 * and then let the roles helper build the returned AgentInformation. The list lookups map agent
 * rows straight to AgentMiniInformation without touching roles.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Common.Logging;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Workflows.AgentRoles.Queries.Helpers;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Agents.Queries.Helpers
{
	public class AgentQueryHelper : IAgentQueryHelper
	{
		/// <summary>
		/// Supplies the context for each call; every method asks it for the Common schema.
		/// </summary>
		private readonly IFendeVanDbContextFactory _dbContextFactory;
		private readonly IAgentRolesQueryHelper _agentRolesQueryHelper;
		private readonly ILog _log = LogManager.GetCurrentClassLogger();

		public AgentQueryHelper(
			IFendeVanDbContextFactory dbContextFactory,
			IAgentRolesQueryHelper agentRolesQueryHelper)
		{
			_dbContextFactory = dbContextFactory;
			_agentRolesQueryHelper = agentRolesQueryHelper;
		}

		/// <summary>
		/// Returns true when any agent's code matches while ignoring case, so "ab12" matches
		/// "AB12". A miss returns false and throws nothing.
		/// </summary>
		public async Task<bool> AgentExistsAsync(string agentCode)
		{
			var dbContext = _dbContextFactory.Get(SchemaName.Common);
			var agentEntity = await dbContext.Agents.FirstOrDefaultAsync(a => string.Compare(a.Code, agentCode, System.StringComparison.InvariantCultureIgnoreCase) == 0);

			var agentExist = (agentEntity != null);

			return agentExist;
		}
		public bool AgentExists(string agentCode)
		{
			var dbContext = _dbContextFactory.Get(SchemaName.Common);
			var agentEntity = dbContext.Agents.FirstOrDefault(a => string.Compare(a.Code, agentCode, System.StringComparison.InvariantCultureIgnoreCase) == 0);

			var agentExist = (agentEntity != null);

			return agentExist;
		}

		/// <summary>
		/// The fetched row serves only as an existence check; the returned data comes from the
		/// roles helper.
		/// </summary>
		public async Task<AgentInformation> AgentFromIdAsync(int agentId)
		{
			var dbContext = _dbContextFactory.Get(SchemaName.Common);
			var agentEntity = await dbContext.Agents.FirstOrDefaultAsync(a => a.AgentId == agentId);

			if (agentEntity == null)
			{
				_log.ErrorFormat("Error Reading Agent agentId : {0}", agentId);
				throw new AgentException("Error Reading Agent");
			}

			var agentInformation = await _agentRolesQueryHelper.AgentRolesFromAgentIdAsync(agentId);

			return agentInformation;
		}
		public AgentInformation AgentFromId(int agentId)
		{
			var dbContext = _dbContextFactory.Get(SchemaName.Common);
			var agentEntity = dbContext.Agents.FirstOrDefault(a => a.AgentId == agentId);

			if (agentEntity == null)
			{
				_log.ErrorFormat("Error Reading Agent agentId : {0}", agentId);
				throw new AgentException("Error Reading Agent");
			}

			var agentInformation = _agentRolesQueryHelper.AgentRolesFromAgentId(agentId);

			return agentInformation;
		}

		/// <summary>
		/// Matches the code while ignoring case, then passes the found row's AgentId to the roles
		/// helper, so callers get the same shape as AgentFromIdAsync.
		/// </summary>
		public async Task<AgentInformation> AgentFromCodeAsync(string agentCode)
		{
			var dbContext = _dbContextFactory.Get(SchemaName.Common);
			var agentEntity = await dbContext.Agents.FirstOrDefaultAsync(a => string.Compare(a.Code, agentCode, System.StringComparison.InvariantCultureIgnoreCase) == 0);

			if (agentEntity == null)
			{
				_log.ErrorFormat("Error Reading Agent agentCode : {0}", agentCode);
				throw new AgentException("Error Reading Agent");
			}

			var agentInformation = await _agentRolesQueryHelper.AgentRolesFromAgentIdAsync(agentEntity.AgentId);

			return agentInformation;
		}
		public AgentInformation AgentFromCode(string agentCode)
		{
			var dbContext = _dbContextFactory.Get(SchemaName.Common);
			var agentEntity = dbContext.Agents.FirstOrDefault(a => string.Compare(a.Code, agentCode, System.StringComparison.InvariantCultureIgnoreCase) == 0);

			if (agentEntity == null)
			{
				_log.ErrorFormat("Error Reading Agent agentCode : {0}", agentCode);
				throw new AgentException("Error Reading Agent");
			}

			var agentInformation = _agentRolesQueryHelper.AgentRolesFromAgentId(agentEntity.AgentId);

			return agentInformation;
		}

		/// <summary>
		/// Returns the agents a caller may see. With isHomeOffice set, agentCode is ignored and
		/// every agent whose IsGuest is null or false is listed. Otherwise the code is compared
		/// with == rather than the ignore-case compare used by the single-agent lookups, and a miss
		/// logs and throws AgentException.
		/// </summary>
		public async Task<List<AgentMiniInformation>> AgentsFromCodeAsync(string agentCode, bool isHomeOffice)
		{
			var dbContext = _dbContextFactory.Get(SchemaName.Common);

			List<Models.Agent> agentEntityList;

			if (isHomeOffice)
			{
				agentEntityList = await dbContext.Agents
					.Where(a => a.IsGuest == null || a.IsGuest == false)
					.ToListAsync();
			}
			else
			{
				var agentEntity = await dbContext.Agents
					.Where(a => a.Code == agentCode)
					.Include(a => a.Delegates)
					.FirstOrDefaultAsync();

				if (agentEntity == null)
				{
					_log.ErrorFormat("Error Reading Agents agentCode : {0}", agentCode);
					throw new AgentException("Error Reading Agents");
				}

				// Each delegate link is replaced by the agent it points to, and the agent itself
				// goes last: an agent with two delegates yields three entries, with the agent
				// third.
				agentEntityList = agentEntity.Delegates
					.Select(d => d.Delegate)
					.ToList();
				agentEntityList.Add(agentEntity);
			}

			var agentMiniInformationResults = agentEntityList
					.Select(a => new AgentMiniInformation
					{
						AgentId = a.AgentId,
						AgentFirstName = a.FirstName,
						AgentLastName = a.LastName,
						Code = a.Code,
					})
					.ToList();

			return agentMiniInformationResults;
		}
		/// <summary>
		/// Blocking twin of AgentsFromCodeAsync, with the same branches, the same ordering and the
		/// same AgentException on a missing code.
		/// </summary>
		public List<AgentMiniInformation> AgentsFromCode(string agentCode, bool isHomeOffice)
		{
			var dbContext = _dbContextFactory.Get(SchemaName.Common);

			List<Models.Agent> agentEntityList;

			if (isHomeOffice)
			{
				agentEntityList = dbContext.Agents
					.Where(a => a.IsGuest == null || a.IsGuest == false)
					.ToList();
			}
			else
			{
				var agentEntity = dbContext.Agents
					.Where(a => a.Code == agentCode)
					.Include(a => a.Delegates)
					.FirstOrDefault();
				if (agentEntity == null)
				{
					_log.ErrorFormat("Error Reading Agents agentCode : {0}", agentCode);
					throw new AgentException("Error Reading Agents");
				}

				agentEntityList = agentEntity.Delegates
					.Select(d => d.Delegate)
					.ToList();
				agentEntityList.Add(agentEntity);
			}

			var agentMiniInformationResults = agentEntityList
					.Select(a => new AgentMiniInformation
					{
						AgentId = a.AgentId,
						AgentFirstName = a.FirstName,
						AgentLastName = a.LastName,
						Code = a.Code,
					})
					.ToList();

			return agentMiniInformationResults;
		}
		/// <summary>
		/// Returns slim records for the agents whose code appears in agentCodes. Codes with no
		/// matching agent are dropped without error, so the result can be shorter than the input.
		/// Its order follows the query, not the input.
		/// </summary>
		public List<AgentMiniInformation> AgentsFromCodes(ICollection<string> agentCodes)
		{
			var dbContext = _dbContextFactory.Get(SchemaName.Common);
			// Each entry keeps only the text before its first comma: "A12,North" becomes "A12",
			// and an entry with no comma stays whole.
			var splitAgentCodes = agentCodes
					.Select(agentCode => agentCode.Split(',')[0])
					.ToList();

			// An empty code list matches no agent and gives an empty result.
			var agents = dbContext.Agents
				.Where(a => splitAgentCodes.Contains(a.Code))
				.ToList();

			var agentMiniInformationResults = agents
				.Select(a => new AgentMiniInformation
				{
					AgentId = a.AgentId,
					AgentFirstName = a.FirstName,
					AgentLastName = a.LastName,
					Code = a.Code,
				})
				.ToList();
			return agentMiniInformationResults;
		}

		/// <summary>
		/// Async twin of AgentsFromCodes, with the same comma trimming and matching.
		/// </summary>
		public async Task<List<AgentMiniInformation>> AgentsFromCodesAsync(ICollection<string> agentCodes)
		{
			var dbContext = _dbContextFactory.Get(SchemaName.Common);
			var splitAgentCodes = agentCodes
					.Select(agentCode => agentCode.Split(',')[0])
					.ToList();

			var agents = await dbContext.Agents
				.Where(a => splitAgentCodes.Contains(a.Code))
				.ToListAsync();

			var results = agents
				.Select(a => new AgentMiniInformation
				{
					AgentId = a.AgentId,
					AgentFirstName = a.FirstName,
					AgentLastName = a.LastName,
					Code = a.Code,
				})
				.ToList();

			return results;
		}
	}
}
