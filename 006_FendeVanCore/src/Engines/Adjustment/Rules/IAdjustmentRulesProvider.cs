/*
 * Contract for the groups of rule-set names used to pick adjustors for each kind of adjustment;
 * each method returns an array of names.
 */
namespace FendeVan.Core.Engines.Adjustment.Rules
{
    public interface IAdjustmentRulesProvider
    {
        string[] GetPolicyTransactionsAdjustmentRules();

        string[] GetPolicyRatesAdjustmentRules();

        string[] GetInsuredAgeAdjustmentRules();
        
        string[] GetOptionalBenefitAdjustmentRules();

        string[] GetCoverageFaceAmountAdjustmentRules();

        string[] GetPolicyOpeningAdjustmentRules();

        string[] GetInsuredAgeOptionalBenefitAdjustmentRules();
    }
}
