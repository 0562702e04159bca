using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Shared.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Models;
using FendeVan.Shared.Models.Constants;
using FendeVan.Shared.Models.Messages;
using FendeVan.Shared.Workflows.Agents.Queries;
using FendeVan.Shared.Workflows.AgentDelegates.Helpers;
using FendeVan.Shared.Workflows.AgentDelegates.Queries;
using log4net;
using System.Data.Entity;
using ShortBus;

namespace FendeVan.Core.Workflows.AgentDelegates.Queries
{
	/// <summary>
	/// Returns the agent's delegates, each loaded through AgentQuery.
	/// </summary>
	[Bind]
	public class AgentDelegatesQueryHandler : IAsyncRequestHandler<AgentDelegatesQuery, AgentDelegatesQueryResponse>
	{
		private readonly IAgentDelegatesHelper _agentDelegatesHelper;

		public AgentDelegatesQueryHandler(IAgentDelegatesHelper agentDelegatesHelper)
		{
			_agentDelegatesHelper = agentDelegatesHelper;
		}

		[LoggingAttribute()]
		public virtual async Task<AgentDelegatesQueryResponse> HandleAsync(AgentDelegatesQuery query)
		{
			return await _agentDelegatesHelper.GetAgentDelegates(query);
		}
	}
}
