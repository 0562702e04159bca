/*
 * Fills couv with insured data read through an XPathNavigator on the coverage node; it returns
 * nothing.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using System.Xml.XPath;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Entree
{
    public interface IExtracteurAssure
    {    
        void ObtenirInfosAssures(ICouverture couv, XPathNavigator noeudCouverture);
    }
}
