/*
 * Turns a request XML string into a list of coverage descriptors, one for each Coverage element
 * under the policy's Life node that is not flagged for calculation exclusion.
 * ObtenirMetaDonneesCouvertures parses the document, walks the coverages in document order,
 * filters each one through VerifierExclusionCalcul and builds each kept entry with
 * ObtenirMetaDonneesCouverture. The compiled XPath fields are relative to a Coverage node, except
 * the two that start at the document root.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.XPath;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Entree;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Utilitaires;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Entree
{
    public class Extracteur : IExtracteur
    {
        #region Path XML
        private readonly XPathExpression _XPathPolicyProduct = XPathExpression.Compile("/TXLife/TXLifeRequest/OLifE/Holding/Policy/ProductCode");
        private readonly XPathExpression _XPathCoverage = XPathExpression.Compile("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage");
        private readonly XPathExpression _XPathAttrID = XPathExpression.Compile("@id");
        private readonly XPathExpression _XPathFamilleProtection = XPathExpression.Compile("OLifEExtension/ProductTypeCode");
        private readonly XPathExpression _XPathShortName = XPathExpression.Compile("ShortName");
        private readonly XPathExpression _XPathExclusionCalcul = XPathExpression.Compile("OLifEExtension/ExclusionCalcul/@tc");
        private readonly XPathExpression _XPathSequenceCalcul = XPathExpression.Compile("OLifEExtension/SequenceCalcul");
        #endregion

        /// <summary>
        /// Parses the whole string on every call, so malformed XML surfaces as the XmlException
        /// thrown while building the XPathDocument. If no Coverage matches, an empty list is
        /// returned.
        /// </summary>
        public List<IMetaDonneesCouvertureBE> ObtenirMetaDonneesCouvertures(string xml111)
        {
            var xPathNavigatorXML111 = new XPathDocument(new StringReader(xml111)).CreateNavigator();
            var listeMetaDonneesCouvertureBE = new List<IMetaDonneesCouvertureBE>();

            var itCoverage = xPathNavigatorXML111.Select(_XPathCoverage);

            while (itCoverage.MoveNext())
            {
                if (VerifierExclusionCalcul(itCoverage.Current))
                {
                    listeMetaDonneesCouvertureBE.Add(ObtenirMetaDonneesCouverture(itCoverage.Current));
                }
            }

            return listeMetaDonneesCouvertureBE;
        }

        /// <summary>
        /// Returns true when the coverage should be kept, that is when the ExclusionCalcul tc
        /// attribute does not read as true; the result is the negation of the helper's boolean.
        /// </summary>
        private bool VerifierExclusionCalcul(XPathNavigator noeudCouverture)
        {
            return !XPath.ObtenirValeurAsBoolean(noeudCouverture, _XPathExclusionCalcul);
        }

        private IMetaDonneesCouvertureBE ObtenirMetaDonneesCouverture(XPathNavigator noeudCouverture)
        {
            // ShortName is split on underscores: "ABC_02" gives product "ABC" and version "02",
            // and "ABC" gives an empty version. "A_B_C" gives product "A" with an empty version,
            // because a version is taken only when there are exactly two parts.
            var tabShortName = XPath.ObtenirValeur(noeudCouverture, _XPathShortName).Split('_');
            var codeProduit = tabShortName[0];
            var codeVersionProduit = tabShortName.Length == 2 ? tabShortName[1] : string.Empty;

            return new MetaDonneesCouvertureBE
            {
                IDCouverture = XPath.ObtenirValeur(noeudCouverture, _XPathAttrID),
                SequenceCalcul = XPath.ObtenirValeurAsInt(noeudCouverture, _XPathSequenceCalcul),
                FamilleProtection = (FamilleProtection)XPath.ObtenirValeurAsInt(noeudCouverture, _XPathFamilleProtection),
                CodeProduit = codeProduit,
                CodeVersionProduit = codeVersionProduit
            };
        }
    }
}
