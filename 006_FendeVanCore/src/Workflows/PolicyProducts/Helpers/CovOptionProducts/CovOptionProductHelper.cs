/*
 * Resolves coverage option products for a policy product, mostly by forwarding requests to the
 * async coverage option helper, and merges lists of them. Each retrieval uses the policy product
 * passed in or, when none is passed, the current one from the information service. It then builds
 * a CovOptionProductRequest whose parent coverage code falls back to Base. The synchronous methods
 * wrap the async calls and block until they finish. Merging groups products by identifier and
 * maturity age and combines their underwriting classes through the underwriting class helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.UnderwritingClassProducts;
using FendeVan.Core.Workflows.V2.PolicyProducts.CovOptionProducts.Common;
using FendeVan.Core.Workflows.V2.PolicyProducts.CovOptionProducts.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using log4net;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers.CovOptionProducts
{
	[Bind]
	public class CovOptionProductHelper : ICovOptionProductHelper
	{
		private readonly UnderwritingClassProducts.IUnderwritingClassProductHelper _underwritingClassProductHelper;
		private readonly ICurrentInformationService _currentInformationService;
		private readonly INewCovOptionProductHelper _newCovOptionProductHelper;

		public CovOptionProductHelper(
			UnderwritingClassProducts.IUnderwritingClassProductHelper underwritingClassProductHelper,
			ICovOptionProductFilterHelper covOptionProductFilterHelper,
			ICurrentInformationService currentInformationService,
			INewCovOptionProductHelper newCovOptionProductHelper)
		{
			_underwritingClassProductHelper = underwritingClassProductHelper;
			_currentInformationService = currentInformationService;
			_newCovOptionProductHelper = newCovOptionProductHelper;
		}

		/// <summary>
		/// Returns the coverage option products available under the given parent coverage, or under
		/// Base when none is given, optionally narrowed by lives type; T is passed straight through
		/// to the async helper.
		/// </summary>
		public virtual List<T> RetrieveAllAvailableCovOptionProducts<T>(CoverageProductCode? coverageProductCode = null, CoverageLivesType? coverageLivesType = null, PolicyProduct inputPolicyProduct = null)
		{
			var currentPolicyProduct = inputPolicyProduct ?? _currentInformationService.GetPolicyProduct();
			// Runs the async call on a thread pool thread and blocks until it ends, so its
			// continuations do not need the caller's synchronization context; GetResult rethrows
			// the original exception unwrapped. The cast throws InvalidCastException if the result
			// is not a List<T>.
			return (List<T>) Task.Run(async () =>
				await _newCovOptionProductHelper.GetAllAvailableCovOptionProductsAsync<T>(new CovOptionProductRequest
				{
					ParentCoverageProductCode = coverageProductCode ?? CoverageProductCode.Base,
					CoverageLivesType = coverageLivesType,
					PolicyProduct = currentPolicyProduct
				})).GetAwaiter().GetResult();
		}

		/// <summary>
		/// Unlike the other requests, this one sets no parent coverage code; it identifies the
		/// option only by its own code beneath the given coverage product.
		/// </summary>
		public virtual CovOptionProduct RetrieveAvailableCovOptionProduct(CoverageProduct coverageProduct, CoverageProductCode covOptionCoverageProductCode, PolicyProduct inputPolicyProduct = null)
		{
			var currentPolicyProduct = inputPolicyProduct ?? _currentInformationService.GetPolicyProduct();
			return Task.Run(() =>
				_newCovOptionProductHelper.GetAvailableCovOptionProductAsync(coverageProduct, new CovOptionProductRequest
				{
					CovOptionProductCode = covOptionCoverageProductCode,
					PolicyProduct = currentPolicyProduct
				})).GetAwaiter().GetResult();
		}

		/// <summary>
		/// Searches only the coverage product's own CovOptionProductList by unique identifier,
		/// without calling the async helper, and returns null when nothing matches.
		/// </summary>
		public virtual CovOptionProduct RetrieveAvailableCovOptionProduct(CoverageProduct coverageProduct, string covOptionProductUniqueIdentifier, PolicyProduct inputPolicyProduct = null)
		{
			return coverageProduct
				.CovOptionProductList.AsQueryable()
				.FilterByCovOptionProductUniqueIdentifier(covOptionProductUniqueIdentifier)
				.FirstOrDefault();
		}

		public virtual async Task<Dictionary<int, List<CovOptionProduct>>> RetrieveApplicableCovOptionProductsGroupedByInsuredsAsync(int policyId, CoverageProductCode? coverageProductCode = null, string covOptionProductUniqueIdentifier = null, PolicyProduct inputPolicyProduct = null)
		{
			var currentPolicyProduct = inputPolicyProduct ?? _currentInformationService.GetPolicyProduct();
			return await _newCovOptionProductHelper.GetApplicableCovOptionProductsGroupedByInsuredsAsync(policyId, new CovOptionProductRequest
			{
				UniqueIdentifier = covOptionProductUniqueIdentifier,
				ParentCoverageProductCode = coverageProductCode ?? CoverageProductCode.Base,
				PolicyProduct = currentPolicyProduct
			});
		}

		/// <summary>
		/// The policy product is resolved here on the calling thread before the work moves to the
		/// thread pool, and it is passed on, so the async method's own fallback never runs.
		/// </summary>
		public virtual Dictionary<int, List<CovOptionProduct>> RetrieveApplicableCovOptionProductsGroupedByInsureds(int policyId, CoverageProductCode? coverageProductCode = null, string covOptionProductUniqueIdentifier = null, PolicyProduct inputPolicyProduct = null)
		{
			var currentPolicyProduct = inputPolicyProduct ?? _currentInformationService.GetPolicyProduct();
			return Task.Run(async () =>
					await RetrieveApplicableCovOptionProductsGroupedByInsuredsAsync(policyId, coverageProductCode, covOptionProductUniqueIdentifier, currentPolicyProduct))
				.GetAwaiter()
				.GetResult();
		}

		public virtual async Task<List<CovOptionProduct>> RetrieveApplicableCovOptionProductsForInsuredAsync(int insuredId, CoverageProductCode? coverageProductCode = null, string covOptionProductUniqueIdentifier = null, PolicyProduct inputPolicyProduct = null)
		{
			var currentPolicyProduct = inputPolicyProduct ?? _currentInformationService.GetPolicyProduct();
			return await _newCovOptionProductHelper.GetApplicableCovOptionProductsForInsuredAsync(insuredId, new CovOptionProductRequest
			{
				UniqueIdentifier = covOptionProductUniqueIdentifier,
				ParentCoverageProductCode = coverageProductCode ?? CoverageProductCode.Base,
				PolicyProduct = currentPolicyProduct
			});
		}

		public virtual List<CovOptionProduct> RetrieveApplicableCovOptionProductsForInsured(int insuredId, CoverageProductCode? coverageProductCode = null, string covOptionProductUniqueIdentifier = null, PolicyProduct inputPolicyProduct = null)
		{
			var currentPolicyProduct = inputPolicyProduct ?? _currentInformationService.GetPolicyProduct();
			return Task.Run(async () =>
					await RetrieveApplicableCovOptionProductsForInsuredAsync(insuredId, coverageProductCode, covOptionProductUniqueIdentifier, currentPolicyProduct))
				.GetAwaiter()
				.GetResult();
		}

		/// <summary>
		/// Collapses entries that AreCovOptionProductsEqual treats as equal into one new object per
		/// group, kept in order of first appearance. Each new object copies only the plan name,
		/// product code, short name, maturity age and extension of the first entry in its group.
		/// For example, the inputs A/95, A/95, A/100 give two results: A/95 carrying both A/95
		/// underwriting lists, and A/100 with its own list. Every input is checked against the
		/// merged list so far, so the work grows with the square of the input size.
		/// </summary>
		public List<CovOptionProduct> MergeCovOptionProductsGroupedByCoverageProducts(List<CovOptionProduct> covOptionProducts)
		{
			var mergedCovOptionProducts = new List<CovOptionProduct>();
			foreach (var covOptionProduct in covOptionProducts)
			{
				if (mergedCovOptionProducts.Any(mcop => AreCovOptionProductsEqual(mcop, covOptionProduct)))
				{
					continue;
				}
				var mergedCovOptionProduct = new CovOptionProduct
				{
					PlanName = covOptionProduct.PlanName,
					ProductCode = covOptionProduct.ProductCode,
					ShortName = covOptionProduct.ShortName,
					MaturityAge = covOptionProduct.MaturityAge,
					OLifEExtension = covOptionProduct.OLifEExtension				
				};
				// Gathers the underwriting classes of every input entry equal to the new copy, the
				// first one included; each entry's list must be non-null, or SelectMany throws.
				List<UnderwritingClassProduct> underwritingClassProductList = covOptionProducts
					.Where(cop => AreCovOptionProductsEqual(cop, mergedCovOptionProduct))
					.SelectMany(cop => cop.UnderwritingClassProductList).ToList();
				// When no member of the group has underwriting classes, the merge helper is not
				// called and this method leaves the copy's list as constructed.
				if (underwritingClassProductList.Any())
				{
					mergedCovOptionProduct.UnderwritingClassProductList = _underwritingClassProductHelper.MergeUnderwritingClassProducts(underwritingClassProductList);
				}
				mergedCovOptionProducts.Add(mergedCovOptionProduct);
			}
			return mergedCovOptionProducts;
		}

		/// <summary>
		/// Two products count as equal when the CovOptionProductIdentifier extension gives the same
		/// value and their maturity ages match; overriding this changes how entries are grouped
		/// during a merge.
		/// </summary>
		protected virtual bool AreCovOptionProductsEqual(CovOptionProduct covOptionProduct1, CovOptionProduct covOptionProduct2)
		{
			return covOptionProduct1.CovOptionProductIdentifier() == covOptionProduct2.CovOptionProductIdentifier()
				&& covOptionProduct1.MaturityAge == covOptionProduct2.MaturityAge;
		}

		/// <summary>
		/// ShortName and PolicyProductCode come from the arguments rather than from the product, so
		/// a null shortName leaves ShortName null even when the product has one.
		/// </summary>
		protected virtual CovOptionProductInfo GetCovOptionProductInfoFromCovOptionProduct(CovOptionProduct covOptionProduct, string productCode, string shortName = null)
		{
			var info = new CovOptionProductInfo
			{
				PolicyProductCode = productCode,
				CovOptionProductIdentifier = covOptionProduct.CovOptionProductIdentifier(),
				ShortName = shortName,
				ProductCode = covOptionProduct.ProductCode,
				InitialPremRenewYrs = covOptionProduct.InitialPremRenewYrs,
				GuarInitRenewYears = covOptionProduct.GuarInitRenewYrs				
			};
			return info;
		}
		
		private static readonly ILog _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
	}
}
