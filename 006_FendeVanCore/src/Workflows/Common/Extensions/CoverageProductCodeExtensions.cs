/*
 * Filters a list of product-coded items against a list of product codes, either dropping the
 * matching items or keeping only them. If the code list is null or empty, or the item list is
 * null, both methods return the input list itself rather than a copy. Otherwise they build a new
 * list.
 */
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Interfaces;

namespace FendeVan.Core.Workflows.Common.Extensions
{
    public static class CoverageProductCodeExtensions
    {
        public static List<T> ExcludeAllByProductCode<T>(this List<T> covOptionProductInfoList, List<CoverageProductCode> productCodes) where T : ICoverageProductCode
        {
            if (productCodes == null || !productCodes.Any() || covOptionProductInfoList == null)
            {
                return covOptionProductInfoList;
            }
            // Items keep their original order. For example, codes [A] on items [A, B, A] give [B]
            // here and [A, A] in IncludeOnlyByProductCode.
            return covOptionProductInfoList.Where(x => !productCodes.Contains(x.ProductCode)).ToList();
        }

        public static List<T> IncludeOnlyByProductCode<T>(this List<T> covOptionProductInfoList, List<CoverageProductCode> productCodes) where T : ICoverageProductCode
        {
            if (productCodes == null || !productCodes.Any() || covOptionProductInfoList == null)
            {
                return covOptionProductInfoList;
            }
            return covOptionProductInfoList.Where(x => productCodes.Contains(x.ProductCode)).ToList();
        }
    }
}
