/*
 * Returns a decimal rate list for a platform int, the current coverage and one insured;
 * ITauxCoutT1 has the same signature.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux
{
    public interface ITauxCoutBAL
    {
        List<decimal> ObtenirTaux(int plateformeProduit,
                                         IDonneesCouverture donneesCouvCourante, IAssure assure);
    }
}
