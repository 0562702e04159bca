/*
 * Hands out the rule set names for each validation stage, mostly as the static arrays in
 * RuleSetList. The payment, rate and inline rate lookups instead build a new empty array on every
 * call.
 */
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Engines.Validation.Rules
{
    [Bind]
    public class ValidationRulesProvider : IValidationRulesProvider
    {
        public string[] GetPortfolioValidationRules()
        {
            return RuleSetList.PortfolioValidationRules;
        }

        public string[] GetPolicyValidationRules()
        {
            return RuleSetList.PolicyValidationRules;
        }

        public string[] GetInsuredValidationRules()
        {
            // Returns the single name "InsuredName", which selects the validator bound under that
            // name.
            return RuleSetList.InsuredValidationRules;
        }

        public string[] GetCoverageValidationRules()
        {
            return RuleSetList.CoverageValidationRules;
        }

        public string[] GetTransactionValidationRules()
        {
            return RuleSetList.TransactionValidationRules;
        }

        public string[] GetOptionalBenefitValidationRules()
        {
            return RuleSetList.OptionalBenefitValidationRules;
        }

        public string[] GetSaveTransactionValidationRules()
        {
            return RuleSetList.SaveTransactionValidationRules;
        }

        public string[] GetSaveBusinessCardValidationRules()
        {
            // Returns the four business card rule set names in their declared order, which is also
            // the order in which lookups by rule set return their validators.
            return RuleSetList.SaveBusinessCardValidationRules;
        }

        public string[] GetPaymentValidationRules()
        {
            // A fresh array on each call, so unlike the shared ones a caller may change it freely.
            return new string[] {};
        }

        public string[] GetRateValidationRules()
        {
            return new string[] {};
        }

        public string[] GetBlockingCalcValidationsRules()
        {
            return RuleSetList.BlockingCalcBlockingValidationRules;
        }

        public string[] GetRateInlineValidationsRules()
        {
            return new string[] { };
        }

        public string[] GetPostCalcValidationsRules()
        {
            return RuleSetList.PostCalcValidationRules;
        }
    }
}
