/*
 * Projects a single coverage under the MMA universal-life plan into the given Tableau.
 * CalculerTableau builds a CalculContext from the current coverage (insured persons, minimum age,
 * durations including NombreDeMoisVU), adds the illustration horizon from donneesCouvs, and passes
 * it to each IFormulesHelper call. Age, dates and durations come first; then the rate, insured
 * amount and unit count lead to the annual insurance cost, the monthly COI deduction and the MMA
 * cost. Annual per-coverage accumulations and the cumulative COI deduction value are prepared last
 * for the wealth-management and MMA projections.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessWorkflow.Projections
{
    public class WorkflowProjectionVUMMA : Workflow
    {

        /// <summary>
        /// Performs each per-coverage formula; this workflow decides only which ones run and in
        /// what order.
        /// </summary>
        private readonly IFormulesHelper _formuleHelper;

        public WorkflowProjectionVUMMA(IFormulesHelper formuleHelper)
        {
            _formuleHelper = formuleHelper;
        }

        /// <summary>
        /// Unlike the global workflows, this reads the current coverage's own data, with
        /// donneesCouvs supplying only the horizon, premium frequency and maximum premium return
        /// rate.
        /// </summary>
        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante,
            IDonneesCouvertures donneesCouvs)
        {
            ICalculContext c = new CalculContext
            {
                Assures = donneesCouvCourante.Assures,
                AgeMinimum = donneesCouvCourante.AgeMinimum,
                Durees = new DureesProjTemp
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

            // 4. Projections des produits

            //4.3 Projection Universelle

            //Calcul Basique Age et Duree
            var AgeVU = _formuleHelper.AgeVU(c);
            // The age result feeds the age+1 column; premium end, expiry and projection dates all
            // start from the coverage's effective date.
            _formuleHelper.AgePlusUnVU(AgeVU, c);
            _formuleHelper.DateFinPrimesVU(donneesCouvCourante.DateEffectiveCouverture, c);
            _formuleHelper.DateExpirationVU(donneesCouvCourante.DateEffectiveCouverture, c);
            var DateProjectionVU = _formuleHelper.DateProjectionVU(donneesCouvCourante.DateEffectiveCouverture, c);
            // The projection date feeds the year column; the duration needs only c.
            _formuleHelper.AnneeVU(DateProjectionVU, c);
            _formuleHelper.DureeVU(c);

            //Calcul Plan Universel selon MMA
            var TauxDePrimeVU = _formuleHelper.TauxDePrimeVU(c);
            // The insured amount and the coverage's unit value give the unit count, which is used
            // in the annual insurance cost.
            var MontantAssuranceVU = _formuleHelper.MontantAssuranceVU(donneesCouvCourante.MontantAssurance, c);
            var NbrUniteVU = _formuleHelper.NbrUniteVU(MontantAssuranceVU, donneesCouvCourante.ValeurUnitaire, c);
            var PourcentageAjustementPrimeVU = _formuleHelper.PourcentageAjustementPrimeCouvVU(donneesCouvCourante.PourcentageAjustementPrime, c);

            // DonneesCouverture.ValeurUniteTaux is read through the type, so the same value
            // applies to every coverage.
            var CoutAssuranceAnnuelVU = _formuleHelper.CoutAssuranceAnnuelVU(TauxDePrimeVU, DonneesCouverture.ValeurUniteTaux, NbrUniteVU,
               PourcentageAjustementPrimeVU, c);
            // The annual cost and the coverage's modal factor give the monthly COI deduction.
            var DeductionMensuelleCOIVU = _formuleHelper.DeductionMensuelleCOIVU(CoutAssuranceAnnuelVU,
                donneesCouvCourante.FacteurModal, c);
            // null as the second argument means no surcharge deduction is added for MMA; the T100
            // workflow passes its surcharge deduction here.
            var DeductionMensuelleCOICouvertureVU =
               _formuleHelper.DeductionMensuelleCOICouvertureVU(DeductionMensuelleCOIVU, null, c);
            // The COI deduction to cover depends on the premium frequency from donneesCouvs.
            _formuleHelper.DeductionCOIAComblerVU(donneesCouvs.FrequencePrime,
               DeductionMensuelleCOICouvertureVU, c);
            // The MMA cost is derived from the coverage COI deduction, so it must follow that
            // call.
            var CoutMMAVU = _formuleHelper.CoutMMAVU(DeductionMensuelleCOICouvertureVU, c);

            //4.7 MMA100 Credit dividende CD
            //Préparation pour la projection Gestion d'Avoir et MMA
            _formuleHelper.MontantAssuranceVUCumulAnnuelParCouv(MontantAssuranceVU, c);
            // Annual accumulations per coverage of the insured amount, COI deduction and MMA cost,
            // computed from the monthly results above.
            _formuleHelper.DeductionMensuelleCOICouvertureVUCumulAnnuelParCouv(DeductionMensuelleCOICouvertureVU, c);
            _formuleHelper.CoutMMAVUCumulAnnuelParCouv(CoutMMAVU, c);

            // The cumulative value of the COI deduction uses the maximum premium return rate and
            // then feeds its annual version.
            var ValeurCumuleeDeductionCOICouvertureVU = _formuleHelper.ValeurCumuleeDeductionCOICouvertureVU(
                DeductionMensuelleCOICouvertureVU, donneesCouvs.TauxRendementPrimeMaxVU, c);
            _formuleHelper.ValeurCumuleeAnnuelleDeductionCOICouvertureVU(ValeurCumuleeDeductionCOICouvertureVU, c);
        }
    }
}
