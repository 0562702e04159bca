/*
 * An async ShortBus request naming a policy and connection id, answered by
 * RunPartialIllustrationCommandResponse.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Illustration.Commands
{
    public class RunPartialIllustrationCommand : IAsyncRequest<RunPartialIllustrationCommandResponse>
    {
        public int PolicyId { get; set; }
        public string ConnectionId { get; set; }
    }
}
