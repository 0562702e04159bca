/*
 * Fills one coverage's temporary projection table by running a fixed chain of IFormulesHelper
 * formulas over a CalculContext. The context wraps the caller's table. Columns returned by earlier
 * formulas feed later ones, so the calls follow dependency order: age and date, rates, insured
 * amount and units, annual costs, monthly deductions, per-coverage annual totals, and finally
 * accumulated values.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities.Tableau;
using ICalculContext = VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities.ICalculContext;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessWorkflow.Projections
{
    public class WorkflowProjectionVUTemporaire : Workflow
    {

        private readonly IFormulesHelper _formuleHelper;
        public WorkflowProjectionVUTemporaire(IFormulesHelper formuleHelper)
        {
            _formuleHelper = formuleHelper;
        }
        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // NombreDeMoisVU and EstPremiereCouverture are not set here, so the context holds 0
            // and false for them; Tableau is the instance the caller passed in.
            ICalculContext calculContext = new CalculContext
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


            IColonne ColAgeVU = _formuleHelper.AgeVU(calculContext);
            _formuleHelper.AgePlusUnVU(ColAgeVU, calculContext);
            IColonne ColDateVU = _formuleHelper.DateProjectionVU(donneesCouvCourante.DateEffectiveCouverture, calculContext);
            _formuleHelper.AnneeVU(ColDateVU, calculContext);
            _formuleHelper.DureeVU(calculContext);
            // The prime rate column feeds the non-allégé surprime rate, which feeds
            // TauxDeSurprimeVU with null as its second argument; the temporary surprime rate is
            // built on its own.
            IColonne ColTxPrime = _formuleHelper.TauxDePrimeVU(calculContext);
            IColonne ColTxSurprimeNonAllege = _formuleHelper.TauxDeSurprimeNonAllegeVU(ColTxPrime, calculContext);
            IColonne ColTxSurprime = _formuleHelper.TauxDeSurprimeVU(ColTxSurprimeNonAllege,null, calculContext);
            IColonne ColTxSurprimeTemp = _formuleHelper.TauxSurprimeTemporaireVU(calculContext);

            IColonne ColMntAssVU = _formuleHelper.MontantAssuranceVU(donneesCouvCourante.MontantAssurance, calculContext);
            _formuleHelper.MontantAssuranceVieVU(donneesCouvCourante.MontantAssurance, calculContext);
            // The unit count comes from the insured amount column and the coverage's
            // ValeurUnitaire, and it is reused by the annual cost and both annual surprime
            // formulas.
            IColonne ColNbrUnite = _formuleHelper.NbrUniteVU(ColMntAssVU, donneesCouvCourante.ValeurUnitaire, calculContext);
            IColonne ColPourcAjustement = _formuleHelper.PourcentageAjustementPrimeCouvVU(donneesCouvCourante.PourcentageAjustementPrime, calculContext);

            //Calcul des couts d'assurance annuel
            IColonne ColCoutAssuranceAnnuel = _formuleHelper.CoutAssuranceAnnuelVU(ColTxPrime, DonneesCouverture.ValeurUniteTaux, ColNbrUnite, ColPourcAjustement, calculContext);
            // CoutAssuranceAnnuelVU and SurprimePermAnVU combine a rate column with
            // ValeurUniteTaux, the unit count and the adjustment percentage, while
            // SurprimeTempAnVU uses only its rate column and the unit count.
            IColonne ColSurprimeTempAn = _formuleHelper.SurprimeTempAnVU(ColTxSurprimeTemp, ColNbrUnite, calculContext);
            IColonne ColSurprimePermAn = _formuleHelper.SurprimePermAnVU(ColTxSurprime, DonneesCouverture.ValeurUniteTaux, ColNbrUnite, ColPourcAjustement, calculContext);

            _formuleHelper.SurprimeAnnuelleTotaleVU(ColSurprimePermAn, ColSurprimeTempAn, calculContext);

            //Calcul des deductions mensuelles
            IColonne ColDeducMensuelleCOI = _formuleHelper.DeductionMensuelleCOIVU(ColCoutAssuranceAnnuel, donneesCouvCourante.FacteurModal, calculContext);
            // Each monthly deduction comes from its annual column and the coverage's FacteurModal.
            // The permanent and temporary parts combine into the surprime deduction, which then
            // joins the COI deduction to give the coverage total used by every later step.
            IColonne ColDeducMensuelleSurprimeTemp = _formuleHelper.DeductionMensuelleSurprimeTempVU(ColSurprimeTempAn, donneesCouvCourante.FacteurModal, calculContext);
            IColonne ColDeducMensuelleSurprimePerm = _formuleHelper.DeductionMensuelleSurprimePermVU(ColSurprimePermAn, donneesCouvCourante.FacteurModal, calculContext);
            IColonne ColDeducMensuelleSurprime = _formuleHelper.DeductionMensuelleSurprimeVU(ColDeducMensuelleSurprimePerm, ColDeducMensuelleSurprimeTemp, calculContext);
            IColonne ColDeducMensuelleCOICouverture = _formuleHelper.DeductionMensuelleCOICouvertureVU(ColDeducMensuelleCOI, ColDeducMensuelleSurprime, calculContext);
            _formuleHelper.DeductionMensuelleCOIAssVieVU(ColDeducMensuelleCOICouverture, calculContext);

            // DeductionCOIAComblerVU pairs the shared FrequencePrime with the coverage's monthly
            // total.
            _formuleHelper.DeductionCOIAComblerVU(donneesCouvs.FrequencePrime, ColDeducMensuelleCOICouverture, calculContext);

            // The three per-coverage annual accumulations read columns already built above, and
            // their return values are not kept.
            _formuleHelper.MontantAssuranceVUCumulAnnuelParCouv(ColMntAssVU, calculContext);
            _formuleHelper.DeductionMensuelleCOICouvertureVUCumulAnnuelParCouv(ColDeducMensuelleCOICouverture, calculContext);
            _formuleHelper.DeductionMensuelleSurprimeVUCumulAnnuelParCouv(ColDeducMensuelleSurprime, calculContext);

            //Calcul de la valeur cumulée des déductions
            IColonne ColValCumulDeducMensuelleCOICouv = _formuleHelper.ValeurCumuleeDeductionCOICouvertureVU(ColDeducMensuelleCOICouverture, donneesCouvs.TauxRendementPrimeMaxVU, calculContext);
            // The accumulated deduction value uses the shared TauxRendementPrimeMaxVU vector, and
            // its annual version must come after it because it reads that column.
            _formuleHelper.ValeurCumuleeAnnuelleDeductionCOICouvertureVU(ColValCumulDeducMensuelleCOICouv, calculContext);
        }
    }
}
