/*
 * Narrows lists of coverage option products to those that apply to a given insured or coverage.
 * The insured filters keep an option outright when it has no underwriting class products, and
 * otherwise keep it only when the underwriting class filter helper, resolved from the kernel on
 * each call, returns at least one class product for the insured. They use the policy product
 * passed in or, failing that, the current one from the information service, and take the age
 * calculation method from it. The coverage filters defer to an optional ICovOptionCoverageFilter,
 * and the enumerable overload routes through the queryable one.
 */
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.UnderwritingClassProducts;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers.CovOptionProducts
{
    [Bind]
    public class CovOptionProductFilterHelper : ICovOptionProductFilterHelper
    {
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanKernel _fendeVanKernel;

        public CovOptionProductFilterHelper(ICurrentInformationService currentInformationService, IFendeVanKernel fendeVanKernel)
        {
            _currentInformationService = currentInformationService;
            _fendeVanKernel = fendeVanKernel;
        }

        /// <summary>
        /// The options are checked one at a time, each awaiting its underwriting class check before
        /// the next starts, so the result keeps the input order.
        /// </summary>
        public async Task<List<CovOptionProduct>> FilterByInsuredInformationAsync(List<CovOptionProduct> list, int insuredId, Core.Models.Constants.AgeCalculationMethod ageCalculationMethod, PolicyProduct innerPolicyProduct = null)
        {
            // Both this fallback and the age calculation method below come from the same policy
            // product, so callers working on a product other than the current one must pass it in.
            var policyProduct = innerPolicyProduct ?? _currentInformationService.GetPolicyProduct();

            var underwritingClassProductFilterHelper = _fendeVanKernel.Get<IUnderwritingClassProductFilterHelper>();

            var returnValue = new List<CovOptionProduct>();

            foreach (var covOptionProduct in list)
            {
                // An option with an empty underwriting class list has nothing to match against and
                // is kept. For example, option A with no classes and option B whose classes all
                // fail the insured check yield just A.
                if (!covOptionProduct.UnderwritingClassProductList.Any()) 
                    returnValue.Add(covOptionProduct);
                 else if (( await underwritingClassProductFilterHelper.FilterByInsuredInformationAsync(covOptionProduct.UnderwritingClassProductList, insuredId, policyProduct.GetAgeCalculationMethod(), IssueAgeType.InsuredAge)).Any()) 
                    returnValue.Add(covOptionProduct);
               
            }
            return returnValue;

        }

        public List<CovOptionProduct> FilterByInsuredInformation(List<CovOptionProduct> list, int insuredId, Core.Models.Constants.AgeCalculationMethod ageCalculationMethod, PolicyProduct innerPolicyProduct = null)
        {
            var policyProduct = innerPolicyProduct ?? _currentInformationService.GetPolicyProduct();

            var underwritingClassProductFilterHelper = _fendeVanKernel.Get<IUnderwritingClassProductFilterHelper>();

            var returnValue = new List<CovOptionProduct>();

            foreach (var covOptionProduct in list)
            {
                if (!covOptionProduct.UnderwritingClassProductList.Any())
                    returnValue.Add(covOptionProduct);
                else if (underwritingClassProductFilterHelper.FilterByInsuredInformation(covOptionProduct.UnderwritingClassProductList, insuredId, policyProduct.GetAgeCalculationMethod(), IssueAgeType.InsuredAge).Any())
                    returnValue.Add(covOptionProduct);

            }
            return returnValue;

        }


        /// <summary>
        /// Unlike the id-based overloads, this one works from an Insured entity and reads the issue
        /// age type from each option's own configuration.
        /// </summary>
        public List<CovOptionProduct> FilterByInsuredInformation(List<CovOptionProduct> list, Insured insuredEntity, Core.Models.Constants.AgeCalculationMethod ageCalculationMethod, PolicyProduct innerPolicyProduct = null)
        {
            var policyProduct = innerPolicyProduct ?? _currentInformationService.GetPolicyProduct();

            var underwritingClassProductFilterHelper = _fendeVanKernel.Get<IUnderwritingClassProductFilterHelper>();

            var returnValue = new List<CovOptionProduct>();

            foreach (var covOptionProduct in list)
            {
                if (!covOptionProduct.UnderwritingClassProductList.Any())
                    returnValue.Add(covOptionProduct);
                else
                {                  
                    // The extension must be a CovOptionProductOLifEExtension, or the cast throws
                    // InvalidCastException. When the configuration leaves IssueAgeType null, the
                    // check falls back to InsuredAge, as the other overloads always use.
                    var issueAgeType = ((CovOptionProductOLifEExtension)covOptionProduct.OLifEExtension).CovOptionProductConfiguration.IssueAgeType;
                    if (underwritingClassProductFilterHelper.FilterByInsuredInformation(covOptionProduct.UnderwritingClassProductList, insuredEntity,
                        policyProduct.GetAgeCalculationMethod(), issueAgeType ?? IssueAgeType.InsuredAge).Any()) returnValue.Add(covOptionProduct);
                }

            }
            return returnValue;

        }

        public IQueryable<CovOptionProduct> FilterByCoverageInformation(IQueryable<CovOptionProduct> src, Coverage coverage, PolicyProduct innerPolicyProduct = null)
        {
            // Ninject's TryGet gives null when no coverage filter is bound, and the source is then
            // returned unfiltered.
            var covOptionCoverageFilter = _fendeVanKernel.TryGet<ICovOptionCoverageFilter>();

            // Where is deferred, so IsCovOptionApplicable runs for each option only when the
            // result is enumerated, and not here.
            return covOptionCoverageFilter == null ? src : src.Where(cop => covOptionCoverageFilter.IsCovOptionApplicable(cop, coverage));
        }

        /// <summary>
        /// For an in-memory sequence, AsQueryable wraps it so the same predicate runs as ordinary
        /// LINQ to Objects.
        /// </summary>
        public IEnumerable<CovOptionProduct> FilterByCoverageInformation(IEnumerable<CovOptionProduct> src, Coverage coverage, PolicyProduct innerPolicyProduct = null)
        {
            return FilterByCoverageInformation(src.AsQueryable(), coverage, innerPolicyProduct);
        }
    }
}
