/*
 * Request to detach one role code type from an insured, identified by insured id, answered with a
 * success flag.
 */
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.V2.Insureds.Commands
{
    public class RemoveRoleCodeTypeToInsuredCommand : IAsyncRequest<RemoveRoleCodeTypeToInsuredCommandResponse>
    {
        public int InsuredId { get; set; }

        public RoleCodeType RoleCodeType { get; set; }
    }
}
