/*
 * Result of the delete request, carrying the delete helper's boolean outcome unchanged.
 */
namespace FendeVan.Core.Workflows.V2.Insureds.Commands
{
    public class DeleteInsuredCommandResponse
    {
        public bool Success { get; set; }
    }
}
