/*
 * Computes the annual cumulative figures for the scenario currently being projected. It builds one
 * projection context from the coverage data and finds each of the scenario's columns in the table.
 * Each column goes to the injected formula helper, and two helper calls then take some of those
 * cumulative results together with the scenario-independent total-payment columns. The helper
 * holds every formula, and this code only chooses the inputs and the order. Only three of the
 * cumulative results are read again, by the two final helper calls, so those calls must stay after
 * the calls that produce their inputs.
 */
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;


namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessWorkflow.Projections
{
    /// <summary>
    /// Workflow step whose CalculerTableau override feeds scenario columns of a Tableau to the
    /// formula helper and hands two groups of cumulative results on to TriAuRachatVU and
    /// TriAuDecesVU.
    /// </summary>
    public class WorkflowFluxScenarioCumulVU : BusinessWorkflow.Workflow
    {
        /// <summary>
        /// Formula helper given to the constructor. Every calculation in CalculerTableau is a call
        /// on this instance, so swapping the implementation changes all results without touching
        /// this class.
        /// </summary>
        private readonly ICalculColonneProjGlobale _formuleHelper;

        /// <summary>
        /// Stores the helper exactly as passed in; nothing else is set up, so the instance is ready
        /// for CalculerTableau at once.
        /// </summary>
        public WorkflowFluxScenarioCumulVU(ICalculColonneProjGlobale formuleProjectionGlobalHelper) { _formuleHelper = formuleProjectionGlobalHelper; }

        /// <summary>
        /// Reads the scenario, the durations and the coverage list from donneesCouvs and reads and
        /// passes on columns of tableau. The ordering rule lives inside the method: the monthly
        /// cumulative call needs the annual one, and the two final calls need three earlier
        /// results.
        /// </summary>
        public override void CalculerTableau(VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities.Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // One context object is shared by every helper call below, so all formulas see the
            // same scenario, durations, start date and table. DateDepartIllustration is the
            // earliest DateEffectiveCouverture across all coverages, so with one coverage starting
            // in year 1 and another in year 3, the year 1 date is used.
            IProjectionGlobaleContext context = new ProjectionGlobaleContext  {
                Durees = new DureesProjGlobale {
                    FinProjectionIllustrationVU = donneesCouvs.FinProjectionIllustrationVU,
                    DureeLapse = donneesCouvs.DureeLapse
                },
                ScenarioEnCours = donneesCouvs.ScenarioEnCours,
                DateDepartIllustration = donneesCouvs.ListeCouvertures.Min(x => x.DonneesCouvCourante.DateEffectiveCouverture),
                Tableau = tableau
            };

            // Column Ids are the base name, an underscore and the current scenario. With
            // ScenarioEnCours equal to S, this looks for PrimeMaximaleAnnuelleVU_S. When no column
            // has that Id, Find yields null and that null is what reaches the helper.
            IColonne primeMaximaleAnnuelleVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "PrimeMaximaleAnnuelleVU", context.ScenarioEnCours));
            IColonne versementDeBaseDansCTVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "VersementDeBaseDansCTVU", context.ScenarioEnCours));
            IColonne versementDeBaseDansPoliceVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "VersementDeBaseDansPoliceVU", context.ScenarioEnCours));
            IColonne versementForfaitaireDansPoliceVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "VersementForfaitaireDansPoliceVU", context.ScenarioEnCours));
            IColonne versementForfaitaireDansCTVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "VersementForfaitaireDansCTVU", context.ScenarioEnCours));
            IColonne versementCTVersPoliceVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "VersementCTVersPoliceVU", context.ScenarioEnCours));
            IColonne montantTaxeTotalVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "MontantTaxeTotalVU", context.ScenarioEnCours));
            IColonne fondsAccumulePolicePreTestVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "FondsAccumulePolicePreTestVU", context.ScenarioEnCours));
            IColonne transfertPoliceVersCTVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "TransfertPoliceVersCTVU", context.ScenarioEnCours));
            // FondsAccumuleFinVU, like the other lookups here, uses the same naming pattern, so
            // renaming a column or the scenario format means changing these strings to match.
            IColonne fondsAccumuleFinVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "FondsAccumuleFinVU", context.ScenarioEnCours));
            IColonne pTEMaxVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "PTEMaxVU", context.ScenarioEnCours));
            IColonne espaceFiscalDisponibleVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "EspaceFiscalDisponibleVU", context.ScenarioEnCours));
            IColonne fondsAccumuleCTVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "FondsAccumuleCTVU", context.ScenarioEnCours));
            IColonne versementDeBasePourCBRCumulatifVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "VersementDeBasePourCBRCumulatifVU", context.ScenarioEnCours));
            IColonne retraitBrutVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "RetraitBrutVU", context.ScenarioEnCours));
            IColonne retraitNetVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "RetraitNetVU", context.ScenarioEnCours));
            // The CBRVU column is kept apart from the VersementDeBasePourCBR columns found below;
            // each is sent to its own helper method.
            IColonne cBRVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "CBRVU", context.ScenarioEnCours));
            IColonne beneficePayableAuDecesVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "BeneficePayableAuDecesVU", context.ScenarioEnCours));
            IColonne revenuInvestissementVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "RevenuInvestissementVU", context.ScenarioEnCours));
            IColonne montantImposableFondsSiRachatTotalVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "MontantImposableFondsSiRachatTotalVU", context.ScenarioEnCours));
            IColonne montantImposableSurRetraitEtOuTransfertVersCTVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "MontantImposableSurRetraitEtOuTransfertVersCTVU", context.ScenarioEnCours));
            IColonne montantImposableSurRevenuInteretCTVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "MontantImposableSurRevenuInteretCTVU", context.ScenarioEnCours));
            IColonne impotSurRetraitEtOuTransfertVersCTVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "ImpotSurRetraitEtOuTransfertVersCTVU", context.ScenarioEnCours));
            IColonne impotSurRevenuInteretCTVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "ImpotSurRevenuInteretCTVU", context.ScenarioEnCours));
            IColonne impotTotalVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "ImpotTotalVU", context.ScenarioEnCours));
            IColonne versementTotalDansPoliceVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "VersementTotalDansPoliceVU", context.ScenarioEnCours));
            IColonne versementTotalDansCTVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "VersementTotalDansCTVU", context.ScenarioEnCours));
            IColonne epargneVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "EpargneVU", context.ScenarioEnCours));
            IColonne fraisRachatRetraitVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "FraisRachatRetraitVU", context.ScenarioEnCours));
            IColonne fraisRachatVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "FraisRachatVU", context.ScenarioEnCours));
            IColonne valeurDeRachatDuFondsVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "ValeurDeRachatDuFondsVU", context.ScenarioEnCours));
            IColonne valeurDeRachatDuFondsPlusCTVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "ValeurDeRachatDuFondsPlusCTVU", context.ScenarioEnCours));
            IColonne versementTotalCumulatifDansPoliceVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "VersementTotalCumulatifDansPoliceVU", context.ScenarioEnCours));
            // Unlike every other lookup, VersementTotalVU and its annual cumulative column are
            // found by bare Id with no scenario suffix. The same two columns are therefore read
            // whatever scenario is running.
            IColonne versementTotalVU = tableau.ColonneElements.Find(c => c.Id == "VersementTotalVU");
            IColonne versementTotalVUCumulAnnuel = tableau.ColonneElements.Find(c => c.Id == "VersementTotalVUCumulAnnuel");
            IColonne versementDeBasePourCBRDansAnneeVU = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "VersementDeBasePourCBRDansAnneeVU", context.ScenarioEnCours));

            var primeMaximaleAnnuelleVUCumulAnnuel = _formuleHelper.PrimeMaximaleAnnuelleVUCumulAnnuel(primeMaximaleAnnuelleVU, context);
            var primeMaximaleMensuelleVUCumulAnnuel = _formuleHelper.PrimeMaximaleMensuelleVUCumulAnnuel(primeMaximaleAnnuelleVUCumulAnnuel, context);
            var versementDeBaseDansPoliceVUCumulAnnuel = _formuleHelper.VersementDeBaseDansPoliceVUCumulAnnuel(versementDeBaseDansPoliceVU, context);
            var versementForfaitaireDansPoliceVUCumulAnnuel = _formuleHelper.VersementForfaitaireDansPoliceVUCumulAnnuel(versementForfaitaireDansPoliceVU, context);
            var versementTotalDansPoliceVUCumulAnnuel = _formuleHelper.VersementTotalDansPoliceVUCumulAnnuel(versementTotalDansPoliceVU, context);
            var versementDeBaseDansCTVUCumulAnnuel = _formuleHelper.VersementDeBaseDansCTVUCumulAnnuel(versementDeBaseDansCTVU, context);
            var versementForfaitaireDansCTVUCumulAnnuel = _formuleHelper.VersementForfaitaireDansCTVUCumulAnnuel(versementForfaitaireDansCTVU, context);
            var versementTotalDansCTVUCumulAnnuel = _formuleHelper.VersementTotalDansCTVUCumulAnnuel(versementTotalDansCTVU, context);
            var versementCTVersPoliceVUCumulAnnuel = _formuleHelper.VersementCTVersPoliceVUCumulAnnuel(versementCTVersPoliceVU, context);
            var montantTaxeTotalVUCumulAnnuel = _formuleHelper.MontantTaxeTotalVUCumulAnnuel(montantTaxeTotalVU, context);
            // The input here is the in-year base payment column
            // (VersementDeBasePourCBRDansAnneeVU), not the cumulative one. The two are easy to
            // swap by mistake since the result name drops "DansAnnee".
            var versementDeBasePourCBRVUCumulAnnuel = _formuleHelper.VersementDeBasePourCBRVUCumulAnnuel(versementDeBasePourCBRDansAnneeVU, context);
            var versementDeBasePourCBRCumulatifVUCumulAnnuel = _formuleHelper.VersementDeBasePourCBRCumulatifVUCumulAnnuel(versementDeBasePourCBRCumulatifVU, context);
            var retraitBrutVUCumulAnnuel = _formuleHelper.RetraitBrutVUCumulAnnuel(retraitBrutVU, context);
            var fraisRachatRetraitVUCumulAnnuel = _formuleHelper.FraisRachatRetraitVUCumulAnnuel(fraisRachatRetraitVU, context);
            var retraitNetVUCumulAnnuel = _formuleHelper.RetraitNetVUCumulAnnuel(retraitNetVU, context);
            var fondsAccumulePolicePreTestVUCumulAnnuel = _formuleHelper.FondsAccumulePolicePreTestVUCumulAnnuel(fondsAccumulePolicePreTestVU, context);
            var transfertPoliceVersCTVUCumulAnnuel = _formuleHelper.TransfertPoliceVersCTVUCumulAnnuel(transfertPoliceVersCTVU, context);
            var cBRVUCumulAnnuel = _formuleHelper.CBRVUCumulAnnuel(cBRVU, context);
            var fondsAccumuleFinVUCumulAnnuel = _formuleHelper.FondsAccumuleFinVUCumulAnnuel(fondsAccumuleFinVU, context);
            var pTEMaxVUCumulAnnuel = _formuleHelper.PTEMaxVUCumulAnnuel(pTEMaxVU, context);
            var espaceFiscalDisponibleVUCumulAnnuel = _formuleHelper.EspaceFiscalDisponibleVUCumulAnnuel(espaceFiscalDisponibleVU, context);
            var fondsAccumuleCTVUCumulAnnuel = _formuleHelper.FondsAccumuleCTVUCumulAnnuel(fondsAccumuleCTVU, context);
            var fraisRachatVUCumulAnnuel = _formuleHelper.FraisRachatVUCumulAnnuel(fraisRachatVU, context);
            var valeurDeRachatDuFondsVUCumulAnnuel = _formuleHelper.ValeurDeRachatDuFondsVUCumulAnnuel(valeurDeRachatDuFondsVU, context);          
            var beneficePayableAuDecesVUCumulAnnuel = _formuleHelper.BeneficePayableAuDecesVUCumulAnnuel(beneficePayableAuDecesVU, context);
            var revenuInvestissementVUCumulAnnuel = _formuleHelper.RevenuInvestissementVUCumulAnnuel(revenuInvestissementVU, context);
            var montantImposableSurRetraitEtOuTransfertVersCTVUCumulAnnuel = _formuleHelper.MontantImposableSurRetraitEtOuTransfertVersCTVUCumulAnnuel(montantImposableSurRetraitEtOuTransfertVersCTVU, context);
            var montantImposableSurRevenuInteretCTVUCumulAnnuel = _formuleHelper.MontantImposableSurRevenuInteretCTVUCumulAnnuel(montantImposableSurRevenuInteretCTVU, context);
            var montantImposableFondsSiRachatTotalVUCumulAnnuel = _formuleHelper.MontantImposableFondsSiRachatTotalVUCumulAnnuel(montantImposableFondsSiRachatTotalVU, context);
            var impotSurRetraitEtOuTransfertVersCTVUCumulAnnuel = _formuleHelper.ImpotSurRetraitEtOuTransfertVersCTVUCumulAnnuel(impotSurRetraitEtOuTransfertVersCTVU, context);
            var impotSurRevenuInteretCTVUCumulAnnuel = _formuleHelper.ImpotSurRevenuInteretCTVUCumulAnnuel(impotSurRevenuInteretCTVU, context);
            var impotTotalVUCumulAnnuel = _formuleHelper.ImpotTotalVUCumulAnnuel(impotTotalVU, context);
            var epargneVUCumulAnnuel = _formuleHelper.EpargneVUCumulAnnuel(epargneVU, context);
            var valeurDeRachatDuFondsPlusCTVUCumulAnnuel = _formuleHelper.ValeurDeRachatDuFondsPlusCTVUCumulAnnuel(valeurDeRachatDuFondsPlusCTVU, context);
            var versementTotalCumulatifDansPoliceVUCumulAnnuel = _formuleHelper.VersementTotalCumulatifDansPoliceVUCumulAnnuel(versementTotalCumulatifDansPoliceVU, context);
            _formuleHelper.TriAuRachatVU(donneesCouvs.CalculerTriRachat, versementTotalVUCumulAnnuel, versementTotalVU, valeurDeRachatDuFondsPlusCTVUCumulAnnuel, donneesCouvs.FrequencePrime, context);
            _formuleHelper.TriAuDecesVU(donneesCouvs.CalculerTriDeces, versementTotalVUCumulAnnuel, versementTotalVU, beneficePayableAuDecesVUCumulAnnuel, fondsAccumuleCTVUCumulAnnuel, donneesCouvs.FrequencePrime, context);
        }
    }
}
