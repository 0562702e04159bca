/*
 * Exposes five rule tables as read-only properties. Their types match the tables LecteurReglesXML
 * deserializes: rule expressions keyed by CodesExigence, the nested age-and-amount view, selection
 * details by name, nested code tables and requirement relations.
 */
using System.Collections.Generic;
using VALVIVIO.TPP.Exigences.Commun;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.ObtenirDonnees.Donnees
{
    public interface IContextDonneesRegles
    {
        Dictionary<CodesExigence, string> DictionnaireRuleExpressions { get; }
        Dictionary<string, Dictionary<decimal, Dictionary<int, List<CodesExigence>>>> DictionnaireAgeAndAmountView { get; }
        Dictionary<string, DetailsExigence> DictionnaireExigencesSelection { get; }
        Dictionary<string, Dictionary<string, Dictionary<string, string>>> DictionnaireTableCodes { get; }
        Dictionary<string, List<string>> DictionnaireRelationExigence { get; }
    }
}
