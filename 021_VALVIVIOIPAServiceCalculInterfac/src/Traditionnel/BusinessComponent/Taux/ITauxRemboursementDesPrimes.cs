/*
 * Returns premium refund rates as a decimal list for a platform, the current coverage and an
 * insured.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux
{
    public interface ITauxRemboursementDesPrimes
    {
        List<decimal> ObtenirTaux(int plateformeProduit, IDonneesCouverture donneesCouvCourante, IAssure assure);
    }
}
