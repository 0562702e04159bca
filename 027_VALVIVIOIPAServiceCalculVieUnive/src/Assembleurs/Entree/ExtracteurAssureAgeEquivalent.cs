/*
 * Builds the insured for a coverage priced on an equivalent age, adding at most one Assure, built
 * from the first LifeParticipant under the coverage. Age, sex and smoker status come from the
 * Coverage node itself. The permanent surcharge percentage and the temporary flat extra amount and
 * duration come from that participant.
 */
using System.Xml.XPath;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Assembleurs.Entree;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessEntities;
using Utilitaire=VALVIVIO.IPA.Service.Calcul.Utilitaires.XPath;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Assembleurs.Entree
{
    public class ExtracteurAssureAgeEquivalent : IExtracteurAssure
    {
        private readonly XPathExpression _XPathAge = XPathExpression.Compile("EquivalentAge");
        private readonly XPathExpression _XPathSexe = XPathExpression.Compile("IssueGender/@tc");
        private readonly XPathExpression _XPathStatutFumeur = XPathExpression.Compile("TobaccoPremiumBasis/@tc");
        private readonly XPathExpression _XPathLifeParticipant = XPathExpression.Compile("LifeParticipant");
        private readonly XPathExpression _XPathPourcentageSurprime = XPathExpression.Compile("PermTableRating");
        private readonly XPathExpression _XPathMontantSurprimeTemporaire = XPathExpression.Compile("TempFlatExtraAmt");
        private readonly XPathExpression _XPathDureeSurprimeTemporaire = XPathExpression.Compile("TempFlatExtraDuration");
        public void ObtenirInfosAssures(ICouverture couv, XPathNavigator noeudCouverture)
        {
            XPathNodeIterator navLifeParticipant = noeudCouverture.Select(_XPathLifeParticipant);
            // An if, not a while: only the first LifeParticipant counts. A coverage with none adds
            // no insured and leaves Assures unchanged.
            if (navLifeParticipant.MoveNext())
            {
                couv.DonneesCouvCourante.Assures.Add(ObtenirInfosAssure(noeudCouverture, navLifeParticipant.Current));
            }
        }

        private IAssure ObtenirInfosAssure(XPathNavigator noeudCouverture, XPathNavigator navLifeParticipant)
        {
            // Two contexts are used here. EquivalentAge, IssueGender and TobaccoPremiumBasis are
            // read relative to noeudCouverture, and the surcharge fields relative to the
            // participant. IDInsured and CategorieTaux are not set, unlike in the standard
            // extractor. The three surcharge calls pass 0 as an extra argument while the first
            // three calls pass none.
            return new Assure
                   {
                       Age = Utilitaire.ObtenirValeurAsInt(noeudCouverture, _XPathAge)
                       , Sexe = Utilitaire.ObtenirValeurAsInt(noeudCouverture, _XPathSexe)
                       , StatutFumeur =
                             Utilitaire.ObtenirValeurAsInt(noeudCouverture, _XPathStatutFumeur)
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
