/*
 * Filters the coverages of a policy's life product by issue age and issue state, using the
 * coverage and underwriting-class tests. The lookups can return a single coverage, every matching
 * coverage, or the matching underwriting classes flattened from them.
 */
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.Core.Models.ACORD2.Extensions
{
    public static class PolicyProductExtensions
    {
        public static bool IsEnabled(this PolicyProduct policyProduct, int age)
        {
            return policyProduct.LifeProduct.CoverageProductList.Any(coverageProduct => coverageProduct.IsEnabled(age));
        }

        public static bool HasAnyCoverageWithJurisdiction(this PolicyProduct policyProduct, string issueStateCode)
        {
            return
                policyProduct.LifeProduct.CoverageProductList.Any(
                    coverageProduct => coverageProduct.HasJurisdiction(issueStateCode));
        }
        public static CoverageProduct GetFirstApplicableCoverageProduct(this PolicyProduct policyProduct, int age, string issueStateCode)
        {
            // Returns null when no coverage passes both the age and the state test.
            return
                policyProduct.LifeProduct.CoverageProductList.FirstOrDefault(
                    x => x.IsApplicable(age, issueStateCode));
        }

        public static List<CoverageProduct> GetAllApplicableCoverageProduct(this PolicyProduct policyProduct, int age, string issueStateCode)
        {
            return policyProduct.LifeProduct.CoverageProductList.Where(x => x.IsApplicable(age, issueStateCode)).ToList();
        }

        public static List<UnderwritingClassProduct> GetAllApplicableUnderwritingProduct(this PolicyProduct policyProduct, int age, string issueStateCode)
        {
            // A coverage counts as applicable when any one of its classes accepts the age, so its
            // classes are filtered by age again. For example, a coverage with classes spanning
            // ages 0–17 and 18–65 yields only the second class for age 30.
            return GetAllApplicableCoverageProduct(policyProduct, age, issueStateCode).SelectMany(coverageProduct => coverageProduct.UnderwritingClassProductList).Where(
                    underwritingClassProduct => underwritingClassProduct.IsEnabled(age)).ToList();
        }
    }
}
