/*
 * Creates a guest agent by sending a CreateAgentCommand through the mediator rather than writing
 * data itself. The guest gets a fresh code and no name, email or user group. Its only role is the
 * one given to the constructor, and its delegate list is empty.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Interceptors;
using ShortBus;
using FendeVan.Shared.Infrastructure.Extensions;

namespace FendeVan.Core.Workflows.Agents.Commands
{
	public class CreateGuestAgentCommand : IAsyncRequest<CreateAgentCommandResponse>, IRequest<CreateAgentCommandResponse>
	{}

	public class CreateGuestAgentCommandHandler : IAsyncRequestHandler<CreateGuestAgentCommand, CreateAgentCommandResponse>
	{
		private readonly string defaultRole;
		private readonly IMediator mediator;

		public CreateGuestAgentCommandHandler(IMediator mediator, string defaultRole)
		{
			this.mediator = mediator;
			this.defaultRole = defaultRole;
		}

		public async Task<CreateAgentCommandResponse> HandleAsync(CreateGuestAgentCommand request)
		{
			// Each call yields a distinct code: the word Guest, a space, then a new GUID in its
			// default hyphenated form.
			var code = "Guest " + Guid.NewGuid();

			// Create Guest Agent
			var result = await mediator.RequestAsync(new CreateAgentCommand
			{
				Code = code,
				FirstName = null,
				LastName = null,
				Email = null,
				Roles = new List<string> { defaultRole },
				Delegates = new List<string>(),
				IsGuest = true,
				UserGroup = null
			});
			result.ThrowIfException();

			return result.Data;
		}
	}
}
