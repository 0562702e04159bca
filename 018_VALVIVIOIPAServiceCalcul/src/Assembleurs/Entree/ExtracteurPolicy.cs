/*
 * Reads the product platform code and the CPP indicator from a TXLife request XML string into a
 * new DonneesPolicyBase. The two XPath expressions are compiled once per instance and reused on
 * each call. Each call parses the whole string into a fresh XPathDocument.
 */
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Assembleurs.Entree;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Utilitaires;
using System.IO;
using System.Xml.XPath;

namespace VALVIVIO.IPA.Service.Calcul.Assembleurs.Entree
{
    public class ExtracteurPolicy : IExtracteurPolicy
    {
        private readonly XPathExpression _XPathPlateformeProduit = XPathExpression.Compile(@"/TXLife/TXLifeRequest/OLifE/Holding/Policy/ProductCode");
        private readonly XPathExpression _XPathIndicateurCPP = XPathExpression.Compile(@"/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/IndProdCPP");
        
        public IDonneesPolicyBase ExtrairePlateFormeProduit(string xml111)
        {
            IDonneesPolicyBase donneesPolice  = new DonneesPolicyBase();
            XPathDocument xPathDoc = new XPathDocument(new StringReader(xml111));
            XPathNavigator nav = xPathDoc.CreateNavigator();
            
            donneesPolice.PlateformeProduit = XPath.ObtenirValeurAsInt(nav, _XPathPlateformeProduit);
            // Only this read passes 0 as an extra argument to the helper.
            donneesPolice.IndicateurCPP = XPath.ObtenirValeurAsInt(nav, _XPathIndicateurCPP,0);

            return donneesPolice;
        }
    }
}
