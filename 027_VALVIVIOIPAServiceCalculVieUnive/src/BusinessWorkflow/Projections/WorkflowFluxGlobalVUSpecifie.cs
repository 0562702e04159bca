/*
 * Builds the global universal-life projection table in the specified deposit mode, summing every
 * coverage in donneesCouvs.ListeCouvertures. CalculerTableau creates one ProjectionGlobaleContext
 * c holding the horizon, lapse duration, earliest coverage date and tableau, and passes it to
 * every _formuleHelper call. The sequence matches the annual-minimum workflow, except that no
 * minimum-deposit tax is computed and VersementDeBaseVU gets null in its place. Returned values
 * pass to later calls, so the order of ages, dates, costs, deposits, scenario rates and reserve
 * totals matters.
 */
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessWorkflow.Projections
{


    /// <summary>
    /// A workflow whose Tableau is filled for the specified deposit mode through an
    /// ICalculColonneProjGlobale helper.
    /// </summary>
    public class WorkflowFluxGlobalVUSpecifie : Workflow
    {
        /// <summary>
        /// Holds the injected column calculator; every computation below is delegated to it.
        /// </summary>
        private readonly ICalculColonneProjGlobale _formuleHelper;

        public WorkflowFluxGlobalVUSpecifie(ICalculColonneProjGlobale formuleProjectionGlobalHelper)
        {
            _formuleHelper = formuleProjectionGlobalHelper;
        }

        /// <summary>
        /// The earliest DateEffectiveCouverture across all coverages sets the illustration start
        /// date; an empty coverage list makes Min throw when that date type is non-nullable.
        /// donneesCouvCourante is ignored, since the totals cover every coverage.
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
                DateDepartIllustration = donneesCouvs.ListeCouvertures.Min(x => x.DonneesCouvCourante.DateEffectiveCouverture),
                Tableau = tableau
            };

            //Calcul des colonnes avant l'affichage du tableau global pour comprendre les besoin du tableau
            var AgeIllustrationVU = _formuleHelper.AgeIllustrationVU(donneesCouvs.ListeCouvertures, c);
            // The age+1 call takes the age result, so it must follow AgeIllustrationVU.
            _formuleHelper.AgeIllustrationPlusUnVU(AgeIllustrationVU, c);
            // The projection date result feeds the year calculation.
            var DateProjectionIllustrationVU = _formuleHelper.DateProjectionIllustrationVU(c);
            _formuleHelper.AnneeIllustrationVU(DateProjectionIllustrationVU, c);
            _formuleHelper.DureeIllustrationVU(c);

            // Coverage totals over the whole list; the COI to cover, returned by the last call, is
            // reused by both deposit calculations.
            _formuleHelper.MontantAssuranceVieTotalVU(donneesCouvs.ListeCouvertures, c);
            _formuleHelper.DeductionMensuelleCOICouvertureTotalVU(donneesCouvs.ListeCouvertures, c);
            _formuleHelper.DeductionMensuelleCOIAssVieTotalVU(donneesCouvs.ListeCouvertures, c);
            _formuleHelper.DeductionMensuelleSurprimeTotaleVU(donneesCouvs.ListeCouvertures, c);
            var DeductionCOIAComblerTotalVU = _formuleHelper.DeductionCOIAComblerTotalVU(donneesCouvs.ListeCouvertures, c);

            // The five cost totals are returned only to be combined by CoutGCTotalVU.
            var CoutMMATotalVU = _formuleHelper.CoutMMATotalVU(donneesCouvs.ListeCouvertures, c);
            var CoutACTotalVU = _formuleHelper.CoutACTotalVU(donneesCouvs.ListeCouvertures, c);
            var CoutGATotalVU = _formuleHelper.CoutGATotalVU(donneesCouvs.ListeCouvertures, c);
            var CoutGAETotalVU = _formuleHelper.CoutGAETotalVU(donneesCouvs.ListeCouvertures, c);
            var CoutVMITotalVU = _formuleHelper.CoutVMITotalVU(donneesCouvs.ListeCouvertures, c);

            _formuleHelper.CoutGCTotalVU(CoutMMATotalVU, CoutACTotalVU, CoutGATotalVU, CoutGAETotalVU, CoutVMITotalVU, c);

            // null takes the place of the minimum-deposit tax, because in specified mode the base
            // deposit is driven by the specified initial and subsequent amounts and not by that
            // tax.
            var VersementDeBaseVU = _formuleHelper.VersementDeBaseVU(DeductionCOIAComblerTotalVU, null,
                donneesCouvs.ModeDepot, donneesCouvs.DureeFinDepot, donneesCouvs.MontantDepotSpecifieInitial,
                donneesCouvs.FrequencePrime, donneesCouvs.MontantDepotSpecifieSubsequent, c);
            // The minimum deposit is still computed here, from TauxTaxe and the constant 100000,
            // and it needs the base deposit result, so it must come after VersementDeBaseVU.
            var VersementMinimumVU = _formuleHelper.VersementMinimumVU(donneesCouvs.ModeDepot, donneesCouvs.DureeFinDepot,
                VersementDeBaseVU, DeductionCOIAComblerTotalVU, donneesCouvs.TauxTaxe, 100000, c);

            // The base deposit result feeds both the planned deposit and the total deposit,
            // together with the minimum and lump-sum amounts.
            _formuleHelper.VersementDeBasePrevuVU(VersementDeBaseVU, c);
            var VersementForfaitaireVU =
                _formuleHelper.VersementForfaitaireVU(donneesCouvs.VersementsForfaitaires, c);
            _formuleHelper.VersementTotalVU(VersementDeBaseVU, VersementMinimumVU, VersementForfaitaireVU, c);

            // Withdrawals come from donneesCouvs.Retraits once all deposits are set.
            _formuleHelper.RetraitVU(donneesCouvs.Retraits, c);

            //Projection en scenario 1,2,3
            const int NbScenarioMax = 3;
            // Runs scenarios 1 to 3, setting c.ScenarioEnCours first so that both rate calls in
            // each pass see the current scenario.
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

            // Sets the scenario back to 0 so the remaining calls do not see 3, the last loop
            // value.
            c.ScenarioEnCours = 0;

            // Annual CT return rate, then the CT rate derived from it.
            var TauxRendementCTAnnuelVU = _formuleHelper.TauxRendementCTAnnuelVU(donneesCouvs.TauxRendementCT, c);
            _formuleHelper.TauxRendementCTVU(TauxRendementCTAnnuelVU, c);

            /*STARTFORFIX : TFS 111251 - valeurs non correctes en date de ralentissement*/

            _formuleHelper.TauxImpositionVU(donneesCouvs.TauxImpot, c);

            // Reserve, MNAR and CNAP totals, then the cumulative CNAP total, computed after the
            // tax rate at the end of the sequence.
            _formuleHelper.ReserveTheoriqueTotaleVU(donneesCouvs.ListeCouvertures, c);
            _formuleHelper.MNARTotalVU(donneesCouvs.ListeCouvertures, c);
            _formuleHelper.CNAPTotalVU(donneesCouvs.ListeCouvertures, c);
            var CNAPCumulatifTotalVU = _formuleHelper.CNAPCumulatifTotalVU(donneesCouvs.ListeCouvertures, c);

            /*ENDFORFIX : TFS 111251 - valeurs non correctes en date de ralentissement*/
        }
    }
}
