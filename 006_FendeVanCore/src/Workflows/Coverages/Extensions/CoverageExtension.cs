/*
 * Query and lookup helpers over Coverage sets, written as extension methods. Most of them take and
 * return IQueryable, so the filters chain together and run in the database. IndexOfCoverage works
 * on loaded entities: it uses an index helper from the static kernel when one is bound, and
 * otherwise computes the position itself.
 */
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Coverages.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Coverages.Extensions
{
    public static class CoverageExtension
    {
        /// <summary>
        /// Returns the helper's answer when the kernel has one bound. Otherwise it returns null
        /// when the coverage has no Policy, and 0 for a waiver-specified-premium coverage. Any
        /// other coverage gets its position among the policy's coverages of the same type, waivers
        /// excluded, ordered by id. For example, with ids 5, 9 and 12, coverage 9 gives 1; a
        /// coverage missing from that list gives -1.
        /// </summary>
        public static int? IndexOfCoverage(this Coverage coverage)
        {
            var indexOfCoverageHelper = FendeVanStaticKernel.GetInstance<IFendeVanKernel>().TryGet<IIndexOfCoverageHelper>();
            if (indexOfCoverageHelper != null)
            {
                return indexOfCoverageHelper.IndexOfCoverage(coverage);
            }

            if (coverage.Policy == null)
            {
                return null;
            }

            return coverage.ProductCode == CoverageProductCode.WaiverSpecifiedPremium ? 0 : coverage.Policy.Coverages.Where(c => c.CoverageType == coverage.CoverageType && c.ProductCode != CoverageProductCode.WaiverSpecifiedPremium).OrderBy(c => c.CoverageId).ToList().IndexOf(coverage);
        }

        public static IQueryable<Coverage> FilterCoveragesForIndex(this IQueryable<Coverage> list, int policyId, CoverageType coverageType = CoverageType.Coverage)
        {
            // Applies the same exclusion and id ordering as the fallback in IndexOfCoverage, so
            // positions in this query match the indexes it returns.
            return list.Where(x => (x.PolicyId== policyId && x.CoverageType == coverageType) && x.ProductCode != CoverageProductCode.WaiverSpecifiedPremium)
                .OrderBy(x => x.CoverageId);
        }

        public static IQueryable<Coverage> FilterByIsOwner(this IQueryable<Coverage> list)
        {
            // Keeps coverages with at least one insured who is not an owner; an insured whose
            // IsOwner is null counts as not an owner.
            return list.Where(c => c.InsuredCoverages.Any(ic => !ic.Insured.IsOwner.HasValue || !ic.Insured.IsOwner.Value));
        }

        public static IQueryable<Coverage> GetParentCovOptions(this IQueryable<Coverage> list, int policyId, CoverageProductCode coverageProductCode, string coverageShortName)
        {
            // Only top-level options are matched, because any coverage with a ParentCoverageId is
            // excluded.
            return list.Where(c => c.PolicyId == policyId && c.CoverageType == CoverageType.CovOption && c.ShortName == coverageShortName && c.ProductCode == coverageProductCode && !c.ParentCoverageId.HasValue);
        }

        public static bool HasCoverageWithProductCode(this IEnumerable<InsuredCoverage> list, CoverageProductCode coverageProductCode)
        {
            // Entries whose Coverage is null are skipped instead of causing an error.
            return list.Any(ic => ic.Coverage != null && ic.Coverage.ProductCode == coverageProductCode);
        }

        public static IQueryable<Coverage> OrderedByCoverageIdAsc(this IQueryable<Coverage> list)
        {
            // Besides ordering by ascending id, this drops every coverage whose type is not
            // Coverage.
            return list. Where(c => c.CoverageType == CoverageType.Coverage)
                .OrderBy(c => c.CoverageId);
        }

        public static IQueryable<Coverage> FindBy(this IQueryable<Coverage> list, int policyId)
        {
            return FindBy(list, policyId, null);
        }

        public static IQueryable<Coverage> FindBy(this IQueryable<Coverage> list, int policyId, int? coverageId)
        {
            // When coverageId is given, policyId and type are ignored and only that coverage
            // matches; when it is null, every Coverage-type coverage of the policy matches.
            return list.Where(c => (coverageId != null ? c.CoverageId == coverageId : c.PolicyId == policyId && c.CoverageType == CoverageType.Coverage));
        }

        public static IQueryable<Coverage> FindBy(this IQueryable<Coverage> list, CoverageType coverageType, bool includeOwnerWaiver)
        {
            // When includeOwnerWaiver is false, waiver-specified-premium coverages of the given
            // type are left out.
            return list.Where(c => c.CoverageType == coverageType && (includeOwnerWaiver || c.ProductCode != CoverageProductCode.WaiverSpecifiedPremium));
        }
    }
}
