/*
 * Data carrier describing who holds a portfolio's case authority, from which addresses, and when
 * it was claimed and last used.
 */
using System;
using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.CaseAuthorities.Common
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
		public DateTime? ClaimDate { get; set; }
		public DateTime? LastActionDate { get; set; }
	}
}
