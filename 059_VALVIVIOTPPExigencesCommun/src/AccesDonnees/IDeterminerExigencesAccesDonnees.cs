/*
 * Declares a source that returns each requirement lookup table as an in-memory dictionary, keyed
 * by requirement codes, strings, or nested string, decimal and integer levels.
 */
using System.Collections.Generic;

namespace VALVIVIO.TPP.Exigences.Commun.AccesDonnees
{
    public interface IDeterminerExigencesAccesDonnees
    {
        Dictionary<CodesExigence, string> ObtenirRuleExpressions();
        Dictionary<string, Dictionary<decimal, Dictionary<int, List<CodesExigence>>>> ObtenirAgeAndAmountView();
        Dictionary<string, DetailsExigence> ObtenirExigencesSelection();
        Dictionary<string, Dictionary<string, Dictionary<string, string>>> ObtenirTableCodes();
        Dictionary<string, List<string>> ObtenirRelationExigence();
    }
}
