/*
 * Same signature as ITauxCoutBAL: a decimal rate list for a platform int, the current coverage and
 * an insured.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux
{
    public interface ITauxCoutT1
    {
        List<decimal> ObtenirTaux(int plateformeProduit,
                                         IDonneesCouverture donneesCouvCourante, IAssure assure);
    }
}
