/*
 * Declares the rule-expression and age-and-amount queries, each returning a reader obtained
 * through the caller's SQL wrapper.
 */
using VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces;
using System.Data;

namespace VALVIVIO.TPP.Exigences.Commun
{
    public interface IAccesDonneesExigencesXPert
    {
        IDataReader ObtenirReaderRuleExpressions(ISQLWrapper sqlWrapper);

        IDataReader ObtenirReaderAgeAndAmountView(ISQLWrapper sqlWrapper);
    }
}
