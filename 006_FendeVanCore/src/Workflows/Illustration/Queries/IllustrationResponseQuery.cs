using FendeVan.Core.Workflows.Illustration.Common;
using ShortBus;

namespace FendeVan.Core.Workflows.Illustration.Queries
{
    /// <summary>
    /// query to get the illustration response with the specified policy and illustration level
    /// </summary>
	public class IllustrationResponseQuery : GetIllustrationResponseInformation, IAsyncRequest<IllustrationResponseQueryResponse>, IRequest<IllustrationResponseQueryResponse>
	{
	}
}
