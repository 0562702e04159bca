/*
 * Reports, for a sync service context, that no current information is held and that the process is
 * not in desktop mode. Every other member throws NotImplementedException. Callers can read only
 * those two answers, and any request for product, agent, portfolio or policy details ends in an
 * exception.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.CurrentInformation;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Agents.Common;

namespace FendeVan.Core.Repositories.Services
{
	public class SyncServiceContextCurrentInformationService : ICurrentInformationService
	{
		/// <summary>
		/// False here means no product, portfolio or agent is held. A caller that checks this first
		/// can avoid the members that throw.
		/// </summary>
		public bool HasCurrentInformation() => false;
		public PolicyProduct GetPolicyProduct() => throw new System.NotImplementedException();
		public PolicyProductGroupCode? GetPolicyProductGroupCode() => throw new System.NotImplementedException();
		public PolicyProductConfiguration GetPolicyProductConfiguration() => throw new System.NotImplementedException();
		public AgeCalculationMethod GetAgeCalculationMethod() => throw new System.NotImplementedException();
		public string GetAgentCode() => throw new System.NotImplementedException();
		public string GetProductCode() => throw new System.NotImplementedException();
		public int? GetPortfolioId() => throw new System.NotImplementedException();
		public int? GetPolicyId() => throw new System.NotImplementedException();
		public string GetServerMachineName() => throw new System.NotImplementedException();
		public Task<AgentInformation> GetCurrentAgent() => throw new System.NotImplementedException();
		public AgentInformation GetCurrentAgentSync() => throw new System.NotImplementedException();
		/// <summary>
		/// This differs from the desktop variant, which returns true, even though neither class
		/// holds current information.
		/// </summary>
		public bool IsDesktopMode => false;
		public void SetProductCode(string productCode) => throw new System.NotImplementedException();
		public bool IsGuestAgent() => throw new System.NotImplementedException();
		public bool IsEApp() => throw new System.NotImplementedException();
		public int? EAppMode() => throw new System.NotImplementedException();
		public bool IsPolicyServicing() => throw new System.NotImplementedException();
		public PolicyContextInformation GetPolicyContextInformation(int policyId) => throw new System.NotImplementedException();
	}
}
