/*
 * Handles the add-role request by passing the insured id and role code type to the helper and
 * wrapping the helper's boolean in the response. No database context is passed, so the shown
 * helper falls back to a dbo-schema context from its own factory.
 */
using FendeVan.Core.Workflows.V2.Insureds.Commands.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.V2.Insureds.Commands
{
    [Bind(null)]
    public class AddRoleCodeTypeToInsuredCommandHandler : IAsyncRequestHandler<AddRoleCodeTypeToInsuredCommand, AddRoleCodeTypeToInsuredCommandResponse>
    {
        private readonly IAddRoleCodeTypeToInsuredCommandHelper _addRoleCodeTypeToInsuredCommandHelper;

        public AddRoleCodeTypeToInsuredCommandHandler(IAddRoleCodeTypeToInsuredCommandHelper addRoleCodeTypeToInsuredCommandHelper)
        {
            _addRoleCodeTypeToInsuredCommandHelper = addRoleCodeTypeToInsuredCommandHelper;
        }

        /// <summary>
        /// Success is false when the helper finds the pairing already present or the insured
        /// missing. Exceptions from the helper are not caught here.
        /// </summary>
        public virtual async Task<AddRoleCodeTypeToInsuredCommandResponse> HandleAsync(AddRoleCodeTypeToInsuredCommand command)
        {
            return new AddRoleCodeTypeToInsuredCommandResponse
            {
                Success = await _addRoleCodeTypeToInsuredCommandHelper.AddRoleCodeType(command.InsuredId, command.RoleCodeType)
            };
        }
    }
}
