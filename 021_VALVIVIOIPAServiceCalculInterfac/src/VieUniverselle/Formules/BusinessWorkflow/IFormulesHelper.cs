/*
 * Declares the contract for building a coverage's calculation columns. Every member returns an
 * IColonne and takes an ICalculContext as its last argument. Many members also take the IColonne
 * returned by another member, so callers must build columns in dependency order. For example,
 * CoutAssuranceAnnuelVU needs the columns from TauxDePrimeVU, NbrUniteVU and
 * PourcentageAjustementPrimeCouvVU, so those must be built first. The context alias below makes
 * every context parameter bind to the VieUniverselle ICalculContext type, even if another imported
 * namespace declares a type with the same name.
 */
#region

using System;
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using ICalculContext = VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities.ICalculContext;

#endregion

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessWorkflow
{
    /// <summary>
    /// Implementations must supply every member. Parameters prefixed "col" expect the column
    /// returned by the member of the matching name, so one instance can be chained from the
    /// context-only members upward.
    /// </summary>
    public interface IFormulesHelper
    {
        /// <summary>
        /// A root column: it needs only the context. Its result feeds AgePlusUnVU, so it must be
        /// computed first.
        /// </summary>
        IColonne AgeVU(ICalculContext context);
        IColonne AgePlusUnVU(IColonne colAgeVU, ICalculContext context);
        IColonne AnneeVU(IColonne colDateProjectionVU, ICalculContext context);
        /// <summary>
        /// Takes the column from CNAPVU, which itself depends on QxVU and MNARVU. It is therefore
        /// one of the last columns in that chain.
        /// </summary>
        IColonne CNAPCumulatifVU(IColonne colCNAPVU, ICalculContext context);
        /// <summary>
        /// MNARVU needs ReserveTheoriqueVU, so this column sits at the end of the reserve chain.
        /// The full order is vVU and tPxVU, then the VP cash flows, the sums, TXPVU and TXRVU, the
        /// reserve, MNARVU, and finally this column.
        /// </summary>
        IColonne CNAPVU(IColonne colQxVU, IColonne colMNARVU, ICalculContext context);
        IColonne CommissionBoniVU(decimal pourcentageBoni, IColonne colCommissionVU, ICalculContext context);
        IColonne CommissionTotaleCouvertureVU(IColonne colCommissionVU, IColonne colCommissionBoniVU, ICalculContext context);
        /// <summary>
        /// The commission rates arrive as a plain list of decimals, not as a column. The deduction
        /// input must be the cumulative annual column from
        /// DeductionMensuelleCOICouverturePourCommissionVUCumulAnnuelParCouv, not the monthly one.
        /// </summary>
        IColonne CommissionVU(List<decimal> tauxDeCommissionVU, decimal valeurUniteTaux, decimal pourcentageAjustementCommission, IColonne colDeductionMensuelleCOICouverturePourCommissionVUCumulAnnuelParCouv, ICalculContext context);
        /// <summary>
        /// The per-cost members from here to CoutVMIVUCumulAnnuelParCouv follow one pattern. Each
        /// cost column takes the coverage's monthly COI deduction column, and each cumulative
        /// member takes the matching cost column.
        /// </summary>
        IColonne CoutACVU(IColonne colDeductionMensuelleCOICouvertureVU, ICalculContext context);
        IColonne CoutACVUCumulAnnuelParCouv(IColonne colCoutMMAVU, ICalculContext context);
        IColonne CoutAssuranceAnnuelVU(IColonne colTauxDePrimeVU, decimal valeurUniteTaux, IColonne colNbrUniteVU, IColonne colPourcentageAjustementPrimeCouvVU, ICalculContext context);
        IColonne CoutGAEVU(IColonne colDeductionMensuelleCOICouvertureVU, ICalculContext context);
        IColonne CoutGAEVUCumulAnnuelParCouv(IColonne colCoutGAEVU, ICalculContext context);
        IColonne CoutGAVU(IColonne colDeductionMensuelleCOICouvertureVU, ICalculContext context);
        IColonne CoutGAVUCumulAnnuelParCouv(IColonne colCoutGAVU, ICalculContext context);
        IColonne CoutMMAVU(IColonne colDeductionMensuelleCOICouvertureVU, ICalculContext context);
        IColonne CoutMMAVUCumulAnnuelParCouv(IColonne colCoutMMAVU, ICalculContext context);
        IColonne CoutVMIVU(IColonne colDeductionMensuelleCOICouvertureVU, ICalculContext context);
        IColonne CoutVMIVUCumulAnnuelParCouv(IColonne colCoutVMIVU, ICalculContext context);
        /// <summary>
        /// The date members take the coverage's effective date directly, besides the context, so
        /// they do not depend on any other column.
        /// </summary>
        IColonne DateExpirationVU(DateTime dateEffectiveCouv, ICalculContext context);
        IColonne DateFinPrimesVU(DateTime dateEffectiveCouv, ICalculContext context);
        IColonne DateProjectionVU(DateTime dateEffectiveCouv, ICalculContext context);
        /// <summary>
        /// The premium frequency is passed as an int alongside the monthly coverage deduction
        /// column.
        /// </summary>
        IColonne DeductionCOIAComblerVU(int frequencePrime, IColonne colDeductionMensuelleCOICouvertureVU, ICalculContext context);
        IColonne DeductionMensuelleCOIAssVieVU(IColonne colDeductionMensuelleCOICouvertureVU, ICalculContext context);
        IColonne DeductionMensuelleCOICouverturePourCommissionVU(IColonne colDeductionMensuelleCOIVU, IColonne colDeductionMensuelleSurprimePourCommissionVU, ICalculContext context);
        IColonne DeductionMensuelleCOICouverturePourCommissionVUCumulAnnuelParCouv(IColonne colDeductionMensuelleCOICouverturePourCommissionVU, ICalculContext context);
        /// <summary>
        /// Combines the base monthly COI column with the total surcharge column from
        /// DeductionMensuelleSurprimeVU. Both must exist before any Cout*VU or cumulative deduction
        /// is built.
        /// </summary>
        IColonne DeductionMensuelleCOICouvertureVU(IColonne colDeductionMensuelleCOIVU, IColonne colDeductionMensuelleSurprimeVU, ICalculContext context);
        IColonne DeductionMensuelleCOICouvertureVUCumulAnnuelParCouv(IColonne colDeductionMensuelleCOICouvertureVU, ICalculContext context);
        /// <summary>
        /// Needs the annual cost from CoutAssuranceAnnuelVU and a modal factor. The two surcharge
        /// deduction members below take the same kind of factor.
        /// </summary>
        IColonne DeductionMensuelleCOIVU(IColonne colCoutAssuranceAnnuelVU, decimal facteurModal, ICalculContext context);
        IColonne DeductionMensuelleSurprimePermVU(IColonne colSurprimePermAnVU, decimal facteurModal, ICalculContext context);
        /// <summary>
        /// Differs from DeductionMensuelleSurprimeTempVU only by the extra int
        /// inclusionCalculCommissionVU argument. Its output feeds the commission-specific surcharge
        /// total, not DeductionMensuelleSurprimeVU.
        /// </summary>
        IColonne DeductionMensuelleSurprimeTempPourCommissionVU(IColonne colSurprimeTempAnVU, decimal facteurModal, int inclusionCalculCommissionVU, ICalculContext context);
        IColonne DeductionMensuelleSurprimeTempVU(IColonne colSurprimeTempAnVU, decimal facteurModal, ICalculContext context);
        IColonne DeductionMensuelleSurprimePourCommissionVU(IColonne colDeductionMensuelleSurprimePermVU, IColonne colDeductionMensuelleSurprimeTempPourCommissionVU, ICalculContext context);
        IColonne DeductionMensuelleSurprimeVU(IColonne colDeductionMensuelleSurprimePermVU, IColonne colDeductionMensuelleSurprimeTempVU, ICalculContext context);
        IColonne DeductionMensuelleSurprimeVUCumulAnnuelParCouv(IColonne colDeductionMensuelleSurprimeVU, ICalculContext context);
        IColonne DureeVU(ICalculContext context);
        IColonne MNARVU(IColonne colMontantAssuranceFiscaliteVU, IColonne colReserveTheoriqueVU, ICalculContext context);
        IColonne MomentInterpolationVU(ICalculContext context);
        IColonne MontantAssuranceVU(decimal montantCouverture, ICalculContext context);
        IColonne MontantAssuranceVUCumulAnnuelParCouv(IColonne colMontantAssuranceVU, ICalculContext context);
        IColonne MontantAssuranceVieVU(decimal montantCouverture, ICalculContext context);
        IColonne MontantAssuranceFiscaliteVU(decimal montantCouverture, ICalculContext context);
        /// <summary>
        /// Takes the column from MontantAssuranceVU and a unit value. The result is reused by
        /// CoutAssuranceAnnuelVU, SurprimePermAnVU and SurprimeTempAnVU.
        /// </summary>
        IColonne NbrUniteVU(IColonne colMontantAssuranceVU, decimal valeurUnitaire, ICalculContext context);
        IColonne PxVU(IColonne QxVU, ICalculContext context);
        IColonne QxICA8692VU(decimal valeurUniteTaux, decimal valeurUnitaire, ICalculContext context);
        /// <summary>
        /// Combines QxICA8692VU's column with TauxSurprimeTemporaireVU's. Its result is required by
        /// PxVU, CNAPVU and VPCashFlowBeneficeVU.
        /// </summary>
        IColonne QxVU(IColonne colQxICA8692, IColonne colTauxSurprimeTemporaireVU, ICalculContext context);
        IColonne ReserveTheoriqueInterpolationVU(IColonne colTXRVU, IColonne colTXPVU, ICalculContext context);
        /// <summary>
        /// Takes the moment column, the interpolation column and the same TXRVU and TXPVU columns
        /// that ReserveTheoriqueInterpolationVU consumed. Pass the identical instances to both
        /// members.
        /// </summary>
        IColonne ReserveTheoriqueVU(IColonne colMomentInterpolationVU, IColonne colReserveTheoriqueInterpolationVU, IColonne colTXRVU, IColonne colTXPVU, ICalculContext context);
        IColonne SommeVPCashFlowBeneficeVU(IColonne colVPCashFlowBeneficeCumulVU, ICalculContext context);
        IColonne SommeVPCashFlowPrimeVU(IColonne colVPCashFlowPrimeCumulVU, ICalculContext context);
        IColonne PourcentageAjustementPrimeCouvVU(decimal pourcentageAjustementPrime, ICalculContext context);
        IColonne SurprimeAnnuelleTotaleVU(IColonne colSurprimePermAnVU, IColonne colSurprimeTempAnVU, ICalculContext context);
        IColonne SurprimePermAnVU(IColonne colTauxDeSurprimeVU, decimal valeurUniteTaux, IColonne colNbrUniteVU, IColonne colPourcentageAjustementPrimeCouvVU, ICalculContext context);
        IColonne SurprimeTempAnVU(IColonne colTauxSurprimeTemporaireVU, IColonne colNbrUniteVU, ICalculContext context);
        IColonne TauxDePrimeVU(ICalculContext context);
        IColonne TauxDeSurprimeVU(IColonne colTauxDeSurprimeNonAllegeVU, IColonne colTauxDeSurprimeAllegeVU, ICalculContext context);
        IColonne TauxDeSurprimeAllegeVU(ICalculContext context);
        IColonne TauxDeSurprimeNonAllegeVU(IColonne colTauxDePrimeVU, ICalculContext context);
        IColonne TauxReserveCouvertureVU(IColonne colReserveTheoriqueVU, IColonne colMontantAssuranceFiscaliteVU, ICalculContext context);
        IColonne TauxSurprimeTemporaireVU(ICalculContext context);
        IColonne tPxVU(IColonne colPx, ICalculContext context);
        /// <summary>
        /// Uses the summed prime cash flows together with tPxVU and vVU. TXRVU below additionally
        /// needs the fiscal insured amount.
        /// </summary>
        IColonne TXPVU(IColonne colSommeVPCashFlowPrimeVU, IColonne coltPxVU, IColonne colvVU, ICalculContext context);
        IColonne TXRVU(IColonne colMontantAssuranceFiscaliteVU, IColonne colSommeVPCashFlowBeneficeVU, IColonne coltPxVU, IColonne colvVU, ICalculContext context);
        /// <summary>
        /// Cumulates the monthly coverage deduction with a list of decimal rates instead of a
        /// column. ValeurCumuleeAnnuelleDeductionCOICouvertureVU then consumes this result.
        /// </summary>
        IColonne ValeurCumuleeDeductionCOICouvertureVU(IColonne colDeductionMensuelleCOICouvertureVU, List<decimal> tauxRendementPrimeMaxVU, ICalculContext context);
        IColonne ValeurCumuleeAnnuelleDeductionCOICouvertureVU(IColonne colValeurCumuleeDeductionCOICouvertureVU, ICalculContext context);
        IColonne VPCashFlowBeneficeVU(IColonne colMontantAssuranceFiscaliteVU, IColonne colvVU, IColonne coltPxVU, IColonne colQxVU, decimal tauxInteretVU, ICalculContext context);
        IColonne VPCashFlowBeneficeCumulVU(IColonne colVPCashFlowBeneficeVU, ICalculContext context);
        /// <summary>
        /// Takes the largest argument list here: three unit values, the prime and surcharge rate
        /// columns, the adjustment column, and vVU and tPxVU. VPCashFlowPrimeCumulVU then takes
        /// this column, and SommeVPCashFlowPrimeVU takes that one.
        /// </summary>
        IColonne VPCashFlowPrimeVU(IColonne colTauxDePrimeVU, IColonne colTauxDeSurprimeVU, decimal valeurUniteTaux, IColonne colPourcentageAjustementPrimeCouvVU, IColonne colTauxSurprimeTemporaireVU, decimal valeurUnitaireFiscalite, decimal valeurUnitaire, IColonne colvVU, IColonne coltPxVU, ICalculContext context);
        IColonne VPCashFlowPrimeCumulVU(IColonne colVpCashFlowPrimeVU, ICalculContext context);
        /// <summary>
        /// A root of the reserve chain: it needs only an interest rate and the context.
        /// VPCashFlowBeneficeVU should receive the same rate.
        /// </summary>
        IColonne vVU(decimal tauxInteretVU, ICalculContext context);
    }
}
