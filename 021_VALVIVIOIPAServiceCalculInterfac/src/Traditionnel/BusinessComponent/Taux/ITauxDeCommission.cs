/*
 * Returns commission values as a decimal list for a platform, the current coverage, one insured
 * and an int commission type.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux
{
    public interface ITauxDeCommission
    {
        List<decimal> ObtenirCommission(int plateformeProduit,
                                        IDonneesCouverture donneesCouvCourante, IAssure assure, int typeCommission);

      
    }
}
