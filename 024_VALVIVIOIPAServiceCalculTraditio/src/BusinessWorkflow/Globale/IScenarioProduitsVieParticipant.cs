/*
 * Contract for a calculation run on a Tableau with all coverage data and an array of
 * DureePaiementAbrege values; it returns nothing.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Globale;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Globale
{
    public interface IScenarioProduitsVieParticipant 
    {
        void Calculer(Tableau tableau, IDonneesCouvertures donneesCouvs, DureePaiementAbrege[] durees);
    }
}
