/*
 * Builds the coverage-option view for one policy: a policy-level list of optional benefits and,
 * for each insured, which of those benefits apply and what is already recorded for them.
 * HandleAsync starts four independent lookups at once and waits for all of them. It then builds
 * the policy-level list first, because every insured's entries are copied from it. Participants
 * are filtered before optional benefits, since the parent filter takes the filtered participants
 * as input. A mapper resolved from the kernel by the handler's name may then rewrite the finished
 * response.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ShortBus;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Workflows.V2.Common;
using FendeVan.Core.Workflows.V2.CovOptions.Common;
using FendeVan.Core.Workflows.V2.CovOptions.Helpers;
using FendeVan.Core.Workflows.V2.CovOptions.Queries.Helpers;
using FendeVan.Core.Workflows.V2.PolicyProducts.CovOptionProducts.Helpers;
using FendeVan.Core.Workflows.V2.Policies.Common;
using FendeVan.Core.Workflows.V2.Policies.Extensions;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories.Services;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Core.Workflows.V2.Common.Mappers;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.V2.PolicyProducts.CovOptionProducts.Common;
using CoverageProductCode = FendeVan.Core.Models.Constants.CoverageProductCode;
using FendeVan.Core.Models.DatabaseContexts;
using System.Data.Entity;

namespace FendeVan.Core.Workflows.V2.Policies.Queries.CovOptions
{
	[Shared.Infrastructure.Ninject.BindingDefinitions.Bind]
	public class CovOptionsForPolicyQueryHandler : IAsyncRequestHandler<CovOptionsForPolicyQuery, CovOptionsForPolicyQueryResponse>
	{
		private readonly ICovOptionsForInsuredQueryHelper _covOptionsForInsuredQueryHelper;
		private readonly IFilterParentCovOptionsHelper _filterParentCovOptionsHelper;
		private readonly ICurrentInformationService _currentInformationService;
	    private readonly IFendeVanDbContextFactory _dbContextFactory;
	    private readonly INewCovOptionProductHelper _covOptionProductHelper;
		private readonly IFendeVanKernel _fendeVanKernel;
		private readonly IFilterCovOptionsHelper _filterCovOptionsHelper;
		private readonly ICovOptionsQueryHelper _covOptionsQueryHelper;

		public CovOptionsForPolicyQueryHandler(ICovOptionsForInsuredQueryHelper covOptionsForInsuredQueryHelper,
			IFilterParentCovOptionsHelper filterParentCovOptionsHelper,
			ICurrentInformationService currentInformationService,
            IFendeVanDbContextFactory dbContextFactory,
            INewCovOptionProductHelper covOptionProductHelper,
			IFendeVanKernel fendeVanKernel,
			IFilterCovOptionsHelper filterCovOptionsHelper,
			ICovOptionsQueryHelper covOptionsQueryHelper)
		{
			_covOptionsForInsuredQueryHelper = covOptionsForInsuredQueryHelper;
			_filterParentCovOptionsHelper = filterParentCovOptionsHelper;
			_currentInformationService = currentInformationService;
			_covOptionProductHelper = covOptionProductHelper;
			_filterCovOptionsHelper = filterCovOptionsHelper;
			_fendeVanKernel = fendeVanKernel;
			_covOptionsQueryHelper = covOptionsQueryHelper;
		    _dbContextFactory = dbContextFactory;
		}
		public async Task<CovOptionsForPolicyQueryResponse> HandleAsync(CovOptionsForPolicyQuery query)
		{
			// With no parent coverage code in the query, Base is used for the product lookups and
			// the insured query. The policy-level rider lookup below still receives the raw,
			// possibly null value.
			var parentCoverageProductCode = query.ParentCoverageProductCode ?? CoverageProductCode.Base;
			var configuration = new CovOptionProductRequest
			{
				ParentCoverageProductCode = parentCoverageProductCode,
				PolicyProduct = _currentInformationService.GetPolicyProduct()
			};
            // Only PolicyId is set here; OptionalBenefits and Participants are filled in further
            // down.
            var commandResponse = new CovOptionsForPolicyQueryResponse { PolicyId = query.PolicyId };
            // This context is used only for the insured lookup; the other three lookups go through
            // the helpers.
            var dbContext = _dbContextFactory.Get();

            // None of these four calls is awaited here, so the lookups run concurrently until the
            // single Task.WhenAll below.
            var applicableCovOptionsProductsGroupedByInsuredTask = _covOptionProductHelper.GetApplicableCovOptionProductsGroupedByInsuredsAsync(query.PolicyId, configuration);
            var availableCovOptionProductsTask = _covOptionProductHelper.GetAllAvailableCovOptionProductsAsync<CovOptionProductInfo>(configuration);
            var covOptionInformationsTask = _covOptionsQueryHelper.Get(query.PolicyId, query.ParentCoverageProductCode);
			// The projection keeps only the id and names, and ToListAsync runs the query.
			var insuredInformationsTask = dbContext.Insureds.InsuredWithRelatedCoverage(query.PolicyId, parentCoverageProductCode)
				.Select(x => new { x.InsuredId, x.Participant.FirstName, x.Participant.LastName })
				.ToListAsync();
			
            // After this await, every .Result read below returns at once without blocking. If any
            // lookup faults, the exception surfaces here and nothing after it runs.
            await Task.WhenAll(new List<Task> { applicableCovOptionsProductsGroupedByInsuredTask, availableCovOptionProductsTask, covOptionInformationsTask, insuredInformationsTask });

            // Every available product becomes an enabled entry. Its CovOptionInformation is the
            // first recorded option with the same identifier and no ParentCoverageId. For example,
            // with products A and B and one recorded A that has no parent, A gets that record and
            // B gets null.
            commandResponse.OptionalBenefits = availableCovOptionProductsTask.Result.Select(x => new PolicyOptionBenefitInformation
            {
                Enabled = true,
                UniqueIdentifier = x.CovOptionProductIdentifier,
                ProductCode = x.ProductCode,
                CovOptionInformation = covOptionInformationsTask.Result.Where(y => y.UniqueIdentifier == x.CovOptionProductIdentifier && !y.ParentCoverageId.HasValue).FirstOrDefault()
            }).ToList();


            // The per-insured lambdas below run concurrently, so they collect results in a
            // thread-safe bag. The bag does not keep the order of the insured list.
            var insuredInformationsBag = new ConcurrentBag<PolicyParticipantInformation>();
            // Selecting with an async lambda starts one task per insured, and WhenAll awaits them
            // together. The tasks only read the shared lookup results and OptionalBenefits.
            await Task.WhenAll(insuredInformationsTask.Result.Select(async insuredInformation =>
            {

                var policyParticipantInformation = new PolicyParticipantInformation
                {
                    InsuredId = insuredInformation.InsuredId,
                    FirstName = insuredInformation.FirstName,
                    LastName = insuredInformation.LastName,
                    FullName = $"{insuredInformation.FirstName} {insuredInformation.LastName}"
                };
                // This lookup runs for every insured, including those dropped by the check below.
                var covOptionsForInsured = await _covOptionsForInsuredQueryHelper.Get(insuredInformation.InsuredId, parentCoverageProductCode);
                // An insured with no key in the applicable-products dictionary is left out of
                // Participants altogether.
                if (applicableCovOptionsProductsGroupedByInsuredTask.Result.ContainsKey(insuredInformation.InsuredId))
                {
                    IList<CovOptionProduct> applicableCovOptions = applicableCovOptionsProductsGroupedByInsuredTask.Result[insuredInformation.InsuredId];

                    // Each insured's list follows the order of OptionalBenefits. IsApplicable is
                    // true when any applicable product's identifier matches. The recorded option
                    // must match on both identifier and product code. Enabled is not set here, so
                    // it keeps its default.
                    policyParticipantInformation.CovOptionInformations = commandResponse.OptionalBenefits.Select(covOptionProduct => new PolicyOptionBenefitInformation
                    {
                        ProductCode = covOptionProduct.ProductCode,
                        UniqueIdentifier = covOptionProduct.UniqueIdentifier,
                        IsApplicable = applicableCovOptions.Any(x => x.CovOptionProductIdentifier() == covOptionProduct.UniqueIdentifier),
                        CovOptionInformation = covOptionsForInsured.Where(x => x.UniqueIdentifier == covOptionProduct.UniqueIdentifier && x.ProductCode == covOptionProduct.ProductCode).FirstOrDefault()
                    }).ToList();

                    insuredInformationsBag.Add(policyParticipantInformation);
                }
            }));



		    commandResponse.Participants = await _filterCovOptionsHelper.FilterAsync(query.PolicyId, insuredInformationsBag.ToList());
			// OptionalBenefits is replaced by the parent filter's result, which depends on the
			// participants already filtered above.
			commandResponse.OptionalBenefits = await _filterParentCovOptionsHelper.FilterAsync(query.PolicyId, commandResponse.OptionalBenefits, commandResponse.Participants);
			
			// The lookup key is the handler's class name. A null result means no mapper is bound,
			// and the response is returned unchanged.
			var mapper = _fendeVanKernel.TryGet<IExtendedPropertiesMapper>($"{nameof(CovOptionsForPolicyQueryHandler)}");
			if (mapper != null)
			{
				commandResponse = await mapper.MapExtendedProperties(commandResponse);
			}
			return commandResponse;
		}
	}

	/// <summary>
	/// Inherits ExtendedProperties, which gives the optional mapper a place to attach extra data to
	/// the response.
	/// </summary>
	public class CovOptionsForPolicyQueryResponse : ExtendedProperties
	{
		public int PolicyId { get; set; }
        public IList<PolicyOptionBenefitInformation> OptionalBenefits { get; set; }
		public IList<PolicyParticipantInformation> Participants { get; set; }
	}

    /// <summary>
    /// Request carrying a policy id, a coverage-option identifier and an optional parent coverage
    /// code; it is answered with CovOptionsFromUniqueIdentifierForPolicyQueryResponse.
    /// </summary>
    public class CovOptionsFromUniqueIdentifierForPolicyQuery : IAsyncRequest<CovOptionsFromUniqueIdentifierForPolicyQueryResponse>
    {
        public int PolicyId { get; set; }
        public string UniqueIdentifier { get; set; }
        public CoverageProductCode? ParentCoverageProductCode { get; set; }
    }


}
