/*
 * Fills the current coverage of an ICouverture from the request XML, then adds its insureds.
 * ExtraireInfos reparses the whole string on each call, finds the Coverage whose id equals
 * DonneesCouvCourante.IDCouverture, and hands that node on. ObtenirCouverture first copies type,
 * dates, amount and adjustment fields onto DonneesCouvCourante. It then asks CalculFactory for the
 * IExtracteurAssure matching platform, protection family, product code, version and coverage type,
 * and that extractor reads the insureds from the same node.
 */
using System.IO;
using System.Xml.XPath;
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Assembleurs;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Assembleurs.Entree;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow;
namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Assembleurs.Entree
{
    using Utilitaires = VALVIVIO.IPA.Service.Calcul.Utilitaires.XPath;
    public class ExtracteurCouverture : IExtracteurCouverture
    {
        private readonly CalculFactory _factory = new CalculFactory();
        /// <summary>
        /// A format string rather than a compiled expression, because the coverage id is inserted
        /// on each call. The id goes verbatim between double quotes, so an id containing a double
        /// quote yields an invalid XPath expression.
        /// </summary>
        private readonly string _XPathCoverage = "/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id=\"{0}\"]";
        private readonly XPathExpression _XPathTypeDeCouverture = XPathExpression.Compile("LivesType/@tc");
        private readonly XPathExpression _XPathDateEffectiveCouverture = XPathExpression.Compile("EffDate");
        private readonly XPathExpression _XPathDateTarificationCouverture = XPathExpression.Compile("OLifEExtension/DateTarification");
        private readonly XPathExpression _XPathMontantCouverture = XPathExpression.Compile("InitCovAmt");
        private readonly XPathExpression _XPathPourcentageAjustementPrime = XPathExpression.Compile("OLifEExtension/PourcentageAjustementPrime");
        private readonly XPathExpression _XPathDureeAjustementPrime = XPathExpression.Compile("OLifEExtension/DureeAjustementPrime");
        private readonly XPathExpression _XPathPourcentageAjustementCommission = XPathExpression.Compile("OLifEExtension/PourcentageAjustementCommission");
        private readonly XPathExpression _XPathDureeSaisieCouverture = XPathExpression.Compile("OLifEExtension/CoverageDuration");

        public void ExtraireInfos (string xml111, int plateformeProduit, ICouverture couv)
        {
            var doc = new XPathDocument (new StringReader (xml111));
            var coverage = doc.CreateNavigator().Select (string.Format (_XPathCoverage, couv.DonneesCouvCourante.IDCouverture));
            // The MoveNext result is not checked, so IDCouverture must match a Coverage. If
            // several Coverage elements share the id, only the first is used.
            coverage.MoveNext();
            ObtenirCouverture (plateformeProduit, couv, coverage.Current);
        }

        private void ObtenirCouverture (int plateformeProduit, ICouverture couv, XPathNavigator noeudCouverture)
        {
            // Must run first, because TypeDeCouverture, one of the factory keys below, is set only
            // by ObtenirInfosCouverture. Family, product code and version are read as they stand
            // on DonneesCouvCourante, so they must be set before ExtraireInfos is called.
            ObtenirInfosCouverture (couv, noeudCouverture);

            _factory.Resolve<IExtracteurAssure> (plateformeProduit
                , couv.DonneesCouvCourante.FamilleProtection
                                                ,couv.DonneesCouvCourante.CodeProduit
                                                ,couv.DonneesCouvCourante.CodeVersionProduit
                                                ,couv.DonneesCouvCourante.TypeDeCouverture.ToString()).ObtenirInfosAssures (couv, noeudCouverture);

        }

        private void ObtenirInfosCouverture(ICouverture couv, XPathNavigator navCouvertureCourante)
        {
            couv.DonneesCouvCourante.TypeDeCouverture = Utilitaires.ObtenirValeurAsInt(navCouvertureCourante
                                                                                       , _XPathTypeDeCouverture);
            couv.DonneesCouvCourante.DateEffectiveCouverture = Utilitaires.ObtenirValeurAsDatetime(navCouvertureCourante
                                                                                                   , _XPathDateEffectiveCouverture);
            couv.DonneesCouvCourante.DateTarificationCouverture =
                Utilitaires.ObtenirValeurAsDatetime(navCouvertureCourante
                                                    , _XPathDateTarificationCouverture);
            // InitCovAmt is read as a double and cast. The double-to-decimal conversion keeps at
            // most 15 significant digits, so 250000 stays 250000 but very long fractional amounts
            // are rounded.
            couv.DonneesCouvCourante.MontantAssurance = (decimal) Utilitaires.ObtenirValeurAsDouble(navCouvertureCourante
                                                                                                    , _XPathMontantCouverture);
            // The trailing arguments differ by field: 100 for the premium adjustment percentage,
            // and 0 for its duration and the commission percentage. Type, dates, amount and
            // entered duration pass none.
            couv.DonneesCouvCourante.PourcentageAjustementPrime = Utilitaires.ObtenirValeurAsDecimal(
                navCouvertureCourante
                , _XPathPourcentageAjustementPrime
                , 100);
            couv.DonneesCouvCourante.DureeAjustementPrime =
                Utilitaires.ObtenirValeurAsInt(navCouvertureCourante
                                               , _XPathDureeAjustementPrime
                                               , 0);
            couv.DonneesCouvCourante.PourcentageAjustementCommission = Utilitaires.ObtenirValeurAsDecimal(
                navCouvertureCourante
                ,_XPathPourcentageAjustementCommission
                ,0);
            couv.DonneesCouvCourante.DureeSaisieCouverture = Utilitaires.ObtenirValeurAsInt(navCouvertureCourante
                                                                                            ,_XPathDureeSaisieCouverture);
        }
    }
}
