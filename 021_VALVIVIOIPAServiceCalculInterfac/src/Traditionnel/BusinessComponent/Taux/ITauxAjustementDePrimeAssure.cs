/*
 * Redeclares the inherited ObtenirTaux with new; if both are implemented explicitly, calls through
 * this type and through ITauxDePrimeAssure can run different code.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux
{
    public interface ITauxAjustementDePrimeAssure : ITauxDePrimeAssure
    {
        new IRetourTauxRMC ObtenirTaux(int plateformeProduit, IDonneesCouvertures donneesCouvs,
                                       IDonneesCouverture donneesCouvCourante,
                                       IAssure assure);
    }
}
