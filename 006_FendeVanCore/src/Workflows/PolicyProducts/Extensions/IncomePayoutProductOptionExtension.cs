/*
 * Narrows a policy product's income payout options to those that fit one policy. The options come
 * from the product's annuity product list, and the filters chain on IQueryable: lives type and
 * plan type from the policy's first annuity, then the reference annuitant's age, then
 * jurisdiction. FilterByLivesType copies its result into a new list, while the other filters are
 * Where clauses that run when the result is enumerated. HasPlanType and HasAge apply the same
 * tests as their filters but only report whether any option passes.
 */
namespace FendeVan.Core.Workflows.PolicyProducts.Extensions
{
    using FendeVan.Core.Models;
    using FendeVan.Core.Models.ACORD2;
    using FendeVan.Core.Models.Constants;
    using FendeVan.Core.Workflows.Insureds.Extensions;
    using FendeVan.Core.Models.Constants;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class IncomePayoutProductOptionExtension
    {
        private const char UNIQUE_IDENTIFIER_SEPARATOR = '_';

        public static List<IncomePayoutProductOption> RetrieveAllAvailableIncomePayoutProductOptions(this PolicyProduct policyProduct)
        {
            return policyProduct.AnnuityProduct.IncomePayoutProductOptionList.ToList();
        }

        public static List<IncomePayoutProductOption> RetrieveApplicableIncomePayoutProductOptionsForPolicy(this PolicyProduct policyProduct, Policy policyEntity)
        {
            // Only the lives type and plan type filters apply here. Age and jurisdiction need
            // separate calls to FilterByInsuredInformation and FilterByJurisdiction.
            return RetrieveAllAvailableIncomePayoutProductOptions(policyProduct).AsQueryable().FilterByAnnuityInformation(policyProduct, policyEntity.Annuities.FirstOrDefault()).ToList();
        }

        public static IQueryable<IncomePayoutProductOption> FilterByAnnuityInformation(this IQueryable<IncomePayoutProductOption> list, PolicyProduct policyProduct, Annuity annuityEntity)
        {
            return list
                .FilterByLivesType(annuityEntity.AnnuityLivesType)
                .FilterByPlanType(annuityEntity.PlanType);
        }

        public static IQueryable<IncomePayoutProductOption> FilterByInsuredInformation(this IQueryable<IncomePayoutProductOption> list, PolicyProduct policyProduct, Policy policyEntity)
        {
            // An empty list returns early because the next step reads the age calculation type
            // from the first option.
            if (!list.Any())
            {
                return list;
            }

            AgeCalculationMethod ageCalculationMethod = AgeCalculationMethod.Unknown;

            // The first option's age calculation type is used for the whole list. When its tc is
            // null, the method stays Unknown.
            var ageCalculationType = list.FirstOrDefault().AgeCalculationType;
            if (ageCalculationType.Attributes.tc != null)
            {
                Enum.TryParse(ageCalculationType.Attributes.tc, out ageCalculationMethod);
            }

            // The annuitant is the first insured that IsReferenceAnnuitant accepts for this
            // method. If none is found, the list comes back without any age filtering.
            Insured annuitantEntity = policyEntity.Insureds.FirstOrDefault(insured => insured.IsReferenceAnnuitant(ageCalculationMethod));

            if (annuitantEntity != null)
            {
                list = list.FilterByAge(annuitantEntity.RetainedAge(ageCalculationMethod));
            }

            return list;
        }

        /// <summary>
        /// Filters the Annuity Product Entity List by the given Lives Type.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="annuityLivesType">Type of the annuity lives.</param>
        public static IQueryable<IncomePayoutProductOption> FilterByLivesType(this IQueryable<IncomePayoutProductOption> list, AnnuityLivesType annuityLivesType)
        {
            // The matches are copied into a new list, so later filters run over this copy rather
            // than the caller's query.
            List<IncomePayoutProductOption> filteredList = new List<IncomePayoutProductOption>();
            foreach (var incomePayoutProductOption in list)
            {
                var attribute = incomePayoutProductOption.LivesType.Attributes.tc;

                var hasNoLivesType = attribute == null;
                // An option is kept when its lives type tc is absent, equals "9", or equals the
                // numeric value of annuityLivesType. For example, with a lives type whose value is
                // 2, tc "2" and "9" are kept and "1" is dropped.
                if (!(hasNoLivesType ||
                      attribute == 9.ToString() ||
                      attribute == ((int)annuityLivesType).ToString()))
                {
                    continue;
                }

                filteredList.Add(incomePayoutProductOption);
            }

            return filteredList.AsQueryable();
        }

        public static IQueryable<IncomePayoutProductOption> FilterByPlanType(this IQueryable<IncomePayoutProductOption> list, AnnuityPlanType annuityPlanType)
        {
            // An option passes if at least one qualified plan entry matches, so an option with an
            // empty QualifiedPlanEntityList is always dropped.
            return list.Where(product =>
                product.QualifiedPlanEntityList.Any(entity => entity.QualifiedPlanOption.QualifiedPlan == annuityPlanType));
        }

        public static bool HasPlanType(this IQueryable<IncomePayoutProductOption> list, AnnuityPlanType annuityPlanType)
        {
            // Uses the same test as FilterByPlanType and returns false for an empty list.
            return list.Any(product =>
                product.QualifiedPlanEntityList.Any(entity => entity.QualifiedPlanOption.QualifiedPlan == annuityPlanType));
        }

        public static IQueryable<IncomePayoutProductOption> FilterByAge(this IQueryable<IncomePayoutProductOption> list, int age)
        {
            // Both bounds are inclusive, and a missing bound puts no limit on that side. For
            // example, with min 50 and max 85, ages 50 and 85 pass and 49 fails.
            return list.Where(ippo =>
                    (!ippo.IncomeOptionInfo.MinIssueAge.HasValue || ippo.IncomeOptionInfo.MinIssueAge.Value <= age) &&
                    (!ippo.IncomeOptionInfo.MaxIssueAge.HasValue || ippo.IncomeOptionInfo.MaxIssueAge.Value >= age));
        }

        public static IQueryable<IncomePayoutProductOption> FilterByJurisdiction(this IQueryable<IncomePayoutProductOption> list, string jurisdiction)
        {
            // An option with no jurisdiction approvals passes for every jurisdiction. Otherwise
            // the jurisdiction string must match exactly.
            return list.Where(x => !x.JurisdictionApprovalList.Any() || x.JurisdictionApprovalList.Any(j => j.Jurisdiction.Value == jurisdiction));
        }

        public static bool HasAge(this IQueryable<IncomePayoutProductOption> list, int age)
        {
            // Uses the same age test as FilterByAge and returns false for an empty list.
            return list.Any(ippo =>
                    (!ippo.IncomeOptionInfo.MinIssueAge.HasValue || ippo.IncomeOptionInfo.MinIssueAge.Value <= age) &&
                    (!ippo.IncomeOptionInfo.MaxIssueAge.HasValue || ippo.IncomeOptionInfo.MaxIssueAge.Value >= age));
        }
    }
}
