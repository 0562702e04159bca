/*
 * Declares a builder that returns a dictionary of ParamExpression, keyed by string, from an
 * IValeursXPert and an InputReqtsRuleExpressionDTO.
 */
using System.Collections.Generic;
using VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.TableCodes;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.RuleExpressions.GestionParamExpression
{
    public interface IGenerateurDictParamExpression
    {
        Dictionary<string, ParamExpression> ObtenirDictionnaire(IValeursXPert valeurXPert, InputReqtsRuleExpressionDTO inputReqtsRuleExpression);
    }
}
