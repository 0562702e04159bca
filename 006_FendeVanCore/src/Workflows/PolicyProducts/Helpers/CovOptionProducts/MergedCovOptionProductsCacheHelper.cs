/*
 * Caches merged coverage option product lists in memory at two levels: first by a key built from
 * the policy product's code and version, then by a key built from a set of coverage products.
 * Callers store a list with AddMergedCovOptionProducts and read it back with
 * GetMergedCovOptionProducts, which returns null on a miss.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers.CovOptionProducts
{
	[Bind]
	public class MergedCovOptionProductsCacheHelper : IMergedCovOptionProductsCacheHelper
	{
		private readonly ICurrentInformationService _currentInformationService;

		/// <summary>
		/// The outer map is concurrent, but each inner map is a plain Dictionary. Stored lists are
		/// held by reference, so later changes to a list that was passed in show up in the cache.
		/// </summary>
		private readonly ConcurrentDictionary<string, Dictionary<string, List<CovOptionProduct>>> _cache =
			new ConcurrentDictionary<string, Dictionary<string, List<CovOptionProduct>>>();

		public MergedCovOptionProductsCacheHelper(ICurrentInformationService currentInformationService)
		{
			_currentInformationService = currentInformationService;
		}

		/// <summary>
		/// When the key already exists and replaceIfExists is false, this returns false and keeps
		/// the old list; otherwise it stores or overwrites the list and returns true. TryAdd never
		/// overwrites, so an inner dictionary that was already created stays in place.
		/// </summary>
		public virtual bool AddMergedCovOptionProducts(List<CoverageProduct> coverageProducts, List<CovOptionProduct> covOptionProducts, bool replaceIfExists = false, PolicyProduct innerPolicyProduct = null)
		{
			var currentPolicyProduct = innerPolicyProduct ?? _currentInformationService.GetPolicyProduct();
			var policyProductKey = PolicyProductUniqueIdentifier(currentPolicyProduct);
			var coverageProductsKey = CoverageProductsUniqueIdentifier(coverageProducts);
			if (!_cache.ContainsKey(policyProductKey))
			{
				_cache.TryAdd(policyProductKey, new Dictionary<string, List<CovOptionProduct>>());
			}
			if (!_cache[policyProductKey].ContainsKey(coverageProductsKey))
			{
				_cache[policyProductKey].Add(coverageProductsKey, covOptionProducts);
			}
			else
			{
				if (!replaceIfExists)
				{
					return false;
				}
				_cache[policyProductKey][coverageProductsKey] = covOptionProducts;
			}
			return true;
		}

		public virtual List<CovOptionProduct> GetMergedCovOptionProducts(List<CoverageProduct> coverageProducts, PolicyProduct innerPolicyProduct = null)
		{
			var currentPolicyProduct = innerPolicyProduct ?? _currentInformationService.GetPolicyProduct();
			if (ContainsMergedCovOptionProducts(coverageProducts, currentPolicyProduct))
			{
				return _cache[PolicyProductUniqueIdentifier(currentPolicyProduct)][CoverageProductsUniqueIdentifier(coverageProducts)];
			}
			// A miss returns null, so callers can tell it apart from a cached empty result.
			return null;
		}

		public virtual bool ContainsMergedCovOptionProducts(List<CoverageProduct> coverageProducts, PolicyProduct innerPolicyProduct = null)
		{
			var currentPolicyProduct = innerPolicyProduct ?? _currentInformationService.GetPolicyProduct();
			return _cache.ContainsKey(PolicyProductUniqueIdentifier(currentPolicyProduct)) && _cache[PolicyProductUniqueIdentifier(currentPolicyProduct)].ContainsKey(CoverageProductsUniqueIdentifier(coverageProducts));
		}

		/// <summary>
		/// The identifiers are sorted before they are joined, so the key ignores list order:
		/// coverage products with identifiers Y and X give "X|Y" in either order. Duplicate
		/// identifiers are kept in the key.
		/// </summary>
		protected virtual string CoverageProductsUniqueIdentifier(List<CoverageProduct> coverageProducts)
		{
			List<string> coverageProductIdentifiers = coverageProducts.Select(c => c.CoverageProductIdentifierWithLivesType()).ToList();
			coverageProductIdentifiers.Sort();
			return string.Join("|", coverageProductIdentifiers);
		}

		protected virtual string PolicyProductUniqueIdentifier(PolicyProduct policyProduct)
		{
			return PolicyProductUniqueIdentifierFormat(policyProduct.ProductCode, policyProduct.ProductVersionCode);
		}

		protected virtual string PolicyProductUniqueIdentifierFormat(string productCode, string productVersionCode)
		{
			// For code "ABC" and version "2" this yields "ABC__2". A null or blank version yields
			// "ABC_", so every version-less policy product with the same code shares one key.
			return $"{productCode}{'_'}{(!string.IsNullOrWhiteSpace(productVersionCode) ? $"{'_'}{productVersionCode}" : string.Empty)}";
		}
	}
}
