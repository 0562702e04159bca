/*
 * Computes the numeric steps of a universal life projection as stateless formulas. Each method
 * takes plain numbers and returns one decimal, except AgeVU, which returns an int, and no state is
 * kept between calls. Quantities that accumulate, such as cumulative amounts, present-value sums
 * and the running product in tPxVU, take the previous result as an argument, so the caller carries
 * them from one step to the next. Rounding and truncation go through CalculHelper at fixed points
 * inside each formula, and the order of those calls decides the last digits. Several methods are
 * plain pass-throughs or sums kept as separately named steps.
 */
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessComponent;
using System;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Formules.BusinessComponent
{
    public class Formules : IFormules
    {
        /// <summary>
        /// The duration is added directly to the minimum age, e.g. 35 and 2 give 37.
        /// </summary>
        public int AgeVU(int ageMinimum, int iDuree)
        {
            return ageMinimum + iDuree;
        }

        public decimal CNAPCumulatifVU(decimal cNAPVUPrecedent, decimal cNAPVU)
        {
            return cNAPVUPrecedent + cNAPVU;
        }

        public decimal CNAPVU(decimal qxVU, decimal mNARVU)
        {
            // The product of the two inputs is passed through CalculHelper.Round.
            return CalculHelper.Round(qxVU * mNARVU);
        }

        public decimal CommissionBoniVU(decimal pourcentageBoni, decimal commissionVU)
        {
            // The percentage is given in whole units, e.g. 10 and 250 give 25 before rounding.
            return CalculHelper.Round(pourcentageBoni / 100 * commissionVU);
        }

        public decimal CommissionTotaleCouvertureVU(decimal commissionVU, decimal commisionBoniVU)
        {
            return commissionVU + commisionBoniVU;
        }

        public decimal CommissionVU(decimal tauxDeCommissionVU, decimal valeurUniteTaux, decimal pourcentageAjustementCommission, decimal deductionMensuelleCOICouverturePourCommissionVUCumulAnnuelParCouv)
        {
            // Math.Max clamps a negative combined rate to 0. For example, rate 50, unit 1 and
            // adjustment -60 give 0.5 - 0.6 = -0.1, hence a commission of 0.
            return CalculHelper.Round(Math.Max(0, tauxDeCommissionVU / valeurUniteTaux / 100 + pourcentageAjustementCommission / 100) * deductionMensuelleCOICouverturePourCommissionVUCumulAnnuelParCouv);
        }

        public decimal CoutAssuranceAnnuelVU(decimal tauxDePrimeVU, decimal valeurUniteTaux, decimal nbrUniteVU, decimal pourcentageAjustementPrimeCouvVU)
        {
            // Rounds rate times units, applies the adjustment percentage and rounds again. It then
            // takes the monthly twelfth through Tronquer with 2 places and multiplies by 12, so
            // the annual figure is exactly 12 times that monthly amount.
            return 12 * CalculHelper.Tronquer(CalculHelper.Round(CalculHelper.Round(tauxDePrimeVU / valeurUniteTaux * nbrUniteVU) * pourcentageAjustementPrimeCouvVU / 100) / 12, 2);
        }

        public decimal DateExpirationVU(DateTime dateEffectiveCouverture, int finProjectionVU)
        {
            // Adds the years as months, then turns the date into the eight-digit number year *
            // 10000 + month * 100 + day by formatting it as yyyyMMdd.
            return Convert.ToDecimal(dateEffectiveCouverture.AddMonths(12 * finProjectionVU).ToString("yyyyMMdd"));
        }

        public decimal DateFinPrimesVU(DateTime dateEffectiveCouverture, int finPmtDesPrimesVU, int nombreDeMoisVU)
        {
            // The offset is 12 * finPmtDesPrimesVU - nombreDeMoisVU months, e.g. 20 and 1 give 239
            // months.
            return Convert.ToDecimal(dateEffectiveCouverture.AddMonths(12 * finPmtDesPrimesVU - nombreDeMoisVU).ToString("yyyyMMdd"));
        }

        public decimal DateProjectionVU(DateTime dateEffectiveCouv, int iDuree)
        {
            // Unlike the two methods above, iDuree counts years here and goes through AddYears.
            return Convert.ToDecimal(dateEffectiveCouv.AddYears(iDuree).ToString("yyyyMMdd"));
        }

        public decimal DeductionMensuelleCOICouverturePourCommissionVU(decimal deductionMensuelleCOIVU, decimal deductionMensuelleSurprimePourCommissionVU)
        {
            return deductionMensuelleCOIVU + deductionMensuelleSurprimePourCommissionVU;
        }

        public decimal DeductionMensuelleCOICouvertureVU(decimal deductionMensuelleCOIVU, decimal deductionMensuelleSurprimeVU)
        {
            return deductionMensuelleCOIVU + deductionMensuelleSurprimeVU;
        }

        public decimal DeductionMensuelleCOIVU(decimal coutAssuranceAnnuelVU, decimal facteurModal)
        {
            return CalculHelper.Round(coutAssuranceAnnuelVU * facteurModal);
        }

        public decimal DeductionMensuelleSurprimePermVU(decimal surprimePermAnVU, decimal facteurModal)
        {
            return CalculHelper.Round(surprimePermAnVU * facteurModal);
        }

        public decimal DeductionMensuelleSurprimeTempVU(decimal surprimeTempAnVU, decimal facteurModal)
        {
            return CalculHelper.Round(surprimeTempAnVU * facteurModal);
        }

        public decimal DeductionMensuelleSurprimeTempPourCommissionVU(decimal surprimeTempAnVU, decimal facteurModal, int inclusionCalculCommissionVU)
        {
            // inclusionCalculCommissionVU acts as a switch: 0 removes the amount and 1 keeps it.
            return CalculHelper.Round(surprimeTempAnVU * facteurModal) * inclusionCalculCommissionVU;
        }

        public decimal DeductionMensuelleSurprimeVU(decimal deductionMensuelleSurprimePermVU, decimal deductionMensuelleSurprimeTempVU)
        {
            return deductionMensuelleSurprimePermVU + deductionMensuelleSurprimeTempVU;
        }

        public decimal DeductionMensuelleSurprimePourCommissionVU(decimal deductionMensuelleSurprimePermVU, decimal deductionMensuelleSurprimeTempPourCommissionVU)
        {
            return deductionMensuelleSurprimePermVU + deductionMensuelleSurprimeTempPourCommissionVU;
        }

        public decimal MNARVU(decimal montantAssuranceFiscaliteVU, decimal reserveTheoriqueVU)
        {
            // A plain difference with no floor, so a reserve above the insured amount gives a
            // negative result.
            return montantAssuranceFiscaliteVU - reserveTheoriqueVU;
        }

        public decimal MomentInterpolationVU(int iDuree)
        {
            // The m suffix makes this decimal division, so iDuree 48 gives 0.5 rather than 0.
            return iDuree / 96m;
        }

        public decimal MontantAssuranceVU(decimal montantCouverture)
        {
            return montantCouverture;
        }

        public decimal MontantAssuranceVieVU(decimal montantCouverture)
        {
            return montantCouverture;
        }

        public decimal MontantAssuranceVieVUCumulAnnuelParCouv(decimal montantAssuranceVieVU)
        {
            return montantAssuranceVieVU;
        }

        public decimal MontantAssuranceFiscaliteVU(decimal montantCouverture)
        {
            return montantCouverture;
        }

        public decimal NbrUniteVU(decimal montantAssuranceVU, decimal valeurUnitaire)
        {
            // The unit count is the amount divided by the unit value, passed through RoundExacte
            // with 5 places.
            return CalculHelper.RoundExacte(montantAssuranceVU / valeurUnitaire, 5);
        }

        public decimal PxVU(decimal qxVU)
        {
            // When qxVU comes from QxVU, which caps it at 1, this result stays at or above 0.
            return 1 - qxVU;
        }

        public decimal QxICA8692VU(decimal vecteurQxVU, decimal valeurUniteTaux, decimal valeurUnitaire)
        {
            return CalculHelper.RoundExacte(vecteurQxVU / valeurUniteTaux / valeurUnitaire, 6);
        }

        public decimal QxVU(decimal qxICA8692, decimal pourcentageSurprime, decimal tauxSurprimeTemporaireVU)
        {
            // The percentage surcharge is applied multiplicatively and the temporary rate per
            // thousand additively, with the total capped at 1. For example, 0.002 with 50 and 1.5
            // gives 0.003 + 0.0015 = 0.0045.
            return CalculHelper.Tronquer(Math.Min(1, qxICA8692 * (1 + pourcentageSurprime / 100) + tauxSurprimeTemporaireVU / 1000), 12);
        }

        public decimal ReserveTheoriqueInterpolationVU(decimal tXRVU97, decimal tXRVU1, decimal tXPVU1, decimal tXPVU97)
        {
            // Only a floor at 0 is applied here, with no rounding; ReserveTheoriqueVUJusqua97
            // rounds after scaling this by MomentInterpolationVU.
            return Math.Max(0, tXRVU97 - tXRVU1 / tXPVU1 * tXPVU97);
        }

        public decimal ReserveTheoriqueVUJusqua97(decimal momentInterpolationVU, decimal reserveTheoriqueInterpolationVU)
        {
            return Math.Max(0, CalculHelper.Round(momentInterpolationVU * reserveTheoriqueInterpolationVU));
        }

        public decimal ReserveTheoriqueVUAPartir98(decimal tXRCourantVU, decimal tXRMinVU, decimal tXPMinVU, decimal tXPMaxVU)
        {
            // Same shape as ReserveTheoriqueInterpolationVU, but the value is rounded before the
            // floor at 0.
            return Math.Max(0, CalculHelper.Round(tXRCourantVU - tXRMinVU / tXPMinVU * tXPMaxVU));
        }

        public decimal SommeVPCashFlowBeneficeVU(decimal sommeVPCashFlowBeneficeVU, decimal vPCashFlowBeneficeCumulVU)
        {
            // Subtracts the cumulative value from the running total passed in.
            return sommeVPCashFlowBeneficeVU - vPCashFlowBeneficeCumulVU;
        }

        public decimal SommeVPCashFlowPrimeVU(decimal sommeVPCashFlowPrimeVU, decimal vPCashFlowPrimeCumulVU)
        {
            return sommeVPCashFlowPrimeVU - vPCashFlowPrimeCumulVU;
        }

        public decimal SurprimeAnnuelleTotaleVU(decimal surprimePermAnVU, decimal surprimeTempAnVU)
        {
            return surprimePermAnVU + surprimeTempAnVU;
        }

        public decimal SurprimePermAnVU(decimal tauxDeSurprimeVU, decimal valeurUniteTaux, decimal pourcentageSurprimeVU, decimal nbrUniteVU, decimal pourcentageAjustementPrimeCouvVU)
        {
            // Follows the same sequence as CoutAssuranceAnnuelVU (round, percentage, round,
            // monthly Tronquer, times 12), with the surcharge percentage applied before the unit
            // count.
            return 12 * CalculHelper.Tronquer(CalculHelper.Round(CalculHelper.Round(tauxDeSurprimeVU / valeurUniteTaux * pourcentageSurprimeVU / 100 * nbrUniteVU) * pourcentageAjustementPrimeCouvVU / 100) / 12, 2);
        }

        public decimal SurprimeTempAnVU(decimal tauxSurprimeTemporaireVU, decimal nbrUniteVU)
        {
            // The rounded amount is split into twelfths through Tronquer with 2 places, so the
            // result is 12 times that monthly amount.
            return 12 * CalculHelper.Tronquer(CalculHelper.Round(tauxSurprimeTemporaireVU * nbrUniteVU) / 12, 2);
        }

        public decimal TauxDeSurprimeVU(decimal tauxDeSurprimeNonAllegeVU, decimal tauxDeSurprimeAllegeVU)
        {
            return tauxDeSurprimeNonAllegeVU + tauxDeSurprimeAllegeVU;
        }

        public decimal TauxDeSurprimeNonAllegeVU(decimal tauxDePrimeVU)
        {
            return tauxDePrimeVU;
        }

        public decimal TauxReserveCouvertureVU(decimal reserveTheoriqueVU, decimal montantAssuranceFiscaliteVU)
        {
            // Gives the reserve as a share of the amount through Tronquer with 9 places; as with
            // any decimal division, a zero amount throws DivideByZeroException.
            return CalculHelper.Tronquer(reserveTheoriqueVU / montantAssuranceFiscaliteVU, 9);
        }

        public decimal TauxSurprimeTemporaireVU(decimal montantSurprimeTemporaire)
        {
            return montantSurprimeTemporaire;
        }

        public decimal tPxVU(decimal tpxPrecedent, decimal pxCourant)
        {
            // Running product: each call multiplies the previous result by the current px, so the
            // caller must feed back the prior value. Tronquer keeps 12 places.
            return CalculHelper.Tronquer(tpxPrecedent * pxCourant, 12);
        }

        public decimal TXPVU(decimal sommeVPCashFlowPrimeVU, decimal tPxVU, decimal vVU)
        {
            // Divides the present-value sum by tPxVU * vVU with 3 places; TXRVU below has the same
            // form.
            return CalculHelper.Tronquer(sommeVPCashFlowPrimeVU / (tPxVU * vVU), 3);
        }

        public decimal TXRVU(decimal sommeVPCashFlowBeneficeVU, decimal tPxVU, decimal vVU)
        {
            return CalculHelper.Tronquer(sommeVPCashFlowBeneficeVU / (tPxVU * vVU), 3);
        }

        public decimal ValeurCumuleeDeductionCOICouvertureVU(decimal deductionMensuelleCOICouvertureVU, decimal tauxRendementAnnuelPrimeMaxVU, int iDuree)
        {
            // The exponent counts down within each 12-month block because of the integer division
            // in (iDuree - 1) / 12: iDuree 1 gives 12, iDuree 12 gives 1 and iDuree 13 gives 12
            // again. The power is computed in double and cast back to decimal.
            return deductionMensuelleCOICouvertureVU * (decimal)Math.Pow((double)(1 + tauxRendementAnnuelPrimeMaxVU), (double)((12 * ((iDuree - 1) / 12 + 1)) - iDuree + 1));
        }

        public decimal VPCashFlowBeneficeVU(decimal montantAssuranceFiscaliteVU, decimal vVU, decimal tPxVU, decimal qxVU, decimal tauxInteretVU)
        {
            // Multiplies the amount, discount, running product and qx, adds half a period of
            // interest through (1 + tauxInteretVU / 2), then applies Tronquer with 12 places.
            return CalculHelper.Tronquer(montantAssuranceFiscaliteVU * vVU * tPxVU * qxVU * (1 + tauxInteretVU / 2), 12);
        }

        public decimal VPCashFlowBeneficeCumulVU(decimal vPCashFlowBeneficeCumulVU, decimal vPCashFlowBeneficeVU)
        {
            return vPCashFlowBeneficeCumulVU + vPCashFlowBeneficeVU;
        }

        public decimal VPCashFlowPrimeVU(decimal TauxDePrimeVU, decimal TauxDeSurprimeVU, decimal pourcentageSurprime, decimal valeurUniteTaux, decimal pourcentageAjustementPrimeCouvVU, decimal tauxSurprimeTemporaireVU, decimal valeurUnitaireFiscalite, decimal valeurUnitaire, decimal vVU, decimal tPxVU)
        {
            // Combines the base and surcharge rates per unit rate, applies the adjustment
            // percentage, then adds the temporary rate without scaling.
            decimal valeurParenthese1 = (TauxDePrimeVU + TauxDeSurprimeVU * pourcentageSurprime / 100) / valeurUniteTaux * pourcentageAjustementPrimeCouvVU / 100 + tauxSurprimeTemporaireVU;
            decimal valeurParenthese2 = vVU * tPxVU;
            // Scales by the ratio of the two unit values and by discount times running product,
            // then applies Tronquer with 12 places.
            return CalculHelper.Tronquer(valeurParenthese1 * (valeurUnitaireFiscalite / valeurUnitaire) * valeurParenthese2, 12);
        }

        public decimal VPCashFlowPrimeCumulVU(decimal vPCashFlowPrimeCumulVU, decimal vPCashFlowPrimeVU)
        {
            return vPCashFlowPrimeCumulVU + vPCashFlowPrimeVU;
        }

        public decimal vVU(decimal tauxInteretVU, decimal iDuree)
        {
            // Because iDuree is decimal, iDuree / 12 keeps fractions, so 6 gives an exponent of
            // 0.5. With tauxInteretVU 0.04 and iDuree 12 the result is 1 / 1.04, about
            // 0.961538461538. The power is computed in double before RoundExacte with 12 places.
            return CalculHelper.RoundExacte((decimal)Math.Pow((double)(1 / (1 + tauxInteretVU)), (double)(iDuree / 12)), 12);
        }
    }
}
