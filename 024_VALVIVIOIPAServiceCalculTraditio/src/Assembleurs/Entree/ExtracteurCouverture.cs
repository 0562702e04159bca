/*
 * Completes an already identified coverage from the request XML. It finds the Coverage element
 * whose id matches IDCouverture and copies that element's dates, amounts, adjustments,
 * supplementary plan codes and periods into DonneesCouvCourante. ExtraireInfos parses the string
 * and finds the node. ObtenirCouverture first fills the coverage fields, then asks CalculFactory
 * for the IExtracteurAssure matching the platform and coverage, which adds the insureds.
 * FamilleProtection, CodeProduit and CodeVersionProduit are not set here, so the caller must set
 * them before the call.
 */
using System;
using System.IO;
using System.Xml.XPath;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Entree;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Utilitaires;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Entree
{
    /// <summary>
    /// Parcourir un XML sur une couverture en particulier et extraire certaines informations.
    /// </summary>
    public class ExtracteurCouverture : IExtracteurCouverture
    {
        #region Path XML
        private readonly string _XPathCoverage = "/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id=\"{0}\"]";
        private readonly XPathExpression _XPathCodeTypeProduit = XPathExpression.Compile("ProductCode");
        private readonly XPathExpression _XPathEffDate = XPathExpression.Compile("EffDate");
        private readonly XPathExpression _XPathDateTarification = XPathExpression.Compile("OLifEExtension/DateTarification");
        private readonly XPathExpression _XPathInitCovAmt = XPathExpression.Compile("InitCovAmt");
        private readonly XPathExpression _XPathLivesType = XPathExpression.Compile("LivesType/@tc");
        /// <summary>
        /// Has no position predicate, unlike the CodePlanSupp[1] and [2] paths below, so it can
        /// match a DureeRenouvellementPrimes under any CodePlanSupp.
        /// </summary>
        private readonly XPathExpression _XPathDureeRenouvellementPrimes = XPathExpression.Compile("OLifEExtension/CodePlanSupp/DureeRenouvellementPrimes");
        private readonly XPathExpression _XPathExclusionExoInv = XPathExpression.Compile("OLifEExtension/ExclusionExoInv/@tc");
        private readonly XPathExpression _XPathPourcentageAjustementPrime = XPathExpression.Compile("OLifEExtension/PourcentageAjustementPrime");
        private readonly XPathExpression _XPathDureeAjustementPrime = XPathExpression.Compile("OLifEExtension/DureeAjustementPrime");
        private readonly XPathExpression _XPathPourcentageAjustementCommission = XPathExpression.Compile("OLifEExtension/PourcentageAjustementCommission");
        private readonly XPathExpression _XPathIndicateurRMCPotentiel = XPathExpression.Compile("OLifEExtension/IndicateurRMCPotentiel/@tc");
        private readonly XPathExpression _XPathCouvertureParentID = XPathExpression.Compile("OLifEExtension/ParentCoverageID");

        /// <summary>
        /// Positional predicates: [1] and [2] select the first and second CodePlanSupp in document
        /// order, so this class never reads a third one.
        /// </summary>
        private readonly XPathExpression _XPathCodePlanSupp1TypeCodePlan = XPathExpression.Compile("OLifEExtension/CodePlanSupp[1]/Type/@tc");
        private readonly XPathExpression _XPathCodePlanSupp1CodePlan = XPathExpression.Compile("OLifEExtension/CodePlanSupp[1]/CodePlan");
        private readonly XPathExpression _XPathCodePlanSupp1Bareme = XPathExpression.Compile("OLifEExtension/CodePlanSupp[1]/Bareme");

        private readonly XPathExpression _XPathCodePlanSupp2TypeCodePlan = XPathExpression.Compile("OLifEExtension/CodePlanSupp[2]/Type/@tc");
        private readonly XPathExpression _XPathCodePlanSupp2CodePlan = XPathExpression.Compile("OLifEExtension/CodePlanSupp[2]/CodePlan");
        private readonly XPathExpression _XPathCodePlanSupp2Bareme = XPathExpression.Compile("OLifEExtension/CodePlanSupp[2]/Bareme");

        private readonly XPathExpression _XPathIndicateurOptionObligatoire = XPathExpression.Compile("OLifEExtension/IndicateurOptionObligatoire");

        private readonly XPathExpression _XPathPeriodeIndemnisation = XPathExpression.Compile("BenefitPeriod/@tc");
        private readonly XPathExpression _XPathPeriodeAttente = XPathExpression.Compile("EliminationPeriod/@tc");
        private readonly XPathExpression _XPathPeriodeAttenteAccident = XPathExpression.Compile("ElimPeriodAcc/@tc");
        private readonly XPathExpression _XPathPeriodeIndemnisationIP = XPathExpression.Compile("OLifEExtension/PeriodeIndemnisationPartielle");
        private readonly XPathExpression _XPathPeriodeProfessionHabituelle = XPathExpression.Compile("OLifEExtension/PeriodeProfessionHabituelle");
        #endregion

        /// <summary>
        /// One factory per instance, used only to pick the insured extracteur.
        /// </summary>
        private readonly CalculFactory _factory = new CalculFactory();

        /// <summary>
        /// Parses the full XML again on each call, so a caller handling several coverages of one
        /// request pays one parse per coverage.
        /// </summary>
        public void ExtraireInfos(string xml111, int plateformeProduit, ICouverture couv)
        {
            var xPathNavigatorXML111 = new XPathDocument(new StringReader(xml111)).CreateNavigator();

            var itCoverage = xPathNavigatorXML111.Select(string.Format(_XPathCoverage, couv.DonneesCouvCourante.IDCouverture));

            // Only the first Coverage with this id is used.
            itCoverage.MoveNext();
            ObtenirCouverture(plateformeProduit, couv, itCoverage.Current);
        }

        private void ObtenirCouverture(int plateformeProduit, ICouverture couv, XPathNavigator noeudCouverture)
        {
            ObtenirInfosCouverture(couv, noeudCouverture);
            // The factory selects on the platform, FamilleProtection, CodeProduit,
            // CodeVersionProduit and the coverage type as a string. TypeDeCouverture is set from
            // LivesType in ObtenirInfosCouverture just above, so swapping the two calls would
            // resolve on a stale or default type.
            _factory.Resolve<IExtracteurAssure>(plateformeProduit, couv.DonneesCouvCourante.FamilleProtection, couv.DonneesCouvCourante.CodeProduit, couv.DonneesCouvCourante.CodeVersionProduit, couv.DonneesCouvCourante.TypeDeCouverture.ToString())
                .ObtenirInfosAssures(couv, noeudCouverture);
        }

        private void ObtenirInfosCouverture(ICouverture couv, XPathNavigator navCouvertureCourante)
        {
            // Every read is relative to the selected Coverage node and overwrites the matching
            // DonneesCouvCourante field.
            couv.DonneesCouvCourante.DureeRenouvellementPrimes = XPath.ObtenirValeurAsInt(navCouvertureCourante, _XPathDureeRenouvellementPrimes);
            couv.DonneesCouvCourante.CodeTypeProduit = XPath.ObtenirValeurAsInt(navCouvertureCourante, _XPathCodeTypeProduit);
            couv.DonneesCouvCourante.TypeDeCouverture = XPath.ObtenirValeurAsInt(navCouvertureCourante, _XPathLivesType);
            couv.DonneesCouvCourante.DateEffectiveCouverture = XPath.ObtenirValeurAsDatetime(navCouvertureCourante, _XPathEffDate);
            couv.DonneesCouvCourante.DateTarificationCouverture = XPath.ObtenirValeurAsDatetime(navCouvertureCourante, _XPathDateTarification);
            // InitCovAmt is read as a double and cast to decimal, so the amount passes through
            // double precision. A value outside the decimal range, or NaN, makes the cast throw
            // OverflowException.
            couv.DonneesCouvCourante.MontantAssurance = (decimal)XPath.ObtenirValeurAsDouble(navCouvertureCourante, _XPathInitCovAmt);
            couv.DonneesCouvCourante.ExclusionExoInv = XPath.ObtenirValeurAsBoolean(navCouvertureCourante, _XPathExclusionExoInv);
            // Only this read passes 100 as the third argument; the commission percentage read
            // below passes none.
            couv.DonneesCouvCourante.PourcentageAjustementPrime = XPath.ObtenirValeurAsDecimal(navCouvertureCourante, _XPathPourcentageAjustementPrime, 100);
            couv.DonneesCouvCourante.DureeAjustementPrime = XPath.ObtenirValeurAsInt(navCouvertureCourante, _XPathDureeAjustementPrime);
            couv.DonneesCouvCourante.PourcentageAjustementCommission = XPath.ObtenirValeurAsDecimal(navCouvertureCourante, _XPathPourcentageAjustementCommission);
            couv.DonneesCouvCourante.IndicateurRMCPotentiel = XPath.ObtenirValeurAsBoolean(navCouvertureCourante, _XPathIndicateurRMCPotentiel);
            couv.DonneesCouvCourante.CouvertureParentID = XPath.ObtenirValeur(navCouvertureCourante, _XPathCouvertureParentID);

            // The plan type reads pass -1 as the third argument, while the plan code and rate
            // table reads pass none.
            couv.DonneesCouvCourante.TypeCodePlanSupp1 = XPath.ObtenirValeurAsInt(navCouvertureCourante, _XPathCodePlanSupp1TypeCodePlan, -1);
            couv.DonneesCouvCourante.PlanCodePlanSupp1 = XPath.ObtenirValeur(navCouvertureCourante, _XPathCodePlanSupp1CodePlan);
            couv.DonneesCouvCourante.BaremeCodePlanSupp1 = XPath.ObtenirValeur(navCouvertureCourante, _XPathCodePlanSupp1Bareme);

            couv.DonneesCouvCourante.TypeCodePlanSupp2 = XPath.ObtenirValeurAsInt(navCouvertureCourante, _XPathCodePlanSupp2TypeCodePlan, -1);
            couv.DonneesCouvCourante.PlanCodePlanSupp2 = XPath.ObtenirValeur(navCouvertureCourante, _XPathCodePlanSupp2CodePlan);
            couv.DonneesCouvCourante.BaremeCodePlanSupp2 = XPath.ObtenirValeur(navCouvertureCourante, _XPathCodePlanSupp2Bareme);

            // Stored as an int flag: only the exact text "true" gives 1, so "True", "1" or any
            // other text gives 0. The text "false" is passed as the third argument.
            couv.DonneesCouvCourante.IndicateurOptionObligatoire = XPath.ObtenirValeur(navCouvertureCourante, _XPathIndicateurOptionObligatoire, "false") == "true" ? 1 : 0;

            // All five period reads pass -1 as the third argument. BenefitPeriod,
            // EliminationPeriod and ElimPeriodAcc are tc attributes, while the last two are
            // element values under OLifEExtension.
            couv.DonneesCouvCourante.PeriodeIndemnisation = XPath.ObtenirValeurAsInt(navCouvertureCourante, _XPathPeriodeIndemnisation, -1);
            couv.DonneesCouvCourante.PeriodeAttente = XPath.ObtenirValeurAsInt(navCouvertureCourante, _XPathPeriodeAttente, -1);
            couv.DonneesCouvCourante.PeriodeAttenteAccident = XPath.ObtenirValeurAsInt(navCouvertureCourante, _XPathPeriodeAttenteAccident, -1);
            couv.DonneesCouvCourante.PeriodeIndemnisationIP = XPath.ObtenirValeurAsInt(navCouvertureCourante, _XPathPeriodeIndemnisationIP, -1);
            couv.DonneesCouvCourante.PeriodeProfessionHabituelle = XPath.ObtenirValeurAsInt(navCouvertureCourante, _XPathPeriodeProfessionHabituelle, -1);
        }
    }
}
