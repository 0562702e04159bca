using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.PolicyProducts.Extensions
{
    /// <summary>
    ///     FeatureProductExtension
    /// </summary>
    public static class FeatureProductExtension
    {
        /// <summary>
        ///     Retrieves all available feature products.
        /// </summary>
        /// <param name="policyProduct">The policy product.</param>
        /// <returns></returns>
        public static List<FeatureProduct> RetrieveAllAvailableFeatureProducts(this PolicyProduct policyProduct)
        {
            // Returns a new list, so callers can add or remove items without changing the
            // product's own feature list.
            return policyProduct.AnnuityProduct.FeatureProductList.ToList();
        }

        /// <summary>
        ///     Retrieves the applicable feature product.
        /// </summary>
        /// <param name="policyProduct">The policy product.</param>
        /// <param name="transactionEntity">The transaction entity.</param>
        /// <returns></returns>
        public static FeatureProduct RetrieveApplicableFeatureProduct(this PolicyProduct policyProduct,
            Transaction transactionEntity)
        {
            return policyProduct.RetrieveApplicableFeatureProduct(
                transactionEntity.Annuity,
                transactionEntity.TransactionType);
        }

        /// <summary>
        ///     Retrieves the applicable feature product.
        /// </summary>
        /// <param name="policyProduct">The policy product.</param>
        /// <param name="annuityEntity">The annuity entity.</param>
        /// <param name="transactionType">Type of the transaction.</param>
        /// <returns></returns>
        public static FeatureProduct RetrieveApplicableFeatureProduct(this PolicyProduct policyProduct, Annuity annuityEntity,
            TransactionType transactionType)
        {
            // Takes the first match in the product's list order, so when several features match
            // the same transaction and plan, which one is returned depends on that order; null
            // when none match.
            return policyProduct.RetrieveApplicableFeatureProducts(annuityEntity,
                transactionType).FirstOrDefault();
        }

        /// <summary>
        ///     Retrieves the applicable feature products.
        /// </summary>
        /// <param name="policyProduct">The policy product.</param>
        /// <param name="annuityEntity">The annuity entity.</param>
        /// <param name="transactionType">Type of the transaction.</param>
        /// <returns></returns>
        public static List<FeatureProduct> RetrieveApplicableFeatureProducts(
            this PolicyProduct policyProduct,
            Annuity annuityEntity,
            TransactionType transactionType)
        {
            // Jurisdiction is not applied here; callers that need it must add FilterByJurisdiction
            // to the query themselves. The result is empty, not null, when nothing matches.
            return
                policyProduct.RetrieveAllAvailableFeatureProducts()
                    .AsQueryable()
                    .FilterByFeatureCode(transactionType)
                    .FilterByQualifierdPlan(annuityEntity.PlanType)
                    .ToList();
        }

        /// <summary>
        /// Filters the by feature code.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="transactionType">Type of the transaction.</param>
        /// <returns></returns>
        public static IQueryable<FeatureProduct> FilterByFeatureCode(this IQueryable<FeatureProduct> list, TransactionType transactionType)
        {
            // A feature matches a transaction when its FeatureCode equals the integer value of the
            // TransactionType enum, so renumbering the enum silently changes which features match.
            return list.Where(product => (int?)product.FeatureCode == (int)transactionType);
        }

        /// <summary>
        /// Determines whether the specified transaction type has feature code.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="transactionType">Type of the transaction.</param>
        /// <returns>
        ///   <c>true</c> if the specified transaction type has feature code; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasFeatureCode(this IQueryable<FeatureProduct> list, TransactionType transactionType)
        {
            // Returns false for an empty list; only the transaction type is checked, not plan type
            // or jurisdiction.
            return list.Any(product => (int?)product.FeatureCode == (int)transactionType);
        }

        /// <summary>
        ///     Filters the list by qualifierd plan.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="annuityPlanType">Type of the annuity plan.</param>
        /// <returns></returns>
        public static IQueryable<FeatureProduct> FilterByQualifierdPlan(this IQueryable<FeatureProduct> list,
            AnnuityPlanType annuityPlanType)
        {
            // A feature with an empty qualified plan list applies to every plan type; otherwise at
            // least one of its entries must name this plan type. Adding a first restriction to a
            // feature therefore narrows it from all plans to only those listed.
            return list.Where(
                product =>
                    !product.QualifiedPlanEntityList.Any() ||
                    product.QualifiedPlanEntityList.Any(
                        entity =>
                            entity.QualifiedPlanOption.QualifiedPlan == annuityPlanType));
        }

        /// <summary>
        /// Filters the specified jurisdiction.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="jurisdiction">The jurisdiction.</param>
        public static IQueryable<FeatureProduct> FilterByJurisdiction(this IQueryable<FeatureProduct> list, string jurisdiction)
        {
            // A feature with no jurisdiction approvals applies everywhere; otherwise one approval
            // must match the jurisdiction exactly, using ordinary case-sensitive string equality.
            return list.Where(x => !x.JurisdictionApprovalList.Any() || x.JurisdictionApprovalList.Any(j => j.Jurisdiction.Value == jurisdiction));
        }

        /// <summary>
        /// Determines whether the specified annuity plan type has qualifier plan.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="annuityPlanType">Type of the annuity plan.</param>
        /// <returns>
        ///   <c>true</c> if the specified annuity plan type has qualifier plan; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasQualifierdPlan(this IQueryable<FeatureProduct> list,
            AnnuityPlanType annuityPlanType)
        {
            // Uses the same rule as FilterByQualifierdPlan, so this returns true whenever any
            // feature is unrestricted, even if none names this plan type, and false for an empty
            // list.
            return list.Any(
                product =>
                    !product.QualifiedPlanEntityList.Any() ||
                    product.QualifiedPlanEntityList.Any(
                        entity =>
                            entity.QualifiedPlanOption.QualifiedPlan == annuityPlanType));
        }
    }
}
