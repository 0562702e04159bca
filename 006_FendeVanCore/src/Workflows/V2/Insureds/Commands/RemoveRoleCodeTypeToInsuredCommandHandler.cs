/*
 * Handles the remove-role request by passing the insured id and role code type to the remove
 * helper and returning its boolean as Success.
 */
using System.Threading.Tasks;
using FendeVan.Core.Workflows.V2.Insureds.Commands.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.V2.Insureds.Commands
{
    [Bind(null)]
    public class RemoveRoleCodeTypeToInsuredCommandHandler : IAsyncRequestHandler<RemoveRoleCodeTypeToInsuredCommand, RemoveRoleCodeTypeToInsuredCommandResponse>
    {
        private readonly IRemoveRoleCodeTypeToInsuredCommandHelper _removeRoleCodeTypeToInsuredCommandHelper;

        public RemoveRoleCodeTypeToInsuredCommandHandler(IRemoveRoleCodeTypeToInsuredCommandHelper removeRoleCodeTypeToInsuredCommandHelper)
        {
            _removeRoleCodeTypeToInsuredCommandHelper = removeRoleCodeTypeToInsuredCommandHelper;
        }

        /// <summary>
        /// The handler neither checks the insured nor catches exceptions. The meaning of a false
        /// result is set entirely by the remove helper.
        /// </summary>
        public virtual async Task<RemoveRoleCodeTypeToInsuredCommandResponse> HandleAsync(RemoveRoleCodeTypeToInsuredCommand command)
        {
            return new RemoveRoleCodeTypeToInsuredCommandResponse
            {
                Success = await _removeRoleCodeTypeToInsuredCommandHelper.RemoveRoleCodeType(command.InsuredId, command.RoleCodeType)
                
            };
        }
    }
}
