/*
 * Builds a response that describes one optional benefit, chosen by unique identifier, for a
 * policy, along with per-insured details. Four lookups start concurrently: applicable products
 * grouped by insured, all available products, policy-level option records, and the insureds
 * holding the parent coverage. The benefit is picked from the available products, and then a task
 * for each insured fetches that insured's option records and builds a single-entry list, skipping
 * insureds with no applicable products. Participants, and then the benefit, pass through two
 * filter helpers. Last, an extended-properties mapper resolved by name from the kernel may
 * transform the response.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.V2.CovOptions.Helpers;
using FendeVan.Core.Workflows.V2.CovOptions.Queries.Helpers;
using FendeVan.Core.Workflows.V2.Policies.Common;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.V2.Policies.Extensions;
using FendeVan.Core.Workflows.V2.PolicyProducts.CovOptionProducts.Common;
using FendeVan.Core.Workflows.V2.PolicyProducts.CovOptionProducts.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.V2.Policies.Queries.CovOptions
{
    [Bind]
    public class CovOptionsFromUniqueIdentifierForPolicyQueryHandler : IAsyncRequestHandler<CovOptionsFromUniqueIdentifierForPolicyQuery, CovOptionsFromUniqueIdentifierForPolicyQueryResponse>
    {
        private readonly ICovOptionsForInsuredQueryHelper _covOptionsForInsuredQueryHelper;
        private readonly IFilterParentCovOptionsHelper _filterParentCovOptionsHelper;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly INewCovOptionProductHelper _covOptionProductHelper;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IFilterCovOptionsHelper _filterCovOptionsHelper;
        private readonly ICovOptionsQueryHelper _covOptionsQueryHelper;

        public CovOptionsFromUniqueIdentifierForPolicyQueryHandler(ICovOptionsForInsuredQueryHelper covOptionsForInsuredQueryHelper, IFilterParentCovOptionsHelper filterParentCovOptionsHelper, ICurrentInformationService currentInformationService, IFendeVanDbContextFactory dbContextFactory, INewCovOptionProductHelper covOptionProductHelper, IFendeVanKernel fendeVanKernel, IFilterCovOptionsHelper filterCovOptionsHelper, ICovOptionsQueryHelper covOptionsQueryHelper)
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

        /// <summary>
        /// Returns the policy id, the benefit matching query.UniqueIdentifier or null, and the
        /// participants that passed the filter.
        /// </summary>
        public async Task<CovOptionsFromUniqueIdentifierForPolicyQueryResponse> HandleAsync(CovOptionsFromUniqueIdentifierForPolicyQuery query)
        {
            // PolicyId is set up front, so it is returned even when no benefit or insured is
            // found.
            var commandResponse = new CovOptionsFromUniqueIdentifierForPolicyQueryResponse
            {
                PolicyId = query.PolicyId
            };

            // A missing parent coverage code falls back to Base, and that fallback
            // drives the product request, the insured lookup and the per-insured query.
            var parentCoverageProductCode = query.ParentCoverageProductCode ?? CoverageProductCode.Base;
            // One request object feeds both product-helper calls, so both see the same parent
            // code, current policy product and identifier.
            var availableCovOptionsCovProductsRequest = new CovOptionProductRequest
            {
                ParentCoverageProductCode = parentCoverageProductCode,
                PolicyProduct = _currentInformationService.GetPolicyProduct(),
                UniqueIdentifier = query.UniqueIdentifier
            };
            // This context serves only the insured query below.
            var dbContext = _dbContextFactory.Get();
            // The four lookups start without being awaited, so they run concurrently, and their
            // results are read only after the WhenAll below. The grouped result is looked up by
            // insured id further down.
            var applicableCovOptionsProductsGroupedByInsuredTask = _covOptionProductHelper.GetApplicableCovOptionProductsGroupedByInsuredsAsync(query.PolicyId, availableCovOptionsCovProductsRequest);
            var covOptionProductsTask = _covOptionProductHelper.GetAllAvailableCovOptionProductsAsync<CovOptionProductInfo>(availableCovOptionsCovProductsRequest);
            // This call receives query.ParentCoverageProductCode as given, possibly null, and not
            // the Base fallback the other calls use.
            var covOptionInformationsTask = _covOptionsQueryHelper.Get(query.PolicyId, query.ParentCoverageProductCode);
            // Only the id and participant names are projected. An insured whose only coverage of
            // this product code has another CoverageType is excluded.
            var insuredsTask = dbContext.Insureds.InsuredWithRelatedCoverage(query.PolicyId, parentCoverageProductCode).Select(x => new
            {
                x.InsuredId,
                x.Participant.FirstName,
                x.Participant.LastName
            }).ToListAsync();
            // If any lookup faults, this await throws and no participants are built.
            await Task.WhenAll(applicableCovOptionsProductsGroupedByInsuredTask, covOptionProductsTask, covOptionInformationsTask, insuredsTask);
            // Every task has completed here, so .Result returns at once. The benefit below takes
            // the first available product whose identifier equals the query's, paired with the
            // first policy-level option record for that identifier that has no ParentCoverageId.
            var insureds = insuredsTask.Result;
            // Null when no available product matches the identifier; the per-insured block below
            // then leaves every insured out.
            commandResponse.OptionalBenefit = covOptionProductsTask.Result.Where(x => x.CovOptionProductIdentifier == query.UniqueIdentifier).Select(x => new PolicyOptionBenefitInformation
            {
                UniqueIdentifier = x.CovOptionProductIdentifier,
                ProductCode = x.ProductCode,
                CovOptionInformation = covOptionInformationsTask.Result.Where(y => y.UniqueIdentifier == x.CovOptionProductIdentifier && !y.ParentCoverageId.HasValue).FirstOrDefault()
            }).FirstOrDefault();
            // The per-insured lambdas below may add at the same time, hence a thread-safe bag; it
            // keeps no order, so participants need not follow the order of the insureds.
            var insuredInformationsBag = new ConcurrentBag<PolicyParticipantInformation>();
            // WhenAll waits for every insured's task, so the bag is complete before it is
            // filtered.
            await Task.WhenAll(insureds.Select(async insuredInformation =>
            {
                var policyParticipantInformation = new PolicyParticipantInformation
                {
                    InsuredId = insuredInformation.InsuredId,
                    FirstName = insuredInformation.FirstName,
                    LastName = insuredInformation.LastName,
                    FullName = $"{insuredInformation.FirstName} {insuredInformation.LastName}"
                };
                // Fetches this insured's option records under the fallback parent code.
                var covOptionInformations = await _covOptionsForInsuredQueryHelper.Get(insuredInformation.InsuredId, parentCoverageProductCode);
                // An insured with no applicable products, or any insured when no benefit matched,
                // is left out of the response entirely, although the per-insured query above has
                // already run for them.
                if (commandResponse.OptionalBenefit == null || !applicableCovOptionsProductsGroupedByInsuredTask.Result.ContainsKey(insuredInformation.InsuredId))
                {
                    return;
                }
                // The key was checked just above, so this indexer finds the insured's applicable
                // products.
                var covOptionProducts = applicableCovOptionsProductsGroupedByInsuredTask.Result[insuredInformation.InsuredId];
                // Each kept insured gets exactly one entry, for the matched benefit.
                policyParticipantInformation.CovOptionInformations = new List<PolicyOptionBenefitInformation>
                {
                    new PolicyOptionBenefitInformation
                    {
                        // Every entry built here is enabled. IsApplicable is true when any of this
                        // insured's applicable products carries the benefit's identifier.
                        // CovOptionInformation is the first of the insured's records matching both
                        // identifier and product code, or null.
                        Enabled = true,
                        ProductCode = commandResponse.OptionalBenefit.ProductCode,
                        UniqueIdentifier = commandResponse.OptionalBenefit.UniqueIdentifier,
                        IsApplicable = covOptionProducts.Any(x=> x.CovOptionProductIdentifier() == commandResponse.OptionalBenefit.UniqueIdentifier),
                        CovOptionInformation = covOptionInformations.Where(x=> x.UniqueIdentifier == commandResponse.OptionalBenefit.UniqueIdentifier && x.ProductCode == commandResponse.OptionalBenefit.ProductCode).FirstOrDefault()
                    }
                };
                insuredInformationsBag.Add(policyParticipantInformation);
            }));
            // The filter result becomes the response's participant list.
            var participants = await _filterCovOptionsHelper.FilterAsync(query.PolicyId, insuredInformationsBag.ToList());
            commandResponse.Participants = participants;

            // The benefit is filtered against the already filtered participants, so this step must
            // follow the participant filter.
            var optionalBenefits = await _filterParentCovOptionsHelper.FilterAsync(query.PolicyId, new List<PolicyOptionBenefitInformation> { commandResponse.OptionalBenefit }, commandResponse.Participants);
            // An empty filter result leaves OptionalBenefit null.
            commandResponse.OptionalBenefit = optionalBenefits.FirstOrDefault();

            // Mapping extended properties at the end of Query
            var extendedPropertiesMapper = _fendeVanKernel.TryGet<V2.Common.Mappers.IExtendedPropertiesMapper>(nameof(CovOptionsFromUniqueIdentifierForPolicyQueryHandler));
            if (extendedPropertiesMapper != null)
            {
                // The mapper's result replaces the response, so it may hand back a different
                // instance.
                commandResponse = await extendedPropertiesMapper.MapExtendedProperties(commandResponse);
            }

            return commandResponse;
        }
    }
}
