/*
 * Declares a parameter that is described by a string value and its Type.
 */
using System;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.RuleExpressions.GestionParamExpression
{
    public interface IParamExpression
    {
        string ValeurParam { get; }
        Type TypeParam { get; }
    }
}
