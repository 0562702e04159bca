/*
 * Extends the general policy extractor, which maps XML to IDonneesPolicyBase, with ExtraireInfos
 * on the Traditionnel coverage set; the ICouvertures alias selects that interface over the
 * like-named BusinessWorkflow one.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Assembleurs.Entree;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using System.Xml.XPath;
using ICouvertures = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow.ICouvertures;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Entree
{
    public interface IExtracteurPolicy : Interfaces.Assembleurs.Entree.IExtracteurPolicy
    {       
        void ExtraireInfos(ICouvertures couvs);
    }
}
