/*
 * Result of publishing an update, holding a single success flag.
 */
namespace FendeVan.Core.Workflows.UpdateService.Commands
{
    public class PublishUpdateCommandResponse
    {
        public bool UpdateSuccessful { get; set; }

        }
}
