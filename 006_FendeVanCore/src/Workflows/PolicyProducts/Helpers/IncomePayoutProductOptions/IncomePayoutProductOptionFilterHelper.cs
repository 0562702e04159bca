/*
 * Narrows a list of income payout product options to those that fit an annuity and a policy's
 * insured. FilterByAnnuityInformation runs lives-type matching, then plan-type and jurisdiction
 * query filters, then an optional product-code match. FilterByInsuredInformation separately
 * filters by the retained age of the policy's reference insured.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models.ACORD2;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers.IncomePayoutProductOptions
{
    [Bind]
    public class IncomePayoutProductOptionFilterHelper : IIncomePayoutProductOptionFilterHelper
    {
        public List<IncomePayoutProductOption> FilterByAnnuityInformation(List<IncomePayoutProductOption> list, Annuity annuityEntity, string jurisdiction)
        {
            // Lives type is filtered on the plain list first. The result is made queryable so the
            // plan-type and jurisdiction extensions can chain, and ToList materializes it before
            // the product-code step.
            List<IncomePayoutProductOption> filteredIncomePayoutProductOptions = FilterByLivesType(list, annuityEntity.AnnuityLivesType)
                .AsQueryable()
                .FilterByPlanType(annuityEntity.PlanType)
                .FilterByJurisdiction(jurisdiction)
                .ToList();
            // A null or empty product code leaves the list unchanged.
            filteredIncomePayoutProductOptions = FilterByProductCode(filteredIncomePayoutProductOptions, annuityEntity.ProductCode);
            return filteredIncomePayoutProductOptions;
        }

        public List<IncomePayoutProductOption> FilterByInsuredInformation(List<IncomePayoutProductOption> list, Policy policyEntity)
        {
            // An empty list is returned as is. Without this check, First() below would throw.
            if (!list.Any())
            {
                return list;
            }

            // A null code keeps Exact. A non-null code that fails to parse makes TryParse set the
            // enum's zero value, not Exact.
            AgeCalculationMethod ageCalculationMethod = AgeCalculationMethod.Exact;
            // Only the first option's age calculation type is read, and it is then used for every
            // option.
            var ageCalculationType = list.First().AgeCalculationType;
            if (ageCalculationType.Attributes.tc != null)
            {
                Enum.TryParse(ageCalculationType.Attributes.tc, out ageCalculationMethod);
            }

            var referenceInsured = policyEntity
                .Insureds
                .FirstOrDefault(insured => insured.IsReferenceAnnuitant(ageCalculationMethod));
            // If no insured counts as the reference annuitant, no age filtering happens.
            if (referenceInsured != null)
            {
                list = list
                    .AsQueryable()
                    .FilterByAge(referenceInsured.RetainedAge(ageCalculationMethod))
                    .ToList();
            }
            return list;
        }

        public List<IncomePayoutProductOption> FilterByLivesType(List<IncomePayoutProductOption> list, AnnuityLivesType annuityLivesType)
        {
            List<IncomePayoutProductOption> filteredIncomePayoutProductOptions = new List<IncomePayoutProductOption>();
            foreach (var x in list)
            {
                // Options with no lives type code, or with code "9", pass for any lives type.
                // Otherwise the code must equal the enum's numeric value as text, so value 2
                // matches "2".
                if (x.LivesType.Attributes.tc == null
                    || x.LivesType.Attributes.tc == "9"
                    || x.LivesType.Attributes.tc == ((int)annuityLivesType).ToString())
                filteredIncomePayoutProductOptions.Add(x);
            }
            return filteredIncomePayoutProductOptions;
        }

        private List<IncomePayoutProductOption> FilterByProductCode(List<IncomePayoutProductOption> list, string productCode)
        {
            if (string.IsNullOrEmpty(productCode))
            {
                return list;
            }
            // The product codes must match exactly, including case.
            return list.Where(x => x.ProductCode == productCode).ToList();
        }
    }
}
