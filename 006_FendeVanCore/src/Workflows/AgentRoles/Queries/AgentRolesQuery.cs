/*
 * Looks up one agent and its roles by numeric id through the ShortBus mediator. The handler has a
 * blocking path and an awaitable path. Both pass the query's AgentId to the injected roles helper
 * and put the AgentInformation it returns into the response unchanged.
 */
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Workflows.AgentRoles.Queries.Helpers;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.AgentRoles.Queries
{
	public class AgentRolesQuery : IAsyncRequest<AgentRolesQueryResponse>, IRequest<AgentRolesQueryResponse>
	{
		public int AgentId { get; set; }
	}

	public class AgentRolesQueryHandler : IAsyncRequestHandler<AgentRolesQuery, AgentRolesQueryResponse>, IRequestHandler<AgentRolesQuery, AgentRolesQueryResponse>
	{
		private readonly IAgentRolesQueryHelper agentRolesQueryHelper;

		public AgentRolesQueryHandler(IAgentRolesQueryHelper agentRolesQueryHelper)
		{
			this.agentRolesQueryHelper = agentRolesQueryHelper;
		}

		[Logging]
		public virtual AgentRolesQueryResponse Handle(AgentRolesQuery query)
		{
			// Nothing here checks the id or the result, so not-found and error handling are left
			// to the helper.
			var agentInformation = agentRolesQueryHelper.AgentRolesFromAgentId(query.AgentId);

			return new AgentRolesQueryResponse
			{
				Agent = agentInformation
			};
		}

		[Logging]
		public virtual async Task<AgentRolesQueryResponse> HandleAsync(AgentRolesQuery query)
		{
			var agentInformation = await agentRolesQueryHelper.AgentRolesFromAgentIdAsync(query.AgentId);

			return new AgentRolesQueryResponse
			{
				Agent = agentInformation
			};
		}
	}

	public class AgentRolesQueryResponse : QueryResponse
	{
		public AgentInformation Agent { get; set; }

	}
}
