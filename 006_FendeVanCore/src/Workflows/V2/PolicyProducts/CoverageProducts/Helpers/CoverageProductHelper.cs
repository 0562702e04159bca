/*
 * Finds which coverage products of a policy product apply to a request, a coverage, a single
 * insured or every insured on a policy. Each public method loads candidate products from the
 * coverage products repository, then narrows the list with named filters taken from the filters
 * helper: lives type, unique identifier, jurisdiction approval, face amount and insured
 * underwriting class. Per-insured results are then cut by conflicting coverages and, when asked,
 * by the coverages already selected for that insured. The multi-item filter passes run in parallel
 * and collect into concurrent collections, so their output order is not guaranteed to match the
 * input. Empty intermediate lists short-circuit to null or an empty collection, depending on the
 * method.
 */
using AutoMapper;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Workflows.V2.PolicyProducts.CoverageProducts.Common;
using FendeVan.Core.Workflows.V2.PolicyProducts.CoverageProducts.Extensions;
using FendeVan.Core.Workflows.V2.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.V2.PolicyProducts.Helpers;
using FendeVan.Core.Workflows.V2.PolicyProducts.Repositories;
using FendeVan.Core.Workflows.V2.PolicyProducts.Repositories.Coverages;
using FendeVan.Core.Workflows.V2.PolicyProducts.Repositories.Insureds;
using FendeVan.Core.Workflows.V2.PolicyProducts.Repositories.Transactions;
using FendeVan.Core.Workflows.V2.PolicyProducts.UnderwritingClassProducts.Common;
using FendeVan.Core.Workflows.V2.PolicyProducts.UnderwritingClassProducts.Filters;
using FendeVan.Core.Workflows.V2.PolicyProducts.UnderwritingClassProducts.Mappers;
using log4net;
using Ninject;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.V2.PolicyProducts.Jurisdictions.Filters;
using FendeVan.Core.Workflows.V2.PolicyProducts.Models;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.CoverageProducts.Helpers
{
    [Bind]
    public class CoverageProductHelper : INewCoverageProductHelper
    {
        /// <summary>
        /// The repositories supply product definitions, coverage records and conflict objects, face
        /// amounts by coverage id, and insured filter objects. The filters helper hands out the
        /// named filters that every narrowing step uses.
        /// </summary>
        private readonly IUnderwritingClassProductInsuredRequestMapper _underwritingClassProductInsuredRequestMapper;
        private readonly IPolicyProductFiltersHelper _policyProductFiltersHelper;
        private readonly ICoverageProductsRepository _coverageProductsRepository;
        private readonly ITransactionsRepository _transactionsRepository;
        private readonly ICoveragesRepository _coveragesRepository;
        private readonly IInsuredsRepository _insuredsRepository;
        private readonly IKernel _kernel;
        private readonly ILog _log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Stores each injected collaborator as given; no filter or repository call is made during
        /// construction.
        /// </summary>
        public CoverageProductHelper(IUnderwritingClassProductInsuredRequestMapper underwritingClassProductInsuredRequestMapper, IPolicyProductFiltersHelper policyProductFiltersHelper, ICoverageProductsRepository coverageProductsRepository, ITransactionsRepository transactionsRepository, ICoveragesRepository coveragesRepository, IInsuredsRepository insuredsRepository, IKernel kernel)
        {
            _underwritingClassProductInsuredRequestMapper = underwritingClassProductInsuredRequestMapper;
            _policyProductFiltersHelper = policyProductFiltersHelper;
            _coverageProductsRepository = coverageProductsRepository;
            _transactionsRepository = transactionsRepository;
            _coveragesRepository = coveragesRepository;
            _insuredsRepository = insuredsRepository;
            _kernel = kernel;
        }

        /// <summary>
        /// Returns the request's products with duplicates removed, either as full products or as
        /// identifier summaries, depending on the type argument.
        /// </summary>
        public async Task<IList<T>> GetAllAvailableCoverageProductsAsync<T>(CoverageProductRequest coverageProductRequest)
        {
            // get policy product
            IList<CoverageProduct> allCoverageProducts = new List<CoverageProduct>();
            // The policy product code is read up front because each summary built at the end
            // carries it.
            var policyProductCode = coverageProductRequest.PolicyProduct.ProductCode;
            // get product coverages
            var coverageProducts = await GetCoverageProductsAsync(coverageProductRequest);

            // check for the lives attribute filter to be applied on the product coverage
            if (coverageProductRequest.CoverageLivesType.HasValue)
            {
                // The lives type filter runs only when the request names a lives type; otherwise
                // products of every lives type stay in.
                coverageProducts = _policyProductFiltersHelper.GetCoverageProductFilterByName<CoverageLivesType>("LivesType")
                                                              .Filter(coverageProducts, coverageProductRequest.CoverageLivesType.Value);
            }

            // Keeps list order: the first product seen for an identifier wins, and later products
            // are compared against the ones already kept.
            foreach (var coverageProduct in coverageProducts)
            {
                var uniqueIdentifier = coverageProduct.CoverageProductIdentifier();
                // A later product is a duplicate when an earlier kept product has the same
                // identifier and either the later one has no lives type code or both codes match.
                // Example: identifier A with code 1, then A with code 2, keeps both; A with code
                // 1, then A with no code, drops the second.
                if (allCoverageProducts.Any(cp => cp.CoverageProductIdentifier().Equals(uniqueIdentifier) && (coverageProduct.LivesType.Attributes.tc == null || coverageProduct.LivesType.Attributes.tc == cp.LivesType.Attributes.tc)))
                    continue;
                allCoverageProducts.Add(coverageProduct);
            }

            // The result type is picked at run time. The summary type maps each kept product to a
            // policy product code and identifier pair.
            if (typeof(T) == typeof(CoverageProductInfo))
            {
                return allCoverageProducts.Select(cp => GetCoverageProductInfoFromCoverageProduct(cp, policyProductCode))
                    .Cast<T>().ToList();
            }
            // The full product type returns the kept products unchanged; any other type argument
            // yields null, not an empty list.
            return typeof(T) == typeof(CoverageProduct) ? allCoverageProducts.Cast<T>().ToList() : null;
        }

        /// <summary>
        /// Finds a single product by the request's unique identifier, narrowed first by lives type
        /// when the request gives one.
        /// </summary>
        public async Task<CoverageProduct> GetAvailableCoverageProductAsync(CoverageProductRequest coverageProductRequest)
        {
            // get policy product
            var policyProductCode = coverageProductRequest.PolicyProduct.ProductCode;
            // get product coverages
            var coverageProducts = await GetCoverageProductsAsync(coverageProductRequest);

            // check for the lives attribute filter to be applied on the product coverage
            if (coverageProductRequest.CoverageLivesType.HasValue)
            {
                coverageProducts = _policyProductFiltersHelper.GetCoverageProductFilterByName<CoverageLivesType>("LivesType")
                                                              .Filter(coverageProducts, coverageProductRequest.CoverageLivesType.Value);
            }
            
            // check for the unique identifier attribute filter to be applied on the product coverage
            coverageProducts = _policyProductFiltersHelper.GetCoverageProductFilterByName<string>("UniqueIdentifier")
                .Filter(coverageProducts, coverageProductRequest.UniqueIdentifier);

            // Returns null when no product passes the filters, otherwise the first of the filtered
            // list.
            return !coverageProducts.Any() ? null : coverageProducts.First();
        }

        /// <summary>
        /// Resolves the one product that fits an existing coverage: its identifier and lives type,
        /// the policy issue state, the coverage face amount, and every insured tied to it. Each
        /// step that leaves nothing returns null at once.
        /// </summary>
        public async Task<CoverageProduct> GetApplicableCoverageProductAsync(int coverageId, CoverageProductRequest coverageProductRequest)
        {
            // The coverage record supplies the issue state, the unique identifier and the lives
            // type that drive the filters below.
            var coverageRecord = await _coveragesRepository.GetByCoverageIdAsync(coverageId);
            var jurisdiction = coverageRecord.PolicyInformation.IssueStateCode;
            var applicableCoverageProducts = await GetCoverageProductsAsync(coverageProductRequest);
            // Unlike the request-driven lookups, the identifier and lives type here come from the
            // stored coverage, not from the request.
            applicableCoverageProducts = _policyProductFiltersHelper.GetCoverageProductFilterByName<string>("UniqueIdentifier")
                .Filter(applicableCoverageProducts, coverageRecord.UniqueIdentifier);
            applicableCoverageProducts = _policyProductFiltersHelper.GetCoverageProductFilterByName<CoverageLivesType>("LivesType")
                                                          .Filter(applicableCoverageProducts, coverageRecord.CoverageLivesType);
            if (applicableCoverageProducts.Count == 0)
            {
                return null;
            }

            // An empty or null issue state skips the jurisdiction filter, so products are then not
            // checked for state approval.
            if (!string.IsNullOrEmpty(jurisdiction))
            {
                applicableCoverageProducts = ApplyJurisdictionFilterLogic(applicableCoverageProducts, jurisdiction);
                if (applicableCoverageProducts.Count == 0)
                {
                    return null;
                }
            }


            // Without a recorded face amount the amount filter is skipped and every remaining
            // product passes this step.
            var faceAmount = await _transactionsRepository.GetFaceAmountByCoverageIdAsync(coverageId);
            if (faceAmount.HasValue)
            {
                applicableCoverageProducts = ApplyAmountFilterLogic(applicableCoverageProducts, faceAmount.Value);
            }

            // Needed because the amount filter can empty a list that was not empty before it.
            if (applicableCoverageProducts.Count == 0)
            {
                return null;
            }
			
            // Conflict objects and insureds are both keyed by coverage id and do not depend on
            // each other, so the two reads are started together and awaited as a pair.
            var conflictObjectsTask = _coveragesRepository.GetByConflictObjectsByCoverageIdAsync(coverageId);
            var insuredFilterObjectsTask = _insuredsRepository.GetByCoverageIdAsync(coverageId);
            await Task.WhenAll(conflictObjectsTask, insuredFilterObjectsTask);

            // Groups the remaining products by insured id after the underwriting-class and
            // conflict filters. Insureds left with no product after the underwriting-class filter
            // are absent from the dictionary.
            var applicableCoverageProductsGroupedByInsured = ApplyInsuredFilterLogicOnList(applicableCoverageProducts, insuredFilterObjectsTask.Result, conflictObjectsTask.Result);
            var intersectListOfApplicableCoverageProducts = new List<CoverageProduct>();
            // Keeps a product only if its identifier appears in every insured's list. Example:
            // insured 1 allows A and B, insured 2 allows B, so only B survives. With an empty
            // dictionary the inner loop never runs, and every product is kept.
            foreach (var coverageProduct in applicableCoverageProducts)
            {
                var currentCoverageProductUniqueIdentifier = coverageProduct.CoverageProductIdentifier();
                var currentCoverageProductIsApplicableForAllInsureds = true;
                foreach (var insuredId in applicableCoverageProductsGroupedByInsured.Keys)
                {
                    
                    if (applicableCoverageProductsGroupedByInsured[insuredId].Any(x => x.CoverageProductIdentifier() == currentCoverageProductUniqueIdentifier)) continue;
					
                    currentCoverageProductIsApplicableForAllInsureds = false;
                    break;
                }
                if (currentCoverageProductIsApplicableForAllInsureds == false) continue;
                intersectListOfApplicableCoverageProducts.Add(coverageProduct);
            }
            // Returns the first product that fits all insureds, or null when none does. Order
            // comes from the earlier parallel filters, so it is not fixed.
            return intersectListOfApplicableCoverageProducts.FirstOrDefault();
        }

        /// <summary>
        /// Lists the products one insured can take: jurisdiction, underwriting class with the
        /// product's age calculation method, conflicts, then the insured's existing coverages.
        /// Empty results come back as a new empty list, never null.
        /// </summary>
        public async Task<IList<CoverageProduct>> GetApplicableCoverageProductsForInsuredAsync(
            int insuredId, CoverageProductRequest coverageProductRequest,
            bool applyOnSelectedCoveragesOnly = false)
        {
            // insured filter
            var insuredFilterObject = await _insuredsRepository.GetByInsuredIdAsync(insuredId);
            // The age calculation method belongs to the policy product, not the insured, so it is
            // read here and set on the mapped insured request below.
            var ageCalculationMethod = coverageProductRequest.PolicyProduct.GetAgeCalculationMethod();
            string jurisdiction = insuredFilterObject.PolicyInformation.IssueStateCode;
            var applicableCoverageProducts = await GetCoverageProductsAsync(coverageProductRequest);

            if (!string.IsNullOrEmpty(jurisdiction))
            {
                applicableCoverageProducts = ApplyJurisdictionFilterLogic(applicableCoverageProducts, jurisdiction);
                if (applicableCoverageProducts.Count == 0)
                {
                    return new List<CoverageProduct>();
                }
            }
            
            // Covers the case where the jurisdiction was empty, so the block above did not run,
            // and the repository returned no products.
            if (applicableCoverageProducts.Count == 0)
            {
                return new List<CoverageProduct>();
            }
            var underwritingClassProductInsuredRequest = _underwritingClassProductInsuredRequestMapper.MapFromInsuredFilterObject(insuredFilterObject);
            // Set after mapping because the mapper builds the request only from the insured filter
            // object.
            underwritingClassProductInsuredRequest.PolicyInformation.AgeCalculationMethod = ageCalculationMethod;
            var applicableInsuredCoverageProducts = ApplyInsuredFilterLogic(applicableCoverageProducts, underwritingClassProductInsuredRequest);
            if (!applicableInsuredCoverageProducts.Any())
            {
                return new List<CoverageProduct>();
            }
            // filter by conflict
            var conflictObjects = await _coveragesRepository.GetByConflictObjectsByInsuredIdAsync(insuredId);
            // Drops every product that the insured's existing coverage conflict objects mark as
            // conflicting.
            applicableInsuredCoverageProducts = applicableInsuredCoverageProducts.Where(x => !conflictObjects.IsConflictingObject(x)).ToList();

            // When the flag is set, only products matching one of the insured's current coverages
            // survive; otherwise unmatched products pass too.
            applicableInsuredCoverageProducts = await GetApplicableCoverageProductsForInsuredBasedOnSelectedCoveragesAsync(insuredId, applicableInsuredCoverageProducts, applyOnSelectedCoveragesOnly);

            return applicableInsuredCoverageProducts;
        }

        /// <summary>
        /// Builds a map from insured id to applicable products for all insureds on a policy holding
        /// the given role, Insured by default.
        /// </summary>
        public async Task<Dictionary<int, List<CoverageProduct>>> GetApplicableCoverageProductsGroupedByInsuredsAsync(int policyId, CoverageProductRequest coverageProductRequest, bool applyOnSelectedCoveragesOnly = false, RoleCodeType insuredRoleCodeType = RoleCodeType.Insured)
        {
            var insuredFilterObjects = await _insuredsRepository.GetByPolicyIdAsync(policyId, insuredRoleCodeType);
            if (insuredFilterObjects.Count == 0)
                return new Dictionary<int, List<CoverageProduct>>();
            var applicableCoverageProducts = await GetCoverageProductsAsync(coverageProductRequest);
            // The issue state of the first insured is used for the whole policy; here there is no
            // empty-state check before the jurisdiction filter.
            var jurisdiction = insuredFilterObjects[0].PolicyInformation.IssueStateCode;
            // The jurisdiction filter runs only when the helper returns a filter for that name.
            if (_policyProductFiltersHelper.GetJurisdictionApprovalFilterByName<string>("Jurisdiction") != null)
            {
                applicableCoverageProducts = ApplyJurisdictionFilterLogic(applicableCoverageProducts, jurisdiction);
            }
            if (applicableCoverageProducts.Count == 0)
            {
                return new Dictionary<int, List<CoverageProduct>>();
            }
            // filter by conflict
            var conflictObjects = await _coveragesRepository.GetByConflictObjectsByPolicyIdAsync(policyId);

            // Underwriting-class and conflict filtering run once per insured inside the helper;
            // insureds left with nothing are not keys in the result.
            var applicableCoverageProductsGroupedByInsured = ApplyInsuredFilterLogicOnList(applicableCoverageProducts, insuredFilterObjects, conflictObjects);
            var applicableCoverageProductsGroupedByInsuredConcurrent = new ConcurrentDictionary<int, IList<CoverageProduct>>();
            // Each insured's selected-coverage check runs concurrently. Keys come from a
            // dictionary, so they are unique and each concurrent add succeeds.
            await Task.WhenAll(applicableCoverageProductsGroupedByInsured.Select(async keyValuePair =>
            {
                var applicableCoverageProductsForInsured = await GetApplicableCoverageProductsForInsuredBasedOnSelectedCoveragesAsync(keyValuePair.Key, keyValuePair.Value, applyOnSelectedCoveragesOnly);
                applicableCoverageProductsGroupedByInsuredConcurrent.TryAdd(keyValuePair.Key, applicableCoverageProductsForInsured);
            }));
            // Copies the concurrent results into a plain dictionary, turning each list into a
            // concrete list to match the return type.
            return applicableCoverageProductsGroupedByInsuredConcurrent.ToDictionary(x => x.Key, x => x.Value.ToList());
        }

        /// <summary>
        /// Keeps the products whose jurisdiction approval list passes the named filter for the
        /// given state. An empty input is returned as the same instance.
        /// </summary>
        private IList<CoverageProduct> ApplyJurisdictionFilterLogic(IList<CoverageProduct> coverageProducts, string jurisdiction)
        {
            if (coverageProducts.Count == 0)
            {
                return coverageProducts;
            }

            var jurisdictionFilter = _policyProductFiltersHelper.GetJurisdictionApprovalFilterByName<string>("Jurisdiction");
            // A single product is checked directly, skipping parallel overhead, and the original
            // list is returned when it passes.
            if (coverageProducts.Count == 1)
            {
                if (jurisdictionFilter.IsApplicable(coverageProducts[0].JurisdictionApprovalList, jurisdiction))
                {
                    return coverageProducts;
                }
                return new List<CoverageProduct>();
            }

            // Several products are checked in parallel into a concurrent bag, so the returned
            // order can differ from the input order.
            var applicableInsuredCoverageProducts = new ConcurrentBag<CoverageProduct>();
            Parallel.ForEach(coverageProducts, coverageProduct =>
            {
                if (jurisdictionFilter.IsApplicable(coverageProduct.JurisdictionApprovalList, jurisdiction))
                {
                    applicableInsuredCoverageProducts.Add(coverageProduct);
                }
            });
            return applicableInsuredCoverageProducts.ToList();

        }

        /// <summary>
        /// Applies the underwriting-class filter per insured, then removes conflicting products,
        /// and returns a map keyed by insured id.
        /// </summary>
        private IDictionary<int, IList<CoverageProduct>> ApplyInsuredFilterLogicOnList(IList<CoverageProduct> coverageProducts,
            IList<InsuredFilterObject> insuredFilterObjects,
            IList<CoverageEntityConflictObject> conflictObjects)
        {
            // No insureds gives an empty map, which callers treat as nothing applicable or, in the
            // intersection loop, as no constraint.
            if (insuredFilterObjects.Count == 0)
                return new Dictionary<int, IList<CoverageProduct>>();
            // The single-insured path runs sequentially and returns an empty map, not an entry
            // with an empty list, when the class filter leaves nothing.
            if (insuredFilterObjects.Count == 1)
            {
                var underwritingClassProductInsuredRequest = _underwritingClassProductInsuredRequestMapper.MapFromInsuredFilterObject(insuredFilterObjects[0]);
                var applicableCoverageProductsForInsured = ApplyInsuredFilterLogic(coverageProducts, underwritingClassProductInsuredRequest);
                if (applicableCoverageProductsForInsured.Count == 0)
                {
                    return new Dictionary<int, IList<CoverageProduct>>();
                }

                // Conflicts are removed after the emptiness check, so an insured whose products
                // all conflict still gets an entry holding an empty list.
                return new Dictionary<int, IList<CoverageProduct>>
                        {
                            { insuredFilterObjects[0].InsuredId, applicableCoverageProductsForInsured.Where(x => !conflictObjects.IsConflictingObject(x)).ToList() }
                        };
            }
            var coverageProductsConcurrentDic = new ConcurrentDictionary<int, IList<CoverageProduct>>();
            // Insureds are processed in parallel; with a duplicate insured id, only the first add
            // to finish is kept.
            Parallel.ForEach(insuredFilterObjects, insuredFilterObject =>
            {
                var underwritingClassProductInsuredRequest =
                _underwritingClassProductInsuredRequestMapper.MapFromInsuredFilterObject(insuredFilterObject);
                var applicableCoverageProductsForInsured = ApplyInsuredFilterLogic(coverageProducts, underwritingClassProductInsuredRequest);
                if (applicableCoverageProductsForInsured.Count == 0)
                {
                    // Skipping here leaves the insured out of the map entirely, not mapped to an
                    // empty list.
                    return;
                }

                coverageProductsConcurrentDic.TryAdd(insuredFilterObject.InsuredId, applicableCoverageProductsForInsured.Where(x => !conflictObjects.IsConflictingObject(x)).ToList());
            });
            return coverageProductsConcurrentDic.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
        }

        /// <summary>
        /// Narrows one insured's products against the coverages already on that insured, matching
        /// them by unique identifier.
        /// </summary>
        private async Task<IList<CoverageProduct>> GetApplicableCoverageProductsForInsuredBasedOnSelectedCoveragesAsync(int insuredId, IList<CoverageProduct> applicableCoverageProducts, bool applyOnSelectedCoveragesOnly)
        {
            var coverageFilterObjects = await _coveragesRepository.GetByInsuredIdAsync(insuredId);
            // No existing coverages and no selected-only restriction means nothing can narrow the
            // list, so it is returned unchanged.
            if (coverageFilterObjects.Count() == 0 && applyOnSelectedCoveragesOnly == false)
                return applicableCoverageProducts;
            var applicableCoverageProductsBag = new ConcurrentBag<CoverageProduct>();
            // Each product is checked concurrently because a matched product needs an asynchronous
            // face amount lookup; results collect in a bag, so order is not kept.
            await Task.WhenAll(applicableCoverageProducts.Select(async applicableCoverageProduct =>
            {
                // Takes the first coverage whose identifier equals the product's identifier;
                // further coverages with the same identifier are ignored.
                var coverageFilterObject = coverageFilterObjects.Where(x => x.UniqueIdentifier == applicableCoverageProduct.CoverageProductIdentifier()).FirstOrDefault();
                // An unmatched product passes only when the caller did not restrict results to
                // selected coverages. With the flag on and no coverages, the result is empty.
                if (coverageFilterObject == null && applyOnSelectedCoveragesOnly == false)
                {
                    applicableCoverageProductsBag.Add(applicableCoverageProduct);
                    return;
                }

                // A matched product must also fit that coverage's lives type and face amount.
                if (coverageFilterObject != null && await IsApplicableCoverageProductForCoverageAsync(applicableCoverageProduct, coverageFilterObject))
                {
                    applicableCoverageProductsBag.Add(applicableCoverageProduct);
                }
            }));
            return applicableCoverageProductsBag.ToList();
        }
        /// <summary>
        /// Tests one product against one existing coverage: lives type first, then the coverage's
        /// face amount against the product's underwriting class list.
        /// </summary>
        private async Task<bool> IsApplicableCoverageProductForCoverageAsync(CoverageProduct coverageProduct, CoverageFilterObject coverageFilterObject)
        {
            // Wrapped in a list because the lives type filter works on lists.
            IList<CoverageProduct> coverageProducts = new List<CoverageProduct> { coverageProduct };
            coverageProducts = _policyProductFiltersHelper.GetCoverageProductFilterByName<CoverageLivesType>("LivesType")
                                                          .Filter(coverageProducts, coverageFilterObject.CoverageLivesType);
            if (coverageProducts.Count == 0)
            {
                return false;
            }

            var faceAmount = await _transactionsRepository.GetFaceAmountByCoverageIdAsync(coverageFilterObject.CoverageId);
            // A coverage with no recorded face amount counts as applicable; otherwise the amount
            // filter decides, using the underwriting classes of the product that passed the lives
            // type check.
            return !faceAmount.HasValue || _policyProductFiltersHelper.GetUnderwritingClassProductFilterByName<decimal>("Amount")
                .IsApplicable(coverageProducts[0].UnderwritingClassProductList, faceAmount.Value);
        }

        /// <summary>
        /// Keeps the products whose underwriting class list accepts the insured request, using the
        /// same single-item shortcut and parallel path as the jurisdiction filter.
        /// </summary>
        private IList<CoverageProduct> ApplyInsuredFilterLogic(IList<CoverageProduct> coverageProducts, UnderwritingClassProductInsuredRequest underwritingClassProductInsuredRequest)
        {
            if (coverageProducts.Count == 0)
            {
                return coverageProducts;
            }

            var insuredFilter = _policyProductFiltersHelper.GetUnderwritingClassProductFilterByName<UnderwritingClassProductInsuredRequest>("Insured");
            // One product is tested directly and the same list instance comes back on success.
            if (coverageProducts.Count == 1)
            {
                if (insuredFilter.IsApplicable(coverageProducts[0].UnderwritingClassProductList, underwritingClassProductInsuredRequest))
                {
                    return coverageProducts;
                }
                return new List<CoverageProduct>();
            }

            // Parallel results land in a concurrent bag, so the returned order is not the input
            // order.
            var applicableInsuredCoverageProducts = new ConcurrentBag<CoverageProduct>();
            Parallel.ForEach(coverageProducts, coverageProduct =>
            {
                if (insuredFilter.IsApplicable(coverageProduct.UnderwritingClassProductList, underwritingClassProductInsuredRequest))
                {
                    applicableInsuredCoverageProducts.Add(coverageProduct);
                }
            });
            return applicableInsuredCoverageProducts.ToList();
        }

        /// <summary>
        /// Keeps the products whose underwriting class list accepts the face amount; the structure
        /// matches the other filter helpers, including the unordered parallel path.
        /// </summary>
        private IList<CoverageProduct> ApplyAmountFilterLogic(IList<CoverageProduct> coverageProducts, decimal amount)
        {
            if (coverageProducts.Count == 0)
            {
                return coverageProducts;
            }

            var amountFilter = _policyProductFiltersHelper.GetUnderwritingClassProductFilterByName<decimal>("Amount");
            // One product is checked directly and the original list is returned when the amount
            // passes.
            if (coverageProducts.Count == 1)
            {
                if (amountFilter.IsApplicable(coverageProducts[0].UnderwritingClassProductList, amount))
                {
                    return coverageProducts;
                }
                return new List<CoverageProduct>();
            }

            // Several products are checked in parallel, so the order of the returned list is not
            // fixed.
            var applicableInsuredCoverageProducts = new ConcurrentBag<CoverageProduct>();
            Parallel.ForEach(coverageProducts, coverageProduct =>
            {
                if (amountFilter.IsApplicable(coverageProduct.UnderwritingClassProductList, amount))
                {
                    applicableInsuredCoverageProducts.Add(coverageProduct);
                }
            });
            return applicableInsuredCoverageProducts.ToList();
        }

        /// <summary>
        /// Single source of candidates for every public method: the repository lookup keyed by the
        /// request's policy product and coverage product code.
        /// </summary>
        private async Task<IList<CoverageProduct>> GetCoverageProductsAsync(CoverageProductRequest coverageProductRequest)
        {
            return await _coverageProductsRepository.GetProductCoveragesAsync(coverageProductRequest.PolicyProduct, coverageProductRequest.CoverageProductCode);
        }

        /// <summary>
        /// Projects a product to the summary form returned when the summary type is requested: the
        /// policy product code plus the product's computed identifier.
        /// </summary>
        private CoverageProductInfo GetCoverageProductInfoFromCoverageProduct(CoverageProduct coverageProduct,
            string productCode)
        {
            return new CoverageProductInfo
            {
                PolicyProductCode = productCode,
                CoverageProductIdentifier = coverageProduct.CoverageProductIdentifier()
            };
        }
    }
}
