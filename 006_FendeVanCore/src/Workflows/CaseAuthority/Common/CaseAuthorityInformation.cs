/*
 * Holds a portfolio's id with an agent's id, first, last and user names, plus host and client
 * address strings.
 */
namespace FendeVan.Core.Workflows.CaseAuthority.Common
{
	public class CaseAuthorityInformation
	{
		public int PortfolioId { get; set; }
		public int AgentId { get; set; }
		public string AgentFirstName { get; set; }
		public string AgentLastName { get; set; }
		public string AgentUserName { get; set; }
        public string HostAddress { get; set; }
        public string ClientAddress { get; set; }
	}
}
