/*
 * Extension methods that narrow collections of coverage products by jurisdiction, age, lives type
 * or identifier, and that build and parse identifier strings for them. Products, option products
 * and coverages all build their identifier through CoverageProductIdentifierFormat, so a coverage
 * and its product yield equal strings and can be matched by plain string comparison.
 * GetProductCodeFromCoverageProductIdentifier reads the product code back from the first segment
 * of such a string. The lives-type filter resolves its helper from the shared kernel on each call,
 * and that helper may be absent.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Coverages.Helpers;
using FendeVan.Core.Workflows.V2.PolicyProducts.Extensions;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;


namespace FendeVan.Core.Workflows.V2.PolicyProducts.CoverageProducts.Extensions
{
    public static class CoverageProductExtension
    {
        /// <summary>
        /// Enumerates the source in memory and wraps the resulting list with AsQueryable, so later
        /// operators run over objects rather than the original provider. A product with no
        /// jurisdiction approvals is kept for every jurisdiction. Otherwise one of its approvals
        /// must have a tc that equals the argument exactly, which is case-sensitive.
        /// </summary>
        public static IQueryable<CoverageProduct> FilterByJurisdiction(this IQueryable<CoverageProduct> list, string jurisdiction)
        {
            if (string.IsNullOrWhiteSpace(jurisdiction)) return list;

            var cpList = new List<CoverageProduct>();
            foreach (var cp in list)
            {
                if (!cp.JurisdictionApprovalList.Any())
                {
                    cpList.Add(cp);
                }
                else
                {
                    if (cp.JurisdictionApprovalList.Any(ja => jurisdiction.Equals(ja.Jurisdiction.Attributes.tc)))
                    {
                        cpList.Add(cp);
                    }
                }
            }
            return cpList.AsQueryable();
        }

        /// <summary>
        /// Same rule as the IQueryable overload, but it returns the list directly. A null, empty or
        /// blank jurisdiction returns the source unfiltered.
        /// </summary>
        public static IEnumerable<CoverageProduct> FilterByJurisdiction(this IEnumerable<CoverageProduct> list, string jurisdiction)
        {
            if (string.IsNullOrWhiteSpace(jurisdiction)) return list;

            var cpList = new List<CoverageProduct>();
            foreach (var cp in list)
            {
                if (!cp.JurisdictionApprovalList.Any())
                {
                    cpList.Add(cp);
                }
                else
                {
                    if (cp.JurisdictionApprovalList.Any(ja => jurisdiction.Equals(ja.Jurisdiction.Attributes.tc)))
                    {
                        cpList.Add(cp);
                    }
                }
            }
            return cpList;
        }

        /// <summary>
        /// A product is kept only if at least one of its underwriting class products is enabled for
        /// the age, so a product with no underwriting classes is always dropped. A null age skips
        /// filtering.
        /// </summary>
        public static IQueryable<CoverageProduct> FilterByAge(this IQueryable<CoverageProduct> list, int? age)
        {
            if (!age.HasValue) return list;

            return list.Where(cp => cp.UnderwritingClassProductList.Any(underwritingClassProduct => underwritingClassProduct.IsEnabled(age.Value)));
        }

        public static IEnumerable<CoverageProduct> FilterByAge(this IEnumerable<CoverageProduct> list, int? age)
        {
            if (!age.HasValue) return list;

            return list.Where(cp => cp.UnderwritingClassProductList.Any(underwritingClassProduct => underwritingClassProduct.IsEnabled(age.Value)));
        }

        public static IQueryable<CoverageProduct> FilterByLivesType(this IQueryable<CoverageProduct> list, CoverageLivesType coverageLivesType)
        {
            // TryGet returns null when the helper cannot be resolved. IsLivesType then falls back
            // to direct matches only.
            var coverageLivesTypeHelper = BaseProductExtension.GetKernel().TryGet<IApplicableCoverageLivesTypesHelper>();

            return list.Where(x => IsLivesType(x, coverageLivesType, coverageLivesTypeHelper));
        }

        public static IQueryable<CoverageProduct> FilterByCoverageUniqueIdentifier(this IQueryable<CoverageProduct> list, Coverage coverageEntity)
        {
            // The coverage's identifier is recomputed inside the predicate for each product, using
            // the coverage's LevelTermPeriod and InitialGuaranteedPremiumPeriod in the positions
            // the product fills with its renewal years.
            if (coverageEntity == null) return list;
            return list.Where(cp => cp.CoverageProductIdentifier() == coverageEntity.CoverageProductIdentifier());
        }

        public static IQueryable<CoverageProduct> FilterByCoverageUniqueIdentifier(this IQueryable<CoverageProduct> list, string coverageUniqueIdentifier)
        {
            if (string.IsNullOrWhiteSpace(coverageUniqueIdentifier)) return list;
            return list.Where(cp => cp.CoverageProductIdentifier() == coverageUniqueIdentifier);
        }

        /// <summary>
        /// A product with no lives-type tc matches every requested type, and a tc of "9" does too.
        /// Otherwise the tc must equal the requested enum's integer as text. For a product tagged
        /// BothJoints or BothJointsWithoutPaidFirstDeath, it also matches when the helper's list
        /// for that tag contains the requested type. &amp;&amp; binds tighter than ||, so each tag
        /// is paired with its own list.
        /// </summary>
        private static bool IsLivesType(this CoverageProduct coverageProduct, CoverageLivesType coverageLivesType, IApplicableCoverageLivesTypesHelper coverageLivesTypesHelper)
        {
            if (coverageProduct.LivesType.Attributes.tc == null)
                return true;

            if (coverageProduct.LivesType.Attributes.tc == "9" || coverageProduct.LivesType.Attributes.tc == ((int)coverageLivesType).ToString())
                return true;

            return coverageLivesTypesHelper != null &&
                (coverageProduct.LivesType.Attributes.tc == ((int)CoverageLivesType.BothJoints).ToString() && coverageLivesTypesHelper.Retrieve(CoverageLivesType.BothJoints).Contains(coverageLivesType)
                || coverageProduct.LivesType.Attributes.tc == ((int)CoverageLivesType.BothJointsWithoutPaidFirstDeath).ToString() && coverageLivesTypesHelper.Retrieve(CoverageLivesType.BothJointsWithoutPaidFirstDeath).Contains(coverageLivesType));
        }

        /// <summary>
        /// Enum.Parse accepts the numeric first segment written by CoverageProductIdentifierFormat.
        /// For example, "12·T·10" with · as the separator yields code 12. A null identifier, or a
        /// first segment that is neither a number nor an enum name, throws.
        /// </summary>
        public static CoverageProductCode GetProductCodeFromCoverageProductIdentifier(string uniquerIdentifier)
        {
            var identifiers = uniquerIdentifier.Split(Constants.Constants.UNDERSCORE);

            return (CoverageProductCode)Enum.Parse(typeof(CoverageProductCode), identifiers[0]);
        }


        public static string CoverageProductIdentifier(this CovOptionProduct covOptionProduct)
        {
            return covOptionProduct.ProductCode.CoverageProductIdentifierFormat(covOptionProduct.ShortName, covOptionProduct.InitialPremRenewYrs, covOptionProduct.GuarInitRenewYrs);
        }

        public static string CoverageProductIdentifier(this CoverageProduct coverageProduct)
        {
            return coverageProduct.ProductCode.CoverageProductIdentifierFormat(coverageProduct.ShortName, coverageProduct.InitialPremRenewYrs, coverageProduct.GuarInitRenewYrs);
        }

        public static string CoverageProductIdentifier(this Coverage coverage)
        {
            return coverage.ProductCode.CoverageProductIdentifierFormat(coverage.ShortName, coverage.LevelTermPeriod, coverage.InitialGuaranteedPremiumPeriod);
        }

        public static string CoverageProductIdentifier(this CoverageProductCode productCode, string shortName, int? levelTermPeriod, int? initialGuaranteedPremiumPeriod)
        {
            return productCode.CoverageProductIdentifierFormat(shortName, levelTermPeriod, initialGuaranteedPremiumPeriod);
        }

        public static string CoverageProductIdentifierWithLivesType(this Coverage coverageEntity)
        {
            return coverageEntity.ProductCode.CoverageProductIdentifierFormat(coverageEntity.ShortName, coverageEntity.LevelTermPeriod, coverageEntity.InitialGuaranteedPremiumPeriod, coverageEntity.CoverageLivesType);
        }

        /// <summary>
        /// Falls back to the identifier without a lives type when tc is null. Otherwise tc is
        /// parsed as a CoverageProductCode, and its numeric value is cast to CoverageLivesType to
        /// become the final segment.
        /// </summary>
        public static string CoverageProductIdentifierWithLivesType(this CoverageProduct coverageProduct)
        {
            if (coverageProduct.LivesType.Attributes.tc == null)
                return coverageProduct.CoverageProductIdentifier();

            var covScenarioCoverageLivesType = (CoverageLivesType)(CoverageProductCode)Enum.Parse(typeof(CoverageProductCode), coverageProduct.LivesType.Attributes.tc);

            return coverageProduct.ProductCode.CoverageProductIdentifierFormat(
                coverageProduct.ShortName,
                coverageProduct.InitialPremRenewYrs,
                coverageProduct.GuarInitRenewYrs,
                covScenarioCoverageLivesType);
        }

        /// <summary>
        /// Segments are joined by the UNDERSCORE constant, and null periods and lives type are left
        /// out entirely. For example, code 5, "ABC", 20, null and lives type 2 give 5·ABC·20·2,
        /// with · as the separator. Because missing parts are left out rather than left empty,
        /// "5·ABC·20" cannot show whether 20 was the level term or the guaranteed period.
        /// </summary>
        public static string CoverageProductIdentifierFormat(this CoverageProductCode productCode, string shortName, int? levelTermPeriod, int? initialGuaranteedPremiumPeriod, CoverageLivesType? coverageLivesType = null)
        {
            return $"{(int)productCode}{Constants.Constants.UNDERSCORE}{shortName}{(levelTermPeriod.HasValue ? $"{Constants.Constants.UNDERSCORE}{levelTermPeriod}" : string.Empty)}{(initialGuaranteedPremiumPeriod.HasValue ? $"{Constants.Constants.UNDERSCORE}{initialGuaranteedPremiumPeriod}" : string.Empty)}{(coverageLivesType.HasValue ? $"{Constants.Constants.UNDERSCORE}{(int)(coverageLivesType.Value)}" : string.Empty)}";
        }
    }
}
