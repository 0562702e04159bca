/*
 * Extends the same-named ICouvertures from the Interfaces.BusinessWorkflow namespace and adds the
 * shared data object. The qualified base name is needed because the bare name would resolve to
 * this interface.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow
{
    public interface ICouvertures : Interfaces.BusinessWorkflow.ICouvertures
    {
        IDonneesCouvertures DonneesCouvs { get; set; }
    }
}
