/*
 * Request message sent through the mediator to ask for limits of one policy.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Validation.Queries
{
	public class PolicyLimitQuery : IAsyncRequest<PolicyLimitQueryResponse>
	{
		public int PolicyId { get; set; }
	}
}
