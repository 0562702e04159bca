/*
 * Extends the shared IExtracteurPolicy contract with one extraction step that writes into the
 * given ICouvertures instead of returning a result.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Assembleurs.Entree;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Assembleurs.Entree
{
    public interface IExtracteurPolicy : Interfaces.Assembleurs.Entree.IExtracteurPolicy
    {
        void ExtraireInfos(ICouvertures couvs);

    }
}
