/*
 * Extension methods that narrow coverage product sets by jurisdiction, age, lives type and
 * identifier, and that build underscore-joined identifier strings for coverage products, option
 * products and coverages. Each filter returns its input unchanged when its criterion is empty, so
 * the filters can be chained freely. All identifiers come from one private formatter, so a product
 * and a coverage with the same code, short name and period values produce equal strings, which
 * FilterByCoverageUniqueIdentifier relies on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Workflows.Coverages.Helpers;
using Ninject;

namespace FendeVan.Core.Workflows.PolicyProducts.Extensions
{
    public static class CoverageProductExtension
    {
        /// <summary>
        /// Enumerates the whole query into a list, so later operators on the result run in memory.
        /// A product with no approvals passes for any jurisdiction; otherwise at least one
        /// approval's tc must equal the jurisdiction exactly, using an ordinal, case-sensitive
        /// comparison.
        /// </summary>
        public static IQueryable<CoverageProduct> FilterByJurisdiction(this IQueryable<CoverageProduct> list, string jurisdiction)
        {
            if (string.IsNullOrWhiteSpace(jurisdiction))
                return list;
            var output = new List<CoverageProduct>();
            foreach (var l in list)
            {
                if (l.JurisdictionApprovalList.Any() == false)
                    output.Add(l);
                else if (l.JurisdictionApprovalList.Any(ja => jurisdiction.Equals(ja.Jurisdiction.Attributes.tc)))
                    output.Add(l);
            }
            return output.AsQueryable();
        }

        /// <summary>
        /// Same rule as the queryable overload, but the source is enumerated right away and the
        /// result is a finished list rather than a lazy sequence.
        /// </summary>
        public static IEnumerable<CoverageProduct> FilterByJurisdiction(this IEnumerable<CoverageProduct> list, string jurisdiction)
        {
            if (string.IsNullOrWhiteSpace(jurisdiction))
                return list;
            var output = new List<CoverageProduct>();
            foreach (var l in list)
            {
                if (l.JurisdictionApprovalList.Any() == false)
                    output.Add(l);
                else if (l.JurisdictionApprovalList.Any(ja => jurisdiction.Equals(ja.Jurisdiction.Attributes.tc)))
                    output.Add(l);
            }
            return output;
        }

        /// <summary>
        /// Keeps a product only if at least one of its underwriting class products is enabled at
        /// that age, so a product with an empty list is dropped whenever an age is given.
        /// </summary>
        public static IQueryable<CoverageProduct> FilterByAge(this IQueryable<CoverageProduct> list, int? age)
        {
            if (!age.HasValue)
                return list;
            return list.Where(
                cp =>
                    cp.UnderwritingClassProductList.Any(
                        underwritingClassProduct =>
                            underwritingClassProduct.IsEnabled(age.Value)));
        }

        /// <summary>
        /// Unlike the jurisdiction filter, this one is deferred: the source is not enumerated until
        /// the result is.
        /// </summary>
        public static IEnumerable<CoverageProduct> FilterByAge(this IEnumerable<CoverageProduct> list, int? age)
        {
            if (!age.HasValue)
                return list;
            return list.Where(
                cp =>
                    cp.UnderwritingClassProductList.Any(
                        underwritingClassProduct => underwritingClassProduct.IsEnabled(age.Value)));
        }

        public static IQueryable<CoverageProduct> FilterByLivesType(this IQueryable<CoverageProduct> list, CoverageLivesType coverageLivesType)
        {
            // Ninject's TryGet returns null when no binding exists; IsLivesType then accepts only
            // products with no tc, tc "9", or an exact match.
            var coverageLivesTypeHelper = BaseProductExtension.GetKernel().TryGet<IApplicableCoverageLivesTypesHelper>();
            return list.Where(x => IsLivesType(x, coverageLivesType, coverageLivesTypeHelper));
        }

        public static IQueryable<CoverageProduct> FilterByCoverageUniqueIdentifier(this IQueryable<CoverageProduct> list, Coverage coverageEntity)
        {
            if (coverageEntity == null)
                return list;
            // The lives type is not part of this identifier, so products that differ only in lives
            // type all match.
            return list.Where(cp => cp.CoverageProductIdentifier() == coverageEntity.CoverageProductIdentifier());
        }

        public static IQueryable<CoverageProduct> FilterByCoverageUniqueIdentifier(this IQueryable<CoverageProduct> list, string coverageUniqueIdentifier)
        {
            if (string.IsNullOrWhiteSpace(coverageUniqueIdentifier))
                return list;
            return list.Where(cp => cp.CoverageProductIdentifier() == coverageUniqueIdentifier);
        }

        /// <summary>
        /// Accepts the product when its tc is null or "9", or equals the requested type's integer
        /// value (for example, a requested value of 3 matches tc "3"). Codes "10" and "11" accept
        /// the type only if the helper lists it for BothJoints or BothJointsWithoutPaidFirstDeath
        /// respectively.
        /// </summary>
        private static bool IsLivesType(this CoverageProduct coverageProduct, CoverageLivesType coverageLivesType, IApplicableCoverageLivesTypesHelper coverageLivesTypesHelper)
        {
            if (coverageProduct.LivesType.Attributes.tc == null)
                return true;
            if (coverageProduct.LivesType.Attributes.tc == "9" ||
                coverageProduct.LivesType.Attributes.tc == ((int)coverageLivesType).ToString())
                return true;
            return coverageLivesTypesHelper != null &&
                   ((coverageProduct.LivesType.Attributes.tc == "10" && coverageLivesTypesHelper.Retrieve(CoverageLivesType.BothJoints).Contains(coverageLivesType))
                    || (coverageProduct.LivesType.Attributes.tc == "11" && coverageLivesTypesHelper.Retrieve(CoverageLivesType.BothJointsWithoutPaidFirstDeath).Contains(coverageLivesType)));
        }

        /// <summary>
        /// The formatter writes the product code as an integer, so the segment before the first
        /// underscore is numeric. For example, "12_ABC_10_5" gives values[0] = "12", which
        /// Enum.Parse turns into (CoverageProductCode)12. Input that does not parse throws.
        /// </summary>
        public static CoverageProductCode GetProductCodeFromCoverageProductIdentifier(string uniqueIdentifier)
        {
            var values = uniqueIdentifier.Split('_');
            return (CoverageProductCode)Enum.Parse(
                typeof(CoverageProductCode),
               values[0]);
        }

        /// <summary>
        /// InitialPremRenewYrs and GuarInitRenewYrs fill the same slots that LevelTermPeriod and
        /// InitialGuaranteedPremiumPeriod fill for a Coverage, so the two kinds of identifier can
        /// be compared.
        /// </summary>
        public static string CoverageProductIdentifier(this CovOptionProduct covOptionProduct)
        {
            return CoverageProductIdentifierFormat(
                covOptionProduct.ProductCode,
                covOptionProduct.ShortName,
                covOptionProduct.InitialPremRenewYrs,
                covOptionProduct.GuarInitRenewYrs);
        }

        public static string CoverageProductIdentifier(this CoverageProduct coverageProduct)
        {
            return CoverageProductIdentifierFormat(
                coverageProduct.ProductCode,
                coverageProduct.ShortName,
                coverageProduct.InitialPremRenewYrs,
                coverageProduct.GuarInitRenewYrs);
        }

        public static string CoverageProductIdentifier(this Coverage coverage)
        {
            return CoverageProductIdentifierFormat(
                coverage.ProductCode,
                coverage.ShortName,
                coverage.LevelTermPeriod,
                coverage.InitialGuaranteedPremiumPeriod);
        }

        public static string CoverageProductIdentifier(this CoverageProductCode productCode, string shortName, int? levelTermPeriod, int? initialGuaranteedPremiumPeriod)
        {
            return CoverageProductIdentifierFormat(productCode, shortName, levelTermPeriod, initialGuaranteedPremiumPeriod);
        }

        /// <summary>
        /// Appends the coverage's lives type as an integer segment after the period segments.
        /// </summary>
        public static string CoverageProductIdentifierWithLivesType(this Coverage coverageEntity)
        {
            return CoverageProductIdentifierFormat(
                coverageEntity.ProductCode,
                coverageEntity.ShortName,
                coverageEntity.LevelTermPeriod,
                coverageEntity.InitialGuaranteedPremiumPeriod,
                coverageEntity.CoverageLivesType);
        }

        public static string CoverageProductIdentifierWithLivesType(this CoverageProduct coverageProduct)
        {
            // With no tc, the result has no lives-type segment and equals the plain
            // CoverageProductIdentifier.
            if (coverageProduct.LivesType.Attributes.tc == null)
                return CoverageProductIdentifierFormat(
                    coverageProduct.ProductCode,
                    coverageProduct.ShortName,
                    coverageProduct.InitialPremRenewYrs,
                    coverageProduct.GuarInitRenewYrs);

            // The tc is parsed as a CoverageProductCode and then cast to CoverageLivesType, so
            // only its integer value carries over. A tc that does not parse throws.
            CoverageProductCode livesTypeCode = (CoverageProductCode)Enum.Parse(typeof(CoverageProductCode), coverageProduct.LivesType.Attributes.tc);
            return CoverageProductIdentifierFormat(
                coverageProduct.ProductCode,
                coverageProduct.ShortName,
                coverageProduct.InitialPremRenewYrs,
                coverageProduct.GuarInitRenewYrs,
                (CoverageLivesType)livesTypeCode);
        }

        private static string CoverageProductIdentifierFormat(
            this CoverageProductCode productCode,
            string shortName,
            int? levelTermPeriod,
            int? initialGuaranteedPremiumPeriod,
            CoverageLivesType? coverageLivesType = null)
        {
            // Example: code 12, short name "ABC", periods 10 and null, lives type 3 give
            // "12_ABC_10_3". A null period or lives type drops its whole segment, including the
            // underscore. A null short name leaves an empty segment between underscores.
            return string.Format(
                "{0}{1}{2}{3}{4}{5}",
                (int)productCode,
                '_',
                shortName,
                levelTermPeriod.HasValue ? string.Format("{0}{1}", '_', levelTermPeriod) : string.Empty,
                initialGuaranteedPremiumPeriod.HasValue ? string.Format("{0}{1}", '_', initialGuaranteedPremiumPeriod) : string.Empty,
                coverageLivesType.HasValue ? string.Format("{0}{1}", '_', (int)coverageLivesType.Value) : string.Empty);
        }
    }
}
