/*
 * Returns the requirement codes whose rule expression is true for the current request. It builds
 * the parameter dictionary from the mapped XPert values and the request input. It then resolves an
 * evaluator bound to that dictionary and tests every expression held in the rules context.
 */
using VALVIVIO.LORREVEX.Fwk.Injection;
using VALVIVIO.TPP.Exigences.Commun;
using VALVIVIO.TPP.Exigences._42.DeterminerRegles.ObtenirDonnees.Donnees;
using VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.RuleExpressions.GestionParamExpression;
using VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.TableCodes;
using Unity;
using Unity.Resolution;
using System.Collections.Generic;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.RuleExpressions
{
    public class ReqtsRuleExpressions : IReqtsRuleExpressions
    {
        private readonly IDonneesRegles _donneesRegles;
        private readonly IGenerateurDictParamExpression _generateurDictParamExpression;

        public ReqtsRuleExpressions(IDonneesRegles donneesRegles, IGenerateurDictParamExpression generateurDictParamExpression)
        {
            this._donneesRegles = donneesRegles;
            this._generateurDictParamExpression = generateurDictParamExpression;
        }

        public List<CodesExigence> ObtenirReqtsValides(IValeursXPert valeurXPert, InputReqtsRuleExpressionDTO inputReqtsRuleExpression)
        {
            Dictionary<string, GestionParamExpression.ParamExpression> dictionnaireParam = _generateurDictParamExpression.ObtenirDictionnaire(valeurXPert, inputReqtsRuleExpression);
            Dictionary<CodesExigence, string> dictReqtsRuleExpressions = _donneesRegles.Context.DictionnaireRuleExpressions;
            List<CodesExigence> exigencesValidees = new List<CodesExigence>();
            // The ParameterOverride injects the dictionary into the EvaluateurRuleExpression
            // constructor parameter named dictionnaireParam. The name must match that parameter,
            // and OnType limits the override to that class.
            IEvaluateurRuleExpression evaluateurRuleExpression = Injection.Container.Resolve<IEvaluateurRuleExpression>(new ParameterOverride("dictionnaireParam", dictionnaireParam).OnType<EvaluateurRuleExpression>());

            // Each expression is evaluated on its own. The result follows the dictionary's
            // enumeration order and is empty when no rules are loaded or none match.
            foreach (CodesExigence ce in dictReqtsRuleExpressions.Keys)
            {
                if (evaluateurRuleExpression.Evaluer(dictReqtsRuleExpressions[ce]))
                    exigencesValidees.Add(ce);
            }

            return exigencesValidees;
        }
    }
}
