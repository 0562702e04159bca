/*
 * Request sent through ShortBus to publish a new update, carrying its description and its content
 * as inline bytes or an external URI.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.UpdateService.Commands
{
    public class PublishUpdateCommand : IAsyncRequest<PublishUpdateCommandResponse>
    {
        public string ApplicationTag { get; set; }

        public string Creator { get; set; }

        public string Comment { get; set; }

        public bool IsMandatory { get; set; }

        public string ExternalContentUri { get; set; }

        public byte[] Content { get; set; }
    }
}
