/*
 * Input-assembler contract that fills insured information into an existing ICouverture from an
 * XPathNavigator on a coverage node, returning nothing.
 */
using System.Xml.XPath;

using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow;


namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Assembleurs.Entree
{
    public interface IExtracteurAssure
    {
        void ObtenirInfosAssures(ICouverture couv, XPathNavigator noeudCouverture);
    }
}
