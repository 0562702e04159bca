/*
 * Deletes one policy through the delete helper and reports the helper's boolean result as Success.
 */
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Policies.Commands
{
	[Bind]
	public class DeletePolicyCommandHandler : ShortBus.IAsyncRequestHandler<DeletePolicyCommand, DeletePolicyCommandResponse>
	{
		private readonly IDeletePolicyHelper _deletePolicyHelper;
		public DeletePolicyCommandHandler(IDeletePolicyHelper deletePolicyHelper)
		{
			_deletePolicyHelper = deletePolicyHelper;
		}

		public async Task<DeletePolicyCommandResponse> HandleAsync(DeletePolicyCommand command)
		{
			var commandResponse = new DeletePolicyCommandResponse();
			// A supplied context takes precedence, and the deletion runs on it. SourceSchema is
			// used only when no context is given, and in that case the helper receives the schema
			// and not a context.
			if (command.SourceDbContext != null)
			{
				commandResponse.Success = await _deletePolicyHelper.Delete(command.SourceDbContext, command.PolicyId);
			}
			else
			{
				commandResponse.Success = await _deletePolicyHelper.Delete(command.SourceSchema, command.PolicyId);
			}

			return commandResponse;
		}
	}
}
