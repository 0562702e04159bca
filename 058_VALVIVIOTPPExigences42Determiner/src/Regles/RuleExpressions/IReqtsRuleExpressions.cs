/*
 * Declares an operation that returns the valid requirement codes from an IValeursXPert and an
 * InputReqtsRuleExpressionDTO.
 */
using System.Collections.Generic;
using VALVIVIO.TPP.Exigences.Commun;
using VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.TableCodes;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.RuleExpressions
{
    public interface IReqtsRuleExpressions
    {
        List<CodesExigence> ObtenirReqtsValides(IValeursXPert valeurXPert, InputReqtsRuleExpressionDTO inputReqtsRuleExpression);
    }
}
