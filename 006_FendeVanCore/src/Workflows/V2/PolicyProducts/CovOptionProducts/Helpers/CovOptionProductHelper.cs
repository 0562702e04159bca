/*
 * Finds the coverage options offered under a parent coverage product and narrows them to the ones
 * that apply to a policy's insureds. Catalog lookups read coverage products from the repository
 * and keep one option per option identifier. Per-insured lookups first ask the coverage product
 * helper which parent coverage products apply. They then run one private pipeline: when there are
 * several parent products their options are merged and the merge is cached, then the options are
 * filtered by unique identifier, by issue-state jurisdiction and by the insured's underwriting
 * data. Options that conflict with existing coverages are removed last. The policy-wide variant
 * runs that pipeline for each insured concurrently and keys the results by insured id.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.CovOptionProducts;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.UnderwritingClassProducts;
using FendeVan.Core.Workflows.V2.PolicyProducts.CoverageProducts.Common;
using FendeVan.Core.Workflows.V2.PolicyProducts.CoverageProducts.Helpers;
using FendeVan.Core.Workflows.V2.PolicyProducts.CovOptionProducts.Common;
using FendeVan.Core.Workflows.V2.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.V2.PolicyProducts.Helpers;
using FendeVan.Core.Workflows.V2.PolicyProducts.Jurisdictions.Filters;
using FendeVan.Core.Workflows.V2.PolicyProducts.Models;
using FendeVan.Core.Workflows.V2.PolicyProducts.Repositories;
using FendeVan.Core.Workflows.V2.PolicyProducts.Repositories.Coverages;
using FendeVan.Core.Workflows.V2.PolicyProducts.Repositories.Insureds;
using FendeVan.Core.Workflows.V2.PolicyProducts.Repositories.Policy;
using FendeVan.Core.Workflows.V2.PolicyProducts.Repositories.Transactions;
using FendeVan.Core.Workflows.V2.PolicyProducts.UnderwritingClassProducts.Common;
using FendeVan.Core.Workflows.V2.PolicyProducts.UnderwritingClassProducts.Filters;
using FendeVan.Core.Workflows.V2.PolicyProducts.UnderwritingClassProducts.Mappers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using log4net;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.CovOptionProducts.Helpers
{
    /// <summary>
    /// Resolves coverage options for catalog queries and for specific insureds or policies. It
    /// holds no mutable state of its own beyond injected dependencies, so concurrent calls share
    /// only what those dependencies share.
    /// </summary>
    [Bind]
    public class CovOptionProductHelper : INewCovOptionProductHelper
    {
        private readonly IUnderwritingClassProductInsuredRequestMapper _underwritingClassProductInsuredRequestMapper;
        /// <summary>
        /// Holds merged option lists keyed by a set of coverage products and a policy product, so a
        /// merge computed for one insured is reused by later insureds with the same applicable
        /// coverage products.
        /// </summary>
        private readonly IMergedCovOptionProductsCacheHelper _mergedCovOptionProductsCacheHelper;
        private readonly IUnderwritingClassProductHelper _underwritingClassProductHelper;
        private readonly IPolicyProductFiltersHelper _policyProductFiltersHelper;
        private readonly ICoverageProductsRepository _coverageProductsRepository;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly INewCoverageProductHelper _coverageProductHelper;
        private readonly ITransactionsRepository _transactionsRepository;
        private readonly ICoveragesRepository _coveragesRepository;
        private readonly IPoliciesRepository _policiesRepository;
        private readonly IInsuredsRepository _insuredsRepository;
        /// <summary>
        /// Logger named after the declaring type, resolved once per instance through reflection on
        /// the field initializer.
        /// </summary>
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Every dependency is stored as given; the constructor does no null checks, so a missing
        /// binding surfaces later as a NullReferenceException in the method that uses it.
        /// </summary>
        public CovOptionProductHelper(IUnderwritingClassProductInsuredRequestMapper underwritingClassProductInsuredRequestMapper,
            IMergedCovOptionProductsCacheHelper mergedCovOptionProductsCacheHelper,
            IUnderwritingClassProductHelper underwritingClassProductHelper,
            IPolicyProductFiltersHelper policyProductFiltersHelper,
            ICoverageProductsRepository coverageProductsRepository,
            IFendeVanDbContextFactory dbContextFactory,
            INewCoverageProductHelper coverageProductHelper,
            ITransactionsRepository transactionsRepository,
            ICoveragesRepository coveragesRepository,
            IPoliciesRepository policiesRepository,
            IInsuredsRepository insuredsRepository)
        {
            _underwritingClassProductInsuredRequestMapper = underwritingClassProductInsuredRequestMapper;
            _mergedCovOptionProductsCacheHelper = mergedCovOptionProductsCacheHelper;
            _underwritingClassProductHelper = underwritingClassProductHelper;
            _policyProductFiltersHelper = policyProductFiltersHelper;
            _coverageProductsRepository = coverageProductsRepository;
            _transactionsRepository = transactionsRepository;
            _coverageProductHelper = coverageProductHelper;
            _coveragesRepository = coveragesRepository;
            _policiesRepository = policiesRepository;
            _insuredsRepository = insuredsRepository;
            _dbContextFactory = dbContextFactory;
        }

        /// <summary>
        /// T selects the result shape: CovOptionProductInfo gives summary records, CovOptionProduct
        /// gives the option objects themselves, and any other type returns null rather than an
        /// empty list.
        /// </summary>
        public async Task<IList<T>> GetAllAvailableCovOptionProductsAsync<T>(CovOptionProductRequest covOptionProductRequest)
        {
            var allCovOptionProducts = new List<CovOptionProduct>();

            var coverageProductRequest = new CoverageProductRequest
            {
                CoverageLivesType = covOptionProductRequest.CoverageLivesType,
                CoverageProductCode = covOptionProductRequest.ParentCoverageProductCode,
                PolicyProduct = covOptionProductRequest.PolicyProduct
            };

            // Loads every coverage product for the policy product and parent coverage code; this
            // path never touches insured or policy data.
            var coverageProducts = await GetCoverageProductsAsync(coverageProductRequest);

            // The lives-type filter runs only when the request names one, so a null lives type
            // keeps coverage products of every lives type.
            if (covOptionProductRequest.CoverageLivesType != null)
            {
                coverageProducts = _policyProductFiltersHelper
                    .GetCoverageProductFilterByName<CoverageLivesType>("LivesType")
                    .Filter(coverageProducts, covOptionProductRequest.CoverageLivesType.Value);
            }

            // Options from all coverage products are flattened in order and deduplicated by option
            // identifier, keeping the first one seen. For example, options A(id X), B(id Y), C(id
            // X) give [A, B]; C is dropped even if its maturity age or plan fields differ from
            // A's.
            foreach (var covOptionProduct in coverageProducts.SelectMany(cp => cp.CovOptionProductList))
            {
                var covOptionProductIdentifier = covOptionProduct.CovOptionProductIdentifier();

                // The All scan makes deduplication quadratic in the number of options, but it
                // preserves first-seen order.
                if (allCovOptionProducts.All(cop => cop.CovOptionProductIdentifier() != covOptionProductIdentifier))
                {
                    allCovOptionProducts.Add(covOptionProduct);
                }
            }

            if (typeof(T) == typeof(CovOptionProductInfo))
            {
                // The policy product's own code is stamped on each summary, while ShortName comes
                // from the option itself.
                return allCovOptionProducts.Select(cop => GetCovOptionProductInfoFromCovOptionProduct(cop, covOptionProductRequest.PolicyProduct.ProductCode, cop.ShortName)).Cast<T>().ToList();
            }

            if (typeof(T) == typeof(CovOptionProduct))
            {
                return allCovOptionProducts.Cast<T>().ToList();
            }

            return null;
        }

        /// <summary>
        /// Picks the first option of the given coverage product whose unique identifier matches the
        /// request; returns null when none match. No I/O happens, the Task wrapper only fits the
        /// async interface.
        /// </summary>
        public async Task<CovOptionProduct> GetAvailableCovOptionProductAsync(CoverageProduct coverageProduct, CovOptionProductRequest covOptionProductRequest)
        {
            var covOptionProducts = _policyProductFiltersHelper.GetCovOptionProductFilterByName<string>("UniqueIdentifier")
                .Filter(coverageProduct.CovOptionProductList, covOptionProductRequest.UniqueIdentifier);

            if (!covOptionProducts.Any()) return null;

            return await Task.FromResult(covOptionProducts.FirstOrDefault());
        }

        /// <summary>
        /// Returns, per insured id, the options that apply to that insured on the given policy. An
        /// empty dictionary means the policy has no base coverage of the requested parent product,
        /// so no option can attach.
        /// </summary>
        public async Task<Dictionary<int, List<CovOptionProduct>>> GetApplicableCovOptionProductsGroupedByInsuredsAsync(int policyId, CovOptionProductRequest covOptionProductRequest)
        {
            // Reads straight from the coverage schema context, bypassing the repositories, for a
            // single existence check.
            var coveragesDbContext = _dbContextFactory.Get(SchemaName.Coverage);

            // Looks for insured coverages on this policy whose coverage is a base Coverage type
            // with the parent product code; the enums are compared as ints so the query can be
            // translated to SQL. The matching insured ids are loaded and only their presence is
            // used.
            var exists = (await coveragesDbContext.InsuredCoverages.Where(x => x.Coverage.PolicyId == policyId && (int)x.Coverage.CoverageType == (int)CoverageType.Coverage && (int)x.Coverage.ProductCode == (int)covOptionProductRequest.ParentCoverageProductCode).Select(x => x.Insured.InsuredId).ToListAsync()).Any();

            if (exists)
            {
                var policy = await _policiesRepository.GetByIdAsync(policyId);

                var coverageProductRequest = new CoverageProductRequest
                {
                    CoverageProductCode = covOptionProductRequest.ParentCoverageProductCode,
                    CoverageLivesType = covOptionProductRequest.CoverageLivesType,
                    PolicyProduct = covOptionProductRequest.PolicyProduct
                };

                // The true flag and the Insured role code are passed through to the coverage
                // product helper, which decides the applicable parent coverage products for each
                // insured.
                var applicableCoverageProductsGroupedByInsureds = await _coverageProductHelper.GetApplicableCoverageProductsGroupedByInsuredsAsync(policyId, coverageProductRequest, true, RoleCodeType.Insured);

                // Conflict data is fetched once for the whole policy and shared read-only across
                // the concurrent per-insured tasks below.
                var conflictObjects = await _coveragesRepository.GetByConflictObjectsByPolicyIdAsync(policyId);

                // A concurrent dictionary is needed because the per-insured tasks may finish and
                // write on different threads.
                var applicableCovOptionProductsGroupedByInsured = new ConcurrentDictionary<int, List<CovOptionProduct>>();

                // One task per insured is started at once and all are awaited together, so the
                // repository and cache calls inside the pipeline run concurrently for different
                // insureds.
                await Task.WhenAll(applicableCoverageProductsGroupedByInsureds.Select(async (keyValuePair) =>
                {
                    // The private pipeline returns its results as List instances, which this cast
                    // relies on.
                    var applicableCovOptionProducts =
                        (List<CovOptionProduct>)
                        (await GetApplicableCovOptionProductsForInsuredBasedOnCoverageProductsAsync(
                            keyValuePair.Key, covOptionProductRequest, keyValuePair.Value));

                    // Options that conflict with coverages already on the policy are removed after
                    // the per-insured filtering, not before.
                    applicableCovOptionProducts = applicableCovOptionProducts.Where(x => !conflictObjects.IsConflictingObject(x)).ToList();

                    // Keys come from the coverage helper's dictionary, so each insured id is added
                    // once; insureds whose list ends up empty are still present with an empty
                    // list.
                    applicableCovOptionProductsGroupedByInsured.TryAdd(keyValuePair.Key, applicableCovOptionProducts);
                }));

                // Copied into a plain Dictionary to match the return type; the order of keys is
                // not meaningful.
                return applicableCovOptionProductsGroupedByInsured
                                    .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
            }
            else
            {
                return new Dictionary<int, List<CovOptionProduct>>();
            }
        }

        /// <summary>
        /// Per-insured counterpart of the policy-wide method, but stricter: a parent coverage
        /// product counts only if the insured already holds a matching coverage that passes the
        /// lives-type and face-amount checks.
        /// </summary>
        public async Task<List<CovOptionProduct>> GetApplicableCovOptionProductsForInsuredAsync(int insuredId, CovOptionProductRequest covOptionProductRequest)
        {
            var coverageProductRequest = new CoverageProductRequest
            {
                CoverageProductCode = covOptionProductRequest.ParentCoverageProductCode,
                CoverageLivesType = covOptionProductRequest.CoverageLivesType,
                PolicyProduct = covOptionProductRequest.PolicyProduct
            };

            var applicableCoverageProducts = await _coverageProductHelper.GetApplicableCoverageProductsForInsuredAsync(insuredId, coverageProductRequest);

            // No applicable parent product means no options, so the repository reads below are
            // skipped.
            if (applicableCoverageProducts.Count == 0)
            {
                return new List<CovOptionProduct>();
            }

            // Loads the insured's existing coverages; each carries a unique identifier, lives type
            // and coverage id used to confirm a parent product.
            var coveragesFilterObject = await _coveragesRepository.GetByInsuredIdAsync(insuredId);

            var applicableCoverageProductsForCoverages = new List<CoverageProduct>();

            // A coverage product is kept once for each existing coverage it matches and passes. If
            // two coverages share its identifier it is added twice, which makes the count exceed
            // one and routes the pipeline through the merge-and-cache branch.
            foreach (var coverageFilterObject in coveragesFilterObject)
            {
                // ToList snapshots the matches so the awaited check inside the loop does not
                // enumerate the source lazily across awaits.
                foreach (var applicableCoverageProduct in applicableCoverageProducts.Where(x => x.CoverageProductIdentifier() == coverageFilterObject.UniqueIdentifier).ToList())
                {
                    if (await IsApplicableCoverageProductForCoverageAsync(applicableCoverageProduct, coverageFilterObject))
                    {
                        applicableCoverageProductsForCoverages.Add(applicableCoverageProduct);
                    }
                }
            }

            // No existing coverage confirmed any parent product, so there is nothing to attach
            // options to.
            if (applicableCoverageProductsForCoverages.Count == 0)
            {
                return new List<CovOptionProduct>();
            }

            var conflictObjects = await _coveragesRepository.GetByConflictObjectsByInsuredIdAsync(insuredId);

            var applicableCovOptionProducts = await GetApplicableCovOptionProductsForInsuredBasedOnCoverageProductsAsync(insuredId, covOptionProductRequest, applicableCoverageProductsForCoverages);

            // Conflicting options are removed last, using conflicts based on the insured's own
            // coverages rather than the policy's.
            return applicableCovOptionProducts.Where(x => !conflictObjects.IsConflictingObject(x)).ToList();
        }

        /// <summary>
        /// Merges options that share an identifier and maturity age into one entry, keeping the
        /// first one's plan fields and combining the underwriting classes and jurisdiction
        /// approvals of all of them.
        /// </summary>
        public List<CovOptionProduct> MergeCovOptionProductsGroupedByCoverageProducts(List<CovOptionProduct> covOptionProducts)
        {
            // Each new merged entry starts from the first option in input order for its identifier
            // and maturity age; later equal options only contribute underwriting classes and
            // approvals.
            var mergedCovOptionProducts = new List<CovOptionProduct>();

            foreach (var covOptionProduct in covOptionProducts)
            {
                // Equality is the overridable AreCovOptionProductsEqual, so the merge key changes
                // if a subclass changes it.
                if (!mergedCovOptionProducts.Any(mcop => AreCovOptionProductsEqual(mcop, covOptionProduct)))
                {
                    // Only plan name, product code, short name, maturity age and the extension
                    // object are copied; other fields of the source options are left at the new
                    // object's defaults. The extension object is shared with the source option,
                    // not copied.
                    var mergedCovOptionProduct = new CovOptionProduct
                    {
                        PlanName = covOptionProduct.PlanName,
                        ProductCode = covOptionProduct.ProductCode,
                        ShortName = covOptionProduct.ShortName,
                        MaturityAge = covOptionProduct.MaturityAge,
                        OLifEExtension = covOptionProduct.OLifEExtension
                    };

                    // Gathers underwriting classes from every input option equal to this one. For
                    // example, two options with id X and maturity age 65 holding classes [P, S]
                    // and [S, T] give [P, S, S, T] before the helper merges them.
                    var underwritingClassProductList =
                        covOptionProducts.Where(cop => AreCovOptionProductsEqual(cop, mergedCovOptionProduct)).SelectMany(cop => cop.UnderwritingClassProductList)
                            .ToList();

                    // An option with no approvals is approved in every state, so then the merged
                    // entry keeps none either.
                    if (covOptionProducts.Where(cop => AreCovOptionProductsEqual(cop, mergedCovOptionProduct)).All(cop => cop.JurisdictionApprovalList.Any()))
                    {
                        // Approvals are concatenated without removing duplicates: [NY] and [NY,
                        // CA] become [NY, NY, CA].
                        mergedCovOptionProduct.JurisdictionApprovalList =
                            covOptionProducts.Where(cop => AreCovOptionProductsEqual(cop, mergedCovOptionProduct)).SelectMany(cop => cop.JurisdictionApprovalList)
                                .ToList();
                    }

                    // When no input option has underwriting classes, the merged entry keeps the
                    // new object's default list.
                    if (underwritingClassProductList.Any())
                    {
                        mergedCovOptionProduct.UnderwritingClassProductList =
                            _underwritingClassProductHelper.MergeUnderwritingClassProducts(underwritingClassProductList);
                    }

                    mergedCovOptionProducts.Add(mergedCovOptionProduct);
                }
            }

            return mergedCovOptionProducts;
        }

        /// <summary>
        /// Two options are the same merge group when both the option identifier and the maturity
        /// age match; options with id X at ages 65 and 70 stay separate.
        /// </summary>
        protected virtual bool AreCovOptionProductsEqual(CovOptionProduct covOptionProduct1, CovOptionProduct covOptionProduct2)
        {
            if (covOptionProduct1.CovOptionProductIdentifier() == covOptionProduct2.CovOptionProductIdentifier()
                && covOptionProduct1.MaturityAge == covOptionProduct2.MaturityAge)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Shared pipeline for one insured: choose the option list (merged when there are several
        /// parent products), then filter by unique identifier, by jurisdiction when an issue state
        /// is known, and by underwriting classes using the insured's data.
        /// </summary>
        private async Task<IList<CovOptionProduct>> GetApplicableCovOptionProductsForInsuredBasedOnCoverageProductsAsync(int insuredId, CovOptionProductRequest covOptionProductRequest, List<CoverageProduct> applicableCoverageProducts)
        {
            bool isMergedListCached = false;

            // With zero or one parent product there is nothing to merge, so the product's own
            // options are used directly and the cache is untouched.
            if (applicableCoverageProducts.Count > 1)
            {
                // The cache is keyed by the list of coverage products together with the policy
                // product, so the same coverage products under another policy product get a
                // separate entry.
                isMergedListCached = _mergedCovOptionProductsCacheHelper.ContainsMergedCovOptionProducts(applicableCoverageProducts, covOptionProductRequest.PolicyProduct);

                if (!isMergedListCached)
                {
                    var mergedCovOptionProducts =
                        MergeCovOptionProductsGroupedByCoverageProducts(applicableCoverageProducts
                            .SelectMany(x => x.CovOptionProductList).ToList());

                    // replaceIfExists false means that if another concurrent insured task stored
                    // the same key between the check and this call, the entry already stored is
                    // kept.
                    _mergedCovOptionProductsCacheHelper.AddMergedCovOptionProducts(applicableCoverageProducts, mergedCovOptionProducts,
                       replaceIfExists: false, innerPolicyProduct: covOptionProductRequest.PolicyProduct);
                }

                // Set for both branches so the list is always read back from the cache, giving
                // every insured with the same key the same merged list.
                isMergedListCached = true;
            }

            // When the list comes from the cache, the filters below build new lists and do not
            // modify the cached one, as long as the unique-identifier filter also returns a new
            // list.
            var covOptionProducts = isMergedListCached ? _mergedCovOptionProductsCacheHelper.GetMergedCovOptionProducts(applicableCoverageProducts, covOptionProductRequest.PolicyProduct)
                : applicableCoverageProducts.SelectMany(x => x.CovOptionProductList).ToList();

            // The insured record supplies both the issue state and the underwriting data mapped
            // further down.
            var insured = await _insuredsRepository.GetByInsuredIdAsync(insuredId);

            // The age calculation method comes from the policy product and is applied to the
            // mapped request, so issue-age checks follow the product's rule rather than the
            // insured record.
            var ageCalculationMethod = V2.PolicyProducts.Extensions.BaseProductExtension.GetAgeCalculationMethod(covOptionProductRequest.PolicyProduct);

            var issueStateCode = insured.PolicyInformation.IssueStateCode;

            var covOptionProductFilter = _policyProductFiltersHelper
                .GetCovOptionProductFilterByName<string>("UniqueIdentifier");

            // The filter result must be a List for the later Count checks and for passing to the
            // jurisdiction and insured filters, which take List.
            covOptionProducts = (List<CovOptionProduct>)covOptionProductFilter
                    .Filter(covOptionProducts, covOptionProductRequest.UniqueIdentifier);

            //if issue state code is not null
            if (!string.IsNullOrEmpty(issueStateCode))
            {
                //apply jurisdiction filter logic 
                covOptionProducts = ApplyJurisdictionFilterLogic(covOptionProducts, issueStateCode);

                if (covOptionProducts.Count == 0)
                {
                    return new List<CovOptionProduct>();
                }
            }

            // Also covers the case where no issue state was given and the unique-identifier filter
            // alone left nothing.
            if (covOptionProducts.Count == 0)
            {
                return new List<CovOptionProduct>();
            }

            // Maps the insured into a fresh request for this call; ApplyInsuredFilterLogic writes
            // IssueAgeType on it, which is why it must not be shared across calls.
            var underwritingClassProductInsuredRequest = _underwritingClassProductInsuredRequestMapper.MapFromInsuredFilterObject(insured);

            underwritingClassProductInsuredRequest.PolicyInformation.AgeCalculationMethod = ageCalculationMethod;

            covOptionProducts = ApplyInsuredFilterLogic(covOptionProducts, underwritingClassProductInsuredRequest);

            return covOptionProducts;
        }

        /// <summary>
        /// A coverage product applies to an existing coverage when it supports that coverage's
        /// lives type and, if the coverage has a face amount, some underwriting class accepts that
        /// amount.
        /// </summary>
        private async Task<bool> IsApplicableCoverageProductForCoverageAsync(CoverageProduct coverageProduct, CoverageFilterObject coverageFilterObject)
        {
            IList<CoverageProduct> coverageProducts = new List<CoverageProduct> { coverageProduct };

            // A one-element list lets the list-based lives-type filter decide a single product; an
            // empty result means the lives type did not match.
            coverageProducts = _policyProductFiltersHelper
                .GetCoverageProductFilterByName<CoverageLivesType>("LivesType")
                .Filter(coverageProducts, coverageFilterObject.CoverageLivesType);

            if (coverageProducts.Count == 0)
            {
                return false;
            }

            // The face amount comes from the coverage's transactions; null means none is recorded.
            var faceAmount = await _transactionsRepository.GetFaceAmountByCoverageIdAsync(coverageFilterObject.CoverageId);

            // A missing face amount passes without an amount check. Otherwise, for example, a face
            // amount of 250000 passes only if the Amount filter accepts it against the product's
            // underwriting classes.
            return faceAmount == null
                   || _policyProductFiltersHelper
                       .GetUnderwritingClassProductFilterByName<decimal>("Amount")
                       .IsApplicable(coverageProducts[0].UnderwritingClassProductList, faceAmount.Value);
        }

        /// <summary>
        /// Filters one option list for many insureds and returns only insureds with at least one
        /// matching option. The result has no entry for an insured with no matches, rather than an
        /// empty list.
        /// </summary>
        private Dictionary<int, List<CovOptionProduct>> ApplyInsuredFilterLogicOnList(
            List<CovOptionProduct> covOptionProducts, IList<InsuredFilterObject> insuredFilterObjects)
        {
            if (insuredFilterObjects.Count == 0)
            {
                return new Dictionary<int, List<CovOptionProduct>>();
            }

            // A single insured is handled on the calling thread to avoid the cost of
            // Parallel.ForEach.
            if (insuredFilterObjects.Count == 1)
            {
                var underwritingClassProductInsuredRequest =
                    _underwritingClassProductInsuredRequestMapper.MapFromInsuredFilterObject(
                        insuredFilterObjects[0]);

                var applicableCovOptionProducts = ApplyInsuredFilterLogic(covOptionProducts, underwritingClassProductInsuredRequest);

                if (applicableCovOptionProducts.Count == 0)
                {
                    return new Dictionary<int, List<CovOptionProduct>>();
                }
                else
                {
                    return new Dictionary<int, List<CovOptionProduct>>()
                        {
                           {insuredFilterObjects[0].InsuredId, applicableCovOptionProducts}
                        };
                }
            }
            else
            {
                // Each iteration maps its own request from its insured, so the IssueAgeType writes
                // inside ApplyInsuredFilterLogic do not collide across insureds.
                var covOptionProductsConcurrentDic =
                    new ConcurrentDictionary<int, List<CovOptionProduct>>();

                Parallel.ForEach(insuredFilterObjects, (insuredFilterObject) =>
                {
                    var underwritingClassProductInsuredRequest =
                        _underwritingClassProductInsuredRequestMapper.MapFromInsuredFilterObject(
                            insuredFilterObject);

                    var applicableCovOptionProducts = ApplyInsuredFilterLogic(covOptionProducts,
                        underwritingClassProductInsuredRequest);

                    if (applicableCovOptionProducts.Count == 0)
                    {
                        return;
                    }
                    // If two filter objects share an insured id, TryAdd keeps whichever finishes
                    // first and ignores the other.
                    covOptionProductsConcurrentDic.TryAdd(insuredFilterObject.InsuredId,
                        applicableCovOptionProducts);
                });

                return covOptionProductsConcurrentDic.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
            }

        }

        /// <summary>
        /// Keeps options approved for the given state code. Zero options and a single passing
        /// option return the input list instance itself; otherwise a new list is built whose order
        /// may differ from the input because it is filled from a ConcurrentBag.
        /// </summary>
        private List<CovOptionProduct> ApplyJurisdictionFilterLogic(List<CovOptionProduct> covOptionProducts,
            string jurisdiction)
        {
            //if list has less than 1 element, it doesn't matter to apply the racing logic anymore
            if (covOptionProducts.Count == 0)
            {
                return covOptionProducts;
            }

            var jurisdictionFilter =
                _policyProductFiltersHelper.GetJurisdictionApprovalFilterByName<string>("Jurisdiction");

            // One option is checked directly without starting parallel work.
            if (covOptionProducts.Count == 1)
            {
                if (jurisdictionFilter
                    .IsApplicable(covOptionProducts[0].JurisdictionApprovalList, jurisdiction))
                {
                    return covOptionProducts;
                }
                else
                {
                    return new List<CovOptionProduct>();
                }
            }

            // ConcurrentBag lets parallel iterations add without a lock, at the cost of losing
            // input order.
            var applicableInsuredCovOptionProducts = new ConcurrentBag<CovOptionProduct>();

            Parallel.ForEach(covOptionProducts, (covOptionProduct) =>
            {
                if (jurisdictionFilter.IsApplicable(covOptionProduct.JurisdictionApprovalList, jurisdiction))
                {
                    applicableInsuredCovOptionProducts.Add(covOptionProduct);
                }
            });

            return applicableInsuredCovOptionProducts.ToList();
        }

        /// <summary>
        /// Keeps options whose underwriting classes accept the insured. Each option's IssueAgeType,
        /// or the enum default when it is null, is written onto the request before that option is
        /// checked, so after the call the request still holds the last option's value.
        /// </summary>
        private List<CovOptionProduct> ApplyInsuredFilterLogic(List<CovOptionProduct> covOptionProducts,
            UnderwritingClassProductInsuredRequest underwritingClassProductInsuredRequest)
        {
            //if list has less than 1 element, it doesn't matter to apply the racing logic anymore
            if (covOptionProducts.Count == 0)
            {
                return covOptionProducts;
            }

            var insuredFilter =
                    _policyProductFiltersHelper
                    .GetUnderwritingClassProductFilterByName<UnderwritingClassProductInsuredRequest>
                    ("Insured");

            if (covOptionProducts.Count == 1)
            {
                // The option's extension must be a CovOptionProductOLifEExtension; any other type
                // throws InvalidCastException here.
                underwritingClassProductInsuredRequest.IssueAgeType = ((CovOptionProductOLifEExtension)covOptionProducts[0].OLifEExtension).CovOptionProductConfiguration.IssueAgeType.GetValueOrDefault();

                if (insuredFilter
                    .IsApplicable(covOptionProducts[0].UnderwritingClassProductList, underwritingClassProductInsuredRequest))
                {
                    return covOptionProducts;
                }
                else
                {
                    return new List<CovOptionProduct>();
                }
            }

            // Results are collected in a ConcurrentBag, so the returned order is not the input
            // order.
            var applicableInsuredCovOptionProducts = new ConcurrentBag<CovOptionProduct>();

            // Every parallel iteration writes IssueAgeType on the same request object, so the
            // write and the filter call are done under one lock per product.
            var requestLock = new object();

            Parallel.ForEach(covOptionProducts, (covOptionProduct) =>
            {
                lock (requestLock)
                {
                    underwritingClassProductInsuredRequest.IssueAgeType = ((CovOptionProductOLifEExtension)covOptionProduct.OLifEExtension).CovOptionProductConfiguration.IssueAgeType.GetValueOrDefault();

                    if (insuredFilter.IsApplicable(covOptionProduct.UnderwritingClassProductList, underwritingClassProductInsuredRequest))
                    {
                        applicableInsuredCovOptionProducts.Add(covOptionProduct);
                    }
                }
            });

            return applicableInsuredCovOptionProducts.ToList();
        }

        /// <summary>
        /// Reads only the policy product and coverage product code from the request; lives type is
        /// filtered by the caller.
        /// </summary>
        private async Task<IList<CoverageProduct>> GetCoverageProductsAsync(CoverageProductRequest coverageProductRequest)
        {
            return await _coverageProductsRepository.GetProductCoveragesAsync(coverageProductRequest.PolicyProduct, coverageProductRequest.CoverageProductCode);
        }

        /// <summary>
        /// Builds the summary record returned by the catalog lookup. ShortName is passed separately
        /// and is null when the caller omits it.
        /// </summary>
        private CovOptionProductInfo GetCovOptionProductInfoFromCovOptionProduct(CovOptionProduct covOptionProduct, string productCode, string shortName = null)
        {
            return new CovOptionProductInfo
            {
                PolicyProductCode = productCode,
                CovOptionProductIdentifier = covOptionProduct.CovOptionProductIdentifier(),
                ShortName = shortName,
                ProductCode = covOptionProduct.ProductCode,
                InitialPremRenewYrs = covOptionProduct.InitialPremRenewYrs,
                GuarInitRenewYears = covOptionProduct.GuarInitRenewYrs
            };
        }
    }
}
