/*
 * Reads a request XML string and returns one metadata entry per Coverage element under the fixed
 * TXLife policy path, in document order, skipping coverages flagged for exclusion from
 * calculation. ObtenirMetaDonneesCouvertures parses the string and walks the Coverage nodes.
 * VerifierExclusionCalcul filters each node, and ObtenirMetaDonneesCouverture reads the kept ones:
 * id, calculation sequence, protection family, and the product code and version taken from
 * ShortName.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Assembleurs.Entree;
using System.Collections.Generic;
using System.IO;
using System.Xml.XPath;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using Utilitaire = VALVIVIO.IPA.Service.Calcul.Utilitaires.XPath;
using VALVIVIO.IPA.Service.Calcul.Utilitaires;
using VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Assembleurs.Entree
{
    public class Extracteur : IExtracteur
    {
        /// <summary>
        /// Absolute path evaluated from the document root; every other expression here is evaluated
        /// relative to a Coverage node.
        /// </summary>
        private readonly XPathExpression _XPathCoverage = XPathExpression.Compile("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage");
        private readonly XPathExpression _XPathAttrID = XPathExpression.Compile("@id");
        private readonly XPathExpression _XPathShortName = XPathExpression.Compile("ShortName");
        private readonly XPathExpression _XPathExclusionCalcul = XPathExpression.Compile("OLifEExtension/ExclusionCalcul/@tc");
        private readonly XPathExpression _XPathSequenceCalcul = XPathExpression.Compile("OLifEExtension/SequenceCalcul");
        private readonly XPathExpression _XPathFamilleProtection = XPathExpression.Compile("OLifEExtension/ProductTypeCode");

        public List<IMetaDonneesCouvertureBE> ObtenirMetaDonneesCouvertures(string xml111)
        {
            XPathDocument doc = new XPathDocument(new StringReader(xml111));
            XPathNavigator navDoc = doc.CreateNavigator();
            List<IMetaDonneesCouvertureBE> metaDonneesCouvs = new List<IMetaDonneesCouvertureBE>();

            XPathNodeIterator nodeIter = navDoc.Select(_XPathCoverage);

            while (nodeIter.MoveNext())
            {
                if (VerifierExclusionCalcul(nodeIter.Current))
                {
                    metaDonneesCouvs.Add(ObtenirMetaDonneesCouverture(nodeIter.Current));
                }
            }
            return metaDonneesCouvs;
        }

        /// <summary>
        /// True means keep the coverage: the ExclusionCalcul tc value is read as a boolean and
        /// negated, so a coverage is dropped only when that value evaluates to true.
        /// </summary>
        private bool VerifierExclusionCalcul(XPathNavigator noeudCouverture)
        {
            return !Utilitaire.ObtenirValeurAsBoolean(noeudCouverture, _XPathExclusionCalcul);
        }

        private IMetaDonneesCouvertureBE ObtenirMetaDonneesCouverture(XPathNavigator noeudCouverture)
        {
            // ShortName must hold at least one '_'. "ABC_02" gives product ABC and version 02, and
            // "ABC_02_X" ignores X. "ABC" alone makes codes[1] throw IndexOutOfRangeException.
            string[] codes = Utilitaire.ObtenirValeur(noeudCouverture, _XPathShortName).Split('_');

            string codeProduit = codes[0];
            string codeVersionProduit = codes[1];

            // The integer read from ProductTypeCode is cast to FamilleProtection with no range
            // check, so any number becomes an enum value even when no member matches it.
            return new MetaDonneesCouvertureBE
                   {
                       IDCouverture = Utilitaire.ObtenirValeur(noeudCouverture, _XPathAttrID),
                       SequenceCalcul = Utilitaire.ObtenirValeurAsInt(noeudCouverture, _XPathSequenceCalcul),
                       CodeProduit = codeProduit,
                       CodeVersionProduit = codeVersionProduit,
                       FamilleProtection =
                       (Interfaces.BusinessEntities.Produits.FamilleProtection)
                       Utilitaire.ObtenirValeurAsInt(noeudCouverture, _XPathFamilleProtection)
                   };
        }
    }
}
