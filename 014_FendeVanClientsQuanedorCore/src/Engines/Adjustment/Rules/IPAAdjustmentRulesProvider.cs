/*
 * Hands out fixed lists of rule set names through IIPAAdjustmentRulesProvider. Each method returns
 * one RuleSetList member unchanged, so the list contents are defined there.
 */
#region Using Directives


#endregion

namespace FendeVan.Clients.Quanedor.Core.Engines.Adjustment.Rules
{
    public class IPAAdjustmentRulesProvider: IIPAAdjustmentRulesProvider
    {
        #region IIPAAdjustmentRulesProvider Members

        public string[] GetInsuredAdjustmentRules()
        {
            return RuleSetList.InsuredAdjustmentRules;
        }

        public string[] GetInsuredAdjustmentRulesCS()
        {
            return RuleSetList.InsuredAdjustmentRulesCS;
        }

        /// <summary>
        /// This returns RuleSetList.CottationSpecialeValidationRules, a validation list, even
        /// though the method is named for adjustment.
        /// </summary>
        public string[] GetCottationSpecialeAdjustmentRules()
        {
            return RuleSetList.CottationSpecialeValidationRules;
        }

        public string[] GetOptionSanteAdjustmentRules()
        {
            return RuleSetList.OptionSanteAdjustmentRules;
        }

        public string[] GetIllustrationTooOldAdjustmentRules()
        {
            return RuleSetList.GetIllustrationTooOldAdjustmentRules;
        }

        public string[] GetOuvertureIllustrationAdjustmentRules()
        {
          return RuleSetList.OuvertureIllustrationAdjustmentRules;
        }
        #endregion
    }
}
