/*
 * Same shape as ITauxAjustementDePrimeAssure: the new ObtenirTaux hides the inherited one, and
 * explicit implementations may give the two different bodies.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux
{
    public interface ITauxAjustementDePrimeAssureSansRabais : ITauxDePrimeAssure
    {
        new IRetourTauxRMC ObtenirTaux(int plateformeProduit, IDonneesCouvertures donneesCouvs,
                                       IDonneesCouverture donneesCouvCourante,
                                       IAssure assure);
    }
}
