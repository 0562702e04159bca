/*
 * Request for the condensed information of a policy's insureds.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Insureds.Queries
{
	public class InsuredsMiniQuery : IAsyncRequest<InsuredsMiniQueryResponse>
	{
		public int PolicyId { get; set; }
	}
}
