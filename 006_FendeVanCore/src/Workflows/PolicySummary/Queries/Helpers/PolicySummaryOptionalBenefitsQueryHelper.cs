/*
 * Builds one summary row for each optional benefit on a policy. The rows cover coverage options
 * and waiver-of-specified-premium base coverages that have an insured link or are partner
 * protection. Each row joins data read from the coverage and its transactions with values from
 * helpers fetched from the kernel for cost, long-term care amounts and lifetime status. An unbound
 * helper leaves its field at zero or null, or lifetime false, instead of failing. Client details
 * come from the first linked insured when there is one.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.DefaultValues;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.CovOptions.Helpers;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Core.Workflows.PolicySummary.Queries.Information;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.PolicySummary.Queries.Helpers;

[Bind]
public class PolicySummaryOptionalBenefitsQueryHelper : IPolicySummaryOptionalBenefitsQueryHelper
{
	private readonly IFendeVanDbContextFactory _dbContextFactory;

	private readonly IFendeVanKernel _fendeVanKernel;

	private readonly ICurrentInformationService _currentInformationService;

	private readonly IDefaultValuesFactory _defaultValuesFactory;

	public PolicySummaryOptionalBenefitsQueryHelper(IFendeVanDbContextFactory dbContextFactory, IFendeVanKernel fendeVanKernel, ICurrentInformationService currentInformationService, IDefaultValuesFactory defaultValuesFactory)
	{
		_dbContextFactory = dbContextFactory;
		_fendeVanKernel = fendeVanKernel;
		_currentInformationService = currentInformationService;
		_defaultValuesFactory = defaultValuesFactory;
	}

	public async Task<List<PolicySummaryOptionalBenefitDetailsInformation>> RetrieveDetailsInformation(int policyId)
	{
		List<PolicySummaryOptionalBenefitDetailsInformation> detailsInformation = new List<PolicySummaryOptionalBenefitDetailsInformation>();
		IFendeVanDbContext dbContext = _dbContextFactory.Get();
		// TryGet may give null when nothing is bound; each row's Cost is then 0 and no cost call
		// is made.
		IOptionalBenefitCostHelper optionalBenefitCostHelper = _fendeVanKernel.TryGet<IOptionalBenefitCostHelper>();
		// When this is null, ConversionAmount and WeeklyBenefit stay null on every row, long-term
		// care included.
		ILTCCOAmountsHelper LTCCOAmountsHelper = _fendeVanKernel.TryGet<ILTCCOAmountsHelper>();
		// Partner protection passes the filter even without insured links, so the loop leaves the
		// client empty for such a coverage with no link.
		List<Coverage> optionalBenefits = await dbContext.Coverages.Where((Coverage c) => c.PolicyId == policyId).Where((Coverage c) => c.CoverageType == CoverageType.CovOption || (c.CoverageType == CoverageType.Coverage && c.ProductCode == CoverageProductCode.WaiverSpecifiedPremium)).Where((Coverage c) => c.InsuredCoverages.Any() || c.ProductCode == CoverageProductCode.PartnerProtection)
			.ToListAsync();
		// Read once before the loop so every client's age uses the same calculation method.
		AgeCalculationMethod ageCalculationMethod = _currentInformationService.GetAgeCalculationMethod();
		ILifeTimeHelper lifeTimeHelper = _fendeVanKernel.TryGet<ILifeTimeHelper>();
		// Checked once per policy, not per coverage, so every row carries the same IsLifeTime; a
		// missing helper gives false and skips the call.
		bool isLifeTime = lifeTimeHelper != null && await lifeTimeHelper.IsLifeTime(policyId);
		foreach (Coverage optionalBenefit in optionalBenefits)
		{
			// FirstOrDefault(): a partner protection coverage may reach here with no insured link.
			Insured summaryCoverageInsured = optionalBenefit.InsuredCoverages.FirstOrDefault()?.Insured;
			// Only the first transaction of type CovOption supplies SolvedAmount; a coverage with
			// none gets a null SolvedAmount.
			Transaction coverageTransaction = optionalBenefit.Transactions.FirstOrDefault((Transaction c) => c.TransactionType == TransactionType.CovOption);
			// The awaits inside this initializer run one after another for each coverage.
			// Long-term care amounts are fetched by policyId alone, so two long-term care
			// coverages would get the same values. OwnerWaiverType is the product code of the
			// first child coverage option, or the enum default when there is none.
			detailsInformation.Add(new PolicySummaryOptionalBenefitDetailsInformation
			{
				ProductCode = optionalBenefit.ProductCode,
				CoverageId = optionalBenefit.CoverageId,
				SolvedAmount = coverageTransaction?.Amount,
				Cost = ((optionalBenefitCostHelper == null) ? new decimal?(0m) : new decimal?(await optionalBenefitCostHelper.GetOptionalBenefitCost(policyId, optionalBenefit))),
				OwnerWaiverType = (from x in optionalBenefit.ChildCoverages
					where x.CoverageType == CoverageType.CovOption
					select x.ProductCode).FirstOrDefault(),
				ConversionAmount = ((optionalBenefit.ProductCode != CoverageProductCode.LongTermCare || LTCCOAmountsHelper == null) ? null : (await LTCCOAmountsHelper.GetConversionAmount(policyId))),
				WeeklyBenefit = ((optionalBenefit.ProductCode != CoverageProductCode.LongTermCare || LTCCOAmountsHelper == null) ? null : (await LTCCOAmountsHelper.GetWeeklyBenefitAmount(policyId))),
				IsLifeTime = isLifeTime,
				Client = (summaryCoverageInsured == null) ? null : new PolicySummaryClientDetailsInformation
				{
					InsuredId = summaryCoverageInsured.InsuredId,
					FirstName = summaryCoverageInsured.Participant.FirstName,
					LastName = summaryCoverageInsured.Participant.LastName,
					Age = summaryCoverageInsured.RetainedAge(ageCalculationMethod),
					Gender = summaryCoverageInsured.Participant.Gender,
					Rated = summaryCoverageInsured.HasSubstandardRating(_defaultValuesFactory),
					Smoker = summaryCoverageInsured.TobaccoUse
				}
			});
		}
		// Rows come back in query order with Index left at its default of 0.
		return detailsInformation;
	}
}
