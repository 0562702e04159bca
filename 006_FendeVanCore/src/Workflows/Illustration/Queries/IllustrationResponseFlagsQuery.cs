/*
 * ShortBus async request naming one policy by id, answered with
 * IllustrationResponseFlagsQueryResponse.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Illustration.Queries
{
  public class IllustrationResponseFlagsQuery : IAsyncRequest<IllustrationResponseFlagsQueryResponse>
  {
    public int PolicyId { get; set; }
  }
}
