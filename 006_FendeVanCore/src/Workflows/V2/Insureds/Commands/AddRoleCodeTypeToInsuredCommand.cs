/*
 * Request message that names an insured by id and one role code type to attach to it, answered
 * with a success flag.
 */
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.V2.Insureds.Commands
{
    public class AddRoleCodeTypeToInsuredCommand : IAsyncRequest<AddRoleCodeTypeToInsuredCommandResponse>
    {
        public int InsuredId { get; set; }

        public RoleCodeType RoleCodeType { get; set; }
    }
}
