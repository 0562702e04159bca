/*
 * Declares the contract for the column formulas of the Traditionnel calculation. Every member
 * takes the shared ICalculContext as its last argument and returns either one IColonne or a
 * sequence of them. Inputs are decimals, dates, flags, rate lists or columns, and many parameters
 * are named after other members' results, so callers build columns in dependency order:
 * DateProjection before Annee, or Qx before Px and tPx. Several sequence-returning members have a
 * matching member that takes that sequence and returns one column. The using alias binds
 * ICalculContext to the Traditionnel BusinessEntities type, and it wins over any same-named type
 * reached through the other imported namespace.
 */
namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow
{
    using System.Collections.Generic;

    using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
    using ICalculContext = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.ICalculContext;

    /// <summary>
    ///     Fabrique pour l'obtention et l'exécution des formules
    /// </summary>
    public interface IFormulesHelper
    {
        /// <summary>
        /// Takes nothing but the context. Any input it needs therefore comes from the context or
        /// from the implementing object, and the same holds for Duree, MomentInterpolation,
        /// IndicateurGRPAvecGRPD and the other context-only members further down.
        /// </summary>
        IColonne Age(ICalculContext context);
        /// <summary>
        /// Takes the age column as an argument rather than reading it from the context. The caller
        /// chooses which age column is shifted, normally the one Age returned.
        /// </summary>
        IColonne AgePlusUn(IColonne colAge, ICalculContext context);
        /// <summary>
        /// Its only column input is named after DateProjection's result. That date column must be
        /// built first, from the coverage effective date.
        /// </summary>
        IColonne Annee(IColonne colDateProjection, ICalculContext context);
        /// <summary>
        /// Combines columns named after the results of ValeurRachatGarantie,
        /// TauxDePrimeUniqueNetteAnnuel and MontantAssurance. Two separate unit scales are passed:
        /// valeurUniteTaux and valeurUniteTauxAL. Both are plain decimals, so swapping them still
        /// compiles and no type check catches the mix-up.
        /// </summary>
        IColonne AssuranceLibereeGarantie(IColonne colValeurRachatGarantie, IColonne colTauxDePrimeUniqueNetteAnnuel, decimal valeurUniteTaux, decimal valeurUniteTauxAL, IColonne colMontantAssurance, ICalculContext context);
        /// <summary>
        /// Takes two column sequences, one named after Qx's result and one after MNAR's, and
        /// returns a sequence. MNAR itself needs ReserveTheorique's output, so the whole reserve
        /// chain must be finished before this member can run.
        /// </summary>
        IEnumerable<IColonne> CNAP(IEnumerable<IColonne> colsQx, IEnumerable<IColonne> colsMNAR, ICalculContext context);
        /// <summary>
        /// Folds the sequence from CNAP into a single column. It follows the same reduce-to-one
        /// shape as MNARCouverture, ReserveTheoriqueCouverture and the Surprime...Couv members.
        /// </summary>
        IColonne CNAPCouverture(IEnumerable<IColonne> colsCNAP, ICalculContext context);
        /// <summary>
        /// The first of many ...CumulAnnuelParCouv members. Each takes one modal column plus a
        /// decimal facteurFrequence and returns a single column. The frequency factor is the only
        /// extra input, so any annual accumulation rests on that number and on the row layout of
        /// the column.
        /// </summary>
        IColonne COIModalCumulAnnuelParCouv(IColonne colCoutAssuranceModal, decimal facteurFrequence, ICalculContext context);
        /// <summary>
        /// The commission rates arrive as a raw List&lt;decimal&gt; rather than a column. The
        /// implementation must map list entries onto projection rows itself, and nothing in the
        /// signature ties the list length to the number of rows.
        /// </summary>
        IColonne Commission(List<decimal> tauxDeCommission, decimal valeurUniteTaux, decimal pourcentageAjustementCommission, IColonne colPrimeCommissionable, ICalculContext context);
        IColonne CommissionBoni(decimal pourcentageBoni, IColonne colCommission, ICalculContext context);
        IColonne CommissionTotaleCouverture(IColonne colCommission, IColonne colCommisionBoni, ICalculContext context);
        /// <summary>
        /// The first cost-of-insurance variant. It multiplies together a coverage rate column, a
        /// unit scale, a unit-count column and an adjustment-percentage column. CoutAssuranceCie,
        /// CoutAssuranceSansRabais and the CoutAssuranceBase... members further down share this
        /// exact parameter shape. They differ only in which rate and unit-count columns feed them,
        /// for example NbrUniteRMC for the SansRabais case.
        /// </summary>
        IColonne CoutAssurance(IColonne colTauxDePrimeCouverture, decimal valeurUniteTaux, IColonne colNbrUnite, IColonne colPourcentageAjustementPrimeCouv, ICalculContext context);
        IColonne CoutAssuranceCie(IColonne colTauxDePrimeCouvertureCie, decimal valeurUniteTaux, IColonne colNbrUniteCie, IColonne colPourcentageAjustementPrimeCouv, ICalculContext context);
        IColonne CoutAssuranceSansRabais(IColonne colTauxDePrimeCouvertureSansRabais, decimal valeurUniteTaux, IColonne colNbrUniteRMC, IColonne colPourcentageAjustementPrimeCouv, ICalculContext context);
        /// <summary>
        /// Converts an annual cost column to a modal one with a decimal valeurModale. The
        /// BaseAvecGAV, BaseMG, BaseAvecGMGE, BaseAvecGRPD and Cie variants below apply the same
        /// conversion to their own cost columns.
        /// </summary>
        IColonne CoutAssuranceModal(IColonne colCoutAssurance, decimal valeurModale, ICalculContext context);
        IColonne CoutAssuranceModalBaseAvecGAV(IColonne colCoutAssuranceBaseAvecGAV, decimal valeurModale, ICalculContext context);
        IColonne CoutAssuranceModalBaseMG(IColonne colCoutAssuranceBaseMG, decimal valeurModale, ICalculContext context);
        IColonne CoutAssuranceModalBaseAvecGMGE(IColonne colCoutAssuranceBaseAvecGMGE, decimal valeurModale, ICalculContext context);
        IColonne CoutAssuranceModalBaseAvecGRPD(IColonne colCoutAssuranceBaseAvecGRPD, decimal valeurModale, ICalculContext context);
        IColonne CoutAssuranceModalCie(IColonne colCoutAssuranceCie, decimal valeurModale, ICalculContext context);
        /// <summary>
        /// Takes a premium column and the company disbursement column, so DebourseAnnuelCie must
        /// run first. The monthly and modal shareholder members repeat this pairing with
        /// PrimeMensuelle or PrimeModale and their matching ...Cie disbursement columns.
        /// </summary>
        IColonne DebourseAnnuelActionnaire(IColonne colPrimeAnnuelle, IColonne colDebourseAnnuelCie, ICalculContext context);
        /// <summary>
        /// Built from three company-side columns: CoutAssuranceCie, SurprimePermAnCouvCie and
        /// FraisCouvertureCie. The Cie cost, surcharge and fee chains must therefore all be
        /// finished before any disbursement is computed.
        /// </summary>
        IColonne DebourseAnnuelCie(IColonne colCoutAssuranceCie, IColonne colSurprimePermAnCouvCie, IColonne colFraisCouvertureCie, ICalculContext context);
        IColonne DebourseMensuelActionnaire(IColonne colPrimeMensuelle, IColonne colDebourseMensuelCie, ICalculContext context);
        /// <summary>
        /// The monthly variant takes facteurModal, while the modal variant below takes
        /// valeurModale. The two scaling decimals are distinct inputs and are not interchangeable
        /// at the call site.
        /// </summary>
        IColonne DebourseMensuelCie(IColonne colCoutAssuranceCie, IColonne colSurprimePermAnCouvCie, decimal facteurModal, IColonne colFraisCouvertureMensuelCie, ICalculContext context);
        IColonne DebourseModalActionnaire(IColonne colPrimeModale, IColonne colDebourseModalCie, ICalculContext context);
        IColonne DebourseModalActionnaireCumulAnnuelParCouv(IColonne colDebourseModalActionnaire, decimal facteurFrequence, ICalculContext context);
        IColonne DebourseModalCie(IColonne colCoutAssuranceCie, IColonne colSurprimePermAnCouvCie, decimal valeurModale, IColonne colFraisCouvertureModalCie, ICalculContext context);
        IColonne DebourseModalCieCumulAnnuelParCouv(IColonne colDebourseModalCie, decimal facteurFrequence, ICalculContext context);
        /// <summary>
        /// The three date members each start from a single DateTime effective date. DateFinPrimes
        /// also takes a month count, so the end-of-premium column depends on nombreMois in addition
        /// to the context.
        /// </summary>
        IColonne DateExpiration(System.DateTime dateEffectiveCouv, ICalculContext context);
        IColonne DateFinPrimes(System.DateTime dateEffectiveCouv, int nombreMois, ICalculContext context);
        IColonne DateProjection(System.DateTime dateEffectiveCouv, ICalculContext context);
        IColonne Duree(ICalculContext context);
        /// <summary>
        /// Compares a parameter named after RemboursementDesPrimesAnnuellesParCouvLiee's result
        /// with the parent coverage's MG amount. The linked coverage's refund chain and the
        /// parent's MG amount must both exist beforehand.
        /// </summary>
        IColonne DureeGRPTropEleveeParCouvLiee(IColonne colRemboursementDesPrimesAnnuellesParCouvLiee, IColonne colMontantAssuranceMGCouvParent, ICalculContext context);
        /// <summary>
        /// The only fee member with flags. premiereCouverture and indicateurFraisBase, together
        /// with the base and supplementary policy fees, select which fee applies to this coverage.
        /// The Cie and Principale variants take just one fee amount and no flags.
        /// </summary>
        IColonne FraisCouverture(decimal fraisPoliceBase, decimal fraisPoliceSupplementaire, decimal valeurUniteTaux, bool premiereCouverture, bool indicateurFraisBase, ICalculContext context);
        IColonne FraisCouvertureCie(decimal fraisPoliceBase, decimal valeurUniteTaux, ICalculContext context);
        IColonne FraisCouvertureMensuel(IColonne colFraisCouverture, decimal facteurModal, ICalculContext context);
        IColonne FraisCouvertureMensuelCie(IColonne colFraisCouvertureCie, decimal facteurModal, ICalculContext context);
        IColonne FraisCouvertureModal(IColonne colFraisCouverture, decimal valeurModale, ICalculContext context);
        IColonne FraisCouvertureModalCie(IColonne colFraisCouvertureCie, decimal valeurModale, ICalculContext context);
        IColonne FraisCouvertureModalCumulAnnuelParCouv(IColonne colFraisCouvertureModal, decimal facteurFrequence, ICalculContext context);
        IColonne FraisCouverturePrincipale(decimal fraisPolicePrincipal, decimal valeurUniteTaux, ICalculContext context);
        IColonne FraisCouverturePrincipaleModal(IColonne colFraisCouverturePrincipale, decimal valeurModale, ICalculContext context);
        IColonne IndicateurGRPAvecGRPD(ICalculContext context);
        /// <summary>
        /// Both 120-percent rule indicators take an annual cumulated premium column, an insured
        /// amount column and a coverage identifier string. The AvecGRP form uses the
        /// linked-coverage premium and the parent's amount with the parent identifier. The SansGRP
        /// form uses the coverage's own columns and identifier.
        /// </summary>
        IColonne IndicateurRegle120PctAvecGRP(IColonne colPrimeModaleCumulAnnuelParCouvLiee, IColonne colMontantAssuranceCouvParent, string idCouvertureParent, ICalculContext context);
        IColonne IndicateurRegle120PctSansGRP(IColonne colPrimeModaleCumulAnnuelParCouv, IColonne colMontantAssurance, string idCouverture, ICalculContext context);
        /// <summary>
        /// Pairs two sequences, one named after MontantAssuranceFiscalite's result and one after
        /// ReserveTheorique's. The two sequences are expected to line up element by element, though
        /// the signature does not enforce equal lengths.
        /// </summary>
        IEnumerable<IColonne> MNAR(IEnumerable<IColonne> colsMontantAssuranceFiscalite, IEnumerable<IColonne> colsReserveTheorique, ICalculContext context);
        IColonne MNARCouverture(IEnumerable<IColonne> colsMNAR, ICalculContext context);
        /// <summary>
        /// Takes only the context. Its result is passed as colMomentInterpolation to
        /// ReserveTheorique and ReserveTheoriqueT1.
        /// </summary>
        IColonne MomentInterpolation(ICalculContext context);
        /// <summary>
        /// The MontantAssurance... builders start from a single decimal coverage amount and produce
        /// a column. MontantAssuranceFiscalite is the exception: it returns a sequence, which later
        /// feeds MNAR, ReserveTheorique and VPCashFlowPrime.
        /// </summary>
        IColonne MontantAssurance(decimal montantCouverture, ICalculContext context);
        IColonne MontantAssuranceAmeliore(IColonne colMontantCouverture, IColonne colSupplementAssurance, ICalculContext context);
        IColonne MontantAssuranceEPI(ICalculContext context);
        IColonne MontantAssuranceEPICie(ICalculContext context);
        IColonne MontantAssuranceEPISansRabais(ICalculContext context);
        /// <summary>
        /// Returns several columns from one amount. Downstream members consume this as
        /// colsMontantAssuranceFiscalite, so the number of columns it yields fixes the width of the
        /// MNAR and reserve sequences.
        /// </summary>
        IEnumerable<IColonne> MontantAssuranceFiscalite(decimal montantCouverture, ICalculContext context);
        IColonne MontantAssuranceMG(decimal montantCouverture, ICalculContext context);
        IColonne MontantAssuranceOS(decimal montantCouverture, ICalculContext context);
        IColonne MontantAssuranceOSLiee(decimal montantCouverture, ICalculContext context);
        IColonne MontantAssurancePayableMGCouvLiee(IColonne colMontantAssuranceMGCouvParent, IColonne colRemboursementDesPrimesParCouvLiee, ICalculContext context);
        IColonne MontantAssuranceVie(decimal montantCouverture, ICalculContext context);
        /// <summary>
        /// Mixes two decimals with a supplement column. The column parameter is named after
        /// SupplementAssurance's result, so SupplementAssurance must run first.
        /// </summary>
        IColonne MontantAssuranceVieGaranti(decimal montantAssurance, decimal montantAssuranceVieGaranti, IColonne supplementAssurance, ICalculContext context);
        IColonne MontantGAV(decimal montantCouverture, ICalculContext context);
        IColonne MontantInvaliditePartielle(decimal montantAssurance, ICalculContext context);
        /// <summary>
        /// All three unit-count members take an amount column, a matching EPI amount column and a
        /// decimal unit value. Each is paired with its own EPI builder: EPI, EPICie or
        /// EPISansRabais. The resulting unit counts feed the cost, surcharge and surrender-value
        /// members.
        /// </summary>
        IColonne NbrUnite(IColonne colMontantAssurance, IColonne colMontantAssuranceEPI, decimal valeurUnitaire, ICalculContext context);
        IColonne NbrUniteCie(IColonne colMontantAssurance, IColonne colMontantAssuranceEPICie, decimal valeurUnitaire, ICalculContext context);
        IColonne NbrUniteRMC(IColonne colMontantAssurance, IColonne colMontantAssuranceEPISansRabais, decimal valeurUnitaire, ICalculContext context);
        IColonne PourcentageAjustementPrimeCouv(decimal pourcentageAjustementPrime, ICalculContext context);
        IColonne PourcentagePrestationSanteParCouvLiee(List<decimal> tauxRemboursementDesPrimes, decimal valeurUniteTaux, ICalculContext context);
        IColonne PourcentageRemboursementPrimesParCouvLiee(List<decimal> tauxRemboursementDesPrimes, decimal valeurUniteTaux, ICalculContext context);
        /// <summary>
        /// Sums four annual components: cost, permanent surcharge, temporary surcharge and fee
        /// column. The Base... variants follow the same shape. PrimeAnnuelleBaseMG has no temporary
        /// surcharge parameter.
        /// </summary>
        IColonne PrimeAnnuelle(IColonne colCoutAssurance, IColonne colSurprimePermAnCouv, IColonne colSurprimeTempAnCouv, IColonne colFraisCouverture, ICalculContext context);
        IColonne PrimeAnnuelleBaseAvecGAV(IColonne colCoutAssuranceBaseAvecGAV, IColonne colSurprimePermAnCouv, IColonne colSurprimeTempAnCouv, IColonne colFraisCouverture, ICalculContext context);
        IColonne PrimeAnnuelleBaseAvecGMGE(IColonne colCoutAssuranceBaseAvecGMGE, IColonne colSurprimePermAnCouv, IColonne colSurprimeTempAnCouv, IColonne colFraisCouverture, ICalculContext context);
        IColonne PrimeAnnuelleBaseAvecGRPD(IColonne colCoutAssuranceBaseAvecGRPD, IColonne colSurprimePermAnCouv, IColonne colSurprimeTempAnCouv, IColonne colFraisCouverture, ICalculContext context);
        IColonne PrimeAnnuelleBaseMG(IColonne colCoutAssuranceBaseMG, IColonne colSurprimePermAnCouvBaseMG, IColonne colFraisCouverture, ICalculContext context);
        /// <summary>
        /// Takes the regular annual premium column alongside the rebate-free components and three
        /// flags. The flags presumably choose between the rebate-free figure and the ordinary
        /// premium column; the signature shows only that both are available to the implementation.
        /// </summary>
        IColonne PrimeAnnuelleSansRabais(IColonne colCoutAssuranceSansRabais, IColonne colSurprimePermAnCouvSansRabais, IColonne colSurprimeTempAnCouv, IColonne colFraisCouverture, IColonne colPrimeAnnuelle, bool indicateurRMCPotentiel, bool rabaisPresentSurIllustration, bool exclusionExoInv, ICalculContext context);
        IColonne PrimeCommissionable(IColonne colCoutAssurance, IColonne colSurprimePermAnCouv, IColonne colSurprimeTempAnCouvPourCommission, IColonne colFraisCouverture, ICalculContext context);
        /// <summary>
        /// Takes the modal premium and returns a cumulative column. Cumulation is over the
        /// projection rows, and no frequency factor is involved.
        /// </summary>
        IColonne PrimeCumulative(IColonne colPrimeModale, ICalculContext context);
        IColonne PrimeCumulativeAnnuelleParCouvLiee(IColonne colPrimeAnnuelleCouvParent, ICalculContext context);
        IColonne PrimeCumulativeCumulAnnuelParCouv(IColonne colPrimeModaleCumulAnnuelParCouv, ICalculContext context);
        /// <summary>
        /// Its second parameter is capitalised, unlike every other parameter. It carries the column
        /// returned by PourcentageRemboursementPrimesParCouvLiee, which comes from a rate list and
        /// a unit scale.
        /// </summary>
        IColonne PrimeCumulativeCumulAnnuelParCouvLiee(IColonne colPrimeCumulativeCumulAnnuelParCouvParent, IColonne PourcentageRemboursementPrimesParCouvLiee, ICalculContext context);
        IColonne PrimeDeBasePourCBR(IColonne colPrimeModaleCumulAnnuelParCouv, ICalculContext context);
        IColonne PrimeMensuelle(IColonne colCoutAssurance, IColonne colSurprimePermAnCouv, IColonne colSurprimeTempAnCouv, decimal facteurModal, IColonne colFraisCouvertureMensuel, ICalculContext context);
        IColonne PrimeMensuelleBaseAvecGAV(IColonne colCoutAssuranceBaseAvecGAV, IColonne colSurprimePermAnCouvBaseAvecGAV, decimal facteurModal, IColonne colFraisCouvertureMensuel, ICalculContext context);
        IColonne PrimeMensuelleBaseAvecGRPD(IColonne colCoutAssuranceBaseAvecGRPD, IColonne colSurprimePermAnCouvBaseAvecGRPD, decimal facteurModal, IColonne colFraisCouvertureMensuel, ICalculContext context);
        IColonne PrimeMensuelleBaseAvecGMGE(IColonne colCoutAssuranceBaseAvecGMGE, IColonne colSurprimePermAnCouvBaseAvecGMGE, decimal facteurModal, IColonne colFraisCouvertureMensuel, ICalculContext context);
        IColonne PrimeMensuelleBaseMG(IColonne colCoutAssuranceBaseMG, IColonne colSurprimePermAnCouvBaseMG, decimal facteurModal, IColonne colFraisCouvertureMensuel, ICalculContext context);
        /// <summary>
        /// Combines the regular monthly premium with the GRPD, GMGE and GAV monthly columns. Those
        /// three must be computed first, and each of them depends in turn on PrimeMensuelle,
        /// PrimeMensuelleBaseMG and one or two Base... monthly columns.
        /// </summary>
        IColonne PrimeMensuelleBaseMGDeuxOptions(IColonne colPrimeMensuelle, IColonne colPrimeMensuelleGRPD, IColonne colPrimeMensuelleGMGE, IColonne colPrimeMensuelleGAV, ICalculContext context);
        /// <summary>
        /// The GAV, GMGE and GRPD monthly members each take the full monthly premium, the MG base
        /// premium and one or two Base... premiums. Their parameter sets differ: GMGE takes both
        /// the GRPD and GAV base columns, while GAV and GRPD take the GMGE base.
        /// </summary>
        IColonne PrimeMensuelleGAV(IColonne colPrimeMensuelle, IColonne colPrimeMensuelleBaseMG, IColonne colPrimeMensuelleBaseAvecGMGE, ICalculContext context);
        IColonne PrimeMensuelleGMGE(IColonne colPrimeMensuelle, IColonne colPrimeMensuelleBaseMG, IColonne colPrimeMensuelleBaseAvecGRPD, IColonne colPrimeMensuelleBaseAvecGAV, ICalculContext context);
        IColonne PrimeMensuelleGRPD(IColonne colPrimeMensuelle, IColonne colPrimeMensuelleBaseMG, IColonne colPrimeMensuelleBaseAvecGMGE, ICalculContext context);
        IColonne PrimeModale(IColonne colCoutAssurance, IColonne colSurprimePermAnCouv, IColonne colSurprimeTempAnCouv, decimal valeurModale, IColonne colFraisCouvertureModal, ICalculContext context);
        /// <summary>
        /// A single-column transform of the modal premium. The same shape repeats for the AE,
        /// AssuranceVie, EPI, FR, FRE, GA, GAE, GRP, MMA, MU, OA and OS members. Each has a
        /// matching ...CumulAnnuelParCouv member taking facteurFrequence, except AssuranceVie, GRP,
        /// OA and OS, which have none.
        /// </summary>
        IColonne PrimeModaleAC(IColonne colPrimeModale, ICalculContext context);
        IColonne PrimeModaleACCumulAnnuelParCouv(IColonne colPrimeModaleAC, decimal facteurFrequence, ICalculContext context);
        IColonne PrimeModaleAssuranceVie(IColonne colPrimeModale, ICalculContext context);
        IColonne PrimeModaleAE(IColonne colPrimeModale, ICalculContext context);
        IColonne PrimeModaleAECumulAnnuelParCouv(IColonne colPrimeModaleAE, decimal facteurFrequence, ICalculContext context);
        IColonne PrimeModaleBaseAvecGAV(IColonne colCoutAssuranceBaseAvecGAV, IColonne colSurprimePermAnCouvBaseAvecGAV, decimal valeurModale, IColonne colFraisCouvertureModal, ICalculContext context);
        IColonne PrimeModaleBaseAvecGMGE(IColonne colCoutAssuranceBaseAvecGMGE, IColonne colSurprimePermAnCouvBaseAvecGMGE, decimal valeurModale, IColonne colFraisCouvertureModal, ICalculContext context);
        IColonne PrimeModaleBaseAvecGRPD(IColonne colCoutAssuranceBaseAvecGRPD, IColonne colSurprimePermAnCouvBaseAvecGRPD, decimal valeurModale, IColonne colFraisCouvertureModal, ICalculContext context);
        IColonne PrimeModaleBaseMG(IColonne colCoutAssuranceBaseMG, IColonne colSurprimePermAnCouvBaseMG, decimal valeurModale, IColonne colFraisCouvertureModal, ICalculContext context);
        IColonne PrimeModaleBaseMGCumulAnnuelParCouv(IColonne colPrimeModaleBaseMG, decimal facteurFrequence, ICalculContext context);
        /// <summary>
        /// The modal counterpart of PrimeMensuelleBaseMGDeuxOptions. It uses the same four inputs,
        /// taken from the modal GRPD, GMGE and GAV members.
        /// </summary>
        IColonne PrimeModaleBaseMGDeuxOptions(IColonne colPrimeModale, IColonne colPrimeModaleGRPD, IColonne colPrimeModaleGMGE, IColonne colPrimeModaleGAV, ICalculContext context);
        IColonne PrimeModaleBaseMGDeuxOptionsCumulAnnuelParCouv(IColonne colPrimeModaleBaseMGDeuxOptions, decimal facteurFrequence, ICalculContext context);
        /// <summary>
        /// Takes two parent-coverage cumulated columns plus the linked coverage's own cumulation.
        /// This makes it the three-input form of PrimeModaleCumulAnnuelBaseMGParCouvLiee, which
        /// uses only the two parent columns.
        /// </summary>
        IColonne PrimeModaleCumulAnnuelBaseGRPParCouvLiee(IColonne colPrimeModaleBaseMGCumulAnnuelParCouvParent, IColonne colPrimeModaleBaseMGDeuxOptionsCumulAnnuelParCouvParent, IColonne colPrimeModaleCumulAnnuelParCouvLiee, ICalculContext context);
        IColonne PrimeModaleCumulAnnuelBaseMGParCouvLiee(IColonne colPrimeModaleBaseMGCumulAnnuelParCouvParent, IColonne colPrimeModaleBaseMGDeuxOptionsCumulAnnuelParCouvParent, ICalculContext context);
        IColonne PrimeModaleCumulAnnuelGRPGRPDParCouvLiee(IColonne colPrimeModaleGRPDCumulAnnuelParCouvParent, IColonne colPrimeModaleCumulAnnuelParCouvLiee, ICalculContext context);
        IColonne PrimeModaleCumulAnnuelGRPParCouvLiee(IColonne colPrimeModaleCumulAnnuelParCouvLiee, ICalculContext context);
        /// <summary>
        /// Annualises the modal premium with facteurFrequence. Its output is the
        /// colPrimeModaleCumulAnnuelParCouv input to IndicateurRegle120PctSansGRP,
        /// PrimeCumulativeCumulAnnuelParCouv and PrimeDeBasePourCBR.
        /// </summary>
        IColonne PrimeModaleCumulAnnuelParCouv(IColonne colPrimeModale, decimal facteurFrequence, ICalculContext context);
        IColonne PrimeModaleCumulAnnuelParCouvLiee(IColonne colPrimeModaleCumulAnnuelParCouvParent, IColonne colPrimeModaleCumulAnnuelParCouvLiee, ICalculContext context);
        IColonne PrimeModaleCumulAnnuelSansRabaisParCouv(IColonne colPrimeModaleSansRabais, decimal facteurFrequence, ICalculContext context);
        IColonne PrimeModaleEPI(IColonne colPrimeModale, ICalculContext context);
        IColonne PrimeModaleEPICumulAnnuelParCouv(IColonne colPrimeModaleEPI, decimal facteurFrequence, ICalculContext context);
        IColonne PrimeModaleFR(IColonne colPrimeModale, ICalculContext context);
        IColonne PrimeModaleFRE(IColonne colPrimeModale, ICalculContext context);
        IColonne PrimeModaleFRCumulAnnuelParCouv(IColonne colPrimeModaleFR, decimal facteurFrequence, ICalculContext context);
        IColonne PrimeModaleFRECumulAnnuelParCouv(IColonne colPrimeModaleFRE, decimal facteurFrequence, ICalculContext context);
        IColonne PrimeModaleGA(IColonne colPrimeModale, ICalculContext context);
        IColonne PrimeModaleGAE(IColonne colPrimeModale, ICalculContext context);
        IColonne PrimeModaleGACumulAnnuelParCouv(IColonne colPrimeModaleGA, decimal facteurFrequence, ICalculContext context);
        IColonne PrimeModaleGAECumulAnnuelParCouv(IColonne colPrimeModaleGAE, decimal facteurFrequence, ICalculContext context);
        IColonne PrimeModaleGAV(IColonne colPrimeModale, IColonne colPrimeModaleBaseMG, IColonne colPrimeModaleBaseAvecGMGE, ICalculContext context);
        IColonne PrimeModaleGAVCumulAnnuelParCouv(IColonne colPrimeModaleGAV, decimal facteurFrequence, ICalculContext context);
        IColonne PrimeModaleGAVGMGE(IColonne colPrimeModaleGAV, IColonne colPrimeModaleGMGE, ICalculContext context);
        IColonne PrimeModaleGAVGMGECumulAnnuelParCouv(IColonne colPrimeModaleGAVGMGE, decimal facteurFrequence, ICalculContext context);
        IColonne PrimeModaleGMGE(IColonne colPrimeModale, IColonne colPrimeModaleBaseMG, IColonne colPrimeModaleBaseAvecGRPD, IColonne colPrimeModaleBaseAvecGAV, ICalculContext context);
        IColonne PrimeModaleGMGECumulAnnuelParCouv(IColonne colPrimeModaleGMGE, decimal facteurFrequence, ICalculContext context);
        IColonne PrimeModaleGRP(IColonne colPrimeModale, ICalculContext context);
        IColonne PrimeModaleGRPD(IColonne colPrimeModale, IColonne colPrimeModaleBaseMG, IColonne colPrimeModaleBaseAvecGMGE, ICalculContext context);
        IColonne PrimeModaleGRPDCumulAnnuelParCouv(IColonne colPrimeModaleGRPD, decimal facteurFrequence, ICalculContext context);
        IColonne PrimeModaleGRPDGMGE(IColonne colPrimeModaleGRPD, IColonne colPrimeModaleGMGE, ICalculContext context);
        IColonne PrimeModaleGRPDGMGECumulAnnuelParCouv(IColonne colPrimeModaleGRPDGMGE, decimal facteurFrequence, ICalculContext context);
        IColonne PrimeModaleMMA(IColonne colPrimeModale, ICalculContext context);
        IColonne PrimeModaleMMACumulAnnuelParCouv(IColonne colPrimeModale, decimal facteurFrequence, ICalculContext context);
        IColonne PrimeModaleMU(IColonne colPrimeModale, ICalculContext context);
        IColonne PrimeModaleMUCumulAnnuelParCouv(IColonne colPrimeModale, decimal facteurFrequence, ICalculContext context);
        IColonne PrimeModaleOA(IColonne colPrimeModale, ICalculContext context);
        IColonne PrimeModaleOS(IColonne colPrimeModale, ICalculContext context);
        /// <summary>
        /// The modal counterpart of PrimeAnnuelleSansRabais. It has the same three flags and also
        /// receives the ordinary modal premium column.
        /// </summary>
        IColonne PrimeModaleSansRabais(IColonne colCoutAssuranceSansRabais, IColonne colSurprimePermAnCouvSansRabais, IColonne colSurprimeTempAnCouv, decimal valeurModale, IColonne colFraisCouvertureModal, IColonne colPrimeModale, bool indicateurRMCPotentiel, bool rabaisPresentSurIllustration, bool exclusionExoInv, ICalculContext context);
        /// <summary>
        /// The three PrimeModSansSurprime... members each give a modal premium with surcharges left
        /// out. SurprimeTotaleMod, SurprimePermMod and SurprimeTempMod then take these columns
        /// together with the real modal premium.
        /// </summary>
        IColonne PrimeModSansSurprime(IColonne colCoutAssuranceModal, IColonne colFraisCouvertureModal, ICalculContext context);
        IColonne PrimeModSansSurprimePerm(IColonne colCoutAssurance, IColonne colSurprimeTempAnCouv, decimal valeurModale, IColonne colFraisCouvertureModal, ICalculContext context);
        IColonne PrimeModSansSurprimeTemp(IColonne colCoutAssurance, IColonne colSurprimePermAnCouv, decimal valeurModale, IColonne colFraisCouvertureModal, ICalculContext context);
        /// <summary>
        /// Px needs only the Qx sequence. Its output feeds tPx, which VPCashFlowBenefice,
        /// VPCashFlowPrime and the TXR/TXP members consume.
        /// </summary>
        IEnumerable<IColonne> Px(IEnumerable<IColonne> colsQx, ICalculContext context);
        /// <summary>
        /// Combines the ICA8692 base rates with the temporary surcharge rates.
        /// TauxSurprimeTemporaire must therefore be built before Qx.
        /// </summary>
        IEnumerable<IColonne> Qx(IEnumerable<IColonne> colsQxICA8692, IEnumerable<IColonne> colsTauxSurprimeTemporaire, ICalculContext context);
        /// <summary>
        /// Takes a rate scale and a unit value but no columns, so the mortality base comes from the
        /// context plus those two decimals.
        /// </summary>
        IEnumerable<IColonne> QxICA8692(decimal valeurUniteTaux, decimal valeurUnitaire, ICalculContext context);
        IColonne RemboursementDesPrimesParCouvLiee(IColonne colPrimeCumulativeCumulAnnuelParCouvLiee, IColonne colPourcentageRemboursementPrimesParCouvLiee, ICalculContext context);
        IColonne RemboursementDesPrimesAnnuellesParCouvLiee(IColonne colPrimeCumulativeAnnuelleParCouvLiee, IColonne colPourcentageRemboursementPrimesParCouvLiee, ICalculContext context);
        IColonne RemboursementDesPrimesAuDeces(IColonne colPrimeCumulativeCumulAnnuelParCouv, IColonne colMontantAssuranceMG, ICalculContext context);
        IColonne RemboursementDesPrimesAuDecesParCouvLiee(IColonne colPrimeCumulativeCumulAnnuelParCouvLiee, IColonne colMontantAssuranceMG, ICalculContext context);
        IColonne RenteMensuelleAutonomie(IColonne colAge, IColonne colMontantAssurance, ICalculContext context);
        IColonne RenteMensuelleAutonomieLiee(IColonne colRenteMensuelleAutonomie, ICalculContext context);
        /// <summary>
        /// The widest reserve step. It needs the interpolation moment, the fiscal amounts and a
        /// fiscal unit value, the interpolated reserves, and both the TXR and TXP sequences. All of
        /// these must be produced first, so this member sits near the end of the reserve chain,
        /// before ReserveTheoriqueCouverture and MNAR.
        /// </summary>
        IEnumerable<IColonne> ReserveTheorique(IColonne colMomentInterpolation, IEnumerable<IColonne> colsMontantAssuranceFiscalite, decimal valeurUnitaireFiscalite, IEnumerable<IColonne> colsReserveTheoriqueInterpolation, IEnumerable<IColonne> colsTXR, IEnumerable<IColonne> colsTXP, ICalculContext context);
        IColonne ReserveTheoriqueCouverture(IEnumerable<IColonne> colsReserveTheorique, ICalculContext context);
        IColonne ReserveTheoriqueCouvertureT1(IEnumerable<IColonne> colsReserveTheoriqueT1, ICalculContext context);
        /// <summary>
        /// Interpolation uses only the TXR and TXP sequences, so TXR and TXP must run before it.
        /// </summary>
        IEnumerable<IColonne> ReserveTheoriqueInterpolation(IEnumerable<IColonne> colsTXR, IEnumerable<IColonne> colsTXP, ICalculContext context);
        IEnumerable<IColonne> ReserveTheoriqueInterpolationT1(IEnumerable<IColonne> colsTXR, IEnumerable<IColonne> colsTXPT1, ICalculContext context);
        /// <summary>
        /// The T1 reserve path mirrors the main one. It takes its inputs from
        /// ReserveTheoriqueInterpolationT1 and TXPT1, shares TXR with the main path, and has no
        /// fiscal amounts or unit value.
        /// </summary>
        IEnumerable<IColonne> ReserveTheoriqueT1(IColonne colMomentInterpolation, IEnumerable<IColonne> colsReserveTheoriqueInterpolationT1, IEnumerable<IColonne> colsTXR, IEnumerable<IColonne> colsTXPT1, ICalculContext context);
        /// <summary>
        /// The three Somme... members each take a cumulated present-value sequence and return a
        /// sequence. TXR, TXP and TXPT1 respectively consume those results.
        /// </summary>
        IEnumerable<IColonne> SommeVPCashFlowBenefice(IEnumerable<IColonne> colsVPCashFlowBeneficeCumul, ICalculContext context);
        IEnumerable<IColonne> SommeVPCashFlowPrime(IEnumerable<IColonne> colsVPCashFlowPrimeCumul, ICalculContext context);
        IEnumerable<IColonne> SommeVPCashFlowPrimeT1(IEnumerable<IColonne> colsVPCashFlowPrimeCumulT1, ICalculContext context);
        IColonne SupplementAssurance(decimal montantSupplementaire, ICalculContext context);
        /// <summary>
        /// Surcharges are computed per rate column from a rate sequence, the unit-count column and
        /// the adjustment percentage, and returned as a sequence. The matching ...Couv member then
        /// folds that sequence into one coverage column.
        /// </summary>
        IEnumerable<IColonne> SurprimePermAn(decimal valeurUniteTaux, IEnumerable<IColonne> colsTauxDeSurprimeAssures, IColonne colNbrUnite, IColonne colPourcentageAjustementPrimeCouv, ICalculContext context);
        IEnumerable<IColonne> SurprimePermAnBaseAvecGAV(decimal valeurUniteTaux, IEnumerable<IColonne> colsTauxDeSurprimeBaseAvecGAV, IColonne colNbrUnite, IColonne colPourcentageAjustementPrimeCouv, ICalculContext context);
        IEnumerable<IColonne> SurprimePermAnBaseAvecGMGE(decimal valeurUniteTaux, IEnumerable<IColonne> colsTauxDeSurprimeBaseAvecGMGE, IColonne colNbrUnite, IColonne colPourcentageAjustementPrimeCouv, ICalculContext context);
        IEnumerable<IColonne> SurprimePermAnBaseAvecGRPD(decimal valeurUniteTaux, IEnumerable<IColonne> colsTauxDeSurprimeBaseAvecGRPD, IColonne colNbrUnite, IColonne colPourcentageAjustementPrimeCouv, ICalculContext context);
        IEnumerable<IColonne> SurprimePermAnBaseMG(decimal valeurUniteTaux, IEnumerable<IColonne> colsTauxDeSurprimeBaseMG, IColonne colNbrUnite, IColonne colPourcentageAjustementPrimeCouv, ICalculContext context);
        IEnumerable<IColonne> SurprimePermAnCie(decimal valeurUniteTaux, IEnumerable<IColonne> colsTauxDeSurprimeCie, IColonne colNbrUnite, IColonne colPourcentageAjustementPrimeCouv, ICalculContext context);
        /// <summary>
        /// Reduces the sequence returned by SurprimePermAn to one column. The BaseAvecGAV, GMGE,
        /// GRPD, BaseMG, Cie and SansRabais variants below apply the same reduction to their own
        /// sequences.
        /// </summary>
        IColonne SurprimePermAnCouv(IEnumerable<IColonne> colsSurprimePermAn, ICalculContext context);
        IColonne SurprimePermAnCouvBaseAvecGAV(IEnumerable<IColonne> colsSurprimePermAnBaseAvecGAV, ICalculContext context);
        IColonne SurprimePermAnCouvBaseAvecGMGE(IEnumerable<IColonne> colsSurprimePermAnBaseAvecGMGE, ICalculContext context);
        IColonne SurprimePermAnCouvBaseAvecGRPD(IEnumerable<IColonne> colsSurprimePermAnBaseAvecGRPD, ICalculContext context);
        IColonne SurprimePermAnCouvBaseMG(IEnumerable<IColonne> colsSurprimePermAnBaseMG, ICalculContext context);
        IColonne SurprimePermAnCouvCie(IEnumerable<IColonne> colsSurprimePermAnCie, ICalculContext context);
        IColonne SurprimePermAnCouvSansRabais(IEnumerable<IColonne> colsSurprimePermAnSansRabais, ICalculContext context);
        IEnumerable<IColonne> SurprimePermAnSansRabais(decimal valeurUniteTaux, IEnumerable<IColonne> colsTauxSurprimeSansRabais, IColonne colNbrUniteRMC, IColonne colPourcentageAjustementPrimeCouv, ICalculContext context);
        /// <summary>
        /// Takes the modal premium, the premium without any surcharge, and the modal temporary
        /// surcharge column. SurprimeTempMod must run before this member.
        /// </summary>
        IColonne SurprimePermMod(IColonne colPrimeModale, IColonne colPrimeModSansSurprime, IColonne colSurprimeTempMod, ICalculContext context);
        IColonne SurprimePermModCumulAnnuelParCouv(IColonne colSurprimePermMod, decimal facteurFrequence, ICalculContext context);
        /// <summary>
        /// The temporary surcharge takes no unit scale, unlike SurprimePermAn: just the temporary
        /// rate sequence and the unit count. SurprimeTempAnPourCommission has the same inputs and
        /// gives the commission-side variant.
        /// </summary>
        IEnumerable<IColonne> SurprimeTempAn(IEnumerable<IColonne> colsTauxSurprimeTemporaire, IColonne colNbrUnite, ICalculContext context);
        IColonne SurprimeTempAnCouv(IEnumerable<IColonne> colsSurprimeTempAn, ICalculContext context);
        IColonne SurprimeTempAnCouvPourCommission(IEnumerable<IColonne> colsSurprimeTempAnPourCommission, ICalculContext context);
        IEnumerable<IColonne> SurprimeTempAnPourCommission(IEnumerable<IColonne> colsTauxSurprimeTemporaire, IColonne colNbrUnite, ICalculContext context);
        /// <summary>
        /// Built from the modal premium and the premium without the temporary surcharge, both modal
        /// columns.
        /// </summary>
        IColonne SurprimeTempMod(IColonne colPrimeModale, IColonne colPrimeModSansSurprimeTemp, ICalculContext context);
        IColonne SurprimeTempModCumulAnnuelParCouv(IColonne colSurprimeTempMod, decimal facteurFrequence, ICalculContext context);
        IColonne SurprimeTotaleAnCouv(IColonne colSurprimeTempAnCouv, IColonne colSurprimePermAnCouv, ICalculContext context);
        IColonne SurprimeTotaleMod(IColonne colPrimeModale, IColonne colPrimeModSansSurprime, ICalculContext context);
        IColonne SurprimeTotaleModCumulAnnuelParCouv(IColonne colSurprimeTotaleMod, decimal facteurFrequence, ICalculContext context);
        IColonne SurprimeTotaleModCumulAnnuelParCouvLiee(IColonne colSurprimeTotaleModCumulAnnuelParCouvParent, IColonne colSurprimeTotaleModCumulAnnuelParCouvLiee, ICalculContext context);
        /// <summary>
        /// Returns a sequence of premium rates from the context alone. TauxDeSurprimeNonAllege and
        /// VPCashFlowPrime consume it, and TauxDePrimeCouverture reduces it to a single column.
        /// </summary>
        IEnumerable<IColonne> TauxDePrime(ICalculContext context);
        IColonne TauxDePrimeCouverture(IEnumerable<IColonne> colsTauxPrimeAssures, ICalculContext context);
        IColonne TauxDePrimeCouvertureSansRabais(IEnumerable<IColonne> colsTauxPrimeSansRabais, ICalculContext context);
        IEnumerable<IColonne> TauxDePrimeSansRabais(ICalculContext context);
        /// <summary>
        /// Like TauxDeValeurRachatAnnuel, this member turns a raw List&lt;decimal&gt; into a
        /// column. The mapping from list entries to rows lives entirely in the implementation.
        /// </summary>
        IColonne TauxDePrimeUniqueNetteAnnuel(List<decimal> tauxDePrimeUniqueNetteAssure, ICalculContext context);
        /// <summary>
        /// Merges the non-alleviated and alleviated surcharge sequences. TauxDeSurprimeNonAllege
        /// depends on TauxDePrime, so premium rates must be available before surcharge rates.
        /// </summary>
        IEnumerable<IColonne> TauxDeSurprime(IEnumerable<IColonne> colsTauxDeSurprimeNonAllege, IEnumerable<IColonne> colsTauxDeSurprimeAllege, ICalculContext context);
        IEnumerable<IColonne> TauxDeSurprimeAllege(ICalculContext context);
        IEnumerable<IColonne> TauxDeSurprimeNonAllege(IEnumerable<IColonne> colsTauxDePrime, ICalculContext context);
        IEnumerable<IColonne> TauxDeSurprimeNonAllegeSansRabais(IEnumerable<IColonne> colsTauxDePrimeSansRabais, ICalculContext context);
        IEnumerable<IColonne> TauxDeSurprimeSansRabais(IEnumerable<IColonne> colsTauxDeSurprimeNonAllegeSansRabais, IEnumerable<IColonne> colsTauxDeSurprimeAllege, ICalculContext context);
        /// <summary>
        /// Its result feeds ValeurRachatGarantie and ValeurRachatGarantieAffichage, which scale it
        /// by a unit factor and the unit count.
        /// </summary>
        IColonne TauxDeValeurRachatAnnuel(List<decimal> tauxDeValeurRachatAssure, ICalculContext context);
        IEnumerable<IColonne> TauxSurprimeTemporaire(ICalculContext context);
        IEnumerable<IColonne> TauxInteret(ICalculContext context);
        /// <summary>
        /// Turns the one-period Px sequence into the tPx sequence used by every present-value and
        /// TX member.
        /// </summary>
        IEnumerable<IColonne> tPx(IEnumerable<IColonne> colsPx, ICalculContext context);
        /// <summary>
        /// TXP and TXPT1 take the same tPx and v sequences but different summed premium flows. TXR
        /// also takes a fiscal unit value and the summed benefit flows.
        /// </summary>
        IEnumerable<IColonne> TXP(IEnumerable<IColonne> colsSommeVPCashFlowPrime, IEnumerable<IColonne> colstPx, IEnumerable<IColonne> colsv, ICalculContext context);
        IEnumerable<IColonne> TXPT1(IEnumerable<IColonne> colsSommeVPCashFlowPrimeT1, IEnumerable<IColonne> colstPx, IEnumerable<IColonne> colsv, ICalculContext context);
        IEnumerable<IColonne> TXR(decimal valeurUnitaireFiscalite, IEnumerable<IColonne> colsSommeVPCashFlowBenefice, IEnumerable<IColonne> colstPx, IEnumerable<IColonne> colsv, ICalculContext context);
        /// <summary>
        /// Derives the v sequence from the interest-rate sequence alone. TauxInteret must therefore
        /// run before any present-value member.
        /// </summary>
        IEnumerable<IColonne> v(IEnumerable<IColonne> colsTauxInteret, ICalculContext context);
        IColonne ValeurRachatEnPctPrimeCumulative(IColonne colValeurRachatGarantieAffichage, IColonne colPrimeCumulativeCumulAnnuelParCouv, ICalculContext context);
        IColonne ValeurRachatEnPctPrimeCumulativeLiee(IColonne colValeurRachatGarantieAffichageLiee, IColonne colPrimeCumulativeCumulAnnuelParCouvLiee, ICalculContext context);
        IColonne ValeurRachatGarantie(IColonne colTauxDeValeurRachatAnnuel, decimal valeurUniteTaux, IColonne colNbrUnite, ICalculContext context);
        IColonne ValeurRachatGarantieAffichage(IColonne colTauxDeValeurRachatAnnuel, decimal valeurUniteTaux, IColonne colNbrUnite, ICalculContext context);
        IColonne ValeurRachatGarantieAffichageLiee(IColonne colValeurRachatGarantieAffichageParent, IColonne colValeurRachatGarantieAffichageLiee, ICalculContext context);
        /// <summary>
        /// Needs v, tPx, Qx and the interest-rate sequence together. This places it after
        /// TauxInteret, v, Qx, Px and tPx in the call order, and before VPCashFlowBeneficeCumul.
        /// </summary>
        IEnumerable<IColonne> VPCashFlowBenefice(decimal valeurUnitaireFiscalite, IEnumerable<IColonne> colsv, IEnumerable<IColonne> colstPx, IEnumerable<IColonne> colsQx, IEnumerable<IColonne> colsTauxInteret, ICalculContext context);
        IEnumerable<IColonne> VPCashFlowBeneficeCumul(IEnumerable<IColonne> colsVPCashFlowBenefice, ICalculContext context);
        /// <summary>
        /// The member with the most inputs. It needs the premium and surcharge rate sequences, the
        /// adjustment and fee columns, the temporary surcharge rates, the fiscal amounts, v and
        /// tPx, plus three scaling decimals. Since valeurUniteTaux, valeurUnitaireFiscalite and
        /// valeurUnitaire are all decimals, their order is checked only by position.
        /// </summary>
        IEnumerable<IColonne> VPCashFlowPrime(IEnumerable<IColonne> colsTauxDePrime, IEnumerable<IColonne> colsTauxDeSurprime, decimal valeurUniteTaux, IColonne colPourcentageAjustementPrimeCouv, IEnumerable<IColonne> colsTauxSurprimeTemporaire, decimal valeurUnitaireFiscalite, decimal valeurUnitaire, IColonne colFraisCouverture, IEnumerable<IColonne> colsMontantAssuranceFiscalite, IEnumerable<IColonne> colsv, IEnumerable<IColonne> colstPx, ICalculContext context);
        IEnumerable<IColonne> VPCashFlowPrimeCumul(IEnumerable<IColonne> colsVPCashFlowPrime, ICalculContext context);
        /// <summary>
        /// The T1 premium flow starts from a raw List&lt;decimal&gt; of costs instead of rate
        /// columns, then applies v and tPx. Its output goes through VPCashFlowPrimeCumulT1 and
        /// SommeVPCashFlowPrimeT1 to TXPT1.
        /// </summary>
        IEnumerable<IColonne> VPCashFlowPrimeT1(List<decimal> tauxCoutT1, decimal valeurUniteTaux, decimal valeurUnitaireFiscalite, IEnumerable<IColonne> colsv, IEnumerable<IColonne> colstPx, ICalculContext context);
        IEnumerable<IColonne> VPCashFlowPrimeCumulT1(IEnumerable<IColonne> colsVPCashFlowPrimeT1, ICalculContext context);
        /// <summary>
        /// The BaseMG, Cie, BaseAvecGAV, BaseAvecGMGE and BaseAvecGRPD rate sequences come from the
        /// context alone. Each one is reduced by its TauxDePrimeCouverture... counterpart before it
        /// reaches the matching CoutAssurance... member.
        /// </summary>
        IEnumerable<IColonne> TauxDePrimeBaseMG(ICalculContext context);
        IEnumerable<IColonne> TauxDePrimeCie(ICalculContext context);
        IColonne TauxDePrimeCouvertureBaseMG(IEnumerable<IColonne> colsTauxDePrimeBaseMG, ICalculContext context);
        IColonne TauxDePrimeCouvertureCie(IEnumerable<IColonne> colsTauxDePrimeCie, ICalculContext context);
        IEnumerable<IColonne> TauxDePrimeBaseAvecGAV(ICalculContext context);
        IColonne TauxDePrimeCouvertureBaseAvecGAV(IEnumerable<IColonne> colsTauxDePrimeBaseAvecGAV, ICalculContext context);
        IEnumerable<IColonne> TauxDePrimeBaseAvecGMGE(ICalculContext context);
        IColonne TauxDePrimeCouvertureBaseAvecGMGE(IEnumerable<IColonne> colsTauxDePrimeBaseAvecGMGE, ICalculContext context);
        IEnumerable<IColonne> TauxDePrimeBaseAvecGRPD(ICalculContext context);
        IColonne TauxDePrimeCouvertureBaseAvecGRPD(IEnumerable<IColonne> colsTauxDePrimeBaseAvecGRPD, ICalculContext context);
        /// <summary>
        /// Same shape as CoutAssurance, but fed by the BaseMG coverage rate. The three BaseAvec...
        /// variants below follow the same pattern with their own rate columns.
        /// </summary>
        IColonne CoutAssuranceBaseMG(IColonne colTauxDePrimeCouvertureBaseMG, decimal valeurUniteTaux, IColonne colNbrUnite, IColonne colPourcentageAjustementPrimeCouv, ICalculContext context);
        IColonne CoutAssuranceBaseAvecGAV(IColonne colTauxDePrimeCouvertureBaseAvecGAV, decimal valeurUniteTaux, IColonne colNbrUnite, IColonne colPourcentageAjustementPrimeCouv, ICalculContext context);
        IColonne CoutAssuranceBaseAvecGMGE(IColonne colTauxDePrimeCouvertureBaseAvecGMGE, decimal valeurUniteTaux, IColonne colNbrUnite, IColonne colPourcentageAjustementPrimeCouv, ICalculContext context);
        IColonne CoutAssuranceBaseAvecGRPD(IColonne colTauxDePrimeCouvertureBaseAvecGRPD, decimal valeurUniteTaux, IColonne colNbrUnite, IColonne colPourcentageAjustementPrimeCouv, ICalculContext context);
        /// <summary>
        /// The annual counterparts of the monthly and modal GRPD, BaseMGDeuxOptions, GAV and GMGE
        /// members. They take the same kinds of inputs, here drawn from the PrimeAnnuelle...
        /// members.
        /// </summary>
        IColonne PrimeAnnuelleGRPD(IColonne colPrimeAnnuelle, IColonne colPrimeAnnuelleBaseMG, IColonne colPrimeAnnuelleBaseAvecGMGE, ICalculContext context);
        IColonne PrimeAnnuelleBaseMGDeuxOptions(IColonne colPrimeAnnuelle, IColonne colPrimeAnnuelleGRPD, IColonne colPrimeAnnuelleGMGE, IColonne colPrimeAnnuelleGAV, ICalculContext context);
        IColonne PrimeAnnuelleGAV(IColonne colPrimeAnnuelle, IColonne colPrimeAnnuelleBaseMG, IColonne colPrimeAnnuelleBaseAvecGMGE, ICalculContext context);
        IColonne PrimeAnnuelleGMGE(IColonne colPrimeAnnuelle, IColonne colPrimeAnnuelleBaseMG, IColonne colPrimeAnnuelleBaseAvecGRPD, IColonne colPrimeAnnuelleBaseAvecGAV, ICalculContext context);
        /// <summary>
        /// Combines the amount payable on the linked coverage, from
        /// MontantAssurancePayableMGCouvLiee, with the MG amount column.
        /// </summary>
        IColonne MontantAssuranceMGLiee(IColonne colMontantAssurancePayableMGCouvLiee, IColonne colMontantAssuranceMG, ICalculContext context);
        /// <summary>
        /// The alleviated surcharge rates for each base variant come from the context alone. The
        /// matching TauxDeSurprimeBase... member then turns them into the variant's surcharge
        /// sequence.
        /// </summary>
        IEnumerable<IColonne> TauxDeSurprimeAllegeBaseAvecGAV(ICalculContext context);
        IEnumerable<IColonne> TauxDeSurprimeAllegeBaseAvecGMGE(ICalculContext context);
        IEnumerable<IColonne> TauxDeSurprimeAllegeBaseAvecGRPD(ICalculContext context);
        IEnumerable<IColonne> TauxDeSurprimeAllegeBaseMG(ICalculContext context);
        IEnumerable<IColonne> TauxDeSurprimeBaseAvecGAV(IEnumerable<IColonne> colsTauxDeSurprimeAllegeBaseAvecGAV, ICalculContext context);
        IEnumerable<IColonne> TauxDeSurprimeBaseAvecGMGE(IEnumerable<IColonne> colsTauxDeSurprimeAllegeBaseAvecGMGE, ICalculContext context);
        IEnumerable<IColonne> TauxDeSurprimeBaseAvecGRPD(IEnumerable<IColonne> colsTauxDeSurprimeAllegeBaseAvecGRPD, ICalculContext context);
        /// <summary>
        /// BaseMG is the only base variant that merges non-alleviated and alleviated rates, like
        /// TauxDeSurprime does. The BaseAvec... variants take only their alleviated sequence.
        /// </summary>
        IEnumerable<IColonne> TauxDeSurprimeBaseMG(IEnumerable<IColonne> colsTauxDeSurprimeNonAllegeBaseMG, IEnumerable<IColonne> colsTauxDeSurprimeAllegeBaseMG, ICalculContext context);
        /// <summary>
        /// The Cie surcharge takes only the non-alleviated Cie rates. Those come from
        /// TauxDeSurprimeNonAllegeCie applied to TauxDePrimeCie.
        /// </summary>
        IEnumerable<IColonne> TauxDeSurprimeCie(IEnumerable<IColonne> colsTauxDeSurprimeNonAllegeCie, ICalculContext context);
        IEnumerable<IColonne> TauxDeSurprimeNonAllegeBaseMG(IEnumerable<IColonne> colsTauxDePrimeBaseMG, ICalculContext context);
        IEnumerable<IColonne> TauxDeSurprimeNonAllegeCie(IEnumerable<IColonne> colsTauxDePrimeCie, ICalculContext context);
    }
}
