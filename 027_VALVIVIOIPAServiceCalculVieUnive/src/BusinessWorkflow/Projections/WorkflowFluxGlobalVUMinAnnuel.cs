/*
 * Builds the global universal-life projection table in the annual minimum deposit mode, summing
 * every coverage in donneesCouvs.ListeCouvertures. CalculerTableau packs the horizon, lapse
 * duration, earliest effective date and target tableau into one ProjectionGlobaleContext c, which
 * every _formuleHelper call receives. The calls run in a fixed order because several return values
 * feed later calls: ages, dates and durations first, then coverage totals and costs, then the
 * minimum-deposit tax and the deposits, withdrawals, return rates per scenario, tax rate and
 * reserve totals. The shared state is c, including its ScenarioEnCours field.
 */
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessWorkflow.Projections
{
    public class WorkflowFluxGlobalVUMinAnnuel : Workflow
    {
        /// <summary>
        /// Performs every column calculation; this class only fixes the call order and passes
        /// intermediate results from one call to the next.
        /// </summary>
        private readonly ICalculColonneProjGlobale _formuleHelper;

        /// <summary>
        /// The helper is injected, so the calculation logic lives in the ICalculColonneProjGlobale
        /// implementation and not here.
        /// </summary>
        public WorkflowFluxGlobalVUMinAnnuel(ICalculColonneProjGlobale formuleProjectionGlobalHelper)
        {
            _formuleHelper = formuleProjectionGlobalHelper;
        }

        /// <summary>
        /// DateDepartIllustration is the Min of each coverage's DateEffectiveCouverture, so the
        /// illustration starts at the earliest coverage; with an empty ListeCouvertures, Min throws
        /// InvalidOperationException if that date type is non-nullable. The donneesCouvCourante
        /// parameter is not read here, since the whole projection comes from donneesCouvs.
        /// </summary>
        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            //2015-03-02 Initialization variable de durée à partir des couvertures (au lieu de initialiser à partir des produits seulement)
            IProjectionGlobaleContext c = new ProjectionGlobaleContext
            {
                Durees = new DureesProjGlobale
                    {
                        FinProjectionIllustrationVU = donneesCouvs.FinProjectionIllustrationVU,
                        DureeLapse = donneesCouvs.DureeLapse
                    },
                DateDepartIllustration =
                    donneesCouvs.ListeCouvertures.Min(x => x.DonneesCouvCourante.DateEffectiveCouverture),
                Tableau = tableau
            };
            //Calcul des colonnes avant l'affichage du tableau global pour comprendre les besoin du tableau
            var AgeIllustrationVU = _formuleHelper.AgeIllustrationVU(donneesCouvs.ListeCouvertures, c);
            // The age returned by AgeIllustrationVU is the input of the age-plus-one call, so
            // these two must stay in this order.
            _formuleHelper.AgeIllustrationPlusUnVU(AgeIllustrationVU, c);
            // The projection date is kept and passed to AnneeIllustrationVU; DureeIllustrationVU
            // only needs c.
            var DateProjectionIllustrationVU = _formuleHelper.DateProjectionIllustrationVU(c);
            _formuleHelper.AnneeIllustrationVU(DateProjectionIllustrationVU, c);
            _formuleHelper.DureeIllustrationVU(c);

            // These totals take the full coverage list, so every coverage contributes to each
            // summed amount.
            _formuleHelper.MontantAssuranceVieTotalVU(donneesCouvs.ListeCouvertures, c);
            _formuleHelper.DeductionMensuelleCOICouvertureTotalVU(donneesCouvs.ListeCouvertures, c);
            _formuleHelper.DeductionMensuelleCOIAssVieTotalVU(donneesCouvs.ListeCouvertures, c);
            _formuleHelper.DeductionMensuelleSurprimeTotaleVU(donneesCouvs.ListeCouvertures, c);
            // The total COI deduction still to cover is kept because it feeds the minimum-deposit
            // tax, the base deposit and the minimum deposit below.
            var DeductionCOIAComblerTotalVU = _formuleHelper.DeductionCOIAComblerTotalVU(donneesCouvs.ListeCouvertures, c);

            // The five cost totals are held in locals only so they can be passed together to
            // CoutGCTotalVU.
            var CoutMMATotalVU = _formuleHelper.CoutMMATotalVU(donneesCouvs.ListeCouvertures, c);
            var CoutACTotalVU = _formuleHelper.CoutACTotalVU(donneesCouvs.ListeCouvertures, c);
            var CoutGATotalVU = _formuleHelper.CoutGATotalVU(donneesCouvs.ListeCouvertures, c);
            var CoutGAETotalVU = _formuleHelper.CoutGAETotalVU(donneesCouvs.ListeCouvertures, c);
            var CoutVMITotalVU = _formuleHelper.CoutVMITotalVU(donneesCouvs.ListeCouvertures, c);

            _formuleHelper.CoutGCTotalVU(CoutMMATotalVU, CoutACTotalVU, CoutGATotalVU, CoutGAETotalVU, CoutVMITotalVU, c);

            // Tax on the annual minimum deposit, from TauxTaxe, the constant 100000 and the COI
            // deduction to cover. Its result is the second argument of VersementDeBaseVU; the
            // specified-deposit workflow passes null there instead.
            var MontantTaxeSurVersementMinimumAnnuelVU = _formuleHelper.MontantTaxeSurVersementMinimumAnnuelVU(
                donneesCouvs.TauxTaxe, 100000, DeductionCOIAComblerTotalVU, c);

            // The base deposit depends on the deposit mode, the deposit end duration, the initial
            // and subsequent specified amounts and the premium frequency; its result feeds the
            // minimum, planned and total deposit calls.
            var VersementDeBaseVU = _formuleHelper.VersementDeBaseVU(DeductionCOIAComblerTotalVU,
                MontantTaxeSurVersementMinimumAnnuelVU, donneesCouvs.ModeDepot, donneesCouvs.DureeFinDepot,
                donneesCouvs.MontantDepotSpecifieInitial, donneesCouvs.FrequencePrime,
                donneesCouvs.MontantDepotSpecifieSubsequent, c);
            // The minimum deposit gets the same TauxTaxe and 100000 as the tax call above, plus
            // the base deposit, so it must run after VersementDeBaseVU.
            var VersementMinimumVU = _formuleHelper.VersementMinimumVU(donneesCouvs.ModeDepot, donneesCouvs.DureeFinDepot,
                VersementDeBaseVU, DeductionCOIAComblerTotalVU, donneesCouvs.TauxTaxe, 100000, c);

            _formuleHelper.VersementDeBasePrevuVU(VersementDeBaseVU, c);
            // Lump-sum deposits come from donneesCouvs.VersementsForfaitaires and join the base
            // and minimum deposits in VersementTotalVU.
            var VersementForfaitaireVU =
                _formuleHelper.VersementForfaitaireVU(donneesCouvs.VersementsForfaitaires, c);
            _formuleHelper.VersementTotalVU(VersementDeBaseVU, VersementMinimumVU, VersementForfaitaireVU, c);

            // Withdrawals are computed after all deposits.
            _formuleHelper.RetraitVU(donneesCouvs.Retraits, c);

            //Projection en scenario 1,2,3
            const int NbScenarioMax = 3;
            // Three passes: scenario 1, 2 and 3. Each pass stores the scenario number in
            // c.ScenarioEnCours before the rate calls, and passes the same inputs, including both
            // scenario rates, to TauxRendementAnnuelIllustVU each time.
            for (var scenario = 1; scenario <= NbScenarioMax; scenario++)
            {
                c.ScenarioEnCours = scenario;
                var TauxRendementAnnuelIllustVU = _formuleHelper.TauxRendementAnnuelIllustVU(donneesCouvs.TxRendementInitial,
                    donneesCouvs.DureeDebutTxRendementInitial, donneesCouvs.DureeFinTxRendementInitial,
                    donneesCouvs.TxRendementSubsequent, donneesCouvs.DureeDebutTxRendementSubsequent,
                    donneesCouvs.DureeFinTxRendementSubsequent, donneesCouvs.TxRendementScenario1,
                    donneesCouvs.TxRendementScenario2, c);
                _formuleHelper.TauxRendementIllustVU(TauxRendementAnnuelIllustVU, c);
            }
            // Resets the scenario to 0 after the loop, so the calls below see 0 instead of the
            // last scenario number, 3.
            c.ScenarioEnCours = 0;

            // The annual CT return rate is kept and passed to TauxRendementCTVU.
            var TauxRendementCTAnnuelVU = _formuleHelper.TauxRendementCTAnnuelVU(donneesCouvs.TauxRendementCT, c);
            _formuleHelper.TauxRendementCTVU(TauxRendementCTAnnuelVU, c);
            _formuleHelper.TauxImpositionVU(donneesCouvs.TauxImpot, c);

            // The reserve, MNAR, CNAP and cumulative CNAP totals come last, after the deposits,
            // withdrawals and rates.
            _formuleHelper.ReserveTheoriqueTotaleVU(donneesCouvs.ListeCouvertures, c);
            _formuleHelper.MNARTotalVU(donneesCouvs.ListeCouvertures, c);
            _formuleHelper.CNAPTotalVU(donneesCouvs.ListeCouvertures, c);
            var CNAPCumulatifTotalVU = _formuleHelper.CNAPCumulatifTotalVU(donneesCouvs.ListeCouvertures, c);
        }
    }
}
