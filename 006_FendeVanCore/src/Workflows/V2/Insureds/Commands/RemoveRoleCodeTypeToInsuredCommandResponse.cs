/*
 * Result of the remove-role request, carrying the helper's boolean outcome unchanged.
 */
namespace FendeVan.Core.Workflows.V2.Insureds.Commands
{
    public class RemoveRoleCodeTypeToInsuredCommandResponse
    {
        public bool Success { get; set; }
    }
}
