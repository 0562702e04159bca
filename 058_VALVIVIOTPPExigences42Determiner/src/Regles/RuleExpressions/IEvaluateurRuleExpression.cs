/*
 * Declares an evaluator that returns a boolean for a string expression.
 */
namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.RuleExpressions
{
    public interface IEvaluateurRuleExpression
    {
        bool Evaluer(string expression);
    }
}
