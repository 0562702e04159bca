/*
 * Answers current-information questions for one product handed to the constructor instead of one
 * taken from a request. The age calculation method depends on the product's group. Term and
 * whole-life products read their own age calculation code. TalbeRio products read the code from
 * the income payout option whose plan type matches the default annuity plan type given at
 * construction. Members unrelated to the product throw.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.CurrentInformation;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Agents.Common;

namespace FendeVan.Core.Repositories.Services
{
	public class ChangeProductCurrentInformationService : ICurrentInformationService
	{
		private readonly PolicyProduct _policyProduct;
		/// <summary>
		/// Only the TalbeRio branch reads this. When it is null, that branch returns Unknown.
		/// </summary>
		private readonly AnnuityPlanType? _defaultAnnuityPlanType;

		public ChangeProductCurrentInformationService(PolicyProduct policyProduct, AnnuityPlanType? defaultAnnuityPlanType = null)
		{
			_policyProduct = policyProduct;
			_defaultAnnuityPlanType = defaultAnnuityPlanType;
		}

		/// <summary>
		/// This is true whenever a product was passed in. Nothing else about the product is
		/// checked.
		/// </summary>
		public bool HasCurrentInformation() => _policyProduct != null;

		public PolicyProduct GetPolicyProduct() => _policyProduct;

		public PolicyProductGroupCode? GetPolicyProductGroupCode() => GetPolicyProductConfiguration().PolicyProductGroupCode;

		public PolicyProductConfiguration GetPolicyProductConfiguration() => _policyProduct.GetPolicyProductConfiguration();

		public AgeCalculationMethod GetAgeCalculationMethod()
		{
			// A null group matches no case and falls through to Unknown. WholeLifeGroup shares the
			// term branch, so both read the product's own code.
			switch (GetPolicyProductGroupCode())
			{
				case PolicyProductGroupCode.TermGroup:
				case PolicyProductGroupCode.WholeLifeGroup:
					return GetAgeCalculationMethodTermGroup();
				case PolicyProductGroupCode.TalbeRio:
					return GetAgeCalculationMethodTalbeRio();
			}
			return AgeCalculationMethod.Unknown;
		}

		public string GetAgentCode() => throw new NotImplementedException();
		public string GetProductCode() => _policyProduct.ProductCode;
		public int? GetPortfolioId() => throw new NotImplementedException();
		public int? GetPolicyId() => throw new NotImplementedException();
		public string GetServerMachineName() => throw new NotImplementedException();
		public Task<AgentInformation> GetCurrentAgent() => throw new NotImplementedException();
		public AgentInformation GetCurrentAgentSync() => throw new NotImplementedException();
		/// <summary>
		/// Nothing in this class assigns it, so it reads false.
		/// </summary>
		public bool IsDesktopMode { get; private set; }
		public void SetProductCode(string productCode) => throw new NotImplementedException();
		public bool IsGuestAgent() => throw new NotImplementedException();
		public bool IsEApp() => throw new NotImplementedException();
		public int? EAppMode() => throw new NotImplementedException();
		public bool IsPolicyServicing() => throw new NotImplementedException();
		public PolicyContextInformation GetPolicyContextInformation(int policyId) => throw new NotImplementedException();
		public Task<bool> IsCurrentAgentAuthorize() => throw new NotImplementedException();

		private AgeCalculationMethod GetAgeCalculationMethodTermGroup()
		{
			var policyProduct = GetPolicyProduct();
			var result = AgeCalculationMethod.Unknown;
			// A null tc skips parsing and leaves Unknown. TryParse always writes its out argument,
			// so a code that fails to parse leaves the enum's default value instead.
			if (policyProduct.AgeCalculationType.Attributes.tc != null)
				Enum.TryParse(policyProduct.AgeCalculationType.Attributes.tc, out result);
			return result;
		}

		private AgeCalculationMethod GetAgeCalculationMethodTalbeRio()
		{
			var policyProduct = GetPolicyProduct();
			var result = AgeCalculationMethod.Unknown;
			// With no default plan type there is no option to match, so the result stays Unknown.
			if (_defaultAnnuityPlanType != null)
			{
				// AsQueryable lets the FilterByPlanType query extension run over the in-memory
				// list. Only the first matching option is used.
				var incomePayoutProductOption = policyProduct.AnnuityProduct.IncomePayoutProductOptionList.AsQueryable().FilterByPlanType(_defaultAnnuityPlanType.Value).FirstOrDefault();

				// If no option matches, or the matching option has no tc code, the result stays
				// Unknown.
				if (incomePayoutProductOption != null && incomePayoutProductOption.AgeCalculationType.Attributes.tc != null)
					Enum.TryParse(incomePayoutProductOption.AgeCalculationType.Attributes.tc, out result);
			}
			return result;
		}
	}
}
