/*
 * Extends the shared ICouvertures contract with a settable IDonneesCouvertures, the same type that
 * every ICouverture step method receives.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow
{
    public interface ICouvertures : Interfaces.BusinessWorkflow.ICouvertures
    {
        IDonneesCouvertures DonneesCouvs { get; set; }
    }
}
