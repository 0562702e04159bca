using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using System;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessComponent
{
    public class Formules : IFormules
    {
        /// <summary>
        /// Retourne La date de fin des primes 
        /// </summary>
        /// <param name="dateEffective">Date effective</param>
        /// <param name="finPmtDesPrimes">Fin paiement des primes</param>
        /// <param name="nombreMois">Nombre de mois</param>
        /// <returns>La date de fin des primes</returns>
        public decimal DateFinPrimes(DateTime dateEffective, int finPmtDesPrimes, int nombreMois)
        {
            // The months are added first and then removed. AddMonths clamps the day each time, so
            // two steps can land on a different day than one step of the net count. Example: from
            // 2020-02-29 with 1 year and 1 month, adding 12 gives 2021-02-28, then removing 1
            // gives 2021-01-28. A single AddMonths(11) would give 2021-01-29.
            var dateFinPrimes = dateEffective.AddMonths(finPmtDesPrimes * 12).AddMonths(-(nombreMois));
            // The date is returned as a yyyyMMdd number. Example: 2039-12-15 becomes 20391215m.
            return Convert.ToDecimal(dateFinPrimes.ToString("yyyyMMdd"));
        }

        /// <summary>
        /// Retourne la date d'expiration
        /// </summary>
        /// <param name="dateEffective">Date effective de la couverture</param>
        /// <param name="finProjection">Fin de projection</param>
        /// <returns>La date d'expiration</returns>
        public decimal DateExpiration(DateTime dateEffective, int finProjection)
        {
            // The date is returned as a yyyyMMdd decimal, and AddMonths clamps the day at month
            // end.
            return Convert.ToDecimal(dateEffective.AddMonths(finProjection * 12).ToString("yyyyMMdd"));
        }

        /// <summary>
        /// Retourne la date de projection
        /// </summary>
        /// <param name="dateEffectiveCouv">Date effective de la couverture</param>
        /// <param name="iDuree">Durée de projection</param>
        /// <returns>La date de projection</returns>
        public decimal DateProjection(DateTime dateEffectiveCouv, int iDuree)
        {
            // AddYears clamps 29 February to 28 February in non-leap years, and the result is
            // returned as yyyyMMdd.
            return Convert.ToDecimal(dateEffectiveCouv.AddYears(iDuree).ToString("yyyyMMdd"));
        }

        /// <summary>
        /// Retourne la moment d'interpolation
        /// </summary>
        /// <param name="iDuree">Durée de projection</param>
        /// <returns>Le moment d'interpolation</returns>
        public decimal MomentInterpolation(int iDuree)
        {
            // The cast to decimal forces decimal division. Without it, int division would
            // truncate, and 3 / 8 would give 0 instead of 0.375.
            return iDuree / (decimal)8;
        }

        /// <summary>
        /// Retourne l'âge attribuée
        /// </summary>
        /// <param name="ageAssureCouv">Âge de l'assuré couverture</param>
        /// <param name="iDuree">Durée de projection</param>
        /// <returns>L'âge Attribué</returns>
        public int Age(int ageAssureCouv, int iDuree)
        {

            // The attained age is the issue age plus the elapsed years.
            return ageAssureCouv + iDuree;

        }

        /// <summary>
        /// Retourne l'assurance libérée de la garantie
        /// </summary>
        /// <param name="valeurRachatGarantie">La valeur de rachat garantie</param>
        /// <param name="tauxDePrimeUniqueNetteAnnuel">Taux de prime unique nette annuel</param>
        /// <param name="valeurUniteTaux">Valeur unité taux</param>
        /// <param name="valeurUniteTauxAL">Valeur unité taux libérée</param>
        /// <param name="montantAssurance">Montant d'assurance</param>
        public decimal AssuranceLibereeGarantie(decimal valeurRachatGarantie, decimal tauxDePrimeUniqueNetteAnnuel, decimal valeurUniteTaux, decimal valeurUniteTauxAL, decimal montantAssurance)
        {
            // The value is divided before it is multiplied by the two unit factors. The result is
            // rounded up through Ceiling and capped at montantAssurance, so the paid-up amount
            // never exceeds the amount insured. A zero tauxDePrimeUniqueNetteAnnuel throws
            // DivideByZeroException.
            return Math.Min(CalculHelper.Ceiling(valeurRachatGarantie / tauxDePrimeUniqueNetteAnnuel * valeurUniteTaux * valeurUniteTauxAL), montantAssurance);
        }

        /// <summary>
        /// Retourne le CNAP
        /// </summary>
        /// <returns>CNAP</returns>
        public decimal CNAP(decimal qx, decimal mNAR)
        {

            // The cost is computed on the net amount at risk, so a negative mNAR gives a negative
            // cost.
            return CalculHelper.Round(qx * mNAR); ;

        }




        /// <summary>
        /// Retourne le taux de surprime 
        /// </summary>
        /// <param name="tauxDeSurprimeNonAllege">Le taux de surprime non allège</param>
        /// <param name="tauxDeSurprimeAllege">Le taux de surprime allège</param>
        /// <returns>Taux de surprime</returns>
        public decimal TauxDeSurprime(decimal tauxDeSurprimeNonAllege, decimal tauxDeSurprimeAllege)
        {
            return tauxDeSurprimeNonAllege + tauxDeSurprimeAllege;
        }

        /// <summary>
        /// Retourne le taux de surprime sans rabais avec RMC 
        /// </summary>
        /// <param name="tauxDeSurprimeNonAllegeSansRabais">Le taux de surprime non allège sans rabais</param>
        /// <param name="tauxDeSurprimeAllege">Le taux de surprime allège</param>
        /// <returns>Taux de surprime sans rabais</returns>
        public decimal TauxDeSurprimeSansRabais(decimal tauxDeSurprimeNonAllegeSansRabais, decimal tauxDeSurprimeAllege)
        {
            return tauxDeSurprimeNonAllegeSansRabais + tauxDeSurprimeAllege;
        }

        /// <summary>
        /// Retourne le taux de surprime non allege
        /// </summary>
        /// <param name="tauxDePrime">Le taux de prime</param>
        /// <returns>Le taux de surprime non alleges</returns>
        public decimal TauxDeSurprimeNonAllege(decimal tauxDePrime)
        {
            return tauxDePrime;
        }

        /// <summary>
        /// Retourne le taux de surprime non allege sans rabais avec RMC
        /// </summary>
        /// <param name="tauxDePrimeSansRabais">Le taux de prime sans rabais</param>
        /// <returns>Le taux de surprime non alleges sans rabais</returns>
        public decimal TauxDeSurprimeNonAllegeSansRabais(decimal tauxDePrimeSansRabais)
        {
            return tauxDePrimeSansRabais;
        }

        /// <summary>
        /// Retourne le nombre d'unites
        /// </summary>
        /// <param name="montantAssurance">montant d'assurance</param>
        /// <param name="montantAssuranceEPI">montant d'assurance supplementaire du produit enfant</param>
        /// <param name="valeurUnitaire">valeur unitaire</param>
        /// <returns>retourne le nombre d'unites</returns>
        public decimal NbrUnite(decimal montantAssurance, decimal montantAssuranceEPI, decimal valeurUnitaire)
        {
            // Each amount is converted to units and rounded on its own before the sum, so the
            // result can differ from rounding the combined amount. A zero valeurUnitaire throws
            // DivideByZeroException.
            return (CalculHelper.CAPSILRound(montantAssurance / valeurUnitaire) + CalculHelper.CAPSILRound(montantAssuranceEPI / valeurUnitaire));
        }

        /// <summary>
        /// Retourne le nombre d'unites compagnie
        /// </summary>
        /// <param name="montantAssurance">montant d'assurance assumée par la compagnie</param>
        /// <param name="montantAssuranceEPICie">montant d'assurance supplementaire assumée par la compagnie du produit enfant</param>
        /// <param name="valeurUnitaire">valeur unitaire</param>
        /// <returns>retourne le nombre d'unites</returns>
        public decimal NbrUniteCie(decimal montantAssurance, decimal montantAssuranceEPICie, decimal valeurUnitaire)
        {
            // Same rule as NbrUnite: each share is rounded separately before the two are added.
            return (CalculHelper.CAPSILRound(montantAssurance / valeurUnitaire) + CalculHelper.CAPSILRound(montantAssuranceEPICie / valeurUnitaire));
        }

        /// <summary>
        /// Retourne le nombre d'unites lors du calcul du RMC
        /// </summary>
        /// <param name="montantAssurance">Montant d'assurance</param>
        /// <param name="montantAssuranceEPISansRabais">Montant d'assurance supplementaire du produit enfant sans rabais</param>
        /// <param name="valeurUnitaire">Valeur unitaire</param>
        public decimal NbrUniteRMC(decimal montantAssurance, decimal montantAssuranceEPISansRabais, decimal valeurUnitaire)
        {
            // Same rule as NbrUnite, using the amount without discount.
            return (CalculHelper.CAPSILRound(montantAssurance / valeurUnitaire) + CalculHelper.CAPSILRound(montantAssuranceEPISansRabais / valeurUnitaire));
        }


        /// <summary>
        /// Retourne le cout d'assurance
        /// </summary>
        /// <param name="tauxAjustementDePrimeAssure">Taux d'ajustement de prime assuré</param>
        /// <param name="tauxDePrimeCouverture">Taux de prime de la couverture</param>
        /// <param name="valeurUniteTaux">Valeur unité taux</param>
        /// <param name="nbrUnite">Nombre d'unité </param>
        /// <param name="pourcentageAjustementPrimeCouv">Pourcentage d'allègement de la prime</param>
        /// <returns>Le cout d'assurance</returns>
        public decimal CoutAssurance(decimal tauxAjustementDePrimeAssure, decimal tauxDePrimeCouverture, decimal valeurUniteTaux, decimal nbrUnite,
        decimal pourcentageAjustementPrimeCouv)
        {
            // The order of Tronquer and Round is part of the result. The adjustment rate is
            // reduced through Tronquer with 6 first, the product with the coverage rate goes
            // through Tronquer with 6 again, the per-unit cost is rounded after multiplying by the
            // units, and the result is rounded again after pourcentageAjustementPrimeCouv. Merging
            // or reordering these steps changes the cents.
            return CalculHelper.Round(
                CalculHelper.Round(
                    CalculHelper.Tronquer(CalculHelper.Tronquer(tauxAjustementDePrimeAssure / valeurUniteTaux / 100, 6)
                 * (tauxDePrimeCouverture / valeurUniteTaux), 6) * nbrUnite) * pourcentageAjustementPrimeCouv / 100);
        }

        public decimal CoutAssuranceGenerique(decimal tauxDePrimeCouverture, decimal valeurUniteTaux, decimal nbrUnite, decimal pourcentageAjustementPrimeCouv)
        {
            // Unlike CoutAssurance, no adjustment rate and no Tronquer steps are used. Rounding is
            // applied once after the units and once after the adjustment percentage.
            return CalculHelper.Round(CalculHelper.Round(tauxDePrimeCouverture / valeurUniteTaux * nbrUnite) * pourcentageAjustementPrimeCouv / 100);
        }

        /// <summary>
        /// Retourne le cout d'assurance lors du calcul du RMC
        /// </summary>
        /// <param name="tauxAjustementDePrimeAssureSansRabais">Taux d'ajustement de prime assuré sans rabais</param>
        /// <param name="tauxDePrimeCouvertureSansRabais">Taux de prime sans rabais</param>
        /// <param name="valeurUniteTaux">Valeur unité taux</param>
        /// <param name="nbrUniteRMC">Nombre d'unité pour le calcul du RMC</param>
        /// <param name="pourcentageAjustementPrimeCouv">Pourcentage d'allègement de la prime</param>
        /// <returns>Le cout d'assurance</returns>
        public decimal CoutAssuranceSansRabais(decimal tauxAjustementDePrimeAssureSansRabais, decimal tauxDePrimeCouvertureSansRabais, decimal valeurUniteTaux, decimal nbrUniteRMC,
       decimal pourcentageAjustementPrimeCouv)
        {
            // Same step order as CoutAssurance, applied to the rates without discount and to the
            // RMC unit count.
            return CalculHelper.Round(
                CalculHelper.Round(
                    CalculHelper.Tronquer(CalculHelper.Tronquer(tauxAjustementDePrimeAssureSansRabais / valeurUniteTaux / 100, 6) * tauxDePrimeCouvertureSansRabais
                        / valeurUniteTaux, 6) * nbrUniteRMC) * pourcentageAjustementPrimeCouv / 100);
        }

        /// <summary>
        /// Retourne le cout d'assurance modal
        /// </summary>
        /// <param name="coutAssurance">Cout de l'assurance</param>
        /// <param name="facteurModal">Facteur Modal</param>
        /// <returns>Le Cout d'assurance modal</returns>
        public decimal CoutAssuranceModalGenerique(decimal coutAssurance, decimal facteurModal)
        {
            return CalculHelper.Round(coutAssurance * facteurModal);
        }



        /// <summary>
        /// Retourne la surprime temporaire annualisée
        /// </summary>
        /// <param name="tauxSurprimeTemporaire">Le taux de surprime temporaire</param>
        /// <param name="nbrUnite">Le nombre d'unite</param>
        /// <returns>la surprime temporaire annualisée</returns>
        public decimal SurprimeTempAn(decimal tauxSurprimeTemporaire, decimal nbrUnite)
        {
            return CalculHelper.Round(tauxSurprimeTemporaire * nbrUnite);
        }



        /// <summary>
        /// Retourne la surprime temporaire annualisée pour le calcul de commission
        /// </summary>
        /// <param name="tauxSurprimeTemporaire">Le taux de surprime temporaire</param>
        /// <param name="nbrUnite">Le nombre d'unite</param>
        /// <param name="inclusionCalculCommission">Inclusion du calcul de commission</param>
        /// <returns>la surprime temporaire annualisée</returns>
        public decimal SurprimeTempAnPourCommission(decimal tauxSurprimeTemporaire, decimal nbrUnite, decimal inclusionCalculCommission)
        {
            // inclusionCalculCommission multiplies the already rounded amount. A value of 0
            // removes the temporary extra premium from the commission base.
            return CalculHelper.Round(tauxSurprimeTemporaire * nbrUnite) * inclusionCalculCommission;
        }

        /// <summary>
        /// Retourne la surprime permanente annualiser
        /// </summary>
        /// <param name="valeurUniteTaux">Valeur unité taux</param>
        /// <param name="pourcentageSurprime">Pourcentage de surprime</param>
        /// <param name="tauxDePrimeAvenantInvalidite">Taux de prime Avenant invalidite</param>
        /// <param name="tauxDeSurprime">Taux de surprime</param>
        /// <param name="nbrUnite">Nombre d'unité</param>
        /// <param name="pourcentageAjustementPrimeCouv">Pourcentage d'allège d'ajustement de prime</param>
        /// <returns>Surprime permanente annualiser</returns>
        public decimal SurprimePermAn(decimal valeurUniteTaux, decimal pourcentageSurprime, decimal tauxDePrimeAvenantInvalidite, decimal tauxDeSurprime, decimal nbrUnite
            , decimal pourcentageAjustementPrimeCouv)
        {
            // Same step order as CoutAssurance, but pourcentageSurprime / 100 is applied before
            // multiplying by the units.
            return CalculHelper.Round(
                CalculHelper.Round(CalculHelper.Tronquer(CalculHelper.Tronquer(tauxDePrimeAvenantInvalidite / valeurUniteTaux / 100, 6)
                * (tauxDeSurprime / valeurUniteTaux), 6) * pourcentageSurprime / 100 * nbrUnite) * pourcentageAjustementPrimeCouv / 100);
        }

        public decimal SurprimePermAnGenerique(decimal valeurUniteTaux, decimal pourcentageSurprime, decimal tauxDeSurprime, decimal nbrUnite
            , decimal pourcentageAjustementPrimeCouv)
        {
            // Single rate with no Tronquer steps. Rounding is applied after the units and again
            // after the adjustment percentage.
            return CalculHelper.Round(CalculHelper.Round(tauxDeSurprime / valeurUniteTaux * pourcentageSurprime / 100 * nbrUnite) * pourcentageAjustementPrimeCouv / 100);
        }

        /// <summary>
        /// Retourne la surprime permanente annualiser sans rabais avec RMC
        /// </summary>
        /// <param name="valeurUniteTaux">Valeur unité taux</param>
        /// <param name="pourcentageSurprime">Pourcentage de surprime</param>
        /// <param name="tauxDeSurprimeSansRabais">Taux de surprime sans rabais</param>
        /// <param name="nbrUniteRMC">Nombre d'unité sans rabais</param>
        /// <param name="pourcentageAjustementPrimeCouv">Pourcentage d'allège d'ajustement de prime</param>
        /// <returns>Surprime permanente annualiser</returns>
        public decimal SurprimePermAnSansRabais(decimal valeurUniteTaux, decimal pourcentageSurprime, decimal tauxDeSurprimeSansRabais, decimal nbrUniteRMC
            , decimal pourcentageAjustementPrimeCouv)
        {
            // Same formula as SurprimePermAnGenerique, applied to the rate without discount and
            // the RMC units.
            return CalculHelper.Round(CalculHelper.Round(tauxDeSurprimeSansRabais / valeurUniteTaux * pourcentageSurprime / 100 * nbrUniteRMC) * pourcentageAjustementPrimeCouv / 100);
        }



        /// <summary>
        /// Retourne les frais de couverture
        /// </summary>
        /// <param name="fraisPoliceBase">Frais de la police de base</param>
        /// <param name="fraisPoliceSupplementaire">Frais de police supplémentaire</param>
        /// <param name="valeurUniteTaux">Valeur de l'unité taux</param>
        /// <param name="premiereCouverture">Première couverture</param>
        /// <param name="indicateurFraisBase">Indicateur frais de base</param>
        /// <returns>Les frais de couvertures</returns>
        public decimal FraisCouverture(decimal fraisPoliceBase, decimal fraisPoliceSupplementaire, decimal valeurUniteTaux, bool premiereCouverture, bool indicateurFraisBase)
        {
            // indicateurFraisBase takes precedence over premiereCouverture. The fee for the base
            // policy applies when either flag is true. The result is a rate per valeurUniteTaux
            // and is not rounded here, so rounding happens in the modal and monthly methods.
            return (indicateurFraisBase ? fraisPoliceBase : premiereCouverture ? fraisPoliceBase :
                                   fraisPoliceSupplementaire) / valeurUniteTaux;
        }





        /// <summary>
        /// Retourne le frais de couverture mensuel
        /// </summary>
        /// <param name="fraisCouverture">Frais de couverture</param>
        /// <param name="facteurModal">Facteur modal</param>
        /// <returns>Le frais de couverture mensuel</returns>
        public decimal FraisCouvertureMensuel(decimal fraisCouverture, decimal facteurModal)
        {
            return CalculHelper.Round(fraisCouverture * facteurModal);
        }

        /// <summary>
        /// Retourne le frais de couverture mensuel cie
        /// </summary>
        /// <param name="fraisCouvertureCie">Frais de couverture cie</param>
        /// <param name="facteurModal">Facteur modal</param>
        /// <returns>Le frais de couverture mensuel</returns>
        public decimal FraisCouvertureMensuelCie(decimal fraisCouvertureCie, decimal facteurModal)
        {
            return CalculHelper.Round(fraisCouvertureCie * facteurModal);
        }

        /// <summary>
        /// Retourne le remboursement des primes par couverture liée
        /// </summary>
        /// <param name="primeCumulativeCumulAnnuelParCouvLiee">Prime cumulative cumul annuel par couverture liée</param>
        /// <param name="pourcentageRemboursementPrimesParCouvLiee">Pourcentage de remboursement des primes par couverture liée</param>
        /// <returns>Le remboursement des primes</returns>
        public decimal RemboursementDesPrimesParCouvLieeGenerique(decimal primeCumulativeCumulAnnuelParCouvLiee, decimal pourcentageRemboursementPrimesParCouvLiee)
        {
            // The percentage is divided by 100 before the result is rounded.
            return CalculHelper.Round(primeCumulativeCumulAnnuelParCouvLiee * pourcentageRemboursementPrimesParCouvLiee / 100);
        }

        public decimal RemboursementDesPrimesAuDecesGenerique(decimal primeCumulativeCumulAnnuelParCouv,
                                         decimal montantAssuranceMG)
        {
            // The result is the larger of the cumulative premiums and 25% of the amount insured.
            // Example: an amount of 100000 guarantees at least 25000.
            return Math.Max(primeCumulativeCumulAnnuelParCouv,
                         (decimal).25 * montantAssuranceMG);
        }

        /// <summary>
        /// Retourne la prime anuelle
        /// </summary>
        /// <param name="coutAssurance">Cout de l'assurance</param>
        /// <param name="surprimePremAnCouv">Surprime permamente annuelle</param>
        /// <param name="surprimeTempAnCouv">surprime temporaire annuelle</param>
        /// <param name="fraisCouverture">frais de couverture</param>
        /// <returns>prime annuelle</returns>
        public decimal PrimeAnnuelleGenerique(decimal coutAssurance, decimal surprimePremAnCouv, decimal surprimeTempAnCouv, decimal fraisCouverture)
        {
            return CalculHelper.Round(coutAssurance + surprimePremAnCouv + surprimeTempAnCouv + fraisCouverture);
        }

        public decimal PrimeAnnuelleBaseMGDeuxOptions(decimal primeAnnuelle, decimal primeAnnuelleGRPD, decimal primeAnnuelleGMGE, decimal primeAnnuelleGAV)
        {
            // The base premium is obtained by removing the three option premiums. The result is
            // not clamped, so it can be negative.
            return primeAnnuelle - primeAnnuelleGRPD - primeAnnuelleGMGE - primeAnnuelleGAV;
        }

        public decimal PrimeAnnuelleGAV(decimal primeAnnuelle, decimal primeAnnuelleBaseMG, decimal primeAnnuelleBaseAvecGMGE)
        {
            // The option premium is obtained by subtraction from the combined premium, and the
            // result is not rounded again.
            return primeAnnuelle - primeAnnuelleBaseMG - primeAnnuelleBaseAvecGMGE;
        }

        public decimal PrimeAnnuelleGMGE(decimal primeAnnuelle, decimal primeAnnuelleBaseMG, decimal primeAnnuelleBaseAvecGRPD, decimal primeAnnuelleBaseAvecGAV)
        {
            // This is a residual by subtraction like PrimeAnnuelleGAV, with three premiums
            // removed.
            return primeAnnuelle - primeAnnuelleBaseMG - primeAnnuelleBaseAvecGRPD - primeAnnuelleBaseAvecGAV;
        }

        public decimal PrimeAnnuelleGRPD(decimal primeAnnuelle, decimal primeAnnuelleBaseMG, decimal primeAnnuelleBaseAvecGMGE)
        {
            // This is a residual by subtraction like PrimeAnnuelleGAV.
            return primeAnnuelle - primeAnnuelleBaseMG - primeAnnuelleBaseAvecGMGE;
        }


        /// <summary>
        /// Retourne la prime anuelle sans rabais avec RMC
        /// </summary>
        /// <param name="coutAssuranceSansRabais">Cout de l'assurance sans rabais</param>
        /// <param name="surprimePremAnCouvSansRabais">Surprime permanente annuelle</param>
        /// <param name="surprimeTempAnCouv">surprime temporaire annuelle</param>
        /// <param name="fraisCouverture">frais de couverture</param>
        /// <returns>prime annuelle</returns>
        public decimal PrimeAnnuelleSansRabais(decimal coutAssuranceSansRabais, decimal surprimePremAnCouvSansRabais, decimal surprimeTempAnCouv, decimal fraisCouverture)
        {
            return CalculHelper.Round(coutAssuranceSansRabais + surprimePremAnCouvSansRabais + surprimeTempAnCouv + fraisCouverture);
        }

        /// <summary>
        /// Retourne la prime commissionable
        /// </summary>
        /// <param name="coutAssurance">Le cout de l'assurance</param>
        /// <param name="surprimePremAnCouv">La surprime permanente annualiser</param>
        /// <param name="surprimeTempAnCouvPourCommission">La surprime temporaire annualiser pour le calcul de commission</param>
        /// <param name="fraisCouverture">Le frais de couverture</param>
        /// <returns>La prime commissionable</returns>
        public decimal PrimeCommissionable(decimal coutAssurance, decimal surprimePremAnCouv, decimal surprimeTempAnCouvPourCommission, decimal fraisCouverture)
        {
            // The fee is added after rounding, so it does not take part in the rounding of the
            // premium components.
            return CalculHelper.Round(coutAssurance + surprimePremAnCouv + surprimeTempAnCouvPourCommission) + fraisCouverture;
        }

        /// <summary>
        /// Retourne la prime modale
        /// </summary>
        /// <param name="coutAssurance">Cout de l'assurance </param>
        /// <param name="surprimePremAnCouv">surprime permamente annuelle</param>
        /// <param name="surprimeTempAnCouv">surprime temporaire annuelle</param>
        /// <param name="valeurModale">valeur modal</param>
        /// <param name="fraisCouvertureModal">frais de couverture modal</param>
        /// <returns>prime modale</returns>
        public decimal PrimeModale(decimal coutAssurance, decimal surprimePremAnCouv, decimal surprimeTempAnCouv, decimal valeurModale, decimal fraisCouvertureModal)
        {
            // Only the cost and extra premiums are scaled by valeurModale and rounded. The modal
            // fee is added afterwards, already rounded by FraisCouvertureModal.
            return CalculHelper.Round((coutAssurance + surprimePremAnCouv + surprimeTempAnCouv) * valeurModale) +
                         fraisCouvertureModal;
        }

        /// <summary>
        /// Retourne la prime modale sans rabais avec RMC
        /// </summary>
        /// <param name="coutAssuranceSansRabais">cout de l'assurance sans rabais</param>
        /// <param name="surprimePremAnCouvSansRabais">surprime permamente annuelle sans rabais</param>
        /// <param name="surprimeTempAnCouv">surprime temporaire annuelle</param>
        /// <param name="valeurModale">valeur modal</param>
        /// <param name="fraisCouvertureModal">frais de couverture modal</param>
        /// <returns>prime modale</returns>
        public decimal PrimeModaleSansRabais(decimal coutAssuranceSansRabais, decimal surprimePremAnCouvSansRabais, decimal surprimeTempAnCouv, decimal valeurModale, decimal fraisCouvertureModal)
        {
            // Same step order as PrimeModale.
            return CalculHelper.Round((coutAssuranceSansRabais + surprimePremAnCouvSansRabais + surprimeTempAnCouv) * valeurModale) +
                         fraisCouvertureModal;
        }

        /// <summary>
        /// Retourne la prime modale active
        /// </summary>
        /// <param name="primeModale">prime modale</param>
        /// <returns>prime modale</returns>
        public decimal PrimeModaleAE(decimal primeModale)
        {
            return primeModale;
        }

        /// <summary>
        /// Retourne la prime modale active cumulative annuel par Couverture
        /// </summary>
        /// <param name="primeModaleAE">La prime modale de l'option Assurance Emprunteur de la couverture</param>
        /// <param name="facteurFrequence">Le facteur de frequence</param>
        /// <returns>La prime modale active cumulative annuelle de la couverture</returns>
        public decimal PrimeModaleAECumulAnnuelParCouv(decimal primeModaleAE, decimal facteurFrequence)
        {
            return primeModaleAE * facteurFrequence;
        }

        /// <summary>
        /// Retourne la prime modale de base
        /// </summary>
        /// <param name="coutAssuranceBase">Cout d'assurance d'une couverture de base</param>
        /// <param name="surprimePermAnCouvBase">Surprime permanent annualisé d'une couverture de base</param>
        /// <param name="valeurModale">Valeur modale</param>
        /// <param name="fraisCouvertureModal">Frais couverture modal</param>
        /// <returns>Primeë modale de base</returns>
        public decimal PrimeModaleBaseGenerique(decimal coutAssuranceBase, decimal surprimePermAnCouvBase, decimal valeurModale, decimal fraisCouvertureModal)
        {
            // The temporary extra premium is left out of the base premium. The fee is added after
            // rounding.
            return CalculHelper.Round((coutAssuranceBase + surprimePermAnCouvBase) * valeurModale) +
                         fraisCouvertureModal;
        }

        public decimal PrimeModaleBaseMGDeuxOptions(decimal primeModale, decimal primeModaleGRPD, decimal primeModaleGMGE, decimal primeModaleGAV)
        {
            // This is the modal counterpart of PrimeAnnuelleBaseMGDeuxOptions, and the result can
            // be negative.
            return primeModale - primeModaleGRPD - primeModaleGMGE - primeModaleGAV;
        }

        public decimal PrimeModaleCumulAnnuelBaseGRPParCouvLiee(decimal primeModaleBaseMGCumulAnnuelParCouvParent, decimal primeModaleBaseMGDeuxOptionsCumulAnnuelParCouvParent, decimal primeModaleCumulAnnuelParCouvLiee)
        {
            // The sum combines the parent base, the parent's two-option base and the linked
            // coverage.
            return primeModaleBaseMGCumulAnnuelParCouvParent + primeModaleBaseMGDeuxOptionsCumulAnnuelParCouvParent + primeModaleCumulAnnuelParCouvLiee;
        }

        /// <summary>
        /// Retourne la prime modale MU
        /// </summary>
        /// <param name="primeModale">prime modale</param>
        /// <returns>Prime modale MU</returns>
        public decimal PrimeModaleMU(decimal primeModale)
        {
            return primeModale;
        }

        /// <summary>
        ///  Retourne la prime modale cumulative annuelle par Couv
        /// </summary>
        /// <param name="primeModaleMU">Prime modale MU</param>
        /// <param name="facteurFrequence">Le facteur de frequence</param>
        /// <returns>la prime modale de base cumulative annuelle par couverture</returns>
        public decimal PrimeModaleMUCumulAnnuelParCouv(decimal primeModaleMU, decimal facteurFrequence)
        {
            return primeModaleMU * facteurFrequence;
        }

        /// <summary>
        /// Retourne le COI Modal Cumulatif Annuel
        /// </summary>
        /// <param name="coutAssuranceModalTotal">Le cout d'assurance de base de la couverture</param>
        /// <param name="facteurFrequence">Le facteur de frequence</param>
        /// <returns>Le COI Modal Cumulatif Annuel</returns>
        public decimal COIModalCumulAnnuel(decimal coutAssuranceModalTotal, decimal facteurFrequence)
        {
            return coutAssuranceModalTotal * facteurFrequence;
        }

        /// <summary>
        /// Retourne le COI Modal Cumulatif Annuel Par Couv
        /// </summary>

        public decimal COIModalCumulAnnuelParCouv(decimal coutAssuranceModal, decimal facteurFrequence)
        {
            return coutAssuranceModal * facteurFrequence;
        }

        /// <summary>
        /// Retourne la commission
        /// </summary>
        /// <param name="tauxDeCommission">Taux de commission</param>
        /// <param name="valeurUniteTaux">Valeur unité taux</param>
        /// <param name="pourcentageAjustementCommission">Pourcentage d'ajustement de commission</param>
        /// <param name="primeCommissionnable">Prime commissionnable</param>
        /// <returns>La commission</returns>
        public decimal Commission(decimal tauxDeCommission, decimal valeurUniteTaux, decimal pourcentageAjustementCommission, decimal primeCommissionnable)
        {
            // The commission rate is the table rate reduced by valeurUniteTaux and percent, plus
            // the adjustment percentage. It is rounded and then floored at 0. Example: a rate of
            // 300, a unit of 10, an adjustment of 5 and a premium of 1000 give (0.3 + 0.05) × 1000
            // = 350.
            return Math.Max(0, CalculHelper.Round((tauxDeCommission / valeurUniteTaux / 100 + pourcentageAjustementCommission / 100) * primeCommissionnable));
        }


        /// <summary>
        /// Retourne le bonus de la commission
        /// </summary>
        /// <param name="pourcentageBoni">Le pourcentage de bonus</param>
        /// <param name="commission">La commission</param>
        /// <returns>Le bonus de la commission</returns>
        public decimal CommissionBoni(decimal pourcentageBoni, decimal commission)
        {
            return CalculHelper.Round(pourcentageBoni / 100 * commission);
        }



        /// <summary>
        /// Retourne la commission totale de la couverture
        /// </summary>
        /// <param name="commission">La commission</param>
        /// <param name="commissionBoni">Le bonus de la commission</param>
        /// <returns>La commission totale de la couverture</returns>
        public decimal CommissionTotaleCouverture(decimal commission, decimal commissionBoni)
        {
            return commission + commissionBoni;
        }


        /// <summary>
        /// retourne le debours annuel de la compagnie
        /// </summary>
        /// <param name="coutAssuranceCie">le cout d'assurance de la compagnie</param>
        /// <param name="surprimePermAnCouvCie">la surprime permanente annuelle de la couverture</param>
        /// <param name="fraisCouvertureCie">les frais de couverture de la compagnie</param>
        /// <returns>le debours annuel de la compagnie</returns>
        public decimal DebourseAnnuelCie(decimal coutAssuranceCie, decimal surprimePermAnCouvCie, decimal fraisCouvertureCie)
        {
            // The fee is added outside the rounding of cost plus extra premium.
            return CalculHelper.Round(coutAssuranceCie + surprimePermAnCouvCie) + fraisCouvertureCie;
        }


        /// <summary>
        /// retourne le debours mensuel de la compagnie
        /// </summary>
        /// <param name="coutAssuranceCie">le cout d'assurance de la compagnie</param>
        /// <param name="surprimePermAnCouvCie">la surprime permanente annuelle de la couverture</param>
        /// <param name="facteurModal">facteur modal</param>
        /// <param name="fraisCouvertureMensuelCie">frais couverture mensuel de la compagnie</param>
        /// <returns>le debours mensuel de la compagnie</returns>
        public decimal DebourseMensuelCie(decimal coutAssuranceCie, decimal surprimePermAnCouvCie, decimal facteurModal, decimal fraisCouvertureMensuelCie)
        {
            // The monthly factor applies to cost plus extra premium. The monthly fee is added
            // already rounded.
            return CalculHelper.Round((coutAssuranceCie + surprimePermAnCouvCie) * facteurModal) + fraisCouvertureMensuelCie;
        }


        /// <summary>
        /// retourne le debours modal de la compagnie
        /// </summary>
        /// <param name="coutAssuranceCie">le cout d'assurance de la compagnie</param>
        /// <param name="surprimePermAnCouvCie">la surprime permanente annuelle de la couverture</param>
        /// <param name="valeurModale">valeur modale</param>
        /// <param name="fraisCouvertureModalCie">frais couverture modal de la compagnie</param>
        /// <returns>le debours modal de la compagnie</returns>
        public decimal DebourseModalCie(decimal coutAssuranceCie, decimal surprimePermAnCouvCie, decimal valeurModale, decimal fraisCouvertureModalCie)
        {
            // Same step order as DebourseMensuelCie, using the modal value.
            return CalculHelper.Round((coutAssuranceCie + surprimePermAnCouvCie) * valeurModale) + fraisCouvertureModalCie;
        }






        /// <summary>
        /// Retourne les frais de couverture modal
        /// </summary>
        /// <param name="fraisCouverture">Frais de couverture</param>
        /// <param name="valeurModale">Valeur modale</param>
        /// <returns>Les frais de couverture modal</returns>
        public decimal FraisCouvertureModal(decimal fraisCouverture, decimal valeurModale)
        {
            return CalculHelper.Round(fraisCouverture * valeurModale);
        }

        /// <summary>
        /// Retourne les frais de couverture modal compagnie
        /// </summary>
        /// <param name="fraisCouvertureCie">Frais de couverture de la compagnie</param>
        /// <param name="valeurModale">Valeur modale</param>
        /// <returns>Les frais de couverture modal de la compagnie</returns>
        public decimal FraisCouvertureModalCie(decimal fraisCouvertureCie, decimal valeurModale)
        {
            return CalculHelper.Round(fraisCouvertureCie * valeurModale);
        }

        /// <summary>
        /// Retourne les frais de couverture modal Cumulatif annuel
        /// </summary>
        /// <param name="fraisDeCouvertureTotal">frais de couverture total</param>
        /// <param name="facteurFrequence">Le facteur de frequence</param>
        /// <returns>Les frais de couverture modal cumulatif annuel</returns>
        public decimal FraisCouvertureModalCumulAnnuel(decimal fraisDeCouvertureTotal, decimal facteurFrequence)
        {
            return fraisDeCouvertureTotal * facteurFrequence;
        }


        /// <summary>
        /// Retourne les frais de couverture modal cumulatif annuel par couverture
        /// </summary>
        /// <param name="fraisCouvertureModal">frais de couverture modal</param>
        /// <param name="facteurFrequence">Le facteur de frequence</param>
        /// <returns>Les frais de couverture modal cumulatif annuel par couverture</returns>
        public decimal FraisCouvertureModalCumulAnnuelParCouv(decimal fraisCouvertureModal, decimal facteurFrequence)
        {
            return fraisCouvertureModal * facteurFrequence;
        }

        /// <summary>
        /// Retourne les frais de couverture principale
        /// </summary>
        /// <param name="fraisPolicePrincipal">Frais de la police principale</param>
        /// <param name="valeurUniteTaux">Valeur unité taux</param>
        /// <returns>Les frais de couverture principale</returns>
        public decimal FraisCouverturePrincipale(decimal fraisPolicePrincipal, decimal valeurUniteTaux)
        {
            // The result is not rounded here, and rounding happens in
            // FraisCouverturePrincipaleModal.
            return fraisPolicePrincipal / valeurUniteTaux;
        }

        /// <summary>
        /// Retourne les frais de couverture principale modal
        /// </summary>
        /// <param name="fraisCouverturePrincipale">Les frais de couverture principale</param>
        /// <param name="ValeurModale">La valeur Modale</param>
        /// <returns>Les frais de couverture Modal</returns>
        public decimal FraisCouverturePrincipaleModal(decimal fraisCouverturePrincipale, decimal ValeurModale)
        {
            return CalculHelper.Round(fraisCouverturePrincipale * ValeurModale);
        }

        /// <summary>
        /// Retourne l'indicateur regle 120% 
        /// </summary>
        /// <param name="primeModaleCumulAnnuelParCouvOuCouvLiee">Prime modale cumulative annuel par couvertur ou couverture liée</param>
        /// <param name="montantAssurance">Montant assurance</param>
        /// <returns>Indicateur regle 120%</returns>
        public decimal IndicateurRegle120PctGenerique(decimal primeModaleCumulAnnuelParCouvOuCouvLiee, decimal montantAssurance)
        {
            // The annual cumulative premium times 10 is compared with 120% of the amount insured.
            // Example: a premium of 1300 and an amount of 10000 give 13000 > 12000, so the result
            // is 1. Equality gives 0.
            if (primeModaleCumulAnnuelParCouvOuCouvLiee * 10 > (decimal)1.2 * montantAssurance)
            {
                return 1;
            }

            return 0;
        }

        public decimal MNAR(decimal montantAssuranceFiscalite, decimal reserveTheorique)
        {
            // This is the net amount at risk. It becomes negative when the reserve exceeds the
            // fiscal amount, and nothing here clamps it.
            return montantAssuranceFiscalite - reserveTheorique;
        }

        /// <summary>
        /// Retourne la valeur du montant d'assurance 
        /// </summary>
        /// <param name="montantCouverture">Montant couverture</param>
        /// <returns>Le montant du montant d'assurance</returns>
        public decimal MontantAssurance(decimal montantCouverture)
        {
            return montantCouverture;
        }

        /// <summary>
        /// Retourne le montant de l'assurance fiscalité 
        /// </summary>
        /// <param name="montantCouverture">Montant couverture</param>
        /// <returns>Le montant d'assurance fiscalité</returns>
        public decimal MontantAssuranceFiscalite(decimal montantCouverture)
        {
            return montantCouverture;
        }

        public decimal MontantAssuranceOS(decimal montantCouverture)
        {
            return montantCouverture;
        }

        public decimal MontantAssuranceOSLiee(decimal montantCouverture)
        {
            return montantCouverture;
        }
        public decimal MontantAssuranceVie(decimal montantCouverture)
        {
            return montantCouverture;
        }

        public decimal PourcentageRemboursementPrimesParCouvLiee(decimal tauxRemboursementDesPrimes, decimal valeurUniteTaux)
        {
            // The rate is brought to a percentage by valeurUniteTaux. A zero valeurUniteTaux
            // throws DivideByZeroException.
            return tauxRemboursementDesPrimes / valeurUniteTaux;
        }

        /// <summary>
        /// Retourne la prime cumulative
        /// </summary>
        /// <param name="primeModale">Prime modale</param>
        /// <param name="primeCumulative">Prime cumulative</param>
        public decimal PrimeCumulative(decimal primeModale, decimal primeCumulative)
        {
            // The running cumulative premium depends on receiving the previous row's value.
            return primeModale + primeCumulative;
        }

        /// <summary>
        /// Retourne la prime cumulative cumulative annuelle par Couverture
        /// </summary>
        /// <param name="primeModaleCumulAnnuel">prime modale cumulative annuelle par Couverture</param>
        /// <param name="PrimeCumulativeCumulAnnuel">Prime cumulative cumulative annuelle</param>
        public decimal PrimeCumulativeCumulAnnuel(decimal primeModaleCumulAnnuel, decimal PrimeCumulativeCumulAnnuel)
        {
            return primeModaleCumulAnnuel + PrimeCumulativeCumulAnnuel;
        }


        /// <summary>
        /// Retourne la prime cumulative cumulative annuelle par Couverture
        /// </summary>
        /// <param name="primeModaleCumulAnnuelParCouv">prime modale cumulative annuelle par Couverture</param>
        /// <param name="primeCumulativeCumulAnnuelParCouv">Prime cumulative cumulative annuelle par couverture</param>
        public decimal PrimeCumulativeCumulAnnuelParCouv(decimal primeModaleCumulAnnuelParCouv, decimal primeCumulativeCumulAnnuelParCouv)
        {
            return primeModaleCumulAnnuelParCouv + primeCumulativeCumulAnnuelParCouv;
        }

        /// <summary>
        /// Retourne la prime modale cumulative annuelle par Couverture
        /// </summary>
        /// <param name="primeModaleCumulAnnuelParCouvParent">prime modale cumulative annuelle par Couverture Parent</param>
        /// <param name="primeModaleCumulAnnuelParCouv">Prime modale cumulative annuelle par couverture</param>
        public decimal PrimeModaleCumulAnnuelParCouvLiee(decimal primeModaleCumulAnnuelParCouvParent, decimal primeModaleCumulAnnuelParCouv)
        {
            return primeModaleCumulAnnuelParCouvParent + primeModaleCumulAnnuelParCouv;
        }

        /// <summary>
        /// Retourne la prime modale cumulative annuelle par Couverture
        /// </summary>
        /// <param name="primeCumulativeCumulAnnuelParCouvParent">prime cumulative cumulative annuelle par Couverture Parent</param>
        /// <param name="primeCumulativeCumulAnnuelParCouvLiee">Prime modale cumulative annuelle par couverture</param>
        public decimal PrimeCumulativeCumulAnnuelParCouvLiee(decimal primeCumulativeCumulAnnuelParCouvParent, decimal primeCumulativeCumulAnnuelParCouvLiee)
        {
            return primeCumulativeCumulAnnuelParCouvParent + primeCumulativeCumulAnnuelParCouvLiee;
        }

        /// <summary>
        /// Retourne la prime modale active
        /// </summary>
        /// <param name="primeModale">prime modale</param>
        /// <returns>prime modale</returns>
        public decimal PrimeModaleEPI(decimal primeModale)
        {
            return primeModale;
        }

        /// <summary>
        /// Retourne la prime modale EPI cumulative annuel par Couverture
        /// </summary>
        /// <param name="primeModaleEPI">La prime modale EPI de la couverture</param>
        /// <param name="facteurFrequence">Le facteur de frequence</param>
        /// <returns>La prime modale EPI cumulative annuelle de la couverture</returns>
        public decimal PrimeModaleEPICumulAnnuelParCouv(decimal primeModaleEPI, decimal facteurFrequence)
        {
            return primeModaleEPI * facteurFrequence;
        }

        public decimal PrimeModaleGAV(decimal primeModale, decimal primeModaleBaseMG, decimal primeModaleBaseAvecGMGE)
        {
            // This is a residual by subtraction, like the annual version.
            return primeModale - primeModaleBaseMG - primeModaleBaseAvecGMGE;
        }

        public decimal PrimeModaleGMGE(decimal primeModale, decimal primeModaleBaseMG, decimal primeModaleBaseAvecGRPD, decimal primeModaleBaseAvecGAV)
        {
            // This is a residual by subtraction with three premiums removed.
            return primeModale - primeModaleBaseMG - primeModaleBaseAvecGRPD - primeModaleBaseAvecGAV;
        }

        public decimal PrimeModaleGRPD(decimal primeModale, decimal primeModaleBaseMG, decimal primeModaleBaseAvecGMGE)
        {
            // This is a residual by subtraction, like the annual version.
            return primeModale - primeModaleBaseMG - primeModaleBaseAvecGMGE;
        }


        /// <summary>
        /// Retourne la prime mensuelle
        /// </summary>
        /// <param name="coutAssurance">cout d'assurance</param>
        /// <param name="surprimePremAnCouv">surprime perm annuel couv</param>
        /// <param name="surprimeTempAnCouv">surprime temp annuel couv</param>
        /// <param name="facteurModal">facteur modal</param>
        /// <param name="fraisCouvertureMensuel">frais couv mens</param>
        /// <returns>retourne la prime mensuelle</returns>
        public decimal PrimeMensuelle(decimal coutAssurance, decimal surprimePremAnCouv, decimal surprimeTempAnCouv, decimal facteurModal, decimal fraisCouvertureMensuel)
        {
            // Same step order as PrimeModale, using the monthly factor.
            return CalculHelper.Round((coutAssurance + surprimePremAnCouv + surprimeTempAnCouv) * facteurModal) +
                   fraisCouvertureMensuel;
        }


        /// <summary>
        /// Retourne la prime mensuelle de base
        /// </summary>
        /// <param name="coutAssuranceBase">Cout d'assurance d'une couverture de base</param>
        /// <param name="surprimePremAnCouvBase">surprime permamente annualise de  couverture de base</param>
        /// <param name="facteurModal">facteur modal</param>
        /// <param name="fraisCouvertureMensuel">frais couverture mensuel</param>
        /// <returns>Prime mensuelle</returns>
        public decimal PrimeMensuelleBaseGenerique(decimal coutAssuranceBase, decimal surprimePremAnCouvBase, decimal facteurModal, decimal fraisCouvertureMensuel)
        {
            // The temporary extra premium is left out, and the fee is added after rounding.
            return CalculHelper.Round((coutAssuranceBase + surprimePremAnCouvBase) * facteurModal) +
                  fraisCouvertureMensuel;
        }


        public decimal PrimeMensuelleBaseMGDeuxOptions(decimal primeMensuelle, decimal primeMensuelleGRPD, decimal primeMensuelleGMGE, decimal primeMensuelleGAV)
        {
            // This is the monthly counterpart of PrimeAnnuelleBaseMGDeuxOptions.
            return primeMensuelle - primeMensuelleGRPD - primeMensuelleGMGE - primeMensuelleGAV;
        }

        public decimal PrimeMensuelleGAV(decimal primeMensuelle, decimal primeMensuelleBaseMG, decimal primeMensuelleBaseAvecGMGE)
        {
            // This is a residual by subtraction, like the annual version.
            return primeMensuelle - primeMensuelleBaseMG - primeMensuelleBaseAvecGMGE;
        }

        public decimal PrimeMensuelleGMGE(decimal primeMensuelle, decimal primeMensuelleBaseMG, decimal primeMensuelleBaseAvecGRPD, decimal primeMensuelleBaseAvecGAV)
        {
            // This is a residual by subtraction with three premiums removed.
            return primeMensuelle - primeMensuelleBaseMG - primeMensuelleBaseAvecGRPD - primeMensuelleBaseAvecGAV;
        }

        public decimal PrimeMensuelleGRPD(decimal primeMensuelle, decimal primeMensuelleBaseMG, decimal primeMensuelleBaseAvecGMGE)
        {
            // This is a residual by subtraction, like the annual version.
            return primeMensuelle - primeMensuelleBaseMG - primeMensuelleBaseAvecGMGE;
        }


        /// <summary>
        /// Retourne la prime modale cumulative annuel
        /// </summary>
        /// <param name="primeTotal">Prime total</param>
        /// <param name="facteurFrequence">Facteur de fréquence</param>
        /// <returns>Prime modale cumulative annuel</returns>
        public decimal PrimeModaleCumulAnnuel(decimal primeTotal, decimal facteurFrequence)
        {
            return primeTotal * facteurFrequence;
        }

        /// <summary>
        /// Retourne la prime modale cumulative annuelle par Couverture
        /// </summary>
        /// <param name="primeModale">La prime modale de la couverture</param>
        /// <param name="facteurFrequence">Le facteur de frequence</param>
        /// <returns>La prime modale cumulative annuelle de la couverture</returns>
        public decimal PrimeModaleCumulAnnuelParCouv(decimal primeModale, decimal facteurFrequence)
        {
            return primeModale * facteurFrequence;
        }



        /// <summary>
        /// Retourne la prime modale cumulative annuelle par Couverture sans rabais avec RMC
        /// </summary>
        /// <param name="primeModaleSansRabais">La prime modale de la couverture</param>
        /// <param name="facteurFrequence">Le facteur de frequence</param>
        /// <returns>La prime modale sans rabais cumulative annuelle de la couverture</returns>
        public decimal PrimeModaleCumulAnnuelSansRabaisParCouv(decimal primeModaleSansRabais, decimal facteurFrequence)
        {
            return primeModaleSansRabais * facteurFrequence;
        }

        /// <summary>
        /// Retourne la prime modale sans surprime
        /// </summary>
        /// <param name="coutAssuranceModal">Cout d'assurance modale d'une couverture</param>
        /// <param name="fraisCouvertureModal">Frais couverture modal</param>
        /// <returns>prime modale sans surprime</returns>
        public decimal PrimeModSansSurprime(decimal coutAssuranceModal, decimal fraisCouvertureModal)
        {
            return coutAssuranceModal + fraisCouvertureModal;
        }


        /// <summary>
        /// retourne la prime modal de sans surprime perm
        /// </summary>
        /// <param name="coutAssurance">le cout d'assurance de la compagnie</param>
        /// <param name="surprimeTempAnCouv">la surprime temporaire annuelle de la couverture</param>
        /// <param name="valeurModale">valeur modale</param>
        /// <param name="fraisCouvertureModal">frais couverture modal</param>
        /// <returns>la prime modal de sans surprime perm</returns>
        public decimal PrimeModSansSurprimePerm(decimal coutAssurance, decimal surprimeTempAnCouv, decimal valeurModale, decimal fraisCouvertureModal)
        {
            // The permanent extra premium is left out so that the difference with the full modal
            // premium gives SurprimePermMod.
            return CalculHelper.Round((coutAssurance + surprimeTempAnCouv) * valeurModale) + fraisCouvertureModal;
        }

        /// <summary>
        /// retourne la prime modal de sans surprime temp
        /// </summary>
        /// <param name="coutAssurance">le cout d'assurance de la compagnie</param>
        /// <param name="surprimePermAnCouv">la surprime permanente annuelle de la couverture</param>
        /// <param name="valeurModale">valeur modale</param>
        /// <param name="fraisCouvertureModal">frais couverture modal</param>
        /// <returns>la prime modal de sans surprime temp</returns>
        public decimal PrimeModSansSurprimeTemp(decimal coutAssurance, decimal surprimePermAnCouv, decimal valeurModale, decimal fraisCouvertureModal)
        {
            // The temporary extra premium is left out so that the difference with the full modal
            // premium gives SurprimeTempMod.
            return CalculHelper.Round((coutAssurance + surprimePermAnCouv) * valeurModale) + fraisCouvertureModal;
        }

        /// <summary>
        /// retourne la valeur de Px
        /// </summary>
        /// <param name="qx">La valeur de qx</param>
        /// <returns>La valeur de Px</returns>
        public decimal Px(decimal qx)
        {
            // This is the complement of qx. Because Qx caps qx at 1, the result is never negative.
            return 1 - qx;
        }

        /// <summary>
        /// retourne la valeur qx
        /// </summary>
        /// <param name="qxICA8692">la valeur de la table de Qx ICA 8692</param>
        /// <param name="pourcentageSurprime">le pourcentage de surprime</param>
        /// <param name="tauxSurprimeTemporaire">le taux de surprime temporaire</param>
        public decimal Qx(decimal qxICA8692, decimal pourcentageSurprime, decimal tauxSurprimeTemporaire)
        {
            // The loading is multiplicative for pourcentageSurprime and additive for
            // tauxSurprimeTemporaire, which is read per thousand. Math.Min caps the probability at
            // 1, so Px never goes below 0. Example: qxICA8692 0.002, pourcentageSurprime 50 and
            // tauxSurprimeTemporaire 2 give 0.002 × 1.5 + 0.002 = 0.005.
            return CalculHelper.Tronquer(Math.Min(1, qxICA8692 * (1 + pourcentageSurprime / 100) +
                (tauxSurprimeTemporaire / 1000)), 12);
        }

        /// <summary>
        /// retourne la valeur qx ICA 8692
        /// </summary>
        /// <param name="qx">la valeur de la probabilite de deces ajustee</param>
        /// <param name="valeurUniteTaux">valeur unite  taux</param>
        /// <param name="valeurUnitaire">valeur unitaire</param>
        /// <returns>la valeur de qx ICA 8692</returns>
        public decimal QxICA8692(decimal qx, decimal valeurUniteTaux, decimal valeurUnitaire)
        {
            // The table value is brought down by both valeurUniteTaux and valeurUnitaire, then
            // passed to RoundExacte with 6. Either divisor at zero throws DivideByZeroException.
            return CalculHelper.RoundExacte(qx / valeurUniteTaux / valeurUnitaire, 6);
        }

        /// <summary>
        /// retourne la reserve theorique jusqu'a 9
        /// </summary>
        /// <param name="montantAssuranceFiscalite">Le montant de l'assurance dans l'ans de fiscallité</param>
        /// <param name="valeurUnitaireFiscalite">La valeur unitaire de la couverture dans l'ans de fiscallité</param>
        /// <param name="momentInterpolation">momentInterpolation</param>
        /// <param name="reserveTheoriqueInterpolation">Reserve Theorique Interpolation</param>        
        public decimal ReserveTheoriqueJusqua9(decimal montantAssuranceFiscalite, decimal valeurUnitaireFiscalite, decimal momentInterpolation, decimal reserveTheoriqueInterpolation)
        {
            // The result is the interpolated reserve per fiscal unit multiplied by the number of
            // fiscal units. It is rounded and then floored at 0. A zero valeurUnitaireFiscalite
            // throws DivideByZeroException.
            return Math.Max(0,
                CalculHelper.Round(montantAssuranceFiscalite / valeurUnitaireFiscalite *
                momentInterpolation * reserveTheoriqueInterpolation));
        }
        /// <summary>
        /// retourne la reserve theorique a partir de 9
        /// </summary>
        /// <param name="montantAssuranceFiscalite">Le montant de l'assurance dans l'ans de fiscallité</param>
        /// <param name="valeurUnitaireFiscalite">La valeur unitaire de la couverture dans l'ans de fiscallité</param>
        /// <param name="tXRCourant">TXR Courant</param>
        /// <param name="tXPMax">TXP Max</param>
        /// <param name="tXPMin">TXP Min</param>
        /// <param name="tXRMin">TXR Min</param>        
        public decimal ReserveTheoriqueAPartir9(decimal montantAssuranceFiscalite, decimal valeurUnitaireFiscalite, decimal tXRCourant, decimal tXRMin, decimal tXPMin, decimal tXPMax)
        {
            // Same structure as ReserveTheoriqueInterpolation, applied to the current TXR and the
            // maximum TXP. Rounding happens before the 0 floor, so a small negative value becomes
            // 0.
            return Math.Max(0,
                CalculHelper.Round(montantAssuranceFiscalite / valeurUnitaireFiscalite *
                (tXRCourant - tXRMin / tXPMin * tXPMax)));
        }
        /// <summary>
        /// retourne la reserve theorique T1 jusqu'a 9
        /// </summary>
        /// <param name="momentInterpolation">momentInterpolation</param>
        /// <param name="reserveTheoriqueInterpolationT1">Reserve Theorique InterpolationT1</param>             
        public decimal ReserveTheoriqueT1Jusqua9(decimal momentInterpolation, decimal reserveTheoriqueInterpolationT1)
        {
            // Rounded before the floor at 0, like the other reserve variants.
            return Math.Max(0,
                CalculHelper.Round(momentInterpolation * reserveTheoriqueInterpolationT1));
        }

        /// <summary>
        /// retourne la valeur de ReserveTheoriqueT1APartir9
        /// </summary>
        /// <param name="tXRCourant">TXR Courant</param>
        /// <param name="tXRMin">TXR Min</param>
        /// <param name="tXPT1Max">TXP T1 Max</param>
        /// <param name="tXPT1Min">TXP T1 Min</param>       
        public decimal ReserveTheoriqueT1APartir9(decimal tXRCourant, decimal tXRMin, decimal tXPT1Min, decimal tXPT1Max)
        {
            // tXRMin / tXPT1Min is evaluated before the multiplication by tXPT1Max. A zero
            // tXPT1Min throws DivideByZeroException.
            return Math.Max(0,
                CalculHelper.Round(tXRCourant - tXRMin / tXPT1Min * tXPT1Max));
        }
        /// <summary>
        /// retourne la valeur de Reserve Theorique Interpolation
        /// </summary>
        /// <param name="tXRMax">TXRMax</param>
        /// <param name="tXRMin">TXRMin</param>
        /// <param name="tXPMin">TXPMin</param>
        /// <param name="tXPMax">TXPMax</param>
        public decimal ReserveTheoriqueInterpolation(decimal tXRMax, decimal tXRMin, decimal tXPMin, decimal tXPMax)
        {
            // The premium rate is scaled by tXRMin / tXPMin before being taken off the benefit
            // rate. The result is floored at 0, so it is never negative. A zero tXPMin throws
            // DivideByZeroException.
            return Math.Max(0, tXRMax - (tXRMin / tXPMin * tXPMax));
        }

        /// <summary>
        /// retourne la valeur de Reserve Theorique Interpolation T1
        /// </summary>
        /// <param name="tXRMax">TXR Max</param>
        /// <param name="tXRMin">TXR Min</param>
        /// <param name="tXPT1Max">TXP T1 Max</param>
        /// <param name="tXPT1Min">TXP T1 Min</param>
        public decimal ReserveTheoriqueInterpolationT1(decimal tXRMax, decimal tXRMin, decimal tXPT1Min, decimal tXPT1Max)
        {
            // Same formula as ReserveTheoriqueInterpolation, using the T1 premium rates.
            return Math.Max(0, tXRMax - (tXRMin / tXPT1Min * tXPT1Max));
        }

        /// <summary>
        /// retourne la somme du PV cash flow benefice
        /// </summary>
        /// <param name="sommeVPCashFlowBenefice">Valeur précédente de somme du PV cash flow benefice</param>
        /// <param name="vPCashFlowBeneficeCumul">Valeur en cours de PV cash flow benefice cumul</param>
        public decimal SommeVPCashFlowBenefice(decimal sommeVPCashFlowBenefice, decimal vPCashFlowBeneficeCumul)
        {
            // The current cumulative value is subtracted from the previous sum, which leaves what
            // remains from the current row onward. Rows must therefore be processed in projection
            // order.
            return sommeVPCashFlowBenefice - vPCashFlowBeneficeCumul;
        }
        /// <summary>
        /// retourne la somme du PV cash flow prime
        /// </summary>
        /// <param name="sommeVPCashFlowPrime">Valeur précédente de somme du PV cash flow prime</param>
        /// <param name="vPCashFlowPrimeCumul">Valeur en cours de PV cash flow prime cumul</param>
        public decimal SommeVPCashFlowPrime(decimal sommeVPCashFlowPrime, decimal vPCashFlowPrimeCumul)
        {
            // Same running remainder as SommeVPCashFlowBenefice, for premiums.
            return sommeVPCashFlowPrime - vPCashFlowPrimeCumul;
        }
        /// <summary>
        /// retourne la somme du PV cash flow prime T1
        /// </summary>
        /// <param name="sommeVPCashFlowPrimeT1">Valeur précédente de somme du PV cash flow prime T1</param>
        /// <param name="vPCashFlowPrimeCumulT1">Valeur en cours de PV cash flow prime cumul T1</param>
        public decimal SommeVPCashFlowPrimeT1(decimal sommeVPCashFlowPrimeT1, decimal vPCashFlowPrimeCumulT1)
        {
            // Same running remainder, for T1 premiums.
            return sommeVPCashFlowPrimeT1 - vPCashFlowPrimeCumulT1;
        }
        /// <summary>
        /// retourne la surprime permanente cumulative annuelle
        /// </summary>
        /// <param name="surprimePermTotale">Surprime permanente totales</param>
        /// <param name="facteurFrequence">facteur de frequence</param>
        public decimal SurprimePermCumulAnnuel(decimal surprimePermTotale, decimal facteurFrequence)
        {
            return surprimePermTotale * facteurFrequence;
        }
        /// <summary>
        /// retourne la surprime permanente modale
        /// </summary>
        /// <param name="primeModale">Prime modale</param>
        /// <param name="primeModSansSurprime">Prime modale sans surprimes</param>
        /// <param name="surprimeTempMod">surprime temporaire modale par couvertur</param>
        public decimal SurprimePermMod(decimal primeModale, decimal primeModSansSurprime, decimal surprimeTempMod)
        {
            // This is the residual after removing the premium without extra premiums and the
            // temporary part, so rounding gaps fall into the permanent part.
            return primeModale - primeModSansSurprime - surprimeTempMod;
        }
        /// <summary>
        /// retourne la surprime permanente modale cumulative anuelle par couverture
        /// </summary>
        /// <param name="surprimePermMod">Surprime permanente modale</param>
        /// <param name="facteurFrequence">facteur de frequence</param>
        public decimal SurprimePermModCumulAnnuelParCouv(decimal surprimePermMod, decimal facteurFrequence)
        {
            return surprimePermMod * facteurFrequence;
        }
        /// <summary>
        /// retourne la surprime temporaire anuelle cumulative
        /// </summary>
        /// <param name="surprimeTempTotale">Surprime temporaire totale</param>
        /// <param name="facteurFrequence">facteur de frequence</param>
        public decimal SurprimeTempCumulAnnuel(decimal surprimeTempTotale, decimal facteurFrequence)
        {
            return surprimeTempTotale * facteurFrequence;
        }
        /// <summary>
        /// retourne la surprime temporaire modale
        /// </summary>
        /// <param name="primeModale">Prime modale</param>
        /// <param name="primeModSansSurprimeTemp">Prime modale sans surprime temporaire</param>
        public decimal SurprimeTempMod(decimal primeModale, decimal primeModSansSurprimeTemp)
        {
            // This is a residual by subtraction and inherits the rounding of both modal premiums.
            return primeModale - primeModSansSurprimeTemp;
        }
        /// <summary>
        /// retourne la surprime temporaire modale cumulative anuelle par couverture
        /// </summary>
        /// <param name="surprimeTempMod">Surprime temporaire modale</param>
        /// <param name="facteurFrequence">facteur de frequence</param>
        public decimal SurprimeTempModCumulAnnuelParCouv(decimal surprimeTempMod, decimal facteurFrequence)
        {
            return surprimeTempMod * facteurFrequence;
        }
        /// <summary>
        /// retourne la surprime totale cumulative anuelle
        /// </summary>
        /// <param name="surprimeTotale">Surprime totale</param>
        /// <param name="facteurFrequence">facteur de frequence</param>
        public decimal SurprimeTotaleCumulAnnuel(decimal surprimeTotale, decimal facteurFrequence)
        {
            return surprimeTotale * facteurFrequence;
        }
        /// <summary>
        /// retourne la surprime totale modale
        /// </summary>
        /// <param name="primeModale">Prime modale</param>
        /// <param name="primeModSansSurprime">Prime modale sans surprimes</param>
        public decimal SurprimeTotaleMod(decimal primeModale, decimal primeModSansSurprime)
        {
            // This is a residual, so it includes both extra premiums and their rounding gaps.
            return primeModale - primeModSansSurprime;
        }
        /// <summary>
        /// retourne la surprime totale modale cumulative anuelle par couverture
        /// </summary>
        /// <param name="surprimeTotaleMod">Surprime totale modale</param>
        /// <param name="facteurFrequence">facteur de frequence</param>
        public decimal SurprimeTotaleModCumulAnnuelParCouv(decimal surprimeTotaleMod, decimal facteurFrequence)
        {
            return surprimeTotaleMod * facteurFrequence;
        }
        /// <summary>
        /// retourne la surprime totale Mod cumulative anuelle par couverture liee
        /// </summary>
        /// <param name="surprimeTotaleModCumulAnnuelParCouvParent">Surprime totale modale cumulative par couverture parent</param>
        /// <param name="surprimeTotaleModCumulAnnuelParCouvLiee">Surprime totale modale cumulative par couverture liee</param>
        public decimal SurprimeTotaleModCumulAnnuelParCouvLiee(decimal surprimeTotaleModCumulAnnuelParCouvParent, decimal surprimeTotaleModCumulAnnuelParCouvLiee)
        {
            return surprimeTotaleModCumulAnnuelParCouvParent + surprimeTotaleModCumulAnnuelParCouvLiee;
        }
        /// <summary>
        /// retourne le taux de surprime temporaire
        /// </summary>
        /// <param name="montantSurprimeTemp">Montant surprime temporaire</param>
        public decimal TauxSurprimeTemporaire(decimal montantSurprimeTemp)
        {
            return montantSurprimeTemp;
        }
        /// <summary>
        /// Retourne la prime modale de la couverture FR
        /// </summary>
        /// <param name="primeModale">Prime modale</param>
        public decimal PrimeModaleFR(decimal primeModale)
        {
            return primeModale;
        }
        /// <summary>
        /// Retourne la prime modale de la couverture MMA
        /// </summary>
        /// <param name="primeModale">Prime modale</param>
        public decimal PrimeModaleMMA(decimal primeModale)
        {
            return primeModale;
        }
        /// <summary>
        /// Retourne la prime modale de la couverture FR cumulative par anuelle par couverture
        /// </summary>
        /// <param name="primeModaleFR">Prime modale associé a la couverture FR</param>
        /// <param name="facteurFrequence">facteur de frequence</param>
        public decimal PrimeModaleFRCumulAnnuelParCouv(decimal primeModaleFR, decimal facteurFrequence)
        {
            return primeModaleFR * facteurFrequence;
        }
        /// <summary>
        /// Retourne la prime modale de la couverture GA
        /// </summary>
        /// <param name="primeModale">Prime modale</param>
        public decimal PrimeModaleGA(decimal primeModale)
        {
            return primeModale;
        }
        /// <summary>
        /// Retourne la prime modale de la couverture GA cumulative par anuelle par couverture
        /// </summary>
        /// <param name="primeModaleGA">Prime modale associé a la couverture GA</param>
        /// <param name="facteurFrequence">facteur de frequence</param>
        public decimal PrimeModaleGACumulAnnuelParCouv(decimal primeModaleGA, decimal facteurFrequence)
        {
            return primeModaleGA * facteurFrequence;
        }
        /// <summary>
        /// Retourne la prime modale de la couverture MMA cumulative par anuelle par couverture
        /// </summary>
        /// <param name="primeModaleMMA">Prime modale associé a la couverture MMA</param>
        /// <param name="facteurFrequence">facteur de frequence</param>
        public decimal PrimeModaleMMACumulAnnuelParCouv(decimal primeModaleMMA, decimal facteurFrequence)
        {
            return primeModaleMMA * facteurFrequence;
        }
        /// <summary>
        /// retourne la valeur de tPx
        /// </summary>
        /// <param name="tpxPrecedent">Le tpx de la ligne actuel</param>
        /// <param name="pxCourant">Le px de la ligne actuel</param>
        public decimal tPx(decimal tpxPrecedent, decimal pxCourant)
        {
            // tPx is built by chained multiplication, so each row depends on the previous row's
            // tpxPrecedent. The first row must be seeded by the caller. Tronquer with 12 keeps the
            // chain's precision fixed from row to row.
            return CalculHelper.Tronquer(tpxPrecedent * pxCourant, 12);
        }

        /// <summary>
        /// retourne la valeur TXP
        /// </summary>
        /// <param name="sommeVPCashFlowPrime">Somme VP cash flow prime</param>
        /// <param name="tPx">Valeur du tPx</param>
        /// <param name="v">valeur du v</param>        
        public decimal TXP(decimal sommeVPCashFlowPrime, decimal tPx, decimal v)
        {
            // The remaining discounted premium sum is divided by tPx·v for the current row and
            // passed through Tronquer with 3. A zero tPx or v throws DivideByZeroException.
            return CalculHelper.Tronquer(sommeVPCashFlowPrime / (tPx * v), 3);
        }

        /// <summary>
        /// retourne la valeur TXPT1
        /// </summary>
        /// <param name="sommeVPCashFlowPrimeT1">Somme VP cash flow prime T1</param>
        /// <param name="tPx">Valeur du tPx</param>
        /// <param name="v">Valeur du v</param>
        public decimal TXPT1(decimal sommeVPCashFlowPrimeT1, decimal tPx, decimal v)
        {
            // Same scaling as TXP, but applied to the T1 premium sum.
            return CalculHelper.Tronquer(sommeVPCashFlowPrimeT1 / (tPx * v), 3);
        }

        /// <summary>
        /// retourne la valeur TXR
        /// </summary>
        /// <param name="sommeVPCashFlowBenefice">Somme VP cash flow benefice</param>
        /// <param name="tPx">Valeur du tPx</param>
        /// <param name="v">Valeur du v</param>
        public decimal TXR(decimal sommeVPCashFlowBenefice, decimal tPx, decimal v)
        {
            // Same scaling as TXP, but applied to the benefit sum, so TXR and TXP stay on the same
            // basis when subtracted in the reserve formulas.
            return CalculHelper.Tronquer(sommeVPCashFlowBenefice / (tPx * v), 3);
        }

        /// <summary>
        /// retourne la valeur de v
        /// </summary>
        /// <param name="tauxInteret">Le taux d'interet</param>
        /// <param name="iduree">La valeur de l'iduree</param>
        public decimal v(decimal tauxInteret, decimal iduree)
        {
            // The power is taken in double and cast back to decimal, so the result carries double
            // precision before RoundExacte is applied with 12. A tauxInteret of -1 makes 1 +
            // tauxInteret zero, and the decimal division then throws DivideByZeroException before
            // Math.Pow runs. Example: tauxInteret 0.04 and iduree 2 give 1 / 1.04², about
            // 0.924556213018.
            return CalculHelper.RoundExacte((decimal)Math.Pow((double)(1 / (1 + tauxInteret)), (double)iduree), 12);
        }

        /// <summary>
        /// retourne la valeur de rachat en % de prime cumulative
        /// </summary>
        /// <param name="valeurRachatGarantieAffichage">La valeur de rachat garantie affichage</param>
        /// <param name="primeCumulativeCumulAnnuelParCouv">Prime cumulative cumul annuel par couverture</param>
        public decimal ValeurRachatEnPctPrimeCumulative(decimal valeurRachatGarantieAffichage, decimal primeCumulativeCumulAnnuelParCouv)
        {
            // The ratio is rounded before the multiplication by 100, so the percentage keeps only
            // the precision that Round leaves on the ratio. A zero cumulative premium throws
            // DivideByZeroException.
            return CalculHelper.Round(valeurRachatGarantieAffichage / primeCumulativeCumulAnnuelParCouv) * 100;
        }

        /// <summary>
        /// retourne la valeur de rachat en % de prime cumulative liee
        /// </summary>
        /// <param name="valeurRachatGarantieAffichageLiee">La valeur de rachat garantie affichage liee</param>
        /// <param name="primeCumulativeCumulAnnuelParCouvLiee">Prime cumulative cumul annuel par couverture liee</param>
        public decimal ValeurRachatEnPctPrimeCumulativeLiee(decimal valeurRachatGarantieAffichageLiee, decimal primeCumulativeCumulAnnuelParCouvLiee)
        {
            // Same rounding order as ValeurRachatEnPctPrimeCumulative, and a zero premium throws
            // DivideByZeroException.
            return CalculHelper.Round(valeurRachatGarantieAffichageLiee / primeCumulativeCumulAnnuelParCouvLiee) * 100;
        }

        /// <summary>
        /// retourne la valeur de rachat garantie
        /// </summary>
        /// <param name="tauxDeValeurRachatAnnuel">Le taux de valeur de rachat annuel</param>
        /// <param name="valeurUniteTaux">La valeur unite taux</param>
        /// <param name="nbrUnite">Le nombre d'unite</param>
        public decimal ValeurRachatGarantie(decimal tauxDeValeurRachatAnnuel, decimal valeurUniteTaux, decimal nbrUnite)
        {
            // CAPSILRound is used for the calculated value, while ValeurRachatGarantieAffichage
            // uses Round for display. The two can therefore differ.
            return CalculHelper.CAPSILRound(tauxDeValeurRachatAnnuel / valeurUniteTaux * nbrUnite);
        }

        /// <summary>
        /// retourne la valeur de rachat garantie affichage
        /// </summary>
        /// <param name="tauxDeValeurRachatAnnuel">Le taux de valeur de rachat annuel</param>
        /// <param name="valeurUniteTaux">La valeur unite taux</param>
        /// <param name="nbrUnite">Le nombre d'unite</param>
        public decimal ValeurRachatGarantieAffichage(decimal tauxDeValeurRachatAnnuel, decimal valeurUniteTaux, decimal nbrUnite)
        {
            // Round is used for display, unlike ValeurRachatGarantie.
            return CalculHelper.Round(tauxDeValeurRachatAnnuel / valeurUniteTaux * nbrUnite);
        }

        /// <summary>
        /// retourne la valeur de rachat garantie affichage liée
        /// </summary>
        /// <param name="valeurRachatGarantieAffichageParent">Valeur du rachat garantie affichage de produit parent</param>
        /// <param name="valeurRachatGarantieAffichageLiee">Valeur du rachat garantie affichage liée</param>
        public decimal ValeurRachatGarantieAffichageLiee(decimal valeurRachatGarantieAffichageParent, decimal valeurRachatGarantieAffichageLiee)
        {
            return valeurRachatGarantieAffichageParent + valeurRachatGarantieAffichageLiee;
        }

        /// <summary>
        /// retourne la valeur du PV Cash Flow benefice
        /// </summary>
        /// <param name="valeurUnitaireFiscalite">La valeur unitaire de la couverture dans l'ans de fiscallité</param>
        /// <param name="v">Valeur de v</param>
        /// <param name="tPx">Valeur de tPx</param>
        /// <param name="qx">Valeur de qx</param>
        /// <param name="tauxInteret">Valeur du taux d'interet</param>
        public decimal VPCashFlowBenefice(decimal valeurUnitaireFiscalite, decimal v, decimal tPx, decimal qx, decimal tauxInteret)
        {
            // The factor (1 + tauxInteret / 2) adds half a year of interest to the death benefit.
            // Example: with tauxInteret 0.04 the factor is 1.02. Tronquer with 12 matches the
            // precision used by tPx and the premium cash flows.
            return CalculHelper.Tronquer(valeurUnitaireFiscalite * v * tPx * qx * (1 + tauxInteret / 2), 12);
        }
        /// <summary>
        /// retourne la valeur du PV Cash Flow benefice cumul
        /// </summary>
        /// <param name="vPCashFlowBeneficeCumul">Valeur précédente de PV cash flow benefice cumul</param>
        /// <param name="vPCashFlowBenefice">Valeur en cours de PV cash flow benefice</param>
        public decimal VPCashFlowBeneficeCumul(decimal vPCashFlowBeneficeCumul, decimal vPCashFlowBenefice)
        {
            // This is the running total of discounted benefits. It must be seeded with the
            // previous row's cumulative value.
            return vPCashFlowBeneficeCumul + vPCashFlowBenefice;
        }
        /// <summary>
        /// retourne la valeur du PV Cash Flow prime
        /// </summary>
        /// <param name="tauxDePrime">Taux de prime temporaire dans le semestre </param>
        /// <param name="tauxDeSurprime">Taux de surprime</param>
        /// <param name="pourcentageSurprime">Pourcentage de surprime</param>
        /// <param name="valeurUniteTaux">valeur unite taux</param>
        /// <param name="pourcentageAjustementPrimeCouv">Pourcentage d'ajustement de prime couverture</param>
        /// <param name="tauxSurprimeTemporaire">Taux de surprime temporaire</param>
        /// <param name="valeurUnitaireFiscalite">Valeur unitaire fiscalite</param>
        /// <param name="valeurUnitaire">Valeur unitaire</param>
        /// <param name="fraisCouverture">Frais de couverture</param>
        /// <param name="montantAssuranceFiscalite">Montant assurance fiscalite</param>
        /// <param name="v">Valeur de v</param>
        /// <param name="tPx">Valeur de tPx</param>
        public decimal VPCashFlowPrime(decimal tauxDePrime, decimal tauxDeSurprime, decimal pourcentageSurprime, decimal valeurUniteTaux, decimal pourcentageAjustementPrimeCouv
           , decimal tauxSurprimeTemporaire, decimal valeurUnitaireFiscalite, decimal valeurUnitaire, decimal fraisCouverture, decimal montantAssuranceFiscalite, decimal v, decimal tPx)
        {
            // The permanent extra premium is scaled by pourcentageSurprime / 100 and added to
            // tauxDePrime before the division by valeurUniteTaux and the adjustment percentage.
            // The temporary extra rate is added after that adjustment, so
            // pourcentageAjustementPrimeCouv never scales it. The whole sum is then rescaled by
            // valeurUnitaireFiscalite / valeurUnitaire, so a zero valeurUnitaire or
            // valeurUniteTaux throws DivideByZeroException.
            decimal tauxPrimeSomme = ((tauxDePrime + (tauxDeSurprime * pourcentageSurprime / 100)) / valeurUniteTaux
                 * pourcentageAjustementPrimeCouv / 100 + tauxSurprimeTemporaire) * (valeurUnitaireFiscalite / valeurUnitaire); 
            // This turns the policy fee into a rate per fiscal unit of insurance. A zero
            // montantAssuranceFiscalite throws DivideByZeroException.
            decimal fraisPourcentage = fraisCouverture * valeurUnitaireFiscalite / montantAssuranceFiscalite;
            decimal vtPx = v * tPx;
            // Only the fee part goes through Tronquer with 2 before it is added. The sum is then
            // discounted by v·tPx and passed through Tronquer with 12, so changing either step
            // changes every cumulative and reserve value built from it.
            return    CalculHelper.Tronquer((tauxPrimeSomme + CalculHelper.Tronquer(fraisPourcentage, 2)) * vtPx, 12);

        }
        /// <summary>
        /// retourne la valeur du PV Cash Flow prime cumul
        /// </summary>        
        /// <param name="vPCashFlowPrimeCumul">Valeur précédente de PV cash flow prime cumul</param>
        /// <param name="vPCashFlowPrime">Valeur en cours de PV cash flow prime</param>
        public decimal VPCashFlowPrimeCumul(decimal vPCashFlowPrimeCumul, decimal vPCashFlowPrime)
        {
            // This is the running total of discounted premiums, seeded by the caller.
            return vPCashFlowPrimeCumul + vPCashFlowPrime;
        }
        /// <summary>
        /// retourne la valeur du PV Cash Flow prime T1
        /// </summary>
        /// <param name="tauxCoutT1">Taux de cout t1</param>
        /// <param name="valeurUniteTaux">valeur unite taux</param>
        /// <param name="valeurUnitaireFiscalite">Valeur unitaire fiscalite</param>
        /// <param name="v">Valeur de v</param>
        /// <param name="tPx">Valeur de tPx</param>
        public decimal VPCashFlowPrimeT1(decimal tauxCoutT1, decimal valeurUniteTaux, decimal valeurUnitaireFiscalite, decimal v, decimal tPx)
        {
            // The division by 1000 puts valeurUnitaireFiscalite on the same per-thousand scale as
            // tauxCoutT1 / valeurUniteTaux. The result uses Tronquer with 12, like
            // VPCashFlowPrime.
            return CalculHelper.Tronquer(tauxCoutT1 / valeurUniteTaux * (valeurUnitaireFiscalite / 1000) * v * tPx, 12);
        }
        /// <summary>
        /// retourne la valeur du PV Cash Flow prime T1 cumul
        /// </summary>        
        /// <param name="vPCashFlowPrimeCumul">Valeur précédente de PV cash flow prime T1 cumul</param>
        /// <param name="vPCashFlowPrime">Valeur en cours de PV cash flow prime T1</param>
        public decimal VPCashFlowPrimeCumulT1(decimal vPCashFlowPrimeCumul, decimal vPCashFlowPrime)
        {
            // This is the running total for T1, seeded by the caller.
            return vPCashFlowPrimeCumul + vPCashFlowPrime;
        }
    }
}
