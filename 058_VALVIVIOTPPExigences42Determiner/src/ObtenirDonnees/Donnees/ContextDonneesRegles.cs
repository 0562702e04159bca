/*
 * Holds the five lookup tables of rule data loaded by ChargementDonneesRegles and exposes each
 * through a get-only property. The properties return the stored dictionaries themselves, so a
 * caller that changes one changes it for every reader of the same context.
 */
using System.Collections.Generic;
using VALVIVIO.TPP.Exigences.Commun;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.ObtenirDonnees.Donnees
{
    public class ContextDonneesRegles : IContextDonneesRegles
    {
        /// <summary>
        /// Requirement code to expression text. ReqtsRuleExpressions keeps a code when its
        /// expression evaluates true.
        /// </summary>
        private Dictionary<CodesExigence, string> _dictionnaireRuleExpressions;
        /// <summary>
        /// Nested by a string key, then a decimal key, then an int key, ending in a list of
        /// requirement codes.
        /// </summary>
        private Dictionary<string, Dictionary<decimal, Dictionary<int, List<CodesExigence>>>> _dictionnaireAgeAndAmountView;
        /// <summary>
        /// Selection requirement name to its details, read by ExigencesSelection.
        /// </summary>
        private Dictionary<string, DetailsExigence> _dictionnaireExigencesSelection;
        /// <summary>
        /// Source system, then category, then source code, giving the XPert code that MapperCodes
        /// returns.
        /// </summary>
        private Dictionary<string, Dictionary<string, Dictionary<string, string>>> _dictTableCodes;
        /// <summary>
        /// Parent requirement code to its child codes, read by RelationsExigence to drop the
        /// children when their parent is present.
        /// </summary>
        private Dictionary<string, List<string>> _dictionnaireRelationExigences;

        public ContextDonneesRegles(Dictionary<CodesExigence, string> dictionnaireRuleExpressions, Dictionary<string, Dictionary<decimal, Dictionary<int, List<CodesExigence>>>> dictionnaireAgeAndAmountView, Dictionary<string, DetailsExigence> dictionnaireExigencesSelection, Dictionary<string, Dictionary<string, Dictionary<string, string>>> dictTableCodes, Dictionary<string, List<string>> dictionnaireRelationExigences)
        {
            _dictionnaireRuleExpressions = dictionnaireRuleExpressions;
            _dictionnaireAgeAndAmountView = dictionnaireAgeAndAmountView;
            _dictionnaireExigencesSelection = dictionnaireExigencesSelection;
            _dictTableCodes = dictTableCodes;
            _dictionnaireRelationExigences = dictionnaireRelationExigences;
        }

        public Dictionary<string, Dictionary<decimal, Dictionary<int, List<CodesExigence>>>> DictionnaireAgeAndAmountView
        {
            get
            {
                return _dictionnaireAgeAndAmountView;
            }
        }

        public Dictionary<string, DetailsExigence> DictionnaireExigencesSelection
        {
            get
            {
                return _dictionnaireExigencesSelection;
            }
        }

        public Dictionary<CodesExigence, string> DictionnaireRuleExpressions
        {
            get
            {
                return _dictionnaireRuleExpressions;
            }
        }

        public Dictionary<string, Dictionary<string, Dictionary<string, string>>> DictionnaireTableCodes
        {
            get
            {
                return _dictTableCodes;
            }
        }

        public Dictionary<string, List<string>> DictionnaireRelationExigence
        {
            get
            {
                return _dictionnaireRelationExigences;
            }
        }
    }
}
