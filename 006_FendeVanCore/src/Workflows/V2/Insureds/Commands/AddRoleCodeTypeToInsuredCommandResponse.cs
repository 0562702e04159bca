/*
 * Result of the add-role request: true only when a new pairing was saved.
 */
namespace FendeVan.Core.Workflows.V2.Insureds.Commands
{
    public class AddRoleCodeTypeToInsuredCommandResponse
    {
        public bool Success { get; set; }
    }
}
