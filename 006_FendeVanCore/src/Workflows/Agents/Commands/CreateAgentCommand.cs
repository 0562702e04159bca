/*
 * Defines the request for creating an agent and the response that returns the new agent's numeric
 * id and code. No handler is declared here.
 */
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.Agents.Commands
{
	public class CreateAgentCommand : IAsyncRequest<CreateAgentCommandResponse>, IRequest<CreateAgentCommandResponse>
	{
		public string Code { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string Email { get; set; }
		/// <summary>
		/// Nullable, so a caller can leave guest status unset.
		/// </summary>
		public bool? IsGuest { get; set; }
		public ICollection<string> Roles { get; set; }
		public ICollection<string> Delegates { get; set; }
		public string UserGroup { get; set; }
	}

	public class CreateAgentCommandResponse: CommandResponse
	{
		public int AgentId { get; set; }
		public string AgentCode { get; set; }
	}
}
