/*
 * Request to refresh a portfolio's case authority for an agent. Its response carries the resulting
 * authority details and whether another user holds the claim.
 */
using ShortBus;
using FendeVan.Core.Workflows.CaseAuthorities.Common;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.CaseAuthorities.Commands
{
	public class RefreshCaseAuthorityCommand : IAsyncRequest<RefreshCaseAuthorityCommandResponse>
	{
		public int PortfolioId { get; set; }
		public int? PolicyId { get; set; }
		public string AgentName { get; set; }
		public string HostAddress { get; set; }
		public string ClientAddress { get; set; }
	}

	public class RefreshCaseAuthorityCommandResponse : CommandResponse
	{
		public CaseAuthorityInformation CaseAuthorityInformation { get; set; }
		public bool ClaimedByAnotherUser { get; set; }
	}
}
