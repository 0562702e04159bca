/*
 * Returns a decimal list for a platform, the current coverage and an insured; IAssure exposes a
 * VecteurQx list of the same type.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux
{
    public interface ITauxQXAssure
    {
        List<decimal> ObtenirValeurTaux(int plateformeProduit,
                                        IDonneesCouverture donneesCouvCourante, IAssure assure);
    }
}
