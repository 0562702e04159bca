/*
 * Narrows a set of insureds to one policy's insureds that hold at least one coverage whose type is
 * Coverage and whose product code equals the given parent code. The query stays deferred until it
 * is enumerated.
 */
using System.Data.Entity;
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.V2.Policies.Extensions
{
    public static class PolicyCoveragesQueryExtensions
    {
        public static IQueryable<Insured> InsuredWithRelatedCoverage(this IDbSet<Insured> query, int policyId, CoverageProductCode parentCoverageProductCode)
        {
            return query.Where(x => x.PolicyId == policyId && x.InsuredCoverages.Any(y => y.Coverage.CoverageType == CoverageType.Coverage && y.Coverage.ProductCode == parentCoverageProductCode));
        }
    }
}
