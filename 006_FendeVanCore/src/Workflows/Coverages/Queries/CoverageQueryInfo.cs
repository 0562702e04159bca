/*
 * Extends coverage information with lists of insureds and coverage products. Also adds IQueryable
 * filters over coverages, which stay composable and translate into a single database query.
 */
using ShortBus;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using System.Collections.Generic;
using FendeVan.Core.Workflows.Coverages.Common;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models;
using System.Linq;

namespace FendeVan.Core.Workflows.Coverages.Queries
{
    public class CoverageQueryInfo : CoverageInformation
    {
        public List<InsuredMiniInformation> Insureds { get; set; }
        public List<CoverageProductInfo> CoverageProducts { get; set; }
        public List<CoverageProductInfo> ApplicableCoverageProducts { get; set; }
    }

    public static class CoveragesQueryExtension
    {
        /// <summary>
        /// Besides sorting by CoverageId, this keeps only rows whose CoverageType is Coverage.
        /// </summary>
        public static IQueryable<Coverage> OrderedByCoverageIdAsc(
            this IQueryable<Coverage> list)
        {
            return list.Where(c => c.CoverageType == CoverageType.Coverage).OrderBy(c => c.CoverageId);
        }

        public static IQueryable<Coverage> FindBy(
            this IQueryable<Coverage> list, int policyId)
        {
            return list.FindBy(policyId, null);
        }
        public static IQueryable<Coverage> FindBy(
            this IQueryable<Coverage> list, int policyId, int? coverageId)
        {
            // When coverageId is given, policyId and the type filter are ignored. For example,
            // FindBy(5, 12) returns coverage 12 even if it belongs to another policy.
            return list.Where(c =>
                            coverageId != null ? c.CoverageId == coverageId :
                            c.PolicyId == policyId && c.CoverageType == CoverageType.Coverage);
        }

        public static IQueryable<Coverage> FindBy(
            this IQueryable<Coverage> list, CoverageType coverageType,
            bool includeOwnerWaiver)
        {
            // When includeOwnerWaiver is false, WaiverSpecifiedPremium products are excluded as
            // well.
            return list.Where(c => c.CoverageType == coverageType &&
                                   (includeOwnerWaiver || c.ProductCode != CoverageProductCode.WaiverSpecifiedPremium));
        }
    }
}
