/*
 * Decides whether a coverage product can be offered: the age test passes if any underwriting class
 * accepts the age, the state test scans the jurisdiction approvals, and IsApplicable needs both.
 */
using System;
using System.Linq;

namespace FendeVan.Core.Models.ACORD2.Extensions
{
    public static class CoverageProductExtensions
    {
        public static bool HasJurisdiction(this CoverageProduct coverageProduct, string jurisdictionCode)
        {
            // The tc code is compared ignoring case, so "ny" matches "NY"; an empty approval list
            // gives false.
            return coverageProduct.JurisdictionApprovalList.Any(jurisdictionApproval => jurisdictionApproval.Jurisdiction.Attributes.tc.Equals(jurisdictionCode, StringComparison.InvariantCultureIgnoreCase));
        }

        public static bool IsEnabled(this CoverageProduct coverageProduct, int age)
        {
            return coverageProduct.UnderwritingClassProductList.Any(underwritingClassProduct => underwritingClassProduct.IsEnabled(age));
        }

        public static bool IsApplicable(this CoverageProduct coverageProduct, int? age, string issueStateCode)
        {
            // A null age is tested as 0, and the jurisdiction scan runs only when the age test
            // passes.
            return coverageProduct.IsEnabled(age ?? default(int)) && coverageProduct.HasJurisdiction(issueStateCode);
        }
    }
}
