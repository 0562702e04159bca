namespace FendeVan.Core.Engines.Validation.Rules
{
    /// <summary>
    /// Each method returns the rule set names to pass as ruleSetTypes to IValidationHelper. The
    /// values are RuleSetType constants, so any rename there must match the validators' RuleSet
    /// names.
    /// </summary>
    public interface IValidationRulesProvider
    {
        /// <summary>
        /// Gets portfolio validation rules
        /// </summary>
        string[] GetPortfolioValidationRules();

        /// <summary>
        /// Gets policy validation rules
        /// </summary>
        string[] GetPolicyValidationRules();

        /// <summary>
        /// Gets insured validation rules
        /// </summary>
        string[] GetInsuredValidationRules();

        /// <summary>
        /// Gets coverage validation rules
        /// </summary>
        string[] GetCoverageValidationRules();

        /// <summary>
        /// Gets transaction validation rules
        /// </summary>
        string[] GetTransactionValidationRules();

        /// <summary>
        /// Gets optional benefit validation rules
        /// </summary>
        string[] GetOptionalBenefitValidationRules();

        /// <summary>
        /// Gets save transaction validation rules
        /// </summary>
        string[] GetSaveTransactionValidationRules();

        /// <summary>
        /// Gets business card validation rules
        /// </summary>
        string[] GetSaveBusinessCardValidationRules();

        /// <summary>
        /// Gets payment validation rules
        /// </summary>
        string[] GetPaymentValidationRules();

        /// <summary>
        /// Gets rate validation rules
        /// </summary>
        string[] GetRateValidationRules();

        /// <summary>
        /// Gets blocking calc validation rules
        /// </summary>
        string[] GetBlockingCalcValidationsRules();

        /// <summary>
        /// Gets rate inline validation rules
        /// </summary>
        string[] GetRateInlineValidationsRules();

        /// <summary>
        /// Gets post calc validation rules
        /// </summary>
        string[] GetPostCalcValidationsRules();
    }
}
