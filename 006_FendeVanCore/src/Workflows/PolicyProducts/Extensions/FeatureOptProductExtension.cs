/*
 * Narrows and groups a policy product's feature opt products. The Retrieve methods start from the
 * feature products given by RetrieveAllAvailableFeatureProducts or
 * RetrieveApplicableFeatureProduct. They either flatten or group those products' opt lists, and
 * where they remove duplicates by ProductCode, the first occurrence wins. The Filter methods are
 * IQueryable steps that can be chained, each narrowing the set, and each Has method returns true
 * when at least one item would pass the matching filter. For payment modes, qualified plans and
 * jurisdictions, an empty restriction list on a product means it matches any value. Nothing is
 * shared between calls; every call builds new lists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.PolicyProducts.Extensions
{
    public static class FeatureOptProductExtension
    {
        /// <summary>
        /// This extension method is used to Retrieve All Available Feature Opt Products list
        /// </summary>
        /// <param name="policyProduct"></param>
        /// <returns>Feature Opt Products List</returns>
        public static List<FeatureOptProduct> RetrieveAllAvailableFeatureOptProducts(this PolicyProduct policyProduct)
        {
            // Result list in first-seen order; it also serves as the set of codes already taken.
            var featureOptProducts = new List<FeatureOptProduct>();
            // Flattens the opt lists of every available feature product in feature-product order.
            // For example, if feature A holds codes X,Y and feature B holds Y,Z, the loop sees
            // X,Y,Y,Z.
            foreach (var optProduct in policyProduct.RetrieveAllAvailableFeatureProducts().SelectMany(product => product.FeatureOptProductList))
            {
                // A linear scan per item makes this quadratic, but the lists are small. In the
                // example the second Y is skipped, so the result is X,Y,Z with Y taken from
                // feature A.
                if (!featureOptProducts.Any(product => product.ProductCode == optProduct.ProductCode))
                {
                    featureOptProducts.Add(optProduct);
                }
            }
            return featureOptProducts;
        }

        /// <summary>
        /// This extension method is used to Retrieve All Available Feature Products With Corresponding FeatureOptProducts
        /// </summary>
        /// <param name="policyProduct"></param>
        /// <returns>Dictionary Feature Product And FeatureOptProduct List</returns>
        public static Dictionary<FeatureProduct, List<FeatureOptProduct>> RetrieveAllAvailableFeatureProductsWithCorrespondingFeatureOptProducts(this PolicyProduct policyProduct)
        {
            // Each available feature product maps to its own opt list; codes are deduplicated only
            // within one feature product, not across them.
            var featureProductOptDictionary = new Dictionary<FeatureProduct, List<FeatureOptProduct>>();
            foreach (var featureProduct in policyProduct.RetrieveAllAvailableFeatureProducts())
            {
                var optProductList = new List<FeatureOptProduct>();
                // The Where predicate reads optProductList as the loop adds to it, so each item is
                // checked against the items already added before it, and only the first item per
                // ProductCode is kept.
                foreach (var optProduct in featureProduct.FeatureOptProductList.Where(featureOptProduct => optProductList.All(product => product.ProductCode != featureOptProduct.ProductCode)))
                {
                    optProductList.Add(optProduct);
                }
                // Dictionary.Add throws ArgumentException if RetrieveAllAvailableFeatureProducts
                // yields two feature products that compare equal as keys.
                featureProductOptDictionary.Add(featureProduct, optProductList);
            }
            return featureProductOptDictionary;
        }

        /// <summary>
        /// This extension method is used to Retrieve Applicable FeatureProducts With Corresponding FeatureOptProducts
        /// </summary>
        /// <param name="policyProduct"></param>
        /// <param name="annuityEntity"></param>
        /// <returns>Dictionary Feature Product And FeatureOptProduct List</returns>
        public static Dictionary<FeatureProduct, List<FeatureOptProduct>> RetrieveApplicableFeatureProductsWithCorrespondingFeatureOptProducts(this PolicyProduct policyProduct, Annuity annuityEntity)
        {
            // Same grouping as the unfiltered version, but each opt list is first narrowed by the
            // annuity's plan type.
            var featureProductOptDictionary = new Dictionary<FeatureProduct, List<FeatureOptProduct>>();
            foreach (var featureProduct in policyProduct.RetrieveAllAvailableFeatureProducts())
            {
                var optProductList = new List<FeatureOptProduct>();
                // Filtering runs before deduplication, so a code whose first copy is filtered out
                // can still be kept through a later copy that passes.
                foreach (var optProduct in featureProduct.FeatureOptProductList.AsQueryable().FilterByAnnuityInformation(policyProduct, annuityEntity))
                {
                    // All on an empty list is true, so the first surviving item is always added.
                    if (optProductList.All(product => product.ProductCode != optProduct.ProductCode))
                    {
                        optProductList.Add(optProduct);
                    }
                }
                // A feature product whose opt products are all filtered out still gets an entry,
                // with an empty list.
                featureProductOptDictionary.Add(featureProduct, optProductList);
            }
            return featureProductOptDictionary;
        }
        
        /// <summary>
        /// This extension method is used to Retrieve Applicable FeatureOptProduct
        /// </summary>
        /// <param name="policyProduct"></param>
        /// <param name="transactionEntity"></param>
        /// <returns>Applicable FeatureOptProduct</returns>
        public static FeatureOptProduct RetrieveApplicableFeatureOptProduct(this PolicyProduct policyProduct, Transaction transactionEntity)
        {
            // Returns null when no opt product passes the transaction filters, so callers must
            // handle null.
            return policyProduct.RetrieveApplicableFeatureOptProducts(transactionEntity).FirstOrDefault();
        }

        /// <summary>
        /// This extension method is used to Retrieve Applicable FeatureOptProduct
        /// </summary>
        /// <param name="policyProduct"></param>
        /// <param name="annuityEntity"></param>
        /// <param name="transactionType"></param>
        /// <returns>Applicable FeatureOptProduct</returns>
        public static FeatureOptProduct RetrieveApplicableFeatureOptProduct(this PolicyProduct policyProduct, Annuity annuityEntity, TransactionType transactionType)
        {
            // Returns null when nothing matches the annuity's plan type.
            return policyProduct.RetrieveApplicableFeatureOptProducts(annuityEntity, transactionType).FirstOrDefault();
        }

        /// <summary>
        /// This extension method is used to Retrieve Applicable FeatureOptProducts
        /// </summary>
        /// <param name="policyProduct"></param>
        /// <param name="transactionEntity"></param>
        /// <returns>Applicable FeatureOptProducts list</returns>
        public static List<FeatureOptProduct> RetrieveApplicableFeatureOptProducts(this PolicyProduct policyProduct, Transaction transactionEntity)
        {
            // Requires RetrieveApplicableFeatureProduct to return a feature product; its
            // FeatureOptProductList is read directly on the next line.
            return policyProduct
                .RetrieveApplicableFeatureProduct(transactionEntity)
                .FeatureOptProductList
                .AsQueryable()
                .FilterByCaseTransactionInformation(policyProduct, transactionEntity).ToList();
        }
        /// <summary>
        /// Applies the transaction's optional criteria and then the annuity criteria. A criterion
        /// whose nullable value is absent is not applied, so a transaction with neither Source nor
        /// SubType is filtered by plan type alone.
        /// </summary>
        public static IQueryable<FeatureOptProduct> FilterByCaseTransactionInformation(this IQueryable<FeatureOptProduct> list, PolicyProduct policyProduct, Transaction transactionEntity)
        {
            // The transaction must carry an Annuity, because its PlanType is read below.
            var annuityEntity = transactionEntity.Annuity;

            // With no Source, payment mode is ignored rather than treated as a mismatch.
            if (transactionEntity.Source.HasValue)
            {
                list = list.FilterByPaymentModeMethDesc(transactionEntity.Source.Value);
            }

            // Every call is filtered by qualified plan, whatever the transaction's other fields
            // hold.
            list = list.FilterByQualifierdPlan(annuityEntity.PlanType);

            // SubType is compared directly with ProductCode, so a set SubType can leave at most
            // the items with that code.
            if (transactionEntity.SubType.HasValue)
            {
                list = list.FilterByProductCode(transactionEntity.SubType.Value);
            }

            // age is not checked here

            list = list.FilterByAnnuityInformation(policyProduct, annuityEntity);

            // The query is still unevaluated here; the caller's ToList runs it.
            return list;
        }


        /// <summary>
        /// This extension method is used to Retrieve Applicable FeatureOptProducts list
        /// </summary>
        /// <param name="policyProduct"></param>
        /// <param name="annuityEntity"></param>
        /// <param name="transactionType"></param>
        /// <returns>Applicable Feature OptProduct List</returns>
        public static List<FeatureOptProduct> RetrieveApplicableFeatureOptProducts(this PolicyProduct policyProduct, Annuity annuityEntity, TransactionType transactionType)
        {
            return policyProduct
                .RetrieveApplicableFeatureProduct(annuityEntity, transactionType)
                .FeatureOptProductList
                .AsQueryable()
                .FilterByAnnuityInformation(policyProduct, annuityEntity).ToList();
        }
        /// <summary>
        /// Narrows only by the annuity's PlanType.
        /// </summary>
        public static IQueryable<FeatureOptProduct> FilterByAnnuityInformation(this IQueryable<FeatureOptProduct> list, PolicyProduct policyProduct, Annuity annuityEntity)
        {
            return list.FilterByQualifierdPlan(annuityEntity.PlanType);
        }

        public static IQueryable<FeatureOptProduct> FilterByPaymentModeMethDesc(this IQueryable<FeatureOptProduct> list, TransactionClass transactionClass)
        {
            // A product listing no payment modes passes for every class. A product that lists
            // modes passes only when one of them equals transactionClass.
            return list.Where(product => !product.PaymentModeMethProductList.Any() || product.PaymentModeMethProductList.Any(methProduct => methProduct.PaymentModeMethDesc == transactionClass));
        }

        /// <summary>
        /// Uses the same predicate as FilterByPaymentModeMethDesc; an empty source returns false.
        /// </summary>
        public static bool HasPaymentModeMethDesc(this IQueryable<FeatureOptProduct> list, TransactionClass transactionClass)
        {
            return list.Any(product => !product.PaymentModeMethProductList.Any() || product.PaymentModeMethProductList.Any(methProduct => methProduct.PaymentModeMethDesc == transactionClass));
        }

        /// <summary>
        /// An exact match, so at most the items carrying this code remain.
        /// </summary>
        public static IQueryable<FeatureOptProduct> FilterByProductCode(this IQueryable<FeatureOptProduct> list, TransactionSubType transactionSubType)
        {
            return list.Where(product => product.ProductCode == transactionSubType);
        }

        public static bool HasProductCode(this IQueryable<FeatureOptProduct> list, TransactionSubType transactionSubType)
        {
            return list.Any(product => product.ProductCode == transactionSubType);
        }

        /// <summary>
        /// A product with no qualified-plan entries passes any plan type; otherwise one entry's
        /// QualifiedPlanOption.QualifiedPlan must equal annuityPlanType.
        /// </summary>
        public static IQueryable<FeatureOptProduct> FilterByQualifierdPlan(this IQueryable<FeatureOptProduct> list, AnnuityPlanType annuityPlanType)
        {
            return list.Where(product => !product.QualifiedPlanEntityList.Any() || product.QualifiedPlanEntityList.Any(entity => entity.QualifiedPlanOption.QualifiedPlan == annuityPlanType));
        }

        public static bool HasQualifierdPlan(this IQueryable<FeatureOptProduct> list, AnnuityPlanType annuityPlanType)
        {
            return list.Any(product => !product.QualifiedPlanEntityList.Any() || product.QualifiedPlanEntityList.Any(entity => entity.QualifiedPlanOption.QualifiedPlan == annuityPlanType));
        }

        /// <summary>
        /// Both bounds are inclusive and a missing bound leaves that side open. With MinIssueAge 45
        /// and MaxIssueAge 85, age 85 passes and 86 fails; with no MaxIssueAge, any age of 45 or
        /// more passes.
        /// </summary>
        public static IQueryable<FeatureOptProduct> FilterByAge(this IQueryable<FeatureOptProduct> list, int age)
        {
            return list.Where(product => (!product.MinIssueAge.HasValue || product.MinIssueAge.Value <= age) && (!product.MaxIssueAge.HasValue || product.MaxIssueAge.Value >= age));
        }

        /// <summary>
        /// A product with no jurisdiction approvals passes everywhere; otherwise an approval's
        /// Jurisdiction.Value must equal the given string.
        /// </summary>
        public static IQueryable<FeatureOptProduct> FilterByJurisdiction(this IQueryable<FeatureOptProduct> list, string jurisdiction)
        {
            return list.Where(x => !x.JurisdictionApprovalList.Any() || x.JurisdictionApprovalList.Any(j => j.Jurisdiction.Value == jurisdiction));
        }

        /// <summary>
        /// Uses the same inclusive-bound predicate as FilterByAge and returns false when no product
        /// qualifies.
        /// </summary>
        public static bool HasAge(this IQueryable<FeatureOptProduct> list, int age)
        {
            return list.Any(product => (!product.MinIssueAge.HasValue || product.MinIssueAge.Value <= age) && (!product.MaxIssueAge.HasValue || product.MaxIssueAge.Value >= age));
        }
    }
}
