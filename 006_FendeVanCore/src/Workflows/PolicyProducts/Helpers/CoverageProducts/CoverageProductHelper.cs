/*
 * Resolves coverage products for a policy product by handing each lookup to the newer
 * coverage-product helper, offering every lookup synchronously and the applicable-product lookups
 * also as async methods. Each public method picks the policy product the same way: an explicit
 * argument wins, otherwise the current-information service supplies one, and the result is packed
 * into a CoverageProductRequest. Synchronous methods run the async work on the thread pool with
 * Task.Run and block on GetAwaiter().GetResult(), which rethrows the original exception rather
 * than an AggregateException. Two protected filters drop products that conflict with coverages
 * already stored for the current policy.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.V2.PolicyProducts.CoverageProducts.Common;
using FendeVan.Core.Workflows.V2.PolicyProducts.CoverageProducts.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts.Factory;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers.CoverageProducts
{
	[Bind]
	public class CoverageProductHelper : ICoverageProductHelper
	{
		readonly ICoverageProductFilterHelper _coverageProductFilterHelper;
		readonly ICurrentInformationService _currentInformationService;
		readonly IFendeVanDbContextFactory _dbContextFactory;
		readonly IFendeVanKernel _fendeVanKernel;
		readonly INewCoverageProductHelper _newCoverageProductHelper;

		public CoverageProductHelper(ICoverageProductFilterHelper coverageProductFilterHelper, ICurrentInformationService currentInformationService, IFendeVanDbContextFactory dbContextFactory, IFendeVanKernel fendeVanKernel, INewCoverageProductHelper newCoverageProductHelper)
		{
			_coverageProductFilterHelper = coverageProductFilterHelper;
			_currentInformationService = currentInformationService;
			_fendeVanKernel = fendeVanKernel;
			_newCoverageProductHelper = newCoverageProductHelper;
			_dbContextFactory = dbContextFactory;
		}

		#region RetrieveAllAvailableCoverageProducts

		/// <summary>
		/// T is passed through to the newer helper, and the awaited result is cast to
		/// List&lt;T&gt;, so the call succeeds only when that helper returns an actual
		/// List&lt;T&gt; object.
		/// </summary>
		public virtual List<T> RetrieveAllAvailableCoverageProducts<T>(
			CoverageProductCode? coverageProductCode = null,
			CoverageLivesType? coverageLivesType = null,
			PolicyProduct inputPolicyProduct = null)
		{
			var currentPolicyProduct = inputPolicyProduct ?? _currentInformationService.GetPolicyProduct();

			// The request carries only the optional code and lives-type filters plus the resolved
			// policy product; a null filter is forwarded as null.
			return (List<T>)Task.Run(async () => await _newCoverageProductHelper.GetAllAvailableCoverageProductsAsync<T>(new CoverageProductRequest
			{
				CoverageProductCode = coverageProductCode,
				CoverageLivesType = coverageLivesType,
				PolicyProduct = currentPolicyProduct

			})).GetAwaiter().GetResult();
		}

		#endregion

		#region RetrieveAvailableCoverageProduct

		/// <summary>
		/// Same lookup as the list form but narrowed by the unique identifier placed in the
		/// request.
		/// </summary>
		public virtual CoverageProduct RetrieveAvailableCoverageProduct(string coverageProductUniqueIdentifier,
			CoverageProductCode? coverageProductCode = null,
			CoverageLivesType? coverageLivesType = null,
			PolicyProduct inputPolicyProduct = null)
		{
			var currentPolicyProduct = inputPolicyProduct ?? _currentInformationService.GetPolicyProduct();

			return Task.Run(async () => await _newCoverageProductHelper.GetAvailableCoverageProductAsync(new CoverageProductRequest
			{
				UniqueIdentifier = coverageProductUniqueIdentifier,
				CoverageProductCode = coverageProductCode,
				CoverageLivesType = coverageLivesType,
				PolicyProduct = currentPolicyProduct
			})).GetAwaiter().GetResult();
		}

		#endregion

		#region RetrieveApplicableCoverageProduct

		/// <summary>
		/// Resolves the policy product again, so callers may pass null here even though the
		/// parameter has no default.
		/// </summary>
		public virtual async Task<CoverageProduct> RetrieveApplicableCoverageProductAsync(int coverageId,
			PolicyProduct inputPolicyProduct)
		{
			var currentPolicyProduct = inputPolicyProduct ?? _currentInformationService.GetPolicyProduct();

			var returnValue = await _newCoverageProductHelper.GetApplicableCoverageProductAsync(coverageId, new CoverageProductRequest
			{
				PolicyProduct = currentPolicyProduct
			});

			return returnValue;
		}

		/// <summary>
		/// The context returned by the factory is discarded; the call only makes sure it is
		/// obtained on the caller's thread before the work moves to the thread pool.
		/// </summary>
		public virtual CoverageProduct RetrieveApplicableCoverageProduct(int coverageId,
			PolicyProduct inputPolicyProduct)
		{
			// This is required to prevent any potential deadlocks while using tasks.
			_dbContextFactory.Get();

			var currentPolicyProduct = inputPolicyProduct ?? _currentInformationService.GetPolicyProduct();

			// The policy product is already resolved, so the async method receives a non-null
			// value and does not query the service a second time.
			return Task.Run(async () => await RetrieveApplicableCoverageProductAsync(coverageId, currentPolicyProduct)).GetAwaiter().GetResult();
		}

		/// <summary>
		/// Only CoverageId is read from the entity, so a null coverageEntity throws before any
		/// lookup runs.
		/// </summary>
		public CoverageProduct RetrieveApplicableCoverageProduct(Coverage coverageEntity,
			PolicyProduct inputPolicyProduct = null)
		{
			var currentPolicyProduct = inputPolicyProduct ?? _currentInformationService.GetPolicyProduct();

			var returnValue = RetrieveApplicableCoverageProduct(coverageEntity.CoverageId, currentPolicyProduct);
			return returnValue;
		}

		#endregion

		#region RetrieveApplicableCoverageProductsGroupedByInsureds

		/// <summary>
		/// The returned dictionary's int key is produced by the newer helper; this method adds
		/// nothing but request building.
		/// </summary>
		public virtual async Task<Dictionary<int, List<CoverageProduct>>> RetrieveApplicableCoverageProductsGroupedByInsuredsAsync(int policyId,
			CoverageProductCode? coverageProductCode = null,
			PolicyProduct inputPolicyProduct = null)
		{
			var currentPolicyProduct = inputPolicyProduct ?? _currentInformationService.GetPolicyProduct();

			var returnValue = await _newCoverageProductHelper.GetApplicableCoverageProductsGroupedByInsuredsAsync(policyId,
				new CoverageProductRequest
				{
					CoverageProductCode = coverageProductCode,
					PolicyProduct = currentPolicyProduct
				});

			return returnValue;
		}

		public virtual Dictionary<int, List<CoverageProduct>> RetrieveApplicableCoverageProductsGroupedByInsureds(int policyId,
			CoverageProductCode? coverageProductCode = null,
			PolicyProduct inputPolicyProduct = null)
		{
			var currentPolicyProduct = inputPolicyProduct ?? _currentInformationService.GetPolicyProduct();

			// Blocks the calling thread until the async grouping finishes.
			return Task.Run(async () => await RetrieveApplicableCoverageProductsGroupedByInsuredsAsync(policyId,
				coverageProductCode,
				currentPolicyProduct)).GetAwaiter().GetResult();
		}
		#endregion

		#region RetrieveApplicableCoverageProductsForInsured

		public virtual async Task<List<CoverageProduct>> RetrieveApplicableCoverageProductsForInsuredAsync(int insuredId,
			CoverageProductCode? coverageProductCode = null,
			PolicyProduct inputPolicyProduct = null)
		{
			var currentPolicyProduct = inputPolicyProduct ?? _currentInformationService.GetPolicyProduct();

			var returnValue = await _newCoverageProductHelper.GetApplicableCoverageProductsForInsuredAsync(insuredId,
				new CoverageProductRequest
				{
					CoverageProductCode = coverageProductCode,
					PolicyProduct = currentPolicyProduct
				});

			// The helper's result is cast to List<CoverageProduct>, which succeeds only if that is
			// its runtime type.
			return (List<CoverageProduct>)returnValue;
		}
		public List<CoverageProduct> RetrieveApplicableCoverageProductsForInsured(int insuredId,
		CoverageProductCode? coverageProductCode = null,
		PolicyProduct inputPolicyProduct = null)
		{
			var currentPolicyProduct = inputPolicyProduct ?? _currentInformationService.GetPolicyProduct();

			// Same Task.Run wrapper as the other synchronous methods, passing on the already
			// resolved policy product.
			return Task.Run(async () => await RetrieveApplicableCoverageProductsForInsuredAsync(insuredId,
				coverageProductCode,
				currentPolicyProduct)).GetAwaiter().GetResult();
		}
		#endregion

		#region FilterByConflictObject
		/// <summary>
		/// Without a current policy id there are no stored coverages to compare, so the input list
		/// is returned as the same instance, not a copy.
		/// </summary>
		protected virtual async Task<List<CoverageProduct>> FilterByConflictObjectAsync(List<CoverageProduct> coverageProductList, IFendeVanDbContext inputDbContext = null)
		{
			if (!_currentInformationService.GetPolicyId().HasValue)
			{
				return coverageProductList;
			}

				// A caller-supplied context is used when given, letting the query share that
				// caller's context; only CoverageType and ProductCode are loaded for each coverage
				// on the current policy.
				var coverageEntityConflictObjects = await (inputDbContext ?? _dbContextFactory.Get()).Coverages
					.Where(x => x.PolicyId == _currentInformationService.GetPolicyId())
					.Select(x => new CoverageEntityConflictObject
					{
						CoverageType = x.CoverageType,
						ProductCode = x.ProductCode
					}).ToListAsync();

				// Keeps each product for which IsConflictingObject returns false against the
				// loaded coverages, returning a new list in the original order.
				return coverageProductList.Where(coverageProduct =>
				!coverageEntityConflictObjects.IsConflictingObject(coverageProduct)).ToList();
		}

		/// <summary>
		/// Synchronous twin of FilterByConflictObjectAsync with the same early return and filtering
		/// rule.
		/// </summary>
		protected virtual List<CoverageProduct> FilterByConflictObject(List<CoverageProduct> coverageProductList, IFendeVanDbContext inputDbContext = null)
		{
			if (!_currentInformationService.GetPolicyId().HasValue)
			{
				return coverageProductList;
			}

			var dbContext = inputDbContext ?? _dbContextFactory.Get();
			// GetPolicyId is read again inside the query expression, so the id used is the one
			// current when ToList executes.
			var coverageEntityConflictObjects = dbContext.Coverages
				.Where(x => x.PolicyId == _currentInformationService.GetPolicyId())
				.Select(x => new CoverageEntityConflictObject
				{
					CoverageType = x.CoverageType,
					ProductCode = x.ProductCode
				}).ToList();

			// An empty coverage list from the query is still passed to IsConflictingObject for
			// every product.
			return coverageProductList.Where(coverageProduct =>
				!coverageEntityConflictObjects.IsConflictingObject(coverageProduct))
				.ToList();
		}
		#endregion
	}
}
