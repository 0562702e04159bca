/*
 * Fills the insured list of a coverage with one entry for each LifeParticipant child, in document
 * order. Unlike the equivalent-age extracteur, it reads every value relative to the participant
 * node rather than the coverage, including age, sex, smoker status, underwriting class and
 * employment class. ObtenirInfosAssures iterates the participants, and ObtenirInfosAssure maps one
 * participant to an Assure.
 */
using System.Xml.XPath;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Entree;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Utilitaires;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Entree
{
    public class ExtracteurAssureStandard : IExtracteurAssure
    {
        #region Paths XML

        // LifeParticipant
        private readonly XPathExpression _XPathLifeParticipant = XPathExpression.Compile("LifeParticipant");

        private readonly XPathExpression _XPathPartyID = XPathExpression.Compile("@PartyID");
        private readonly XPathExpression _XPathIssueAge = XPathExpression.Compile("IssueAge");
        private readonly XPathExpression _XPathIssueGenderTc = XPathExpression.Compile("IssueGender/@tc");
        private readonly XPathExpression _XPathTobaccoPremiumBasisTc = XPathExpression.Compile("TobaccoPremiumBasis/@tc");
        private readonly XPathExpression _XPathUnderwritingClassTc = XPathExpression.Compile("UnderwritingClass/@tc");
        private readonly XPathExpression _XPathPermTableRating = XPathExpression.Compile("PermTableRating");
        private readonly XPathExpression _XPathTempFlatExtraAmt = XPathExpression.Compile("TempFlatExtraAmt");
        private readonly XPathExpression _XPathTempFlatExtraDuration = XPathExpression.Compile("TempFlatExtraDuration");

        // EmploymentClass
        private readonly XPathExpression _XPathClasseProfessionnelle = XPathExpression.Compile("EmploymentClass/@tc");
        #endregion

        public void ObtenirInfosAssures(ICouverture couv, XPathNavigator noeudCouverture)
        {
            // Selects only direct LifeParticipant children of the coverage node.
            var itLifeParticipant = noeudCouverture.Select(_XPathLifeParticipant);

            // Standard == Multiple (pour l'instant)
            while (itLifeParticipant.MoveNext())
            {
                couv.DonneesCouvCourante.Assures.Add(ObtenirInfosAssure(itLifeParticipant.Current));
            }
        }

        /// <summary>
        /// IDInsured comes from the participant's PartyID attribute with string.Empty as the third
        /// argument, and ClasseProfessionnelle is read with -1 as the third argument. The other
        /// fields use the two-argument helper calls.
        /// </summary>
        private IAssure ObtenirInfosAssure(XPathNavigator navLifeParticipant)
        {
            return new Assure
            {
                IDInsured = XPath.ObtenirValeur(navLifeParticipant, _XPathPartyID, string.Empty),
                Age = XPath.ObtenirValeurAsInt(navLifeParticipant, _XPathIssueAge),
                Sexe = XPath.ObtenirValeurAsInt(navLifeParticipant, _XPathIssueGenderTc),
                StatutFumeur = XPath.ObtenirValeurAsInt(navLifeParticipant, _XPathTobaccoPremiumBasisTc),
                CategorieTaux = XPath.ObtenirValeurAsInt(navLifeParticipant, _XPathUnderwritingClassTc),
                ClasseProfessionnelle = XPath.ObtenirValeurAsInt(navLifeParticipant, _XPathClasseProfessionnelle, -1),
                PourcentageSurprime = XPath.ObtenirValeurAsDecimal(navLifeParticipant, _XPathPermTableRating),
                MontantSurprimeTemporaire = XPath.ObtenirValeurAsDecimal(navLifeParticipant, _XPathTempFlatExtraAmt),
                DureeSurprimeTemporaire = XPath.ObtenirValeurAsInt(navLifeParticipant, _XPathTempFlatExtraDuration)
            };
        }
    }
}
