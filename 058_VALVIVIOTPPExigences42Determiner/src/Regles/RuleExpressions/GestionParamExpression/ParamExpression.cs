/*
 * Immutable pair of a parameter value, always held as text, and the Type it is meant to be read
 * as. Both are set only through the constructor.
 */
using System;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.RuleExpressions.GestionParamExpression
{
    public class ParamExpression:IParamExpression
    {
        private string _valeurParam;
        private Type _typeParam;

        public ParamExpression(string valeurParam, Type typeParam)
        {
            this._valeurParam = valeurParam;
            this._typeParam = typeParam;
        }

        public Type TypeParam
        {
            get
            {
                return _typeParam;
            }
        }

        public string ValeurParam
        {
            get
            {
                return _valeurParam;
            }
        }
    }
}
