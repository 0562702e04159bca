/*
 * Mutable carrier for the request data that GenerateurDictParamExpression turns into rule
 * parameters. The protection type decides which amount variable gets the amount. The request
 * information gives system, business line and network, and AgeMontant gives the age and amount
 * pair.
 */
using VALVIVIO.TPP.Exigences._42.DeterminerRegles.Affaire;
using VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.AgeAndAmountView;


namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.RuleExpressions
{
    public class InputReqtsRuleExpressionDTO
    {
        private string _TypeProtection;
        private RequeteInfosDTO _RequeteInfos;
        private AgeMontantDTO _AgeMontant;

        public string TypeProtection
        {
            get
            {
                return _TypeProtection;
            }
            set
            {
                _TypeProtection = value;
            }
        }
        
        public RequeteInfosDTO RequeteInfos
        {
            get
            {
                return _RequeteInfos;
            }

            set
            {
                _RequeteInfos = value;
            }
        }

        /// <summary>
        /// No default is set; if it is left null, the parameter generator fails when it reads the
        /// amount.
        /// </summary>
        public AgeMontantDTO AgeMontant
        {
            get
            {
                return _AgeMontant;
            }

            set
            {
                _AgeMontant = value;
            }
        }
    }
}
