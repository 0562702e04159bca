/*
 * Declares the per-duration formulas of the VU calculation, each taking plain decimals or ints and
 * returning one value, so any state between steps stays with the caller. Many parameters are named
 * after other members' results, for example CNAPVU takes mNARVU, which MNARVU returns, and TXPVU
 * takes tPxVU and vVU. Those inputs have to be computed first for the current duration.
 */
using System;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessComponent
{
    public interface IFormules
    {
        /// <summary>
        /// AgeVU is the only member returning an int; it combines the minimum age with a duration
        /// index.
        /// </summary>
        int AgeVU(int ageMinimum, int iDuree);
        /// <summary>
        /// Takes the previous cumulative value plus the current CNAPVU result, so callers keep the
        /// prior result and pass it back in at each duration.
        /// </summary>
        decimal CNAPCumulatifVU(decimal cNAPVUPrecedent, decimal cNAPVU);
        decimal CNAPVU(decimal qxVU, decimal mNARVU);
        decimal CommissionBoniVU(decimal pourcentageBoni, decimal commissionVU);
        decimal CommissionTotaleCouvertureVU(decimal commissionVU, decimal commisionBoniVU);
        /// <summary>
        /// Its last input is an annual per-coverage total of
        /// DeductionMensuelleCOICouverturePourCommissionVU results that the caller accumulates; the
        /// result then joins CommissionBoniVU in CommissionTotaleCouvertureVU.
        /// </summary>
        decimal CommissionVU(decimal tauxDeCommissionVU, decimal valeurUniteTaux,
                             decimal pourcentageAjustementCommission,
                             decimal deductionMensuelleCOICouverturePourCommissionVUCumulAnnuelParCouv);
        decimal CoutAssuranceAnnuelVU(decimal tauxDePrimeVU, decimal valeurUniteTaux, decimal nbrUniteVU,
                                      decimal pourcentageAjustementPrimeCouvVU);
        /// <summary>
        /// The three date formulas take a DateTime but return decimal, so callers receive a number
        /// rather than a date.
        /// </summary>
        decimal DateExpirationVU(DateTime dateEffectiveCouverture, int finProjectionVU);
        decimal DateFinPrimesVU(DateTime dateEffectiveCouverture, int finPmtDesPrimesVU, int nombreDeMoisVU);
        decimal DateProjectionVU(DateTime dateEffectiveCouv, int iDuree);
        /// <summary>
        /// The deduction formulas form a plain chain and a PourCommission chain: permanent and
        /// temporary surcharge deductions combine into one surcharge deduction, which
        /// DeductionMensuelleCOIVU's result joins. Only the temporary PourCommission variant takes
        /// inclusionCalculCommissionVU.
        /// </summary>
        decimal DeductionMensuelleCOICouverturePourCommissionVU(decimal deductionMensuelleCOIVU,
                                                                decimal deductionMensuelleSurprimePourCommissionVU);
        decimal DeductionMensuelleCOICouvertureVU(decimal deductionMensuelleCOIVU, decimal deductionMensuelleSurprimeVU);
        decimal DeductionMensuelleCOIVU(decimal coutAssuranceAnnuelVU, decimal facteurModal);
        decimal DeductionMensuelleSurprimePermVU(decimal surprimePermAnVU, decimal facteurModal);
        decimal DeductionMensuelleSurprimeTempPourCommissionVU(decimal surprimeTempAnVU, decimal facteurModal,
                                                               int inclusionCalculCommissionVU);
        decimal DeductionMensuelleSurprimeTempVU(decimal surprimeTempAnVU, decimal facteurModal);
        decimal DeductionMensuelleSurprimePourCommissionVU(decimal deductionMensuelleSurprimePermVU,
                                                           decimal deductionMensuelleSurprimeTempPourCommissionVU);
        decimal DeductionMensuelleSurprimeVU(decimal deductionMensuelleSurprimePermVU,
                                             decimal deductionMensuelleSurprimeTempVU);
        /// <summary>
        /// MNARVU's reserve comes from one of the two ReserveTheoriqueVU members, split at 97 and
        /// 98 by name; the Jusqua97 variant also needs MomentInterpolationVU and
        /// ReserveTheoriqueInterpolationVU.
        /// </summary>
        decimal MNARVU(decimal montantAssuranceFiscaliteVU, decimal reserveTheoriqueVU);
        decimal MomentInterpolationVU(int iDuree);
        decimal MontantAssuranceVU(decimal montantCouverture);
        decimal MontantAssuranceVieVU(decimal montantCouverture);
        decimal MontantAssuranceVieVUCumulAnnuelParCouv(decimal montantCouverture);
        decimal MontantAssuranceFiscaliteVU(decimal montantCouverture);
        decimal NbrUniteVU(decimal montantAssuranceVieVU, decimal valeurUnitaire);
        decimal PxVU(decimal qxVU);
        decimal QxICA8692VU(decimal vecteurQxVU, decimal valeurUniteTaux, decimal valeurUnitaire);
        decimal QxVU(decimal qxICA8692, decimal pourcentageSurprime, decimal tauxSurprimeTemporaireVU);
        decimal ReserveTheoriqueInterpolationVU(decimal tXRVU97, decimal tXRVU1, decimal tXPVU1, decimal tXPVU97);
        decimal ReserveTheoriqueVUJusqua97(decimal momentInterpolationVU, decimal reserveTheoriqueInterpolationVU);
        decimal ReserveTheoriqueVUAPartir98(decimal tXRCourantVU, decimal tXRMinVU, decimal tXPMinVU, decimal tXPMaxVU);
        decimal SommeVPCashFlowBeneficeVU(decimal sommeVPCashFlowBeneficeVU, decimal vPCashFlowBeneficeCumulVU);
        decimal SommeVPCashFlowPrimeVU(decimal sommeVPCashFlowPrimeVU, decimal vPCashFlowPrimeCumulVU);
        decimal SurprimeAnnuelleTotaleVU(decimal surprimePermAnVU, decimal surprimeTempAnVU);
        decimal SurprimePermAnVU(decimal tauxDeSurprimeVU, decimal valeurUniteTaux, decimal pourcentageSurprimeVU,
                                 decimal nbrUniteVU, decimal pourcentageAjustementPrimeCouvVU);
        decimal SurprimeTempAnVU(decimal tauxSurprimeTemporaireVU, decimal nbrUniteVU);
        decimal TauxDeSurprimeVU(decimal tauxDeSurprimeNonAllegeVU, decimal tauxDeSurprimeAllegeVU);
        decimal TauxDeSurprimeNonAllegeVU(decimal tauxDePrimeVU);
        decimal TauxReserveCouvertureVU(decimal reserveTheoriqueVU, decimal montantAssuranceFiscaliteVU);
        decimal TauxSurprimeTemporaireVU(decimal montantSurprimeTemporaire);
        /// <summary>
        /// Takes the previous value and the current PxVU result, so the caller carries it forward
        /// from one duration to the next.
        /// </summary>
        decimal tPxVU(decimal tpxPrecedent, decimal pxCourant);
        /// <summary>
        /// TXPVU and TXRVU use running sums from SommeVPCashFlowPrimeVU and
        /// SommeVPCashFlowBeneficeVU with tPxVU and vVU; they feed the reserve formulas' tXP and
        /// tXR inputs.
        /// </summary>
        decimal TXPVU(decimal sommeVPCashFlowPrime, decimal tPxVU, decimal vVU);
        decimal TXRVU(decimal sommeVPCashFlowBeneficeVU, decimal tPxVU, decimal vVU);
        decimal ValeurCumuleeDeductionCOICouvertureVU(decimal deductionMensuelleCOICouvertureVU,
                                                      decimal tauxRendementAnnuelPrimeMaxVU, int iDuree);
        decimal VPCashFlowBeneficeVU(decimal montantAssuranceFiscaliteVU, decimal vVU, decimal tPxVU, decimal qxVU,
                                     decimal tauxInteretVU);
        decimal VPCashFlowBeneficeCumulVU(decimal vPCashFlowBeneficeCumulVU, decimal vPCashFlowBeneficeVU);
        decimal VPCashFlowPrimeVU(decimal tauxDePrimeVU, decimal tauxDeSurprimeVU, decimal pourcentageSurprime,
                                  decimal valeurUniteTaux, decimal pourcentageAjustementPrimeCouvVU,
                                  decimal tauxSurprimeTemporaireVU, decimal valeurUnitaireFiscalite,
                                  decimal valeurUnitaire, decimal vVU, decimal tPxVU);
        decimal VPCashFlowPrimeCumulVU(decimal vPCashFlowPrimeCumulVU, decimal vpCashFlowPrimeVU);
        /// <summary>
        /// iDuree is a decimal here but an int in AgeVU, DateProjectionVU and
        /// MomentInterpolationVU, so callers convert an int loop index.
        /// </summary>
        decimal vVU(decimal tauxInteretVU, decimal iDuree);
    }
}
