/*
 * Fills the insured list of a coverage for the equivalent-age case, adding at most one insured.
 * Age, sex and smoker status come from the Coverage node itself, while the extra-premium values
 * come from its first LifeParticipant child. ObtenirInfosAssures finds that participant and hands
 * both nodes to ObtenirInfosAssure, which builds the entry.
 */
using System.Xml.XPath;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Entree;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Utilitaires;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Entree
{
    public class ExtracteurAssureAgeEquivalent : IExtracteurAssure
    {
        #region Paths XML
        private readonly XPathExpression _XPathCoverageAge = XPathExpression.Compile("EquivalentAge");
        private readonly XPathExpression _XPathCoverageGenderTc = XPathExpression.Compile("IssueGender/@tc");
        private readonly XPathExpression _XPathTobaccoPremiumBasisTc = XPathExpression.Compile("TobaccoPremiumBasis/@tc");

        // LifeParticipant
        private readonly XPathExpression _XPathLifeParticipant = XPathExpression.Compile("LifeParticipant");
        private readonly XPathExpression _XPathPermTableRating = XPathExpression.Compile("PermTableRating");
        private readonly XPathExpression _XPathTempFlatExtraAmt = XPathExpression.Compile("TempFlatExtraAmt");
        private readonly XPathExpression _XPathTempFlatExtraDuration = XPathExpression.Compile("TempFlatExtraDuration");
        #endregion

        public void ObtenirInfosAssures(ICouverture couv, XPathNavigator noeudCouverture)
        {
            var itLifeParticipant = noeudCouverture.Select(_XPathLifeParticipant);

            // With no LifeParticipant the method returns without adding anything, so the coverage
            // gets no insured from this extracteur and no error is raised.
            if (!itLifeParticipant.MoveNext())
            {
                // Il doit absolument y avoir un LifeParticipant pour l'age équivalent
                return;
            }

            // Only the first LifeParticipant is used; any further participants are ignored.
            couv.DonneesCouvCourante.Assures.Add(ObtenirInfosAssure(noeudCouverture, itLifeParticipant.Current));
        }

        /// <summary>
        /// Reads EquivalentAge, IssueGender and TobaccoPremiumBasis relative to the coverage, but
        /// reads the rating and temporary flat extra fields relative to the participant. IDInsured,
        /// CategorieTaux and ClasseProfessionnelle are not set here.
        /// </summary>
        private IAssure ObtenirInfosAssure(XPathNavigator noeudCouverture, XPathNavigator navLifeParticipant)
        {
            return new Assure
            {
                Age = XPath.ObtenirValeurAsInt(noeudCouverture, _XPathCoverageAge),
                Sexe = XPath.ObtenirValeurAsInt(noeudCouverture, _XPathCoverageGenderTc),
                StatutFumeur = XPath.ObtenirValeurAsInt(noeudCouverture, _XPathTobaccoPremiumBasisTc),
                PourcentageSurprime = XPath.ObtenirValeurAsDecimal(navLifeParticipant, _XPathPermTableRating),
                MontantSurprimeTemporaire = XPath.ObtenirValeurAsDecimal(navLifeParticipant, _XPathTempFlatExtraAmt),
                DureeSurprimeTemporaire = XPath.ObtenirValeurAsInt(navLifeParticipant, _XPathTempFlatExtraDuration)
            };
        }
    }
}
