/*
 * Fills couv with data read from the input XML string for the given platform int; it returns
 * nothing.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using System.Xml.XPath;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Entree
{
    public interface IExtracteurCouverture
    {
        void ExtraireInfos(string xml111, int plateformeProduit, ICouverture couv);
    }
}
