/*
 * Lists every agent together with its roles. The handler has only an async path: it takes the
 * helper's full list and puts it into the response unchanged, so the query itself carries no
 * filter.
 */
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Workflows.AgentRoles.Queries.Helpers;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.AgentRoles.Queries
{
	/// <summary>
	/// Has no members, so a single instance asks for all agents.
	/// </summary>
	public class AgentsRolesQuery : IAsyncRequest<AgentsRolesQueryResponse>
	{ }

	public class AgentsRolesQueryHandler : IAsyncRequestHandler<AgentsRolesQuery, AgentsRolesQueryResponse>
	{
		private readonly IAgentRolesQueryHelper agentRolesQueryHelper;

		public AgentsRolesQueryHandler(IAgentRolesQueryHelper agentRolesQueryHelper)
		{
			this.agentRolesQueryHelper = agentRolesQueryHelper;
		}

		[Logging]
		public virtual async Task<AgentsRolesQueryResponse> HandleAsync(AgentsRolesQuery query)
		{
			var agentInformations = await agentRolesQueryHelper.AllAgentRolesAsync();

			return new AgentsRolesQueryResponse
			{
				Agents = agentInformations
			};
		}
	}

	public class AgentsRolesQueryResponse : QueryResponse
	{
		/// <summary>
		/// Holds the helper's list as is; the helper decides its order and contents.
		/// </summary>
		public List<AgentInformation> Agents { get; set; }

	}
}
