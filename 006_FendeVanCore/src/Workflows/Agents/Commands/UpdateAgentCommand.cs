/*
 * Carries the fields for changing an existing agent, chosen by AgentId; the async result is a
 * plain CommandResponse. No handler is declared here.
 */
using System.Collections.Generic;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Agents.Commands
{
	public class UpdateAgentCommand : IAsyncRequest<CommandResponse>, IRequest<UpdateAgentCommand>
	{
		public int AgentId { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string Email { get; set; }
		public ICollection<string> Roles { get; set; }
		public ICollection<string> Delegates { get; set; }
		public string UserGroup { get; set; }
	}
}
