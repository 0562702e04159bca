/*
 * Projects queryable coverage entities, or insured coverage records that point to them, into
 * CoverageFilterObject rows. Each row carries the coverage's product fields plus the owning
 * policy's identifiers, issue state and effective date. Both methods only add a Select expression
 * to the IQueryable, so the query provider translates the projection and it runs when the caller
 * enumerates the result.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.V2.PolicyProducts.Models;
using System.Linq;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.Repositories.Coverages.Extensions
{
    public static class CoveragesRepositoryExtensions
    {
        #region CoverageFilter

        /// <summary>
        /// Reads every field through the Coverage navigation, so each insured coverage yields one
        /// row. A coverage referenced by several insured coverage records therefore appears once
        /// for each of them.
        /// </summary>
        public static IQueryable<CoverageFilterObject> SelectCoverageFilterObjectFromInsuredCoverageEntity<T>(this IQueryable<T> coverageEntitiesQuery)
            where T : InsuredCoverage
        {
            return coverageEntitiesQuery.Select(x => new CoverageFilterObject
            {
                CoverageId = x.CoverageId,
                ProductCode = x.Coverage.ProductCode,
                ShortName = x.Coverage.ShortName,
                LevelTermPeriod = x.Coverage.LevelTermPeriod,
                InitialGuaranteedPremiumPeriod = x.Coverage.InitialGuaranteedPremiumPeriod,
                CoverageLivesType = x.Coverage.CoverageLivesType,
                PolicyInformation = new Policies.Common.PolicyInformation
                {
                    PolicyId = x.Coverage.Policy.PolicyId,
                    PolicyProductCode = x.Coverage.Policy.PolicyProductCode,
                    PolicyProductGroupCode = x.Coverage.Policy.PolicyProductGroupCode,
                    IssueStateCode = x.Coverage.Policy.IssueStateCode,
                    EffectiveDate = x.Coverage.Policy.EffectiveDate
                }
            });
        }

        /// <summary>
        /// Same shape as the insured coverage projection, except that PolicyId comes from the
        /// coverage's own PolicyId column rather than through the Policy navigation.
        /// </summary>
        public static IQueryable<CoverageFilterObject> SelectCoverageFilterObjectFromCoverageEntity<T>(this IQueryable<T> coverageEntitiesQuery)
            where T : Coverage
        {
            return coverageEntitiesQuery.Select(x => new CoverageFilterObject
            {
                CoverageId = x.CoverageId,
                ProductCode = x.ProductCode,
                ShortName = x.ShortName,
                LevelTermPeriod = x.LevelTermPeriod,
                InitialGuaranteedPremiumPeriod = x.InitialGuaranteedPremiumPeriod,
                CoverageLivesType = x.CoverageLivesType,
                PolicyInformation = new Policies.Common.PolicyInformation
                {
                    PolicyId = x.PolicyId,
                    PolicyProductCode = x.Policy.PolicyProductCode,
                    PolicyProductGroupCode = x.Policy.PolicyProductGroupCode,
                    IssueStateCode = x.Policy.IssueStateCode,
                    EffectiveDate = x.Policy.EffectiveDate
                }
            });
        }

        #endregion
    }
}
