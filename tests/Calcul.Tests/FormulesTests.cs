/*
 * Tests single formulas of the traditional and universal life calculations, each called directly
 * with hand-built columns and a minimal context. Columns come from Col, one value per period.
 * Traditional formulas take a CalculContext whose FinProjection gives the number of yearly values,
 * and universal life ones take a ProjectionGlobaleContext whose FinProjectionIllustrationVU counts
 * years of twelve monthly values. One test instead checks which variation-elements class the
 * factory picks for a product variant and rate key.
 */
using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.ElementsVariationParProduit;
using Assure = VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Assure;
using ProjectionGlobaleContext = VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessEntities.ProjectionGlobaleContext;
using Xunit;
using IFormulesHelperTraditionnel = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow.IFormulesHelper;
using ICalculColonneProjGlobaleVU = VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessWorkflow.ICalculColonneProjGlobale;
using DureesProjTemp = VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.DureesProjTemp;
using CalculContext = VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.CalculContext;

namespace Calcul.Tests
{
    /// <summary>
    /// Formulas resolved the way the calculation service joins them: every Ninject module of the
    /// calculation assemblies loaded by InjectionDependences, then resolved through CalculFactory.
    /// </summary>
    public class FormulesTests
    {
        /// <summary>
        /// Initialiser runs before every resolution so each test works when run alone, and a new
        /// CalculFactory is made for each call.
        /// </summary>
        private static T Resoudre<T>() where T : class
        {
            InjectionDependences.Initialiser();
            return new CalculFactory().Resolve<T>();
        }

        /// <summary>
        /// Only the insureds and the projection end are set; the columns each test builds have
        /// FinProjection values.
        /// </summary>
        private static CalculContext ContexteTraditionnel(int finProjection, params Assure[] assures)
        {
            return new CalculContext
            {
                Assures = assures,
                Durees = new DureesProjTemp { FinProjection = finProjection }
            };
        }

        /// <summary>
        /// The insured id is null for coverage-level columns and the insured's IDInsured for
        /// per-insured ones; values are appended in period order.
        /// </summary>
        private static Colonne Col(string id, string iAss, params decimal[] valeurs)
        {
            var col = Colonne.Creer(id, iAss);
            col.Elements.AddRange(valeurs);
            return col;
        }

        [Fact]
        public void CoutAssurance_Traditionnel_AppliqueTauxUnitesEtAjustement()
        {
            var assure = new Assure { IDInsured = "A1" };
            // The insured's own adjustment is 100 % in both years, so only the coverage's 90 %
            // moves the expected values.
            assure.TauxAjustementDePrimeAssure.AddRange(new[] { 100m, 100m });
            var context = ContexteTraditionnel(2, assure);

            var col = Resoudre<IFormulesHelperTraditionnel>().CoutAssurance(
                Col("TauxDePrimeCouverture", null, 2.5m, 3.1m), 1m,
                Col("NbrUnite", null, 250m, 250m),
                Col("PourcentageAjustementPrimeCouv", null, 90m, 90m), context);

            // 2.5 x 250 = 625 then 90 % = 562.50; 3.1 x 250 = 775 then 90 % = 697.50.
            Assert.Equal(new[] { 562.50m, 697.50m }, col.Elements);
            // Besides returning its column, the formula adds it to the context's table.
            Assert.Contains(col, context.Tableau.ColonneElements);
        }

        [Fact]
        public void SurprimeTempAnPourCommission_ExclutLaSurprimeDunAssureHorsCommission()
        {
            var inclus = new Assure { IDInsured = "A1", InclusionCalculCommission = 1 };
            // An InclusionCalculCommission of 0 takes this insured out of the commission
            // calculation.
            var exclu = new Assure { IDInsured = "A2", InclusionCalculCommission = 0 };
            var context = ContexteTraditionnel(1, inclus, exclu);
            var helper = Resoudre<IFormulesHelperTraditionnel>();

            var parAssure = helper.SurprimeTempAnPourCommission(
                new[] { Col("TauxSurprimeTemporaire", "A1", 1.5m), Col("TauxSurprimeTemporaire", "A2", 2m) },
                Col("NbrUnite", null, 100m), context);
            // Sums the per-insured surcharges at coverage level; had A2 counted, the result would
            // be 150 + 2 x 100 = 350.
            var couverture = helper.SurprimeTempAnCouvPourCommission(parAssure, context);

            // Only the first insured's 1.5 x 100 counts; the second is out of the commission base.
            Assert.Equal(new[] { 150m }, couverture.Elements);
        }

        [Fact]
        public void ElementsVariation_AvenantInvalidite_PPMPlusECHMF_CommeSonPendantNonMF()
        {
            // Called directly because this resolution passes the variant and rate-key arguments,
            // which Resoudre does not take.
            InjectionDependences.Initialiser();

            // The disability rider's rate keys ("AJU") of the PPMPlus ECH MF variant: indemnity
            // period and usual-occupation period, as for PPMPlus ECH.
            var elements = new CalculFactory().Resolve<IElementsVariationParProduit>(null, null, "PPMPlusECHMF", null, "AJU");

            // IsType passes only on this exact class, not on a class derived from it.
            Assert.IsType<ElementsVariation_PI_PPH>(elements);
        }

        [Fact]
        public void VersementDeBaseVU_DepotMinimumAnnuel_ComblerLeCoutChaqueMois()
        {
            var context = new ProjectionGlobaleContext();
            context.Durees.FinProjectionIllustrationVU = 1;
            var cout = Col("DeductionCOIAComblerTotalVU", null, Enumerable.Range(1, 12).Select(m => (decimal)m).ToArray());
            // One year: the cost to cover is 1 to 12 in months 1 to 12, and the tax is 0.5 in each
            // month.
            var taxe = Col("MontantTaxeSurVersementMinimumAnnuelVU", null, Enumerable.Repeat(0.5m, 12).ToArray());

            // 34: secondary type of the request's minimum-annual-deposit transaction.
            var col = Resoudre<ICalculColonneProjGlobaleVU>().VersementDeBaseVU(cout, taxe, 34, 0, 0m, 1, new List<decimal>(), context);

            // Each month's deposit is its cost plus its tax: 1.5 in month 1, 12.5 in month 12.
            Assert.Equal(Enumerable.Range(1, 12).Select(m => m + 0.5m), col.Elements);
        }

        [Fact]
        public void VersementDeBaseVU_DepotsSpecifiesAnnuels_VerseAuPremierMoisDeChaqueAnnee()
        {
            var context = new ProjectionGlobaleContext();
            // Two years give 24 monthly values.
            context.Durees.FinProjectionIllustrationVU = 2;

            // 30: secondary type of the request's specified-deposits transaction; frequency 1 is annual.
            var col = Resoudre<ICalculColonneProjGlobaleVU>().VersementDeBaseVU(null, null, 30, 2, 100m, 1, new List<decimal>(), context);

            Assert.Equal(24, col.Elements.Count);
            Assert.Equal(100m, col.Elements[0]);
            Assert.Equal(100m, col.Elements[12]);
            // Elements 0 and 12 are the first months of years 1 and 2; the sum of 200 shows the
            // other 22 months add nothing.
            Assert.Equal(200m, col.Elements.Sum());
        }
    }
}
