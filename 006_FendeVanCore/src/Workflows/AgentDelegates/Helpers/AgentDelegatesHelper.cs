/*
 * Lists the agents registered as delegates of one agent: it reads the agent's delegate links from
 * the Shared schema, then fetches each delegate's full record through the mediator's AgentQuery.
 * Problems are reported as messages on the response rather than thrown.
 */
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Agents.Queries;
using FendeVan.Core.Workflows.AgentDelegates.Helpers;
using FendeVan.Core.Workflows.AgentDelegates.Queries;
using ShortBus;
using System.Data.Entity;

namespace FendeVan.Core.Workflows.AgentDelegates.Helpers
{
	[Bind]
	public class AgentDelegatesHelper : IAgentDelegatesHelper
	{
		private readonly IFendeVanDbContextFactory _dbContextFactory;
		private readonly IMediator _mediator;
		public AgentDelegatesHelper(IFendeVanDbContextFactory dbContextFactory, IMediator mediator)
		{
			_dbContextFactory = dbContextFactory;
			_mediator = mediator;
		}

		public async Task<AgentDelegatesQueryResponse> GetAgentDelegates(AgentDelegatesQuery query)
		{
			var queryResponse = new AgentDelegatesQueryResponse
			{
			};

			var delegates = await _dbContextFactory.Get(SchemaName.Shared).AgentDelegates.Where(ar => ar.AgentId == query.AgentId).ToListAsync();

			// With no links, the response carries only a Debug message and an empty delegate list.
			if (!delegates.Any())
			{
				queryResponse.Messages.Add(
					new Message("No Delegates Found", MessageSeverity.Debug)
				);
				return queryResponse;
			}

			foreach (var delegateRecord in delegates)
			{
				// Runs one mediator request per delegate, in order. A failed lookup adds an Error
				// message and is skipped, so the response can hold some delegates alongside
				// errors.
				var getDelegateResponse = await _mediator.RequestAsync(
					new AgentQuery() { AgentCode = delegateRecord.Delegate.Code }
				);

				if (getDelegateResponse.HasException())
				{
					queryResponse.Messages.Add(
						new Message("ErrorReadingAgentDelegate", MessageSeverity.Error)
					);
					continue;
				}

				queryResponse.Delegates.Add(getDelegateResponse.Data.Agent
				);
			}

			return queryResponse;
		}
	}
}
