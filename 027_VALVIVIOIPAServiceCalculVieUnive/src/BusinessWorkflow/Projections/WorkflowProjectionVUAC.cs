/*
 * Builds the projection for one coverage whose specific cost is CoutACVU. A context created per
 * call gathers the current coverage's insureds, minimum age and durations, the illustration end
 * shared by all coverages, and the tableau; every helper formula receives it. Age, dates, year and
 * duration are set up first. Then the prime rate, the insured amount and the unit count give the
 * annual insurance cost. That cost becomes the monthly COI deductions, the AC cost, annual
 * cumulations by coverage, and a cumulated value at the maximum premium return rate. Several calls
 * have their return values ignored here.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessWorkflow.Projections
{
    public class WorkflowProjectionVUAC : Workflow
    {
        /// <summary>
        /// Injected at construction and never replaced. With a fresh context per call, the workflow
        /// holds nothing between tableaux.
        /// </summary>
        private readonly IFormulesHelper _formuleHelper;

        public WorkflowProjectionVUAC(IFormulesHelper formuleHelper)
        {
            _formuleHelper = formuleHelper;
        }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // FinProjectionIllustrationVU comes from donneesCouvs, shared by every coverage. The
            // other durations belong to the current coverage.
            ICalculContext calculContext = new CalculContext()
            {
                Assures = donneesCouvCourante.Assures,
                AgeMinimum = donneesCouvCourante.AgeMinimum,
                Durees = new DureesProjTemp()
                {
                    FinProjectionVU = donneesCouvCourante.FinProjectionVU,
                    FinProjectionDesTauxVU = donneesCouvCourante.FinProjectionDesTauxVU,
                    FinPmtDesPrimesVU = donneesCouvCourante.FinPmtDesPrimesVU,
                    DureeAjustementPrime = donneesCouvCourante.DureeAjustementPrime,
                    FinProjectionIllustrationVU = donneesCouvs.FinProjectionIllustrationVU,
                    NombreDeMoisVU = donneesCouvCourante.NombreDeMoisVU,
                    DureeSaisieCouverture = donneesCouvCourante.DureeSaisieCouverture
                },
                Tableau = tableau
            };

            // Of the date and age steps, only DateProjectionVU's result is kept, and only as
            // AnneeVU's input. AgeVU, DateFinPrimesVU, DateExpirationVU, AnneeVU and DureeVU have
            // their results ignored.
            _formuleHelper.AgeVU(calculContext);
            _formuleHelper.DateFinPrimesVU(donneesCouvCourante.DateEffectiveCouverture, calculContext);
            _formuleHelper.DateExpirationVU(donneesCouvCourante.DateEffectiveCouverture, calculContext);
            var DateProjectionVU = _formuleHelper.DateProjectionVU(donneesCouvCourante.DateEffectiveCouverture, calculContext);
            _formuleHelper.AnneeVU(DateProjectionVU, calculContext);
            _formuleHelper.DureeVU(calculContext);
            var TauxDePrimeVU = _formuleHelper.TauxDePrimeVU(calculContext);
            var MontantAssuranceVU = _formuleHelper.MontantAssuranceVU(donneesCouvCourante.MontantAssurance, calculContext);
            // The unit count uses the amount returned just above, not the raw MontantAssurance,
            // divided up by the coverage's ValeurUnitaire as the helper defines.
            var NbrUniteVU = _formuleHelper.NbrUniteVU(MontantAssuranceVU, donneesCouvCourante.ValeurUnitaire, calculContext);
            var PourcentageAjustementPrimeCouvVU = _formuleHelper.PourcentageAjustementPrimeCouvVU(donneesCouvCourante.PourcentageAjustementPrime, calculContext);
            // ValeurUniteTaux (100000) is the same rate basis the other coverage workflows use.
            var CoutAssuranceAnnuelVU = _formuleHelper.CoutAssuranceAnnuelVU(TauxDePrimeVU, DonneesCouverture.ValeurUniteTaux, NbrUniteVU, PourcentageAjustementPrimeCouvVU, calculContext);
            // The annual cost and the coverage's FacteurModal are the only data inputs of the
            // monthly deduction.
            var DeductionMensuelleCOIVU = _formuleHelper.DeductionMensuelleCOIVU(CoutAssuranceAnnuelVU, donneesCouvCourante.FacteurModal, calculContext);
            // Nothing is supplied for the second input at this call site.
            var DeductionMensuelleCOICouvertureVU = _formuleHelper.DeductionMensuelleCOICouvertureVU(DeductionMensuelleCOIVU, null, calculContext);
            // FrequencePrime is read from the shared data, not from the current coverage. It is
            // used only by this step.
            _formuleHelper.DeductionCOIAComblerVU(donneesCouvs.FrequencePrime, DeductionMensuelleCOICouvertureVU, calculContext);
            // This is the workflow-specific step. The GA, GAE and VMI workflows run the same
            // sequence with their own cost formula here.
            var CoutACVU = _formuleHelper.CoutACVU(DeductionMensuelleCOICouvertureVU, calculContext);
            // Three annual cumulations by coverage follow, for the insured amount, the monthly
            // deduction and CoutACVU. Their results are not kept.
            _formuleHelper.MontantAssuranceVUCumulAnnuelParCouv(MontantAssuranceVU, calculContext);
            _formuleHelper.DeductionMensuelleCOICouvertureVUCumulAnnuelParCouv(DeductionMensuelleCOICouvertureVU, calculContext);
            _formuleHelper.CoutACVUCumulAnnuelParCouv(CoutACVU, calculContext);
            // Built from the monthly deduction and the shared TauxRendementPrimeMaxVU. The result
            // feeds the annual version below, the final step.
            var ValeurCumuleeDeductionCOICouvertureVU = _formuleHelper.ValeurCumuleeDeductionCOICouvertureVU(DeductionMensuelleCOICouvertureVU,
                donneesCouvs.TauxRendementPrimeMaxVU, calculContext);

            _formuleHelper.ValeurCumuleeAnnuelleDeductionCOICouvertureVU(ValeurCumuleeDeductionCOICouvertureVU, calculContext);
        }
    }
}
