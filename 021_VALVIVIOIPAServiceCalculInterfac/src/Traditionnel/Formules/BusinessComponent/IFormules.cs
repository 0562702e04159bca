/*
 * Declares the formula set for coverage calculations; each method maps scalar arguments to one
 * value, which is decimal except for Age, which returns int. Results chain through matching
 * argument names, for example QxICA8692 to Qx to Px to tPx, and v with tPx into TXP, TXR and the
 * VPCashFlow terms. The contract declares no state, so running values such as cumulative premiums,
 * tPx and present-value sums are passed in as arguments, and the caller must carry each result
 * forward. Generique, SansRabais, Cie, Mensuel, Modal and CumulAnnuel variants differ in their
 * argument lists.
 */
using System;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessComponent
{
    public interface IFormules
    {
        /// <summary>
        /// The date methods take a DateTime plus int durations and return decimal, not DateTime.
        /// DateFinPrimes also takes nombreMois, which matches IDonneesCouvertures.NombreMois.
        /// </summary>
        decimal DateFinPrimes(DateTime dateEffective, int finPmtDesPrimes, int nombreMois);

        decimal DateExpiration(DateTime dateEffective, int finProjection);

        decimal DateProjection(DateTime dateEffectiveCouv, int iDuree); 

        /// <summary>
        /// Takes only the duration; its result matches the momentInterpolation argument of
        /// ReserveTheoriqueJusqua9 and ReserveTheoriqueT1Jusqua9.
        /// </summary>
        decimal MomentInterpolation(int iDuree);

        /// <summary>
        /// The only method that returns int, computed from the coverage age and an int duration.
        /// </summary>
        int Age(int ageAssureCouv, int iDuree);

        /// <summary>
        /// Takes valeurRachatGarantie, named after ValeurRachatGarantie's output, and two unit
        /// values, valeurUniteTaux and valeurUniteTauxAL.
        /// </summary>
        decimal AssuranceLibereeGarantie(decimal valeurRachatGarantie, 
            decimal tauxDePrimeUniqueNetteAnnuel, decimal valeurUniteTaux, 
            decimal valeurUniteTauxAL, decimal montantAssurance);

        /// <summary>
        /// Its mNAR argument matches the result of MNAR, so MNAR is needed first.
        /// </summary>
        decimal CNAP(decimal qx, decimal mNAR);

        /// <summary>
        /// TauxDeSurprimeSansRabais swaps only the first argument for its SansRabais form and keeps
        /// tauxDeSurprimeAllege unchanged. The other SansRabais twins likewise swap some inputs and
        /// share the rest.
        /// </summary>
        decimal TauxDeSurprime(decimal tauxDeSurprimeNonAllege, decimal tauxDeSurprimeAllege);
        decimal TauxDeSurprimeSansRabais(decimal tauxDeSurprimeNonAllegeSansRabais, decimal tauxDeSurprimeAllege);

        decimal TauxDeSurprimeNonAllege(decimal tauxDePrime);

        decimal TauxDeSurprimeNonAllegeSansRabais(decimal tauxDePrimeSansRabais);

        /// <summary>
        /// NbrUnite, NbrUniteCie and NbrUniteRMC share montantAssurance and valeurUnitaire and
        /// differ only in the EPI amount. NbrUniteRMC's result is the nbrUniteRMC taken by
        /// CoutAssuranceSansRabais and SurprimePermAnSansRabais.
        /// </summary>
        decimal NbrUnite(decimal montantAssurance, decimal montantAssuranceEPI, decimal valeurUnitaire);

        decimal NbrUniteCie(decimal montantAssurance, decimal montantAssuranceEPICie, decimal valeurUnitaire);

        decimal NbrUniteRMC(decimal montantAssurance, decimal montantAssuranceEPISansRabais, decimal valeurUnitaire);

        /// <summary>
        /// The Generique form below drops tauxAjustementDePrimeAssure and keeps the other four
        /// arguments.
        /// </summary>
        decimal CoutAssurance(decimal tauxAjustementDePrimeAssure, decimal tauxDePrimeCouverture,  
            decimal valeurUniteTaux, decimal nbrUnite, decimal pourcentageAjustementPrimeCouv);

        decimal CoutAssuranceGenerique(decimal tauxDePrimeCouverture,
            decimal valeurUniteTaux, decimal nbrUnite, decimal pourcentageAjustementPrimeCouv);

        decimal CoutAssuranceSansRabais(decimal tauxAjustementDePrimeAssureSansRabais, decimal tauxDePrimeCouvertureSansRabais,  
            decimal valeurUniteTaux, decimal nbrUniteRMC, decimal pourcentageAjustementPrimeCouv);

        /// <summary>
        /// Its result matches the coutAssuranceModal argument of PrimeModSansSurprime and
        /// COIModalCumulAnnuelParCouv.
        /// </summary>
        decimal CoutAssuranceModalGenerique(decimal coutAssurance, decimal facteurModal);

        decimal SurprimeTempAn(decimal tauxSurprimeTemporaire, decimal nbrUnite);

        /// <summary>
        /// Adds inclusionCalculCommission as a decimal; the result matches PrimeCommissionable's
        /// surprimeTempAnCouvPourCommission argument.
        /// </summary>
        decimal SurprimeTempAnPourCommission(decimal tauxSurprimeTemporaire, decimal nbrUnite, decimal inclusionCalculCommission);

        /// <summary>
        /// Only this form takes tauxDePrimeAvenantInvalidite; the Generique and SansRabais forms
        /// omit it, and SansRabais uses nbrUniteRMC.
        /// </summary>
        decimal SurprimePermAn(decimal valeurUniteTaux, decimal pourcentageSurprime, decimal tauxDePrimeAvenantInvalidite, decimal tauxDeSurprime, decimal nbrUnite, decimal pourcentageAjustementPrimeCouv);

        decimal SurprimePermAnGenerique(decimal valeurUniteTaux, decimal pourcentageSurprime, decimal tauxDeSurprime, decimal nbrUnite, decimal pourcentageAjustementPrimeCouv);

        decimal SurprimePermAnSansRabais(decimal valeurUniteTaux, decimal pourcentageSurprime, decimal tauxDeSurprimeSansRabais, decimal nbrUniteRMC, decimal pourcentageAjustementPrimeCouv);

        /// <summary>
        /// The only method with bool arguments, which match
        /// IDonneesCouverture.EstPremiereCouverture and IDonneesCouvertures.IndicateurFraisDeBase.
        /// FraisPolicePrincipal goes through FraisCouverturePrincipale instead.
        /// </summary>
        decimal FraisCouverture(decimal fraisPoliceBase, decimal fraisPoliceSupplementaire, decimal valeurUniteTaux, bool premiereCouverture, bool indicateurFraisBase);

        /// <summary>
        /// The Mensuel forms take facteurModal, while the Modal forms further down take
        /// valeurModale.
        /// </summary>
        decimal FraisCouvertureMensuel(decimal fraisCouverture, decimal facteurModal);

        decimal FraisCouvertureMensuelCie(decimal fraisCouvertureCie, decimal facteurModal);

        decimal RemboursementDesPrimesParCouvLieeGenerique(decimal primeCumulativeCumulAnnuelParCouvLiee, decimal pourcentageRemboursementPrimesParCouvLiee);

        decimal RemboursementDesPrimesAuDecesGenerique(decimal primeCumulativeCumulAnnuelParCouv, decimal montantAssuranceMG);

        decimal PrimeAnnuelleGenerique(decimal coutAssurance, decimal surprimePremAnCouv, decimal surprimeTempAnCouv, decimal fraisCouverture);

        /// <summary>
        /// In the option split, the DeuxOptions form takes the total plus the GRPD, GMGE and GAV
        /// premiums. Each option form takes the premium, the BaseMG amount and BaseAvec amounts for
        /// the other options, two of them for GMGE. The Mensuelle and Modale families repeat this
        /// layout.
        /// </summary>
        decimal PrimeAnnuelleBaseMGDeuxOptions(decimal primeAnnuelle, decimal primeAnnuelleGRPD, decimal primeAnnuelleGMGE, decimal primeAnnuelleGAV);

        decimal PrimeAnnuelleGAV(decimal primeAnnuelle, decimal primeAnnuelleBaseMG, decimal primeAnnuelleBaseAvecGMGE);

        decimal PrimeAnnuelleGMGE(decimal primeAnnuelle, decimal primeAnnuelleBaseMG, decimal primeAnnuelleBaseAvecGRPD, decimal primeAnnuelleBaseAvecGAV);

        decimal PrimeAnnuelleGRPD(decimal primeAnnuelle, decimal primeAnnuelleBaseMG, decimal primeAnnuelleBaseAvecGMGE);
         
        decimal PrimeAnnuelleSansRabais(decimal coutAssuranceSansRabais, decimal surprimePremAnCouvSansRabais, decimal surprimeTempAnCouv, decimal fraisCouverture);

        /// <summary>
        /// Its result feeds Commission's primeCommissionnable argument. CommissionBoni then takes
        /// that commission with pourcentageBoni, and CommissionTotaleCouverture takes both.
        /// </summary>
        decimal PrimeCommissionable(decimal coutAssurance, decimal surprimePremAnCouv, decimal surprimeTempAnCouvPourCommission, decimal fraisCouverture);

        /// <summary>
        /// The modal premiums take valeurModale and an already-modal fee, so FraisCouvertureModal
        /// is needed first.
        /// </summary>
        decimal PrimeModale(decimal coutAssurance, decimal surprimePremAnCouv, decimal surprimeTempAnCouv, decimal valeurModale, decimal fraisCouvertureModal);
        decimal PrimeModaleSansRabais(decimal coutAssuranceSansRabais, decimal surprimePremAnCouvSansRabais, decimal surprimeTempAnCouv, decimal valeurModale, decimal fraisCouvertureModal);

        /// <summary>
        /// AE, EPI, FR, GA, MMA and MU each take only primeModale, and each has a
        /// CumulAnnuelParCouv form that takes that result with facteurFrequence.
        /// </summary>
        decimal PrimeModaleAE(decimal primeModale);

        decimal PrimeModaleAECumulAnnuelParCouv(decimal primeModaleAE, decimal facteurFrequence);

        decimal PrimeModaleBaseGenerique(decimal coutAssurance, decimal surprimePermAnCouv, decimal valeurModale, decimal fraisCouvertureModal);

        decimal PrimeModaleBaseMGDeuxOptions(decimal primeModale, decimal primeModaleGRPD, decimal primeModaleGMGE, decimal primeModaleGAV);

        decimal PrimeModaleCumulAnnuelBaseGRPParCouvLiee(decimal primeModaleBaseMGCumulAnnuelParCouvParent, decimal primeModaleBaseMGDeuxOptionsCumulAnnuelParCouvParent, decimal primeModaleCumulAnnuelParCouvLiee);

        /// <summary>
        /// CumulAnnuel forms take a Total amount and ParCouv forms take one coverage's amount, each
        /// with facteurFrequence.
        /// </summary>
        decimal COIModalCumulAnnuel(decimal coutAssuranceModalTotal, decimal facteurFrequence);

        decimal COIModalCumulAnnuelParCouv(decimal coutAssuranceModal, decimal facteurFrequence);

        decimal Commission(decimal tauxDeCommission, decimal valeurUniteTaux, decimal pourcentageAjustementCommission, decimal primeCommissionnable);

        decimal CommissionBoni(decimal pourcentageBoni, decimal commission);

        decimal CommissionTotaleCouverture(decimal commission, decimal commissionBoni);

        /// <summary>
        /// The Cie disbursement formulas take Cie inputs in the same layout as the premium ones.
        /// The Mensuel form takes facteurModal and the Modal form takes valeurModale.
        /// </summary>
        decimal DebourseAnnuelCie(decimal coutAssuranceCie, decimal surprimePermAnCouvCie, decimal fraisCouvertureCie);

        decimal DebourseMensuelCie(decimal coutAssuranceCie, decimal surprimePermAnCouvCie, decimal facteurModal, decimal fraisCouvertureMensuelCie);

        decimal DebourseModalCie(decimal coutAssuranceCie, decimal surprimePermAnCouvCie, decimal valeurModale, decimal fraisCouvertureModalCie);

        decimal FraisCouvertureModal(decimal fraisCouverture, decimal valeurModale);

        decimal FraisCouvertureModalCie(decimal fraisCouvertureCie, decimal valeurModale);

        decimal FraisCouvertureModalCumulAnnuel(decimal fraisDeCouvertureTotal, decimal facteurFrequence);

        decimal FraisCouvertureModalCumulAnnuelParCouv(decimal fraisCouvertureModal, decimal facteurFrequence);

        decimal FraisCouverturePrincipale(decimal fraisPolicePrincipal, decimal valeurUniteTaux);

        decimal FraisCouverturePrincipaleModal(decimal fraisCouverturePrincipale, decimal ValeurModale);

        /// <summary>
        /// Returns a decimal, not a bool, computed from a cumulative premium and the insured
        /// amount.
        /// </summary>
        decimal IndicateurRegle120PctGenerique(decimal primeModaleCumulAnnuelParCouvOuCouvLiee, decimal montantAssurance);

        /// <summary>
        /// Takes MontantAssuranceFiscalite's result and a reserveTheorique from one of the
        /// ReserveTheorique forms.
        /// </summary>
        decimal MNAR(decimal montantAssuranceFiscalite, decimal reserveTheorique);

        decimal MontantAssurance(decimal montantCouverture);

        decimal MontantAssuranceFiscalite(decimal montantCouverture);

        decimal MontantAssuranceOS(decimal montantCouverture);
        decimal MontantAssuranceOSLiee(decimal montantCouverture);

        decimal MontantAssuranceVie(decimal montantCouverture);

        decimal PourcentageRemboursementPrimesParCouvLiee(decimal tauxRemboursementDesPrimes, decimal valeurUniteTaux);

        /// <summary>
        /// The caller supplies the previous cumulative value; nothing here keeps it between calls.
        /// </summary>
        decimal PrimeCumulative(decimal primeModale, decimal primeCumulative);

        decimal PrimeCumulativeCumulAnnuel(decimal primeModaleCumulAnnuel, decimal PrimeCumulativeCumulAnnuel);

        decimal PrimeCumulativeCumulAnnuelParCouv(decimal primeModaleCumulAnnuelParCouv, decimal primeCumulativeCumulAnnuelParCouv);

        decimal PrimeCumulativeCumulAnnuelParCouvLiee(decimal primeCumulativeCumulAnnuelParCouvParent, decimal primeCumulativeCumulAnnuelParCouvLiee);

        decimal PrimeMensuelle(decimal coutAssurance, decimal surprimePremAnCouv, decimal surprimeTempAnCouv, decimal facteurModal, decimal fraisCouvertureMensuel);

        decimal PrimeMensuelleBaseGenerique(decimal coutAssuranceBase, decimal surprimePremAnCouvBase, decimal facteurModal, decimal fraisCouvertureMensuel);

        decimal PrimeMensuelleBaseMGDeuxOptions(decimal primeMensuelle, decimal primeMensuelleGRPD, decimal primeMensuelleGMGE, decimal primeMensuelleGAV);

        decimal PrimeMensuelleGAV(decimal primeMensuelle, decimal primeMensuelleBaseMG, decimal primeMensuelleBaseAvecGMGE);

        decimal PrimeMensuelleGMGE(decimal primeMensuelle, decimal primeMensuelleBaseMG, decimal primeMensuelleBaseAvecGRPD, decimal primeMensuelleBaseAvecGAV);

        decimal PrimeMensuelleGRPD(decimal primeMensuelle, decimal primeMensuelleBaseMG, decimal primeMensuelleBaseAvecGMGE);
          
        decimal PrimeModaleCumulAnnuel(decimal primeTotal, decimal facteurFrequence);

        decimal PrimeModaleCumulAnnuelParCouv(decimal primeModale, decimal facteurFrequence);

        decimal PrimeModaleCumulAnnuelParCouvLiee(decimal primeModaleCumulAnnuelParCouvParent, decimal primeModaleCumulAnnuelParCouv);
        decimal PrimeModaleCumulAnnuelSansRabaisParCouv(decimal primeModaleSansRabais, decimal facteurFrequence);

        decimal PrimeModaleEPI(decimal primeModale);

        decimal PrimeModaleEPICumulAnnuelParCouv(decimal primeModaleEPI, decimal facteurFrequence);

        decimal PrimeModaleGAV(decimal primeModale, decimal primeModaleBaseMG, decimal primeModaleBaseAvecGMGE);

        decimal PrimeModaleGMGE(decimal primeModale, decimal primeModaleBaseMG, decimal primeModaleBaseAvecGRPD, decimal primeModaleBaseAvecGAV);

        decimal PrimeModaleGRPD(decimal primeModale, decimal primeModaleBaseMG, decimal primeModaleBaseAvecGMGE);
         
        /// <summary>
        /// These three differ in which surcharge arguments they take. Their results match the
        /// primeModSansSurprime arguments of SurprimeTotaleMod and SurprimePermMod and the
        /// primeModSansSurprimeTemp argument of SurprimeTempMod.
        /// </summary>
        decimal PrimeModSansSurprime(decimal coutAssuranceModal, decimal fraisCouvertureModal);

        decimal PrimeModSansSurprimePerm(decimal coutAssurance, decimal surprimeTempAnCouv, decimal valeurModale, decimal fraisCouvertureModal);

        decimal PrimeModSansSurprimeTemp(decimal coutAssurance, decimal surprimePermAnCouv, decimal valeurModale, decimal fraisCouvertureModal);

        /// <summary>
        /// Px takes Qx's result, Qx takes QxICA8692's result, and tPx then chains Px values across
        /// durations.
        /// </summary>
        decimal Px(decimal qx);

        decimal Qx(decimal qxICA8692, decimal pourcentageSurprime, decimal tauxSurprimeTemporaire);

        decimal QxICA8692(decimal qx, decimal valeurUniteTaux, decimal valeurUnitaire);

        /// <summary>
        /// There are two reserve forms, and choosing between them is left to the caller. Jusqua9
        /// takes the MomentInterpolation and ReserveTheoriqueInterpolation results, APartir9 takes
        /// TXR and TXP bounds, and both also take montantAssuranceFiscalite and
        /// valeurUnitaireFiscalite.
        /// </summary>
        decimal ReserveTheoriqueJusqua9(decimal montantAssuranceFiscalite, decimal valeurUnitaireFiscalite, decimal momentInterpolation, decimal reserveTheoriqueInterpolation);

        decimal ReserveTheoriqueAPartir9(decimal montantAssuranceFiscalite, decimal valeurUnitaireFiscalite, decimal tXRCourant, decimal tXRMin, decimal tXPMin, decimal tXPMax);

        /// <summary>
        /// The T1 forms take no fiscal amount or unit value, only the interpolation inputs or the
        /// TXR and TXPT1 bounds.
        /// </summary>
        decimal ReserveTheoriqueT1Jusqua9(decimal momentInterpolation, decimal reserveTheoriqueInterpolationT1);

        decimal ReserveTheoriqueT1APartir9(decimal tXRCourant, decimal tXRMin, decimal tXPT1Min, decimal tXPT1Max);

        decimal ReserveTheoriqueInterpolation(decimal tXRMax, decimal tXRMin, decimal tXPMin, decimal tXPMax);

        decimal ReserveTheoriqueInterpolationT1(decimal tXRMax, decimal tXRMin, decimal tXPT1Min, decimal tXPT1Max);

        /// <summary>
        /// Each sum takes the running total together with the matching cumulative term.
        /// </summary>
        decimal SommeVPCashFlowBenefice(decimal sommeVPCashFlowBenefice, decimal vPCashFlowBeneficeCumul);

        decimal SommeVPCashFlowPrime(decimal sommeVPCashFlowPrime, decimal vPCashFlowPrimeCumul);

        decimal SommeVPCashFlowPrimeT1(decimal sommeVPCashFlowPrimeT1, decimal vPCashFlowPrimeCumulT1);

        decimal SurprimePermCumulAnnuel(decimal surprimePermTotale, decimal facteurFrequence);

        /// <summary>
        /// Its third argument is SurprimeTempMod's result, so that result is needed first.
        /// </summary>
        decimal SurprimePermMod(decimal primeModale, decimal primeModSansSurprime, decimal surprimeTempMod);

        decimal SurprimePermModCumulAnnuelParCouv(decimal surprimePermMod, decimal facteurFrequence);

        decimal SurprimeTempCumulAnnuel(decimal surprimeTempTotale, decimal facteurFrequence);

        decimal SurprimeTempMod(decimal primeModale, decimal primeModSansSurprimeTemp);

        decimal SurprimeTempModCumulAnnuelParCouv(decimal surprimeTempMod, decimal facteurFrequence);

        decimal SurprimeTotaleCumulAnnuel(decimal surprimeTotale, decimal facteurFrequence);

        decimal SurprimeTotaleMod(decimal primeModale, decimal primeModSansSurprime);

        decimal SurprimeTotaleModCumulAnnuelParCouv(decimal surprimeTotaleMod, decimal facteurFrequence);

        decimal SurprimeTotaleModCumulAnnuelParCouvLiee(decimal surprimeTotaleModCumulAnnuelParCouvParent, decimal surprimeTotaleModCumulAnnuelParCouvLiee);

        /// <summary>
        /// Its result matches the tauxSurprimeTemporaire argument of SurprimeTempAn,
        /// SurprimeTempAnPourCommission, Qx and VPCashFlowPrime.
        /// </summary>
        decimal TauxSurprimeTemporaire(decimal montantSurprimeTemp);

        decimal PrimeModaleFR(decimal primeModale);
        decimal PrimeModaleMMA(decimal primeModale);

        decimal PrimeModaleFRCumulAnnuelParCouv(decimal primeModaleFR, decimal facteurFrequence);

        decimal PrimeModaleGA(decimal primeModale);

        decimal PrimeModaleGACumulAnnuelParCouv(decimal primeModaleGA, decimal facteurFrequence);
        decimal PrimeModaleMMACumulAnnuelParCouv(decimal primeModaleMMA, decimal facteurFrequence);


        decimal PrimeModaleMU(decimal primeModale);

        decimal PrimeModaleMUCumulAnnuelParCouv(decimal primeModaleMMA, decimal facteurFrequence);

        /// <summary>
        /// Takes the previous tPx and the current Px, so the caller holds the running value.
        /// </summary>
        decimal tPx(decimal tpxPrecedent, decimal pxCourant);

        /// <summary>
        /// TXP, TXPT1 and TXR each take a present-value sum with tPx and v.
        /// </summary>
        decimal TXP(decimal sommeVPCashFlowPrime, decimal tPx, decimal v);

        decimal TXPT1(decimal sommeVPCashFlowPrimeT1, decimal tPx, decimal v);

        decimal TXR(decimal sommeVPCashFlowBenefice, decimal tPx, decimal v);

        /// <summary>
        /// The duration is decimal here, unlike the int iDuree elsewhere. The result is the v
        /// argument of TXP, TXPT1, TXR, VPCashFlowBenefice, VPCashFlowPrime and VPCashFlowPrimeT1.
        /// </summary>
        decimal v(decimal tauxInteret, decimal iduree);

        decimal ValeurRachatEnPctPrimeCumulative(decimal valeurRachatGarantieAffichage, decimal primeCumulativeCumulAnnuelParCouv);

        decimal ValeurRachatEnPctPrimeCumulativeLiee(decimal valeurRachatGarantieAffichageLiee, decimal primeCumulativeCumulAnnuelParCouvLiee);

        /// <summary>
        /// ValeurRachatGarantie and ValeurRachatGarantieAffichage declare identical arguments. The
        /// Affichage result feeds the EnPctPrimeCumulative and Liee forms.
        /// </summary>
        decimal ValeurRachatGarantie(decimal tauxDeValeurRachatAnnuel, decimal valeurUniteTaux, decimal nbrUnite);

        decimal ValeurRachatGarantieAffichage(decimal tauxDeValeurRachatAnnuel, decimal valeurUniteTaux, decimal nbrUnite);

        decimal ValeurRachatGarantieAffichageLiee(decimal valeurRachatGarantieAffichageParent, decimal valeurRachatGarantieAffichageLiee);

        decimal VPCashFlowBenefice(decimal montantAssuranceFiscalite, decimal v, decimal tPx, decimal qx, decimal tauxInteret);

        decimal VPCashFlowBeneficeCumul(decimal vPCashFlowBeneficePrecedent, decimal vPCashFlowBenefice);

        /// <summary>
        /// This is the widest signature, with twelve decimals covering rates, unit values, the fee,
        /// the fiscal amount, v and tPx. Keep the argument order exact, because every slot is
        /// decimal and a swap still compiles.
        /// </summary>
        decimal VPCashFlowPrime(decimal tauxDePrime, decimal tauxDeSurprime, decimal pourcentageSurprime, decimal valeurUniteTaux, decimal pourcentageAjustementPrimeCouv, decimal tauxSurprimeTemporaire, decimal valeurUnitaireFiscalite, decimal valeurUnitaire, decimal fraisCouverture, decimal montantAssuranceFiscalite, decimal v, decimal tPx);

        decimal VPCashFlowPrimeCumul(decimal vPCashFlowPrimePrecedent, decimal vPCashFlowPrime);

        /// <summary>
        /// Takes a single tauxCoutT1 value, named like IDonneesCouverture's TauxCoutT1 list.
        /// </summary>
        decimal VPCashFlowPrimeT1(decimal tauxCoutT1, decimal valeurUniteTaux, decimal valeurUnitaireFiscalite, decimal v, decimal tPx);

        decimal VPCashFlowPrimeCumulT1(decimal vPCashFlowPrimeCumul, decimal vPCashFlowPrime);
    }
}
