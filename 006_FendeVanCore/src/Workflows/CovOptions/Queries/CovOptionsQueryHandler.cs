/*
 * Answers a CovOptionsQuery by reading one policy with its coverages and describing the base
 * coverage's cov options for it. When current information is available, it gathers the candidate
 * option products and asks a kernel-resolved helper which options apply to the policy and to each
 * insured. It runs both sets through mediator filter queries, then builds one CovOptionsInfo per
 * candidate product and adds owner waiver details. Without current information only the insured
 * list and an empty owner waiver record are returned. Either way, an optional post-query helper
 * may adjust the response last.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.CovOptions.Common;
using FendeVan.Core.Workflows.CovOptions.Helpers;
using FendeVan.Core.Workflows.CovOptions.Helpers.Information;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.CoverageProducts;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CovOptionProducts;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CoverageProducts;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.Common.Extensions;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.CovOptions.Queries
{
    [Bind]
    public class CovOptionsQueryHandler : IAsyncRequestHandler<CovOptionsQuery, CovOptionsQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        private readonly ICurrentInformationService _currentInformationService;
        /// <summary>
        /// Helpers are resolved per call: Get for the required applicable-options and
        /// coverage-product helpers, TryGet for the optional post-query helper.
        /// </summary>
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly ICovOptionProductManager _covOptionProductManager;
        private readonly ICoverageProductManager _coverageProductManager;

        public CovOptionsQueryHandler(IFendeVanDbContextFactory dbContextFactory,
                                      IMediator mediator,
                                      ICurrentInformationService currentInformationService,
                                      IFendeVanKernel fendeVanKernel,
                                      ICovOptionProductManager covOptionProductManager,
                                      ICoverageProductManager coverageProductManager)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _currentInformationService = currentInformationService;
            _fendeVanKernel = fendeVanKernel;
            _covOptionProductManager = covOptionProductManager;
            _coverageProductManager = coverageProductManager;
        }

        [Logging]
        public virtual async Task<CovOptionsQueryResponse> HandleAsync(CovOptionsQuery query)
        {
            // Coverages are eagerly included because every later step filters them; the query
            // matches by PolicyId and yields null when no row matches.
            var policyEntity = await _dbContextFactory.Get().Policies
                .Where(p => p.PolicyId == query.PolicyId)
                .Include(p => p.Coverages)
                .FirstOrDefaultAsync();

            var response = new CovOptionsQueryResponse();

            // The option analysis and the owner waiver lookup read product data from the current
            // information service, so they run only when it reports current information.
            if (_currentInformationService.HasCurrentInformation())
            {
                // Candidate products are the base coverage's cov option products, narrowed first
                // by the excluded codes and then by the included codes; every candidate gets an
                // entry in the result whether or not it applies.
                var allCovOptionProductInfos = _covOptionProductManager.AllAvailableCovOptionProductInfos(CoverageProductCode.Base)
                                                                       .ExcludeAllByProductCode(query.ExcludedAvailableProductCodes)
                                                                       .IncludeOnlyByProductCode(query.IncludedAvailableProductCodes);

                // Cov option coverages with a ParentCoverageId are per-insured attachments, and
                // those without one are the owning records; the loop below separates them that way
                // by product code.
                var covOptionCoverages = policyEntity.Coverages.Where(c => c.CoverageType == CoverageType.CovOption).ToList();
                // The base coverage's options that apply to the policy, and to each insured (keyed
                // by insured id; insureds to whom none applies are left out).
                var getApplicableOptionalBenefitsHelper = _fendeVanKernel.Get<IGetApplicableOptionalBenefitsHelper>();
                // One information object feeds both helper calls, so the policy-wide and
                // per-insured answers are computed for the same policy, base code and identifier.
                var getApplicableOptionalBenefitsInformation = new GetApplicableOptionalBenefitsInformation
                {
                    PolicyId = query.PolicyId,
                    CoverageProductCode = CoverageProductCode.Base,
                    OptionalBenefitUniqueIdentifier = query.OptionalBenefitUniqueIdentifier
                };
                var applicableCovOptions = await getApplicableOptionalBenefitsHelper.GetAsync(getApplicableOptionalBenefitsInformation);
                // The groups are re-keyed by insured id; two groups for the same insured id would
                // make ToDictionary throw.
                var tempAvailableCovOptionProducts = (await getApplicableOptionalBenefitsHelper.GetGroupedByInsuredAsync(getApplicableOptionalBenefitsInformation))
                    .ToDictionary(x => x.Key.InsuredId, x => x.Value);
                // Maps insured id to the options left for that insured after the client-specific
                // filter; it drives both IsApplicable and each product's insured list.
                var availableCovOptionProducts = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<CovOptionProduct>>();

                // Filter the available cov options after adding insured to each of them
                foreach (var key in tempAvailableCovOptionProducts.Keys)
                {
                    // An id with no matching insured on the policy gives null, which is passed to
                    // the filter as is.
                    var insuredEntity = policyEntity.Insureds.FirstOrDefault(i => i.InsuredId == key);

                    var covoptionByClientSpecificFilterResult =
                        await
                            _mediator.RequestThrowAsync<FilterCovOptionsByClientSpecificQueryResponse>(
                                new FilterCovOptionsWithInsuredByClientSpecificQuery
                                {
                                    CovOptions = tempAvailableCovOptionProducts[key],
                                    Insured = insuredEntity
                                });

                    availableCovOptionProducts.Add(key, covoptionByClientSpecificFilterResult.CovOptions.ToList());
                }

                var covOptionsInfos = new List<CovOptionsInfo>();
                foreach (var covOptionProduct in allCovOptionProductInfos)
                {
                    var productCode = covOptionProduct.ProductCode;
                    // Only attachments of this product, those with a parent, count as existing
                    // per-insured selections.
                    var insuredsWithThisCovOption = covOptionCoverages.Where(c => c.ProductCode == productCode && c.ParentCoverageId.HasValue).ToList();

                    // The inputs do not depend on the current product: the policy-wide applicable
                    // options are filtered against all policy coverages.
                    var covoptionByClientSpecificFilterResult =
                        await
                            _mediator.RequestThrowAsync<FilterCovOptionsByClientSpecificQueryResponse>(
                                new FilterCovOptionsByClientSpecificQuery
                                {
                                    CovOptions = applicableCovOptions,
                                    Coverages = policyEntity.Coverages.ToList()
                                });

                    // Both tests compare identifiers and both must pass. Example: if insured 5's
                    // list holds the product's identifier but the policy-wide filtered list does
                    // not, IsApplicable is false even though the product was offered to that
                    // insured.
                    var isApplicable = availableCovOptionProducts.Any(c => c.Value.Any(cp => covOptionProduct.CovOptionProductIdentifier == cp.CovOptionProductIdentifier()))
                                       && covoptionByClientSpecificFilterResult.CovOptions.Any(x => x.CovOptionProductIdentifier() == covOptionProduct.CovOptionProductIdentifier);

                    // The owning record is this product's coverage without a parent; when none
                    // exists, the info's CoverageId stays null.
                    var owningCoverage = covOptionCoverages.FirstOrDefault(c => c.ProductCode == productCode && !c.ParentCoverageId.HasValue);

                    // For each attachment, InsuredId is the first linked insured of type Other, or
                    // 0 when none is linked that way; Amount is the first transaction's amount, or
                    // null with no transactions; Rating copies the permanent table rating.
                    var insuredCovOptions = insuredsWithThisCovOption.Where(c => c.ParentCoverageId.HasValue)
                                                                     .Select(coverage => new InsuredCovOption()
                                                                     {
                                                                         CoverageId = coverage.CoverageId,
                                                                         CovOptionUniqueIdentifier = coverage.ShortName,
                                                                         ProductCode = coverage.ProductCode,
                                                                         InsuredId = coverage.InsuredCoverages.Any(ic => ic.InsuredType == InsuredType.Other) ? coverage.InsuredCoverages.First(ic => ic.InsuredType == InsuredType.Other).InsuredId : 0,
                                                                         Amount = !coverage.Transactions.Any() ? (decimal?)null : coverage.Transactions.First().Amount,
                                                                         Rating = coverage.PermTableRating
                                                                     }).ToList();

                    // Listed insureds are those whose filtered options contain this product code,
                    // matched by code rather than identifier, joined with the first insured linked
                    // to each existing attachment. An insured who already holds the option
                    // therefore stays listed even when it no longer applies to them. Each
                    // attachment needs at least one insured link or First throws; the result is
                    // ordered by insured id.
                    var insureds = policyEntity.Insureds.Where(i => availableCovOptionProducts.ContainsKey(i.InsuredId)
                                                                    && availableCovOptionProducts[i.InsuredId].Any(c => c.ProductCode == covOptionProduct.ProductCode))
                                                        .ToList()
                        .Union(insuredsWithThisCovOption.Select(c => c.InsuredCoverages.First().Insured)).Distinct().OrderBy(i => i.InsuredId);

                    // CovOptionUniqueIdentifier takes the product's identifier, while the
                    // attachments' short names go into InsuredCovOptions.
                    covOptionsInfos.Add(new CovOptionsInfo()
                    {
                        CovOptionUniqueIdentifier = covOptionProduct.CovOptionProductIdentifier,
                        ProductCode = covOptionProduct.ProductCode,
                        IsApplicable = isApplicable,
                        CoverageId = owningCoverage?.CoverageId,
                        Insureds = insureds.Select(
                                insured => new InsuredInformation
                                {
                                    InsuredId = insured.InsuredId,
                                    FirstName = insured.Participant.FirstName,
                                    LastName = insured.Participant.LastName,
                                })
                            .ToList(),
                        InsuredCovOptions = insuredCovOptions

                    });
                }

                // The same filter request again; its result becomes the response's policy-wide
                // ApplicableCovOptions.
                var covOptionsByClientSpecificFilterResult =
                    await
                        _mediator.RequestThrowAsync<FilterCovOptionsByClientSpecificQueryResponse>(
                            new FilterCovOptionsByClientSpecificQuery
                            {
                                CovOptions = applicableCovOptions,
                                Coverages = policyEntity.Coverages.ToList()
                            });

                // The response's insured list comes from FilterByAvailableInsuredsForCovOptions in
                // ascending id order, independent of the per-product insured lists built above.
                response = new CovOptionsQueryResponse
                {
                    ApplicableCovOptions = covOptionsByClientSpecificFilterResult.CovOptions.ToList(),
                    Insureds = policyEntity.Insureds.AsQueryable()
                                                    .FilterByAvailableInsuredsForCovOptions()
                                                    .OrderedByInsuredIdAsc().Select(insured => new InsuredInformation
                    {
                        InsuredId = insured.InsuredId,
                        FirstName = insured.Participant.FirstName,
                        LastName = insured.Participant.LastName,
                    }).ToList(),
                    OwnerWaiverInformation = GetOwnerWaiverInformation(policyEntity),
                    CovOptions = covOptionsInfos
                };
            }
            else
            {
                // ApplicableCovOptions and CovOptions are left null here, so callers see only the
                // insureds and an empty owner waiver record.
                response = new CovOptionsQueryResponse
                {
                    Insureds = policyEntity.Insureds.AsQueryable()
                                                    .FilterByAvailableInsuredsForCovOptions()
                                                    .OrderedByInsuredIdAsc().Select(insured => new InsuredInformation
                    {
                        InsuredId = insured.InsuredId,
                        FirstName = insured.Participant.FirstName,
                        LastName = insured.Participant.LastName,
                    }).ToList(),
                    OwnerWaiverInformation = new OwnerWaiverInformation()
                };
            }

            // TryGet returns null when no helper is bound, and the call is then skipped; it runs
            // after either branch, so it sees both response shapes.
            var postQueryHelper = _fendeVanKernel.TryGet<IPostCovOptionsQueryHelper>();

            postQueryHelper?.Execute(response);

            return response;
        }

        /// <summary>
        /// Describes the policy's owner waiver: whether a waiver product is available, the existing
        /// waiver coverage and its insured if present, and every waiver type the current policy
        /// product offers.
        /// </summary>
        private OwnerWaiverInformation GetOwnerWaiverInformation(Policy policyEntity)
        {
            // The waiver is a Coverage-type coverage, not a cov option, with the
            // waiver-specified-premium code; only the first such coverage is read.
            var ownerWaiverCoverage = policyEntity
                .Coverages.FirstOrDefault(
                    c => c.CoverageType == CoverageType.Coverage && c.ProductCode == CoverageProductCode.WaiverSpecifiedPremium);

            var coverageProductHelper = _fendeVanKernel.Get<ICoverageProductHelper>();

            // IsApplicable reflects the waiver products left after conflict filtering, whether or
            // not the policy already holds one.
            var result = new OwnerWaiverInformation
            {
                IsApplicable = _coverageProductManager.AllAvailableCoverageProductsFilteredByConflictingObject(policyEntity.PolicyId,
                        CoverageProductCode.WaiverSpecifiedPremium).Any(),
                OwnerWaiverTypes = new System.Collections.Generic.List<CoverageProductCode>()
            };

            if (ownerWaiverCoverage != null)
            {
                // The first insured linked to the waiver coverage supplies the personal details,
                // so the coverage must have at least one link.
                var insured = ownerWaiverCoverage.InsuredCoverages.First().Insured;

                // The waiver type is the product code of a child coverage whose parent is the
                // waiver coverage; First throws if the waiver has no child.
                var ownerWaiver = policyEntity.Coverages.First(c => c.ParentCoverageId == ownerWaiverCoverage.CoverageId);

                result.CoverageId = ownerWaiverCoverage.CoverageId;
                result.CoverageUniqueIdentifier = ownerWaiverCoverage.CovOptionProductIdentifier();
                result.InsuredInformation = new InsuredInformation()
                {
                    InsuredId = insured.InsuredId,
                    FirstName = insured.Participant.FirstName,
                    LastName = insured.Participant.LastName,
                    Age = insured.RetainedAge(_currentInformationService.GetAgeCalculationMethod()),
                    BirthDate = insured.Participant.DateOfBirth,
                    Gender = insured.Participant.Gender
                };
                result.IsSmoker = insured.TobaccoUse;
                result.OwnerWaiverType = ownerWaiver.ProductCode;
            }
            else
            {
                // With no waiver on the policy, only the identifier of the first available waiver
                // product is filled in; CoverageId and insured details stay unset.
                var ownerWaiverCoverageProduct = coverageProductHelper
                    .RetrieveAllAvailableCoverageProducts<CoverageProductInfo>(CoverageProductCode.WaiverSpecifiedPremium).ToList();

                if (ownerWaiverCoverageProduct.Any())
                {
                    result.CoverageUniqueIdentifier = ownerWaiverCoverageProduct.First().CoverageProductIdentifier;
                }
            }

            // Waiver types list every cov option product code under the waiver product of the
            // current policy product, and stay empty when that product has no waiver entry.
            var coverageProducts = _currentInformationService.GetPolicyProduct().LifeProduct.CoverageProductList;

            var ownerWaiverCoverageProducts = coverageProducts.FirstOrDefault(cp => cp.ProductCode == CoverageProductCode.WaiverSpecifiedPremium);

            if (ownerWaiverCoverageProducts != null)
            {
                foreach (var covOptionProduct in ownerWaiverCoverageProducts.CovOptionProductList)
                {
                    result.OwnerWaiverTypes.Add(covOptionProduct.ProductCode);
                }
            }

            return result;
        }
    }
}
