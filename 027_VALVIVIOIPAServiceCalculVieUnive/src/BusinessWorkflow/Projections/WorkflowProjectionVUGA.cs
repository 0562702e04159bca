/*
 * Builds the projection for one coverage whose specific cost is CoutGAVU. Each call creates one
 * context holding the current coverage's insureds, minimum age and durations, the illustration end
 * common to all coverages, and the tableau, and hands it to every helper formula. The steps first
 * establish age, dates, year and duration. Then the prime rate, insured amount and unit count
 * produce the annual insurance cost. From that come the monthly COI deductions, the GA cost,
 * annual cumulations per coverage and a cumulated value at the maximum premium return rate. The
 * sequence matches the AC workflow except for the two cost calls.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessWorkflow.Projections
{
    public class WorkflowProjectionVUGA : Workflow
    {
        /// <summary>
        /// The single piece of workflow state, set once by the constructor. The context is rebuilt
        /// on every call.
        /// </summary>
        private readonly IFormulesHelper _formuleHelper;

        public WorkflowProjectionVUGA(IFormulesHelper formuleHelper)
        {
            _formuleHelper = formuleHelper;
        }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // Only FinProjectionIllustrationVU is drawn from donneesCouvs. Every other duration
            // and the age data come from the current coverage.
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

            // The results of AgeVU, DateFinPrimesVU, DateExpirationVU, AnneeVU and DureeVU are
            // discarded. DateProjectionVU's result is kept solely to pass to AnneeVU.
            _formuleHelper.AgeVU(calculContext);
            _formuleHelper.DateFinPrimesVU(donneesCouvCourante.DateEffectiveCouverture, calculContext);
            _formuleHelper.DateExpirationVU(donneesCouvCourante.DateEffectiveCouverture, calculContext);
            var DateProjectionVU = _formuleHelper.DateProjectionVU(donneesCouvCourante.DateEffectiveCouverture, calculContext);
            _formuleHelper.AnneeVU(DateProjectionVU, calculContext);
            _formuleHelper.DureeVU(calculContext);
            var TauxDePrimeVU = _formuleHelper.TauxDePrimeVU(calculContext);
            var MontantAssuranceVU = _formuleHelper.MontantAssuranceVU(donneesCouvCourante.MontantAssurance, calculContext);
            // Takes the amount returned by MontantAssuranceVU, not the raw coverage amount,
            // together with ValeurUnitaire.
            var NbrUniteVU = _formuleHelper.NbrUniteVU(MontantAssuranceVU, donneesCouvCourante.ValeurUnitaire, calculContext);
            var PourcentageAjustementPrimeCouvVU = _formuleHelper.PourcentageAjustementPrimeCouvVU(donneesCouvCourante.PourcentageAjustementPrime, calculContext);
            // ValeurUniteTaux (100000) is the same rate basis the other coverage workflows use.
            var CoutAssuranceAnnuelVU = _formuleHelper.CoutAssuranceAnnuelVU(TauxDePrimeVU, DonneesCouverture.ValeurUniteTaux, NbrUniteVU, PourcentageAjustementPrimeCouvVU, calculContext);
            // Its data inputs are only the annual cost and the coverage's FacteurModal.
            var DeductionMensuelleCOIVU = _formuleHelper.DeductionMensuelleCOIVU(CoutAssuranceAnnuelVU, donneesCouvCourante.FacteurModal, calculContext);
            // The second input is left null at this call site.
            var DeductionMensuelleCOICouvertureVU = _formuleHelper.DeductionMensuelleCOICouvertureVU(DeductionMensuelleCOIVU, null, calculContext);
            // This is the one step here that reads FrequencePrime, which comes from the shared
            // data.
            _formuleHelper.DeductionCOIAComblerVU(donneesCouvs.FrequencePrime, DeductionMensuelleCOICouvertureVU, calculContext);
            // The GA-specific step. The other projection workflows put their own cost formula in
            // this position.
            var CoutGAVU = _formuleHelper.CoutGAVU(DeductionMensuelleCOICouvertureVU, calculContext);
            // The annual cumulations by coverage for the insured amount, the monthly deduction and
            // CoutGAVU run next; none of their results are kept.
            _formuleHelper.MontantAssuranceVUCumulAnnuelParCouv(MontantAssuranceVU, calculContext);
            _formuleHelper.DeductionMensuelleCOICouvertureVUCumulAnnuelParCouv(DeductionMensuelleCOICouvertureVU, calculContext);
            _formuleHelper.CoutGAVUCumulAnnuelParCouv(CoutGAVU, calculContext);
            // Uses the monthly deduction and the shared TauxRendementPrimeMaxVU. Its result is the
            // input of the annual version that ends the method.
            var ValeurCumuleeDeductionCOICouvertureVU = _formuleHelper.ValeurCumuleeDeductionCOICouvertureVU(DeductionMensuelleCOICouvertureVU,
                donneesCouvs.TauxRendementPrimeMaxVU, calculContext);

            _formuleHelper.ValeurCumuleeAnnuelleDeductionCOICouvertureVU(ValeurCumuleeDeductionCOICouvertureVU, calculContext);
        }
    }
}
