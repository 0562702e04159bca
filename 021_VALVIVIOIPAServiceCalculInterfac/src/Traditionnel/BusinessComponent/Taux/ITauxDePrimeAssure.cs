/*
 * Returns an IRetourTauxRMC for one insured on the current coverage, with all coverages also
 * passed; the two adjustment interfaces extend it.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux
{
    public interface ITauxDePrimeAssure
    {
        IRetourTauxRMC ObtenirTaux(int plateformeProduit, IDonneesCouvertures donneesCouvs,
                                         IDonneesCouverture donneesCouvCourante,
                                         IAssure assure);
    }
}
