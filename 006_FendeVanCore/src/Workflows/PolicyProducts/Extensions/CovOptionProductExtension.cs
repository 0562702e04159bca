/*
 * Filters coverage option products by requested jurisdiction, by the coverages already selected,
 * and by the insured's table rating and flat extra. It also builds string identifiers that link a
 * product to a coverage. Each filter except the identifier filters walks its whole input, copies
 * the products that pass into a list and returns that list. This means an IQueryable input is run
 * in memory rather than composed. An identifier is the numeric product code, the short name and
 * optional period values joined by underscores. The product and Coverage overloads feed different
 * fields into the same format, so matches depend on those fields holding the same values.
 */
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using System;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.PolicyProducts.Extensions
{
    public static class CovOptionProductExtension
    {      
        /// <summary>
        /// A blank jurisdiction returns the input as is. A product with no jurisdiction approvals
        /// is kept. A product with approvals is kept only when one approval's tc equals the
        /// jurisdiction exactly, by case-sensitive ordinal comparison.
        /// </summary>
        public static IQueryable<Models.ACORD2.CovOptionProduct> FilterByJurisdiction(this IQueryable<Models.ACORD2.CovOptionProduct> list, string jurisdiction)
        {
            if (string.IsNullOrWhiteSpace(jurisdiction))
            {
                return list;
            }
            var covOptionProducts = new List<Models.ACORD2.CovOptionProduct>();
            foreach (Models.ACORD2.CovOptionProduct covOptionProduct in list)
            {
                if (covOptionProduct.JurisdictionApprovalList.Any())
                {
                    if (covOptionProduct.JurisdictionApprovalList.Any(ja => jurisdiction.Equals(ja.Jurisdiction.Attributes.tc)))
                    {
                        covOptionProducts.Add(covOptionProduct);
                    }
                }
                else
                {
                    covOptionProducts.Add(covOptionProduct);
                }
            }
            return covOptionProducts.AsQueryable();
        }

        /// <summary>
        /// Uses the same keep rules as the IQueryable overload, but returns the built list itself.
        /// </summary>
        public static IEnumerable<Models.ACORD2.CovOptionProduct> FilterByJurisdiction(this IEnumerable<Models.ACORD2.CovOptionProduct> list, string jurisdiction)
        {
            if (string.IsNullOrWhiteSpace(jurisdiction))
            {
                return list;
            }
            var covOptionProducts = new List<Models.ACORD2.CovOptionProduct>();
            foreach (Models.ACORD2.CovOptionProduct covOptionProduct in list)
            {
                if (covOptionProduct.JurisdictionApprovalList.Any())
                {
                    if (covOptionProduct.JurisdictionApprovalList.Any(ja => jurisdiction.Equals(ja.Jurisdiction.Attributes.tc)))
                    {
                        covOptionProducts.Add(covOptionProduct);
                    }
                }
                else
                {
                    covOptionProducts.Add(covOptionProduct);
                }
            }
            return covOptionProducts;
        }

        /// <summary>
        /// A product with no requisite objects is kept. Otherwise it is kept only when every
        /// requisite product code is found among selectedCoverages. For example, requisites {A, B}
        /// with selected {A} drop the product because B is missing. An empty selection keeps only
        /// products without requisites.
        /// </summary>
        public static IQueryable<Models.ACORD2.CovOptionProduct> FilterByRequisiteObjects(this IQueryable<Models.ACORD2.CovOptionProduct> covOptionProducts, IEnumerable<Coverage> selectedCoverages)
        {
            var newCovOptionProducts = new List<Models.ACORD2.CovOptionProduct>();
            foreach (var covOptionProduct in covOptionProducts)
            {
                if (!covOptionProduct.RequisiteObjectInfoList.Any())
                {
                    newCovOptionProducts.Add(covOptionProduct);
                    continue;
                }
                if (covOptionProduct.RequisiteObjectInfoList.All(reqObj => selectedCoverages.Any(cov => cov.ProductCode == reqObj.ProductCode)))
                {
                    newCovOptionProducts.Add(covOptionProduct);
                }
            }
            return newCovOptionProducts.AsQueryable();
        }

        /// <summary>
        /// A null tc means the product sets no table limit and is kept. Otherwise tc is parsed as
        /// an int, and the product is kept when the insured's rating is at or below it. For
        /// example, with tc "4", a rating of 2 or 4 is kept and 5 is dropped. A non-numeric tc
        /// makes int.Parse throw.
        /// </summary>
        public static IQueryable<Models.ACORD2.CovOptionProduct> FilterByMaxTableOnParent(this IQueryable<Models.ACORD2.CovOptionProduct> covOptionProducts, Insured insured)
        {
            var newCovOptionProducts = new List<Models.ACORD2.CovOptionProduct>();
            foreach (var covOptionProduct in covOptionProducts)
            {
                if (covOptionProduct.MaxTableOnParent.Attributes.tc == null)
                {
                    newCovOptionProducts.Add(covOptionProduct);
                    continue;
                }
                var maxTableOnParent = int.Parse(covOptionProduct.MaxTableOnParent.Attributes.tc);
                if (insured.PermTableRating <= maxTableOnParent)
                {
                    newCovOptionProducts.Add(covOptionProduct);
                }
            }
            return newCovOptionProducts.AsQueryable();
        }

        /// <summary>
        /// A null maximum means no flat extra limit, so the product is kept. The bound is
        /// inclusive: with a maximum of 5, a flat extra of 5 passes.
        /// </summary>
        public static IQueryable<Models.ACORD2.CovOptionProduct> FilterByMaxFlatExtraOnParent(this IQueryable<Models.ACORD2.CovOptionProduct> covOptionProducts, Insured insured)
        {
            var newCovOptionProducts = new List<Models.ACORD2.CovOptionProduct>();
            foreach (var covOptionProduct in covOptionProducts)
            {
                var maxFlatExtraOnParent = covOptionProduct.MaxFlatExtraOnParent;
                if (maxFlatExtraOnParent == null)
                {
                    newCovOptionProducts.Add(covOptionProduct);
                    continue;
                }
                if (insured.TempFlatExtra <= covOptionProduct.MaxFlatExtraOnParent)
                {
                    newCovOptionProducts.Add(covOptionProduct);
                }
            }
            return newCovOptionProducts.AsQueryable();
        }

        /// <summary>
        /// The direct cast throws InvalidCastException when OLifEExtension is some other type. When
        /// the configuration gives no issue age type, InsuredAge is returned.
        /// </summary>
        private static IssueAgeType GetIssueAgeTypeFromCovOptionProduct(this Models.ACORD2.CovOptionProduct covOptionProduct)
        {
            var olifeExtension = (CovOptionProductOLifEExtension)covOptionProduct.OLifEExtension;
            var result = olifeExtension.CovOptionProductConfiguration.IssueAgeType;
            return result != null ? result.GetValueOrDefault() : IssueAgeType.InsuredAge;
        }

        /// <summary>
        /// A null coverage leaves the list unfiltered. The coverage's identifier is rebuilt inside
        /// the predicate for each product compared.
        /// </summary>
        public static IQueryable<Models.ACORD2.CovOptionProduct> FilterByCovOptionProductUniqueIdentifier(this IQueryable<Models.ACORD2.CovOptionProduct> list, Coverage coverageEntity)
        {
            if (coverageEntity == null)
            {
                return list;
            }

            return list.Where(cp => cp.CovOptionProductIdentifier() == CovOptionProductIdentifier(coverageEntity));
        }

        public static IQueryable<Models.ACORD2.CovOptionProduct> FilterByCovOptionProductUniqueIdentifier(this IQueryable<Models.ACORD2.CovOptionProduct> list, string covOptionProductUniqueIdentifier)
        {
            if (string.IsNullOrWhiteSpace(covOptionProductUniqueIdentifier))
            {
                return list;
            }

            return list.Where(cp => cp.CovOptionProductIdentifier() == covOptionProductUniqueIdentifier);
        }

        /// <summary>
        /// Takes the text before the first underscore and parses it as CoverageProductCode. The
        /// identifier writes the code as its number, and Enum.Parse accepts that numeric text. A
        /// null identifier throws, and so does text that is neither numeric nor a member name.
        /// </summary>
        public static CoverageProductCode GetProductCodeFromCovOptionProductIdentifier(string uniqueIdentifier)
        {
            var productUniqueParams = uniqueIdentifier.Split('_');
            return (CoverageProductCode)Enum.Parse(typeof(CoverageProductCode), productUniqueParams[0]);
        }

        public static string CovOptionProductIdentifier(this Models.ACORD2.CovOptionProduct covOptionProduct)
        {
            // The product's InitialPremRenewYrs and GuarInitRenewYrs fill the level term and
            // guaranteed premium slots, matching LevelTermPeriod and
            // InitialGuaranteedPremiumPeriod in the Coverage overload.
            return CovOptionProductIdentifierFormat(covOptionProduct.ProductCode, covOptionProduct.ShortName, covOptionProduct.InitialPremRenewYrs, covOptionProduct.GuarInitRenewYrs);
        }

        public static string CovOptionProductIdentifier(this Coverage coverage)
        {
            return CovOptionProductIdentifierFormat(coverage.ProductCode, coverage.ShortName, coverage.LevelTermPeriod, coverage.InitialGuaranteedPremiumPeriod);
        }

        /// <summary>
        /// Builds an identifier from raw values. An omitted period adds no segment.
        /// </summary>
        public static string CovOptionProductIdentifier(CoverageProductCode productCode, string shortName, int? levelTermPeriod = null, int? initialGuaranteedPremiumPeriod = null)
        {
            return CovOptionProductIdentifierFormat(productCode, shortName, levelTermPeriod, initialGuaranteedPremiumPeriod);
        }

        private static string CovOptionProductIdentifierFormat(CoverageProductCode productCode, string shortName, int? levelTermPeriod, int? initialGuaranteedPremiumPeriod)
        {
            // Example: a code with value 3, short name "T" and periods 10 and 20 give "3_T_10_20".
            // With both periods null the result is "3_T".
            return string.Format("{0}{1}{2}{3}{4}", 
                (int)productCode,
                '_',
                shortName,
                levelTermPeriod != null ? string.Format("{0}{1}", '_', levelTermPeriod) : string.Empty,
                initialGuaranteedPremiumPeriod != null ? string.Format("{0}{1}", '_', initialGuaranteedPremiumPeriod) : string.Empty);
        }
    }
}
