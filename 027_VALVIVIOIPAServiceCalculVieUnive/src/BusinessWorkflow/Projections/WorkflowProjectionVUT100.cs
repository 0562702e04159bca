/*
 * Projects a single coverage under the T100 universal-life plan into the given Tableau, including
 * permanent and temporary surcharges. CalculerTableau builds a CalculContext from the current
 * coverage's insured persons, minimum age and durations (no month count, unlike the MMA workflow)
 * and passes it to each IFormulesHelper call. Age and dates come first; then the base rate,
 * surcharge rates, insured amount and unit count give the annual cost and the annual surcharges.
 * These are turned into monthly deductions with the modal factor, combined into the coverage COI
 * deduction, and accumulated for the wealth-management and MMA projections.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessWorkflow.Projections
{
    public class WorkflowProjectionVUT100 : Workflow
    {
        /// <summary>
        /// Performs every per-coverage calculation; this workflow only sequences the calls and
        /// passes results along.
        /// </summary>
        private readonly IFormulesHelper _formuleHelper;

        public WorkflowProjectionVUT100(IFormulesHelper formuleHelper)
        {
            _formuleHelper = formuleHelper;
        }

        /// <summary>
        /// Uses the current coverage's data; donneesCouvs supplies only the illustration horizon,
        /// premium frequency and maximum premium return rate.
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
                    DureeSaisieCouverture = donneesCouvCourante.DureeSaisieCouverture
                },
                Tableau = tableau
            };
            //4.4.2.1 Couverture de base pour VU
            //Calcul de l'âge seulement pour WorkflowProjectionVUT100
            var AgeVU = _formuleHelper.AgeVU(c);
            // The age+1 column takes the age result; unlike MMA, no premium-end or expiry date is
            // computed for T100.
            _formuleHelper.AgePlusUnVU(AgeVU, c);

            // The projection date feeds the year column, then the duration column.
            var DateProjectionVU = _formuleHelper.DateProjectionVU(donneesCouvCourante.DateEffectiveCouverture, c);
            _formuleHelper.AnneeVU(DateProjectionVU, c);
            _formuleHelper.DureeVU(c);

            var TauxDePrimeVU = _formuleHelper.TauxDePrimeVU(c);
            // The reduced surcharge rate is passed to TauxDeSurprimeVU, with null as its first
            // argument.
            var TauxSurprimeAllegeVU = _formuleHelper.TauxDeSurprimeAllegeVU(c);
            var TauxSurprimeVU = _formuleHelper.TauxDeSurprimeVU(null, TauxSurprimeAllegeVU, c);
            var TauxSurprimeTemporaireVU = _formuleHelper.TauxSurprimeTemporaireVU(c);
            // The insured amount is computed twice: its returned value drives the unit count,
            // while the life-insurance call's result is not kept.
            var MontantAssuranceVU = _formuleHelper.MontantAssuranceVU(donneesCouvCourante.MontantAssurance, c);
            _formuleHelper.MontantAssuranceVieVU(donneesCouvCourante.MontantAssurance, c);

            // The unit count is shared by the annual cost and both surcharge calculations.
            var NbrUniteVU = _formuleHelper.NbrUniteVU(MontantAssuranceVU, donneesCouvCourante.ValeurUnitaire, c);
            var PourcentageAjustementPrimeVU = _formuleHelper.PourcentageAjustementPrimeCouvVU(donneesCouvCourante.PourcentageAjustementPrime, c);

            // DonneesCouverture.ValeurUniteTaux is read through the type, so one value serves
            // every coverage; the permanent surcharge uses it too, while the temporary surcharge
            // takes only its rate and the unit count.
            var CoutAssuranceAnnuelVU = _formuleHelper.CoutAssuranceAnnuelVU(TauxDePrimeVU, DonneesCouverture.ValeurUniteTaux, NbrUniteVU,
                PourcentageAjustementPrimeVU, c);
            //Calcul Couverture Temporaire Universelle selon Assurance Vie (T100)
            var SurprimeTempAnVU = _formuleHelper.SurprimeTempAnVU(TauxSurprimeTemporaireVU, NbrUniteVU, c);

            //Calcul Couverture Permanente Universelle selon Assurance Vie (T100)
            var SurprimePermAnVU = _formuleHelper.SurprimePermAnVU(TauxSurprimeVU, DonneesCouverture.ValeurUniteTaux, NbrUniteVU,
                PourcentageAjustementPrimeVU, c);

            // The total annual surcharge combines the permanent and temporary annual surcharges.
            _formuleHelper.SurprimeAnnuelleTotaleVU(SurprimePermAnVU, SurprimeTempAnVU, c);


            // The monthly COI and both monthly surcharge deductions use the same modal factor.
            var DeductionMensuelleCOIVU = _formuleHelper.DeductionMensuelleCOIVU(CoutAssuranceAnnuelVU,
                donneesCouvCourante.FacteurModal, c);


            var DeductionMensuelleSurprimeTempVU = _formuleHelper.DeductionMensuelleSurprimeTempVU(SurprimeTempAnVU,
                donneesCouvCourante.FacteurModal, c);

            var DeductionMensuelleSurprimePermVU = _formuleHelper.DeductionMensuelleSurprimePermVU(SurprimePermAnVU,
                donneesCouvCourante.FacteurModal, c);

            // The permanent and temporary monthly surcharges combine into one surcharge deduction.
            var DeductionMensuelleSurprimeVU = _formuleHelper.DeductionMensuelleSurprimeVU(DeductionMensuelleSurprimePermVU, DeductionMensuelleSurprimeTempVU, c);

            // The coverage COI deduction is the base COI plus the combined surcharge; MMA passes
            // null here instead.
            var DeductionMensuelleCOICouvertureVU =
                _formuleHelper.DeductionMensuelleCOICouvertureVU(DeductionMensuelleCOIVU,
                    DeductionMensuelleSurprimeVU, c);

            // Both the life-insurance COI and the COI to cover depend on the combined coverage
            // deduction.
            _formuleHelper.DeductionMensuelleCOIAssVieVU(DeductionMensuelleCOICouvertureVU, c);
            _formuleHelper.DeductionCOIAComblerVU(donneesCouvs.FrequencePrime, DeductionMensuelleCOICouvertureVU, c);

            //Préparation pour la projection Gestion d'Avoir et MMA
            _formuleHelper.MontantAssuranceVUCumulAnnuelParCouv(MontantAssuranceVU, c);
            // Annual per-coverage accumulations of the insured amount, the COI deduction and the
            // surcharge deduction; T100 has no MMA cost to accumulate.
            _formuleHelper.DeductionMensuelleCOICouvertureVUCumulAnnuelParCouv(DeductionMensuelleCOICouvertureVU, c);
            _formuleHelper.DeductionMensuelleSurprimeVUCumulAnnuelParCouv(DeductionMensuelleSurprimeVU, c);

            // The cumulative COI deduction uses the maximum premium return rate and then feeds the
            // annual cumulative value.
            var ValeurCumuleeDeductionCOICouvertureVU = _formuleHelper.ValeurCumuleeDeductionCOICouvertureVU(
                DeductionMensuelleCOICouvertureVU, donneesCouvs.TauxRendementPrimeMaxVU, c);

            _formuleHelper.ValeurCumuleeAnnuelleDeductionCOICouvertureVU(ValeurCumuleeDeductionCOICouvertureVU, c);
        }
    }
}
