/*
 * Answers an AgentDelegatesQuery arriving through the ShortBus mediator by handing it to the
 * delegates helper. That helper does the database read and the per-delegate agent lookups, and
 * this handler only carries the result back.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Agents.Queries;
using FendeVan.Core.Workflows.AgentDelegates.Helpers;
using FendeVan.Core.Workflows.AgentDelegates.Queries;
using log4net;
using System.Data.Entity;
using ShortBus;

namespace FendeVan.Core.Workflows.AgentDelegates.Queries
{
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
			// The helper's response, including its Debug or Error messages, is returned as is. An
			// exception thrown there is not caught here and reaches the caller.
			return await _agentDelegatesHelper.GetAgentDelegates(query);
		}
	}
}
