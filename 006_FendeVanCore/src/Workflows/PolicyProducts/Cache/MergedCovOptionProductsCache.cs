using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;

namespace FendeVan.Core.Workflows.PolicyProducts.Cache
{
    /// <summary>
    /// Permits storing merged list of <see cref="CovOptionProduct"/>s for different combinations
    /// of policy product code, version code and list of cov options .
    /// We don't need to merge cov options very often, when we prepare ASP.NET project dll.
    /// But when FendeVan.Core is used as a dll providing queries to database directly,
    /// each query must to get merged list of cov options. The result of that merge doesn't change over the time,
    /// hence we can store the result in a dictionary ie. wegive a cache. Since it has static lifetime
    /// it is instantiated only once.
    /// </summary>
    public static class MergedCovOptionProductsCache
    {
        /// <summary>
        /// Shared by all callers for the process lifetime, guarded by <see cref="CacheLock"/>, with no
        /// eviction, so entries only grow.
        /// </summary>
        private static readonly Dictionary<string, List<CovOptionProduct>> Cache =
            new Dictionary<string, List<CovOptionProduct>>();

        private static readonly object CacheLock = new object();

        /// <summary>
        /// Retrieves list of products for combination of specific <see cref="PolicyProduct"/>s's code, version code
        /// and list of product ids given via <paramref name="covOptionProducts"/>
        /// When combination does not exists, returns null so that caller knows that they must compute products list.
        /// </summary>
        /// <param name="covOptionProducts">list of cov option ids which guide merging algorithm
        /// which was previously used</param>
        /// <param name="policyProduct">which ensures that you get results valid
        /// for correct <see cref="PolicyProduct"/></param>
        /// <returns>null when not folund, merged list of cov options
        /// which were given as argument otherwise</returns>
        public static List<CovOptionProduct> GetMergedCovOptionProducts(
            IEnumerable<CovOptionProduct> covOptionProducts, PolicyProduct policyProduct)
        {
            // Null input is treated as a cache miss, so the caller computes the list itself.
            if(covOptionProducts == null)
                return null;
            var key = GetCovOptionProductGroupIdentifiers(covOptionProducts, policyProduct);
            List<CovOptionProduct> results;
            lock (CacheLock)
            {
                if (!Cache.TryGetValue(key, out results))
                    return null;
            }
            return results; 
        }

        /// <summary>
        /// Places result of merging for combination of
        /// given <paramref name="covOptionProducts"/> and <paramref name="policyProduct"/>'s code with version code.
        /// We assume that this key does not exist, since it means we've not merged this products yet.
        /// </summary>
        /// <param name="covOptionProducts">used during merging</param>
        /// <param name="policyProduct">used during merging</param>
        public static void InsertMergedCovOptionProducts
            ( IEnumerable<CovOptionProduct> covOptionProducts, PolicyProduct policyProduct)
        {
            // Copied to a list once, so the key and the stored value come from the same
            // enumeration.
            var newCovOptionProducts = covOptionProducts.ToList();
            var key = GetCovOptionProductGroupIdentifiers
                (newCovOptionProducts, policyProduct);
            // When two threads miss the same key together, the first insert is kept and the
            // later one is skipped.
            lock (CacheLock)
            {
                if (!Cache.ContainsKey(key))
                    Cache.Add(key, newCovOptionProducts);
            }
        }

        /// <summary>
        /// Gets identifier that is the same for every collection where same elements reside with possibly different orders.
        /// </summary>
        private static string GetCovOptionProductGroupIdentifiers(
            IEnumerable<CovOptionProduct> covOptionProducts, PolicyProduct policyProduct)
        {
            // Each id carries product code and version code, so the same cov options under another
            // product version give another key. For an empty input the key is an empty string, and
            // every empty input shares that entry.
            var ids = covOptionProducts.Select(product =>
                GetCovOptionProductUniqueIdentifier(product, policyProduct)).ToList();
            // Sorting makes the key independent of input order: ids "b_P_1" and "a_P_1" in either
            // order give "a_P_1:b_P_1".
            ids.Sort();
            return string.Join(":", ids);
        }

        /// <summary>
        /// Gets identifier that can identify <see cref="CovOptionProduct"/> uniquely within product version
        /// </summary>
        private static string GetCovOptionProductUniqueIdentifier(CovOptionProduct covOptionProduct,
            PolicyProduct policyProduct)
        {
            var covOptionProductId = covOptionProduct.CovOptionProductIdentifier();
            var productCode = policyProduct.ProductCode;
            var productVersionCode = policyProduct.ProductVersionCode;
            return $"{covOptionProductId}_{productCode}_{productVersionCode}";
        }
    }
}
