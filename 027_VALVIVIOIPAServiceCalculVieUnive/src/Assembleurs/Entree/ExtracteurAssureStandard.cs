/*
 * Builds the insured list of a coverage by adding one Assure per LifeParticipant element under the
 * Coverage node, in document order. Every field is read relative to the participant node,
 * including identifier, age, sex, smoker status, rate class and the surcharge values. A coverage
 * with several lives therefore gets one entry per life.
 */
using System.Xml.XPath;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Assembleurs.Entree;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessEntities;
using Utilitaire = VALVIVIO.IPA.Service.Calcul.Utilitaires.XPath;
namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Assembleurs.Entree
{
    public class ExtracteurAssureStandard : IExtracteurAssure
    {
        /// <summary>
        /// Relative to the Coverage node; the other expressions are evaluated relative to a
        /// LifeParticipant node.
        /// </summary>
        private readonly XPathExpression _XPathLifeParticipant = XPathExpression.Compile("LifeParticipant");
        private readonly XPathExpression _XPathInsuredID = XPathExpression.Compile("@PartyID");
        private readonly XPathExpression _XPathAge = XPathExpression.Compile("IssueAge");
        private readonly XPathExpression _XPathSexe = XPathExpression.Compile("IssueGender/@tc");
        private readonly XPathExpression _XPathStatutFumeur = XPathExpression.Compile("TobaccoPremiumBasis/@tc");
        private readonly XPathExpression _XPathCategorieTaux = XPathExpression.Compile("UnderwritingClass/@tc");
        private readonly XPathExpression _XPathPourcentageSurprime = XPathExpression.Compile("PermTableRating");
        private readonly XPathExpression _XPathMontantSurprimeTemporaire = XPathExpression.Compile("TempFlatExtraAmt");
        private readonly XPathExpression _XPathDureeSurprimeTemporaire = XPathExpression.Compile("TempFlatExtraDuration");
        public void ObtenirInfosAssures(ICouverture couv, XPathNavigator noeudCouverture)
        {
            XPathNodeIterator navLifeParticipant = noeudCouverture.Select(_XPathLifeParticipant);
            // Appends rather than replaces, so insureds already in DonneesCouvCourante.Assures
            // stay. A coverage with zero participants leaves the list unchanged.
            while (navLifeParticipant.MoveNext())
            {
                couv.DonneesCouvCourante.Assures.Add(ObtenirInfosAssure(navLifeParticipant.Current));
            }
        }

        private IAssure ObtenirInfosAssure(XPathNavigator navLifeParticipant)
        {
            // IDInsured comes from the participant's PartyID attribute, with string.Empty passed
            // as the extra argument. Every numeric field except Age, which is read with no extra
            // argument, passes 0. Sexe, StatutFumeur and CategorieTaux take the tc attribute of
            // their element as an integer code.
            return new Assure
                   {
                       IDInsured = Utilitaire.ObtenirValeur(navLifeParticipant, _XPathInsuredID, string.Empty)
                       , Age = Utilitaire.ObtenirValeurAsInt(navLifeParticipant, _XPathAge)
                       , Sexe = Utilitaire.ObtenirValeurAsInt(navLifeParticipant, _XPathSexe, 0)
                       , StatutFumeur =
                             Utilitaire.ObtenirValeurAsInt(navLifeParticipant, _XPathStatutFumeur, 0)
                       , CategorieTaux =
                             Utilitaire.ObtenirValeurAsInt(navLifeParticipant, _XPathCategorieTaux, 0)
                       , PourcentageSurprime = Utilitaire.ObtenirValeurAsDecimal(navLifeParticipant,
                                                                        _XPathPourcentageSurprime, 0)
                       , MontantSurprimeTemporaire = Utilitaire.ObtenirValeurAsDecimal(navLifeParticipant,
                                                                              _XPathMontantSurprimeTemporaire, 0)
                       , DureeSurprimeTemporaire = Utilitaire.ObtenirValeurAsInt(navLifeParticipant,
                                                                        _XPathDureeSurprimeTemporaire, 0)
                   };
        }
    }
}
