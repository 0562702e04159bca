/*
 * Evaluates a rule expression written with C-style operators by rewriting it into the syntax
 * DataTable.Compute accepts and reading a boolean back. The rewrite runs in a fixed order.
 * Parameter names become their values, ISNULL and the C operators become their Compute forms,
 * quoted strings become distinct integers, and any word still left that is not a number becomes
 * Null. The parameter dictionary passed to the constructor is the only state, and any result that
 * is not a boolean counts as false.
 */
using VALVIVIO.LORREVEX.Fwk.Injection;
using VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.RuleExpressions.GestionParamExpression;
using Unity;
using Microsoft.VisualBasic.CompilerServices;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.RuleExpressions
{
    /// <summary>
    /// Objet permettant l'evaluation des Rules Expressions
    /// </summary>
    public class EvaluateurRuleExpression : IEvaluateurRuleExpression
    {
        #region Variables

        private Dictionary<string, ParamExpression> _dictionnaireParam;
        /// <summary>
        /// Removed only while splitting the expression into words for the Null pass; the spaces
        /// around " And " and " Is " keep words that merely contain those letters intact.
        /// </summary>
        private readonly string[] ExpressionsReserves = { " And ", " Or ", "Not ", " Is ", " Null ", "(", ")", "<", ">", "=" };
        /// <summary>
        /// Length of the text "ISNULL", which is removed once " Is Null " has been placed after its
        /// closing parenthesis.
        /// </summary>
        const int LongueurISNULL = 6;

        #endregion

        #region Constructeurs
        /// <summary>
        /// Creation de l'instance.
        /// </summary>
        /// <param name="dictionnaireParam">Les valeurs des param├¿tres ├á adapter aux expressions.</param>
        public EvaluateurRuleExpression(Dictionary<string, ParamExpression> dictionnaireParam)
        {
            _dictionnaireParam = dictionnaireParam;
        }
        #endregion

        #region Evaluation

        #region Interface
        /// <summary>
        /// Evalue une expression et retourne la valeur de vérité correspondante
        /// </summary>
        /// <param name="expression">L'expression brute.</param>
        /// <returns>True si expression DEFAULT, True/False si évaluation réussie</returns>
        public bool Evaluer(string expression)
        {
            bool resultat;
            // The exact, case-sensitive text "DEFAULT" is true without any parsing.
            if (expression == "DEFAULT")
            { resultat = true; }
            else
            { resultat = EvaluerExpressionNonDefault(expression); }
            return resultat;
        }
        #endregion

        #region Privees
        private bool EvaluerExpressionNonDefault(string expression)
        {
            DataTable dataTable = new DataTable();
            expression = AdapterExpressionAuDataTableCompute(expression);
            return ObtenirRetourEvaluationBool(dataTable.Compute(expression, string.Empty));
        }

        private string AdapterExpressionAuDataTableCompute(string expression)
        {
            expression = ConvertirParamExpression(expression);
            expression = ConvertirExpressionEnVB(expression);
            expression = RemplacerStringsParIds(expression);
            expression = RemplacerAutresParamsParNull(expression);
            return expression;
        }

        private string ConvertirParamExpression(string expression)
        {
            foreach (string cle in _dictionnaireParam.Keys)
            {
                ParamExpression paramExpression = _dictionnaireParam[cle];
                expression = ReplaceParametreParValeur(expression, cle, paramExpression);
            }
            return expression;
        }

        private string ReplaceParametreParValeur(string expression, string cle, IParamExpression paramExpression)
        {
            string retour;
            if (paramExpression.TypeParam == typeof(string))
            {
                // String values are wrapped in double quotes so the later pass turns them into
                // numeric ids; values of other types are inserted as raw text. Replace swaps every
                // occurrence of the key, including inside longer words.
                retour = expression.Replace(cle, "\"" + paramExpression.ValeurParam + "\"");
            }
            else
            { retour = expression.Replace(cle, paramExpression.ValeurParam); }
            return retour;
        }

        private string ConvertirExpressionEnVB(string expression)
        {
            expression = ReplacerISNULL(expression);
            // Order matters here: "!=" must become "<>" before the lone "!" becomes "Not ", or "a
            // != b" would turn into "a Not = b".
            expression = expression.Replace("==", "=");
            expression = expression.Replace("||", " Or ");
            expression = expression.Replace("&&", " And ");
            expression = expression.Replace("!=", "<>");
            expression = expression.Replace("!", "Not ");
            return expression;
        }

        private string ReplacerISNULL(string expression)
        {
            while (expression.Contains("ISNULL"))
            {
                expression = RemplacerProchainISNULL(expression);
            }
            return expression;
        }

        /// <summary>
        /// For "ISNULL(x)", " Is Null " is inserted after the first ")", giving "ISNULL(x) Is Null
        /// ", and removing the first six characters then leaves "(x) Is Null ". The trailing space
        /// lets the reserved " Null " entry match when the expression is split into words.
        /// </summary>
        private string RemplacerProchainISNULL(string expression)
        {
            int indiceIsNull = expression.IndexOf("ISNULL");
            int indiceParentheseFermante = expression.IndexOf(")", indiceIsNull);
            expression = expression.Insert(indiceParentheseFermante + 1, " Is Null ");
            return expression.Remove(indiceIsNull, LongueurISNULL);
        }


        private string RemplacerStringsParIds(string expression)
        {
            // One generator instance serves all literals of this expression, so distinct literals
            // get distinct ids.
            IGenerateurIdUnique generateurIdsUnique = Injection.Container.Resolve<IGenerateurIdUnique>();
            while (expression.Contains("\""))
            {
                // Replace swaps every copy of the same literal for the same id, so "A" == "A"
                // becomes, say, 42 = 42, and string equality turns into number equality. The loop
                // ends once no quote is left.
                expression = expression.Replace(ObtenirProchainString(expression), generateurIdsUnique.ObtenirUnIdUnique().ToString());
            }
            return expression;
        }

        private string ObtenirProchainString(string expression)
        {
            int indiceStartStringTrouve = expression.IndexOf("\""); //en C#, les doubles quotes sont les seuls séparateurs de strings.
            // The length includes both quotes: for x = "AB" the opening quote is at 4 and the
            // closing one at 7, so the length is 7 - 4 + 1 = 4.
            int longueurSousString = expression.IndexOf("\"", indiceStartStringTrouve + 1) - indiceStartStringTrouve + 1;
            return expression.Substring(indiceStartStringTrouve, longueurSousString);
        }

        private string RemplacerAutresParamsParNull(string expression)
        {
            // Runs after the id pass, so the only words still left are parameter names that got no
            // value; each becomes Null so that Compute can still parse the expression.
            List<string> listeElementsExpression = ObtenirListeElementsExpression(expression);
            expression = RemplacerAutresParamsParNull(expression, listeElementsExpression);
            return expression;
        }

        private List<string> ObtenirListeElementsExpression(string expression)
        {
            foreach (string expressionReservee in ExpressionsReserves)
            {
                expression = expression.Replace(expressionReservee, " ");
            }
            string patronSplit = @"\s+";
            return Regex.Split(expression.Trim(), patronSplit).ToList();
        }

        private string RemplacerAutresParamsParNull(string expression, List<string> listeElementsExpressions)
        {
            foreach (string elementExpression in listeElementsExpressions)
            {
                if (!VerifierStringEstUnNombre(elementExpression))
                { expression = expression.Replace(elementExpression, "Null"); }
            }
            return expression;
        }

        private bool VerifierStringEstUnNombre(string str)
        {
            double res;
            // Parsing uses en-US with NumberStyles.Any, so "1.5" counts as a number whatever the
            // current culture and is kept.
            return double.TryParse(str, System.Globalization.NumberStyles.Any, new System.Globalization.CultureInfo("en-US"), out res);
        }

        private bool ObtenirRetourEvaluationBool(object evaluation)
        {
            bool resultat;
            // A number, DBNull or any other result that is not a boolean gives false.
            if (evaluation.GetType() == typeof(bool))
            { resultat = Conversions.ToBoolean(evaluation); }
            else
            { resultat = false; }
            return resultat;
        }
        #endregion

        #endregion

    }
}
