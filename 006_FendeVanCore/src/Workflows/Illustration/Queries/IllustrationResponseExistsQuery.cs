/*
 * Request asking whether an illustration response exists; it carries
 * IllustrationResponseInformation and serves both sync and async handlers.
 */
using FendeVan.Core.Workflows.Illustration.Common;
using ShortBus;

namespace FendeVan.Core.Workflows.Illustration.Queries
{
    public class IllustrationResponseExistsQuery : IllustrationResponseInformation, IAsyncRequest<IllustrationResponseExistsQueryResponse>, IRequest<IllustrationResponseExistsQueryResponse>
    {
    }
}
