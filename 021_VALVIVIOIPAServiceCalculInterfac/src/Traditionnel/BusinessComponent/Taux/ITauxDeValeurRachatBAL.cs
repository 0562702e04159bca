/*
 * Returns a decimal list for the platform, current coverage and insured through ObtenirValeurs,
 * not ObtenirValeurTaux as in its neighbours.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux
{
    public interface ITauxDeValeurRachatBAL
    {
        List<decimal> ObtenirValeurs(int plateformeProduit,                             
                                     IDonneesCouverture donneesCouvCourante, IAssure assure);
    }
}
