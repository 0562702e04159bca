/*
 * Supplies six string arrays of adjustment rules, one per method, in the same string[] form that
 * IAdjustmentHelper takes as ruleSetTypes.
 */
namespace FendeVan.Clients.Quanedor.Core.Engines.Adjustment.Rules
{
    public interface IIPAAdjustmentRulesProvider
    {
        string[] GetInsuredAdjustmentRules();
        string[] GetInsuredAdjustmentRulesCS();
        string[] GetCottationSpecialeAdjustmentRules();
        string[] GetOptionSanteAdjustmentRules();
        string[] GetIllustrationTooOldAdjustmentRules();
        string[] GetOuvertureIllustrationAdjustmentRules();
    }
}
