/*
 * Contract that produces a DureePaiementAbrege from a Tableau, using the data of the current
 * coverage and the data of all coverages.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Globale;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Globale
{
    public interface IDureePaimentAbrege
    {
        DureePaiementAbrege ObtenirDuree(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs);
    }
}
