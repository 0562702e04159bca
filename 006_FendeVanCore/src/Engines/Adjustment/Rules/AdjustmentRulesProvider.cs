/*
 * Hands out the rule-set name groups defined in RuleSetList for each kind of adjustment.
 */
using System.Collections.Generic;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Engines.Adjustment.Rules
{
    [Bind]
    public class AdjustmentRulesProvider : IAdjustmentRulesProvider
    {
        public string[] GetPolicyTransactionsAdjustmentRules()
        {
            // Returns the shared static array itself, not a copy, so a caller that changes an
            // element changes it for every later caller.
            return RuleSetList.PolicyTransactionsAdjustmentRules;
        }

        public string[] GetPolicyRatesAdjustmentRules()
        {
            return RuleSetList.PolicyRatesAdjustmentRules;
        }

        public string[] GetInsuredAgeAdjustmentRules()
        {
            return RuleSetList.InsuredAgeAdjustmentRules;
        }

        public string[] GetOptionalBenefitAdjustmentRules()
        {
            return RuleSetList.OptionalBenefitAdjustmentRules;
        }

        public string[] GetCoverageFaceAmountAdjustmentRules()
        {
            return RuleSetList.CoverageFaceAmountAdjustmentRules;
        }

        public string[] GetPolicyOpeningAdjustmentRules()
        {
            // Builds a new array on each call: OptionalBenefitFromBirthDate first, then the five
            // policy transaction rule sets, six names in all. This order is the order in which
            // adjustors are looked up and their results listed.
            var rules = new List<string>
            {
                RuleSetType.OptionalBenefitFromBirthDate
            };

            rules.AddRange(RuleSetList.PolicyTransactionsAdjustmentRules);
            return rules.ToArray();
        }

        public string[] GetInsuredAgeOptionalBenefitAdjustmentRules()
        {
            return RuleSetList.InsuredAgeOptionalBenefitAdjustmentRules;
        }

    }
}
