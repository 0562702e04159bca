/*
 * Returns the lightened surcharge rates as a decimal list for a platform, the current coverage and
 * an insured.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux
{
   public interface ITauxDeSurprimeAllegeAssure
    {
        List<decimal> ObtenirTaux(int plateformeProduit,
                                        IDonneesCouverture donneesCouvCourante, IAssure assure);
    }
}
