/*
 * Works out which underwriting class products an insured can be offered, starting from the
 * insured's coverages stored in the database and the coverage and cov option products defined in a
 * policy product. The policy product is either passed in or taken from the current information
 * service. For each stored coverage of the requested type, the classes defined on the matching
 * product are collected and filtered by insured information and by every specified face amount of
 * the insured. Each coverage's filtered list is then intersected by class code with the result
 * built from the earlier coverages. The final list goes through MergeUnderwritingClassProducts,
 * which folds entries with the same tobacco basis, class code and nested age range into one. The
 * async and synchronous versions of both retrieval methods follow the same steps.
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
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers.UnderwritingClassProducts
{
    /// <summary>
    /// Keeps no state between calls apart from the injected services, so the public methods can be
    /// called in any order.
    /// </summary>
    [Bind]
    public class UnderwritingClassProductHelper : IUnderwritingClassProductHelper
    {
        /// <summary>
        /// Every method calls Get() on this factory itself rather than holding a context in a
        /// field.
        /// </summary>
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ICurrentInformationService _currentInformationService;
        /// <summary>
        /// Used to resolve IUnderwritingClassProductFilterHelper on each filtering call instead of
        /// receiving it through the constructor.
        /// </summary>
        private readonly IFendeVanKernel _fendeVanKernel;

        public UnderwritingClassProductHelper(IFendeVanDbContextFactory dbContextFactory, ICurrentInformationService currentInformationService,
            IFendeVanKernel fendeVanKernel)
        {
            _dbContextFactory = dbContextFactory;
            _currentInformationService = currentInformationService;
            _fendeVanKernel = fendeVanKernel;
        }

        /// <summary>
        /// Builds Underwriting Class Products made available by the Coverages and Cov Options associated to a given insured
        /// </summary>
        /// <param name="insuredId"></param>
        /// <param name="coverageType"></param>
        /// <param name="innerPolicyProduct"></param>
        /// <returns>Underwriting Class Product list</returns>
        public async Task<List<UnderwritingClassProduct>> RetrieveApplicableUnderwritingClassesAsync(int insuredId, CoverageType coverageType = CoverageType.Coverage,
            PolicyProduct innerPolicyProduct = null)
        {
            // A caller-supplied policy product wins over the one from the current information
            // service, and it is handed on to every filtering call so all steps read the same
            // product.
            var policyProduct = innerPolicyProduct ?? _currentInformationService.GetPolicyProduct();
            // Stays null until the first coverage that yields classes. Null tells that first
            // coverage, which seeds the result, apart from later ones, which intersect with it.
            List<UnderwritingClassProduct> applicableUnderwritingClasses = null;
            var underwritingClassProducts = new List<UnderwritingClassProduct>();
            var dbContext = _dbContextFactory.Get();

            /*
             * For each Coverage/Cov Option
             * 1) Get Backend Identifier for Product
             * 2) Go to UnderwritingClassesProducts
             *  a) Identify if Coverage is using Cov Option
             *  a.Yes) Go to Cov Option Product with identifier
             *  a.No) Go to Coverage Product with identifier
             */
            List<InsuredCoverage> insuredCoverages = await dbContext.InsuredCoverages.Where(ic => (ic.InsuredId == insuredId && ic.Coverage.CoverageType == coverageType)).ToListAsync();

            // A coverage whose product is not found, or has no classes, adds nothing and leaves
            // the running result untouched, so it can never empty it.
            foreach (var insuredCoverage in insuredCoverages)
            {
                Coverage currentCoverage = insuredCoverage.Coverage;
                underwritingClassProducts.Clear();
                if (coverageType == CoverageType.CovOption)
                {
                    // On this path, we'll need to identify the cov option and fetch underwriting classes accordingly
                    var extraCoverage = await dbContext.InsuredCoverages
                        .Where(ic => ic.InsuredId == insuredId && ic.Coverage.CoverageType == CoverageType.Coverage)
                        .Select(is_coverage => new
                        {
                            is_coverage.Coverage.ProductCode,
                            is_coverage.Coverage.ShortName,
                            is_coverage.Coverage.LevelTermPeriod,
                            is_coverage.Coverage.InitialGuaranteedPremiumPeriod,
                            is_coverage.Coverage.CoverageLivesType
                        })
                        .ToListAsync();

                    // Each base coverage of the insured gives one identifier built from product
                    // code, short name, level term period and initial guaranteed premium period.
                    // Classes from every base coverage carrying this cov option are appended, so
                    // the list can hold several entries for one class.
                    foreach (var coverageIdentifier in extraCoverage.Select(x => CoverageProductExtension.CoverageProductIdentifier(x.ProductCode, x.ShortName, x.LevelTermPeriod, x.InitialGuaranteedPremiumPeriod)).ToList())
                    {
                        var associatedCoverage = policyProduct.LifeProduct.CoverageProductList.AsQueryable()
                            .FilterByCoverageUniqueIdentifier(coverageIdentifier)
                            .FirstOrDefault();

                        // The null-conditional leaves associatedCovOption null when no coverage
                        // product matches the identifier, and that base coverage then adds
                        // nothing.
                        CovOptionProduct associatedCovOption = associatedCoverage?.CovOptionProductList.AsQueryable()
                            .FilterByCovOptionProductUniqueIdentifier(currentCoverage.CovOptionProductIdentifier()).FirstOrDefault();

                        if (associatedCovOption != null)
                        {
                            underwritingClassProducts.AddRange(associatedCovOption.UnderwritingClassProductList);
                        }
                    }
                }
                else
                {
                    // For a plain coverage, the stored coverage's own identifier selects the
                    // product directly, and only the first match is used.
                    var associatedCoverage = policyProduct.LifeProduct.CoverageProductList.AsQueryable()
                        .FilterByCoverageUniqueIdentifier(currentCoverage.CoverageProductIdentifier())
                        .FirstOrDefault();
                    if (associatedCoverage != null)
                    {
                        underwritingClassProducts.AddRange(associatedCoverage.UnderwritingClassProductList);
                    }
                }

                // The underwritingClassProducts list is cleared for each coverage, so this check
                // and the filtering below see only the classes gathered for the current coverage.
                if (underwritingClassProducts.Any())
                {
                    if (applicableUnderwritingClasses == null)
                    {
                        // For the first coverage with classes, its filtered list becomes the
                        // starting result with no intersection.
                        applicableUnderwritingClasses = RetrieveApplicableUnderwritingClasses(underwritingClassProducts, insuredCoverage.InsuredId, policyProduct);
                    }
                    else
                    {
                        // For later coverages, the newly collected classes are filtered the same
                        // way and then intersected with the running result below.
                        var currentApplicableUnderwritingClasses = await RetrieveApplicableUnderwritingClassesAsync(underwritingClassProducts, insuredCoverage.InsuredId, policyProduct);

                        // Works on a copy, so the running result is replaced only after both
                        // passes finish.
                        var resultUnderwritingClassProducts = applicableUnderwritingClasses.ToList();
                        // Add pass: a current entry is appended only when its class code already
                        // appears in the result, so classes new to this coverage never get in.
                        // Example: result codes p,q and current codes p,r give p,q,p.
                        foreach (var currentCoverageRetrieveApplicableUnderwritingClass in currentApplicableUnderwritingClasses)
                        {
                            if (resultUnderwritingClassProducts.Any(auwc =>
                                auwc.UnderwritingClass.Attributes.tc == currentCoverageRetrieveApplicableUnderwritingClass.UnderwritingClass.Attributes.tc))
                            {
                                resultUnderwritingClassProducts.Add(currentCoverageRetrieveApplicableUnderwritingClass);
                            }
                        }

                        // Remove pass walks a snapshot because entries are removed from the list
                        // being changed. An entry is dropped when its code parses to
                        // UnderwritingClassType and HasUnderwritingClass reports it absent from
                        // the current list. Entries with a null or unparseable code stay.
                        // Continuing the example, q is dropped when absent from the current list,
                        // leaving p,p for the merge to fold.
                        foreach (var underwritingClassProduct in resultUnderwritingClassProducts.ToList())
                        {
                            UnderwritingClassType underwritingClassType = default(UnderwritingClassType);
                            if (underwritingClassProduct.UnderwritingClass.Attributes.tc != null && Enum.TryParse(underwritingClassProduct.UnderwritingClass.Attributes.tc, out underwritingClassType)
                                && !currentApplicableUnderwritingClasses.AsQueryable().HasUnderwritingClass(underwritingClassType))
                            {
                                resultUnderwritingClassProducts.Remove(underwritingClassProduct);
                            }
                        }
                        applicableUnderwritingClasses = resultUnderwritingClassProducts.ToList();
                    }
                }
            }

            // When no coverage yielded classes, an empty list is merged, so the caller always
            // receives a non-null list.
            return MergeUnderwritingClassProducts(applicableUnderwritingClasses ?? new List<UnderwritingClassProduct>());
        }

        /// <summary>
        /// Builds Underwriting Class Products made available by the Coverages and Cov Options associated to a given insured
        /// </summary>
        /// <param name="insuredId"></param>
        /// <param name="coverageType"></param>
        /// <param name="innerPolicyProduct"></param>
        /// <returns>Underwriting Class Product list</returns>
        public List<UnderwritingClassProduct> RetrieveApplicableUnderwritingClasses(int insuredId, CoverageType coverageType = CoverageType.Coverage,
            PolicyProduct innerPolicyProduct = null)
        {
            // Same precedence as the async version: the passed policy product, otherwise the
            // current one.
            var policyProduct = innerPolicyProduct ?? _currentInformationService.GetPolicyProduct();
            List<UnderwritingClassProduct> applicableUnderwritingClasses = null;
            var underwritingClassProducts = new List<UnderwritingClassProduct>();
            var dbContext = _dbContextFactory.Get();

            // Blocks on the database query, unlike the async version, and the coverages are loaded
            // before the loop starts.
            var insuredCoverages = dbContext.InsuredCoverages.Where(ic => ic.InsuredId == insuredId && ic.Coverage.CoverageType == coverageType).ToList();

            foreach (var insuredCoverage in insuredCoverages)
            {
                Coverage currentCoverage = insuredCoverage.Coverage;
                underwritingClassProducts.Clear();
                if (coverageType == CoverageType.CovOption)
                {
                    // ToList materialises the projected columns first, so
                    // CoverageProductIdentifier then runs in memory on plain values rather than
                    // inside the database query.
                    var coverageIdentifiers = dbContext.InsuredCoverages
                        .Where(ic => ic.InsuredId == insuredId && ic.Coverage.CoverageType == CoverageType.Coverage)
                        .Select(is_coverage => new
                        {
                            is_coverage.Coverage.ProductCode,
                            is_coverage.Coverage.ShortName,
                            is_coverage.Coverage.LevelTermPeriod,
                            is_coverage.Coverage.InitialGuaranteedPremiumPeriod,
                            is_coverage.Coverage.CoverageLivesType
                        })
                        .ToList()
                        .Select(x => CoverageProductExtension.CoverageProductIdentifier(x.ProductCode, x.ShortName, x.LevelTermPeriod, x.InitialGuaranteedPremiumPeriod))
                        .ToList();

                    // Classes from every matching base coverage accumulate in the cleared list for
                    // this cov option.
                    foreach (var coverageIdentifier in coverageIdentifiers)
                    {
                        var associatedCoverage = policyProduct.LifeProduct.CoverageProductList.AsQueryable()
                            .FilterByCoverageUniqueIdentifier(coverageIdentifier)
                            .FirstOrDefault();

                        CovOptionProduct associatedCovOption = associatedCoverage?.CovOptionProductList.AsQueryable()
                            .FilterByCovOptionProductUniqueIdentifier(currentCoverage.CovOptionProductIdentifier()).FirstOrDefault();

                        if (associatedCovOption != null)
                        {
                            underwritingClassProducts.AddRange(associatedCovOption.UnderwritingClassProductList);
                        }
                    }
                }
                else
                {
                    var associatedCoverage = policyProduct.LifeProduct.CoverageProductList.AsQueryable()
                        .FilterByCoverageUniqueIdentifier(currentCoverage.CoverageProductIdentifier())
                        .FirstOrDefault();
                    if (associatedCoverage != null)
                    {
                        underwritingClassProducts.AddRange(associatedCoverage.UnderwritingClassProductList);
                    }
                }

                // A coverage with no collected classes is skipped before it can touch the running
                // result.
                if (!underwritingClassProducts.Any())
                {
                    continue;
                }

                if (applicableUnderwritingClasses == null)
                {
                    // The first coverage with classes seeds the result and skips the intersection.
                    applicableUnderwritingClasses = RetrieveApplicableUnderwritingClasses(underwritingClassProducts, insuredCoverage.InsuredId, policyProduct);
                    continue;
                }

                // Later coverages are filtered with the same insured and face amount rules before
                // intersecting.
                var currentApplicableUnderwritingClasses = RetrieveApplicableUnderwritingClasses(underwritingClassProducts, insuredCoverage.InsuredId, policyProduct);
                var resultUnderwritingClassProducts = applicableUnderwritingClasses.ToList();

                // Keeps only current entries whose class code the result already holds, so codes
                // seen for the first time here are never added.
                foreach (var currentCoverageRetrieveApplicableUnderwritingClass in currentApplicableUnderwritingClasses)
                {
                    if (resultUnderwritingClassProducts.Any(auwc =>
                        auwc.UnderwritingClass.Attributes.tc == currentCoverageRetrieveApplicableUnderwritingClass.UnderwritingClass.Attributes.tc))
                    {
                        resultUnderwritingClassProducts.Add(currentCoverageRetrieveApplicableUnderwritingClass);
                    }
                }

                // Iterates a snapshot because entries are removed inside the loop. Codes that
                // parse to UnderwritingClassType but that HasUnderwritingClass reports absent from
                // the current list are dropped. Null or unparseable codes are kept.
                foreach (var underwritingClassProduct in resultUnderwritingClassProducts.ToList())
                {
                    UnderwritingClassType underwritingClassType = default(UnderwritingClassType);
                    if (underwritingClassProduct.UnderwritingClass.Attributes.tc != null && Enum.TryParse(underwritingClassProduct.UnderwritingClass.Attributes.tc, out underwritingClassType)
                        && !currentApplicableUnderwritingClasses.AsQueryable().HasUnderwritingClass(underwritingClassType))
                    {
                        resultUnderwritingClassProducts.Remove(underwritingClassProduct);
                    }
                }

                // The intersected list becomes the base for the next coverage.
                applicableUnderwritingClasses = resultUnderwritingClassProducts.ToList();
            }

            return MergeUnderwritingClassProducts(applicableUnderwritingClasses ?? new List<UnderwritingClassProduct>());
        }

        /// <summary>
        /// Filter a list of given Underwriting Class Products based on the Insured important information
        /// </summary>
        /// <param name="list"></param>
        /// <param name="insuredId"></param>
        /// <param name="innerPolicyProduct"></param>
        /// <returns>Underwriting Class Product list</returns>
        public async Task<List<UnderwritingClassProduct>> RetrieveApplicableUnderwritingClassesAsync(List<UnderwritingClassProduct> list, int insuredId,
            PolicyProduct innerPolicyProduct = null)
        {
            // Falls back to the current policy product, whose age calculation method steers the
            // insured filter below.
            var policyProduct = innerPolicyProduct ?? _currentInformationService.GetPolicyProduct();
            // The filter helper is resolved from the kernel on each call and receives the
            // product's age calculation method along with the list and the insured.
            IQueryable<UnderwritingClassProduct> underwritingClassProducts = (await _fendeVanKernel
                .Get<IUnderwritingClassProductFilterHelper>()
                .FilterByInsuredInformationAsync(list, insuredId, policyProduct.GetAgeCalculationMethod()))
                .AsQueryable();
            // Deferred query over all coverages of the insured, whatever their type, so face
            // amounts from every coverage constrain the classes.
            var insuredCoverages = _dbContextFactory.Get().InsuredCoverages.Where(x => x.InsuredId == insuredId);
            // Only face amounts recorded with transaction type FaceAmount and subtype FaceAmountSpecified
            // are collected, from every coverage of the insured. Transactions without an amount
            // are skipped, so Value below cannot fail.
            var resultQuery = await insuredCoverages.SelectMany(x => x.Coverage.Transactions.Where(ct => (int) ct.TransactionType == (int) TransactionType.FaceAmount && ct.SubType == TransactionSubType.FaceAmountSpecified && ct.Amount.HasValue)
                .Select(t => t.Amount)).ToListAsync();

            // Each amount narrows the set in turn. With amounts a and b the result is the
            // insured-filtered list, then FilterByAmount(a), then FilterByAmount(b). With no
            // amounts the insured-filtered list is returned unchanged.
            underwritingClassProducts = resultQuery.Aggregate(underwritingClassProducts, (current, amount)
                => current.FilterByAmount(amount.Value));

            // ToList runs the chained filters and returns a new list to the caller.
            return underwritingClassProducts.ToList();
        }

        /// <summary>
        /// Filter a list of given Underwriting Class Products based on the Insured important information
        /// </summary>
        /// <param name="list"></param>
        /// <param name="insuredId"></param>
        /// <param name="innerPolicyProduct"></param>
        /// <returns>Underwriting Class Product list</returns>
        public List<UnderwritingClassProduct> RetrieveApplicableUnderwritingClasses(List<UnderwritingClassProduct> list, int insuredId,
            PolicyProduct innerPolicyProduct = null)
        {
            // Synchronous version of the filter: insured information first, then every specified
            // face amount.
            var policyProduct = innerPolicyProduct ?? _currentInformationService.GetPolicyProduct();
            IQueryable<UnderwritingClassProduct> underwritingClassProducts = _fendeVanKernel
                .Get<IUnderwritingClassProductFilterHelper>()
                .FilterByInsuredInformation(list, insuredId, policyProduct.GetAgeCalculationMethod())
                .AsQueryable();
            // Covers every coverage of the insured, not only those of the type being processed by
            // the caller.
            var insuredCoverages = _dbContextFactory.Get().InsuredCoverages.Where(x => x.InsuredId == insuredId);
            // Only FaceAmount transactions with subtype FaceAmountSpecified and a value are read,
            // so Value in the aggregate below cannot fail.
            var resultQuery = insuredCoverages.SelectMany(x => x.Coverage.Transactions.Where(ct => (int) ct.TransactionType == (int) TransactionType.FaceAmount && ct.SubType == TransactionSubType.FaceAmountSpecified && ct.Amount.HasValue)
                .Select(t => t.Amount)).ToList();

            // Chains one FilterByAmount per amount, so every recorded face amount must be
            // satisfied by a surviving class.
            underwritingClassProducts = resultQuery.Aggregate(underwritingClassProducts, (current, amount)
                => current.FilterByAmount(amount.Value));

            // The chained filters run here, and a new list is returned.
            return underwritingClassProducts.ToList();
        }

        /// <summary>
        /// Merges all underwriting class products into one if they have the same parameters
        /// </summary>
        /// <param name="list"></param>
        /// <returns>Underwriting Class Product list</returns>
        public List<UnderwritingClassProduct> MergeUnderwritingClassProducts(List<UnderwritingClassProduct> list)
        {
            // Holds copies of the inputs, so merging never changes the product definition's
            // entries.
            var cleanedList = new List<UnderwritingClassProduct>();

            // Input order decides which entry is kept first and later receives merges.
            foreach (var underwritingClassProduct in list)
            {
                // An input matches a kept entry when the tobacco basis code and class code are
                // equal and the kept entry has both age bounds lying within the input's range. An
                // input with a null age bound never matches, because the lifted comparison is
                // false.
                if (!cleanedList.Any(muw => muw.TobaccoPremiumBasis.Attributes.tc == underwritingClassProduct.TobaccoPremiumBasis.Attributes.tc
                && muw.UnderwritingClass.Attributes.tc == underwritingClassProduct.UnderwritingClass.Attributes.tc
                && (muw.MinIssueAge.HasValue && muw.MinIssueAge >= underwritingClassProduct.MinIssueAge && muw.MaxIssueAge.HasValue && muw.MaxIssueAge <= underwritingClassProduct.MaxIssueAge)))
                {
                    // A new object copies the listed properties, so later narrowing of amounts
                    // changes the copy. TobaccoPremiumBasis and UnderwritingClass are assigned,
                    // not cloned.
                    var bkUnderwritingClassProduct = new UnderwritingClassProduct()
                    {
                        TobaccoPremiumBasis = underwritingClassProduct.TobaccoPremiumBasis,
                        UnderwritingClass = underwritingClassProduct.UnderwritingClass,
                        MinIssueAge = underwritingClassProduct.MinIssueAge,
                        MaxIssueAge = underwritingClassProduct.MaxIssueAge,
                        MinIssueAmt = underwritingClassProduct.MinIssueAmt,
                        MaxIssueAmt = underwritingClassProduct.MaxIssueAmt,
                        MaxPermTableRating = underwritingClassProduct.MaxPermTableRating
                    };

                    cleanedList.Add(bkUnderwritingClassProduct);
                }
                else
                {
                    // Uses the same match test as the check above, picking the first kept entry
                    // that fits.
                    var mergeUnderwritingClassProduct = cleanedList.FirstOrDefault(muw => muw.TobaccoPremiumBasis.Attributes.tc == underwritingClassProduct.TobaccoPremiumBasis.Attributes.tc
                                                                                          && muw.UnderwritingClass.Attributes.tc == underwritingClassProduct.UnderwritingClass.Attributes.tc
                                                                                          && muw.MinIssueAge.HasValue && muw.MinIssueAge >= underwritingClassProduct.MinIssueAge
                                                                                          && muw.MaxIssueAge.HasValue && muw.MaxIssueAge <= underwritingClassProduct.MaxIssueAge);

                    if (mergeUnderwritingClassProduct != null)
                    {
                        // The match already requires the kept ages to lie inside the input's, so
                        // these age checks leave the bounds as they are. Example: kept 20–50
                        // against input 18–60 stays 20–50.
                        if (mergeUnderwritingClassProduct.MinIssueAge  < underwritingClassProduct.MinIssueAge)
                        {
                            mergeUnderwritingClassProduct.MinIssueAge = underwritingClassProduct.MinIssueAge;
                        }

                        if (mergeUnderwritingClassProduct.MaxIssueAge  > underwritingClassProduct.MaxIssueAge)
                        {
                            mergeUnderwritingClassProduct.MaxIssueAge = underwritingClassProduct.MaxIssueAge;
                        }

                        // Amount bounds narrow to the overlap of both ranges: the larger minimum
                        // and the smaller maximum win. A null on either side leaves the bound
                        // unchanged.
                        if (mergeUnderwritingClassProduct.MinIssueAmt  < underwritingClassProduct.MinIssueAmt)
                        {
                            mergeUnderwritingClassProduct.MinIssueAmt = underwritingClassProduct.MinIssueAmt;
                        }

                        // Example: kept amounts 100000–1000000 merged with input 250000–2000000
                        // become 250000–1000000.
                        if (mergeUnderwritingClassProduct.MaxIssueAmt  > underwritingClassProduct.MaxIssueAmt)
                        {
                            mergeUnderwritingClassProduct.MaxIssueAmt = underwritingClassProduct.MaxIssueAmt;
                        }

                    }
                }
            }

            // Each returned entry is a new object whose amounts may be narrowed by the merged
            // inputs.
            return cleanedList;
        }
    }
}
