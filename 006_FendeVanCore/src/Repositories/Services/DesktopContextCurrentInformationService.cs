/*
 * Supplies current information for the desktop process, where only the current agent can be looked
 * up. The agent is found by reading the first desktop token stored in the shared schema and
 * sending its agent code as an agent query through the mediator. The async and sync lookups take
 * identical steps: no token yields null, and a failed query is rethrown. IsDesktopMode is always
 * true.
 */
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.CurrentInformation;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Workflows.Agents.Queries;
using ShortBus;

namespace FendeVan.Core.Repositories.Services
{
	/// <summary>
	/// Desktop session variant: only the current agent lookups are answered, from the stored
	/// desktop token, and it has no request's information; every other member throws.
	/// </summary>
	public class DesktopContextCurrentInformationService : ICurrentInformationService
	{
		/// <summary>
		/// This is used only to open the shared schema's context that holds the desktop tokens.
		/// </summary>
		private readonly IFendeVanDbContextFactory _dbContextFactory;
		/// <summary>
		/// Runs the agent query: RequestAsync in the async lookup and Request in the sync one.
		/// </summary>
		private readonly IMediator _mediator;

		public DesktopContextCurrentInformationService(IFendeVanDbContextFactory dbContextFactory, IMediator mediator)
		{
			_dbContextFactory = dbContextFactory;
			_mediator = mediator;
		}

		/// <summary>
		/// The desktop process serves no request, so it holds no portfolio or product of one: the
		/// contexts' saves (the migrations' seeds among them) skip the portfolio stamp.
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

		public async Task<AgentInformation> GetCurrentAgent()
		{
			// The cast assumes the factory returns an ISharedDbContext for the Shared schema; any
			// other context throws InvalidCastException. No ordering is applied, so with several
			// tokens stored, whichever comes first is used.
			var desktopToken = ((ISharedDbContext)_dbContextFactory.Get(SchemaName.Shared)).DesktopTokens.FirstOrDefault();

			// An empty token table gives the caller null rather than an exception.
			if (desktopToken == null)
				return null;

			var agentCode = desktopToken.AgentCode;
			var query = new AgentQuery { AgentCode = agentCode };

			// The mediator reports a failure inside the response instead of throwing, so the
			// response must be checked before its data is read.
			var response = await _mediator.RequestAsync(query);

			if (response.HasException())
				ExceptionDispatchInfo.Capture(response.Exception).Throw();

			return response.Data.Agent;
		}

		public AgentInformation GetCurrentAgentSync()
		{
			// This repeats GetCurrentAgent step for step but blocks on Request. A change to one
			// lookup should be made to the other.
			var desktopToken = ((ISharedDbContext)_dbContextFactory.Get(SchemaName.Shared)).DesktopTokens.FirstOrDefault();

			if (desktopToken == null)
				return null;

			var agentCode = desktopToken.AgentCode;
			var query = new AgentQuery { AgentCode = agentCode };

			var response = _mediator.Request(query);

			if (response.HasException())
				ExceptionDispatchInfo.Capture(response.Exception).Throw();

			return response.Data.Agent;
		}

		/// <summary>
		/// This is a constant true regardless of whether a token exists.
		/// </summary>
		public bool IsDesktopMode => true;
		public void SetProductCode(string productCode) => throw new System.NotImplementedException();
		public bool IsGuestAgent() => throw new System.NotImplementedException();
		public bool IsEApp() => throw new System.NotImplementedException();
		public int? EAppMode() => throw new System.NotImplementedException();
		public bool IsPolicyServicing() => throw new System.NotImplementedException();
		public PolicyContextInformation GetPolicyContextInformation(int policyId) => throw new System.NotImplementedException();
	}
}
