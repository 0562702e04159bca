using System;
using System.Linq;

using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessComponent
{
    public class FormulesGlobale : Interfaces.Traditionnel.Formules.BusinessComponent.IFormulesGlobale
    {
        #region Ajustement/AjustementTentative
        /// <summary>
        /// Retourne le pas d'ajustement de la solve attendu pour la prochaine tentative
        /// </summary>
        /// <param name="changementDirection">Changement de direction de la solve</param>
        /// <param name="derniereBorneSuperieure">borne supérieure</param>
        /// <param name="derniereBorneInferieure">borne inférieure</param>
        /// <returns>Le pas d'ajustement à ajouter à la tentative</returns>
        public decimal AjustementTentative(decimal changementDirection, decimal derniereBorneSuperieure, decimal derniereBorneInferieure)
        {
            // diviser par deux l'écart
            decimal deb = derniereBorneSuperieure - derniereBorneInferieure;
            decimal dividedBy = 2m;
            // No absolute value is taken, so the sign of the step comes both from the order of the
            // bounds and from changementDirection. Callers must pass the upper bound first, or the
            // direction is flipped.
            decimal currentStep = deb / dividedBy;

            // arrondir à l'entier
            decimal nextStep = CalculHelper.RoundExacte(currentStep, 0);

            // Changement de direction
            decimal ajustement = changementDirection * nextStep;

            // The result is an increment to add to the current attempt, not the new attempt
            // itself.
            return ajustement;
        }

        #endregion

        #region BeneficePayableAuDeces
        /// <summary>
        /// Retourne le bénefice payable au décès
        /// </summary>
        /// <param name="montantAssurance">Montant d'assurance.</param>
        /// <param name="participationsCapitalisees">Colonne des participations capitalisées</param>
        /// <param name="bal">Colonne du BAL</param>
        /// <param name="t1">Colonne de la t1</param>
        /// <returns>Bénefice payable au décès par l'assurance</returns>
        public decimal BeneficePayableAuDeces(decimal montantAssurance, decimal participationsCapitalisees, decimal bal, decimal t1)
        {
            // Round(montantAssurance + participationsCapitalisees + bal + t1)
            decimal minT1 = montantAssurance + participationsCapitalisees + bal + t1;

            // The sum of the death-benefit components is rounded only once, at the end. Each
            // component is passed in unrounded.
            return CalculHelper.Round(minT1);
        }
        #endregion

        #region Calcul : Problème de l'éclipse
        /// <summary>
        /// Retourne le résultat du problème de l'éclipse
        /// </summary>
        /// <param name="participationsAnnuelles">Participations annuelles</param>
        /// <param name="bal">BAL</param>
        /// <param name="tauxDeValeurRachatBAL">Taux de valeur de rachat du BAL</param>
        /// <param name="valeurUniteTaux">Valeur de l'unité tiré des taux</param>
        /// <param name="participationsCapitalisees">Participations capitalisées</param>
        /// <returns>Le résultat du problème de l'éclipse</returns>
        public decimal ProblemeEclipse(decimal participationsAnnuelles, decimal bal, decimal tauxDeValeurRachatBAL, decimal valeurUniteTaux, decimal participationsCapitalisees)
        {
            // Participations annuelles + BAL / 1000 * Taux de valeur de rachat BAL / Valeur unité taux + Participations capitalisees
            return participationsAnnuelles + (bal / 1000) * (tauxDeValeurRachatBAL / valeurUniteTaux) + participationsCapitalisees;
        }
        #endregion

        #region Calcul : Rachat BAL C1
        /// <summary>
        /// Méthode personnalisée pour le rachat BAL.
        /// </summary>
        /// <param name="supplementAssurance"></param>
        /// <param name="bal"></param>
        /// <param name="participationsCapitalisees"></param>
        /// <param name="tauxCoutT1"></param>
        /// <param name="valeurUniteTaux"></param>
        /// <param name="primePayeeParParticipationsTotale"></param>
        /// <returns></returns>
        public decimal IndicateurRachatBALC1(decimal supplementAssurance, decimal bal, decimal participationsCapitalisees, decimal tauxCoutT1, decimal valeurUniteTaux, decimal primePayeeParParticipationsTotale)
        {
            // Amounts are per 1000 of coverage. The insurance gap not yet covered by the BAL or
            // the capitalized dividends is costed at the T1 rate, and the premium paid by
            // dividends is then added. For example, supplement 10000, BAL 2000 and capitalized
            // 1000 give 7000 / 1000 * (5 / 1) + 100 = 135 when the rate is 5, the unit is 1 and
            // the premium is 100.
            return (supplementAssurance - bal - participationsCapitalisees) / 1000 * (tauxCoutT1 / valeurUniteTaux) + primePayeeParParticipationsTotale;
        }
        #endregion

        #region Calcul : RachatBALC2
        public decimal IndicateurRachatBALC2(decimal supplementAssurance, decimal bal, decimal participationsCapitalisees)
        {
            // This is the insurance gap left once the BAL and the capitalized dividends are taken
            // off the supplement. It can be negative when they already exceed the supplement.
            return supplementAssurance - bal - participationsCapitalisees;
        }
        #endregion

        #region Problème de l'éclipse pour court terme et long terme
        /// <summary>
        /// Retourne le BAL pour la durée 1
        /// </summary>
        /// <param name="dividendeNetEclipseT1">Dividende net de l'éclipse en T1</param>
        /// <param name="taux">Taux</param>
        /// <param name="valeurUniteTaux">Valeur de l'unité tiré des taux</param>
        /// <returns></returns>
        public decimal BALDividendeNetEclipseT1Duree1(decimal dividendeNetEclipseT1, decimal taux, decimal valeurUniteTaux)
        {
            // 1000 * Dividende net éclipse T1 / (Taux / Valeur unité taux)
            return (1000 * (dividendeNetEclipseT1) / (taux / valeurUniteTaux));
        }
        #endregion

        #region Calcul du BAL
        /// <summary>
        /// Retourne le BAL 
        /// </summary>
        /// <param name="bal">BAL de l'année précédente</param>
        /// <param name="dividendeNetEclipseT1">Dividende net de l'éclipse en T1</param>
        /// <param name="taux">Taux BAL ou rachat du BAL ou taux cout BAL</param>
        /// <param name="valeurUniteTaux">Valeur unité du taux concerné</param>
        /// <returns></returns>
        public decimal BAL(decimal bal, decimal dividendeNetEclipseT1, decimal taux, decimal valeurUniteTaux)
        {
            // Max(-BAL; Dividende net éclipse T1 * 1000 / (Taux / Valeur unité taux)) + BAL

            var valeur = Math.Max(-bal, dividendeNetEclipseT1 * 1000m / (taux / valeurUniteTaux));

            // Ajout des bal 
            return (valeur + bal);
        }
        #endregion

        #region Calcul : CBRApresParticipations
        /// <summary>
        /// Retourne la CBR après Participations
        /// </summary>
        /// <param name="CBRAvantParticipations">CBR Avant Participations calculé en moins</param>
        /// <param name="dispositionSurParticipations">Disposition en moins sur les participations</param>
        /// <param name="partieImposableDesParticipations">partie imposable des participations en plus</param>
        /// <returns></returns>
        public decimal CBRApresParticipations(decimal CBRAvantParticipations, decimal dispositionSurParticipations, decimal partieImposableDesParticipations)
        {
            // CBRAvantParticipations - ValDispositionsSurParticipations + ValPartieImposableDesParticipations
            return CBRAvantParticipations  - dispositionSurParticipations + partieImposableDesParticipations;
        }
        #endregion

        #region Calcul CBR avant Participations 
        /// <summary>
        /// Retourne la CBR Avant Participations 
        /// </summary>
        /// <param name="CBRApresParticipations">CBR Après Participations pour le calcul</param>
        /// <param name="primeDeBasePourCBRPAR">Prime De Base Pour la CBR PAR en plus</param>
        /// <param name="valCNAPPAR">CNAP PAR Calculé en moins</param>
        /// <returns></returns>
        public decimal CBRAvantParticipations(decimal CBRApresParticipations, decimal primeDeBasePourCBRPAR, decimal valCNAPPAR)
        {
            // CBRApresParticipations + valPrimeDeBasePourCBRPAR - valCNAPPAR 
            return CBRApresParticipations + primeDeBasePourCBRPAR - valCNAPPAR;
        }
        #endregion

        #region Calcul CBR Total
        /// <summary>
        /// Retourne le CBR Total
        /// </summary>
        /// <param name="CBRTotal">Valeur du CBR Total</param>
        /// <param name="primeDeBasePourCBRTotale">CBR Prime de Base PAR</param>
        /// <param name="CNAPTotal">CBR CNAP PAR Total</param>
        /// <returns></returns>
        public decimal CBRTotal(decimal CBRTotal, decimal primeDeBasePourCBRTotale, decimal CNAPTotal)
        {
            // CBRTotal + primeDeBasePourCBRTotale - CNAPTotal
            return CBRTotal + primeDeBasePourCBRTotale - CNAPTotal;
        }
        #endregion

        #region Calcul MNAR dans le cas où l'alerte 1 a été déclenché

        /// <summary>
        /// Calcul MNAR dans le cas où l'alerte 1 a été déclenché. 
        /// Attention, la formule ne prend pas en compte le MNAR (uniquement dans le cas de la durée 1 avec la sortie anticipée seule.
        /// </summary>
        /// <param name="montantAssuranceFiscalite">Montant d'assurance de la fiscalité</param>
        /// <param name="valBAL">Valeur de la colonne BAL</param>
        /// <param name="supplementAssurance">Colonne supplément assurance</param>
        /// <param name="reserveTheoriqueTotalePAR">Réserve Théorique Totale PAR</param>
        /// <returns>minimumNonArbitrageRetour</returns>
        public decimal MNARPARDureeUn(decimal montantAssuranceFiscalite, decimal valBAL, decimal supplementAssurance, decimal reserveTheoriqueTotalePAR)
        {
            // This applies only to duration 1. Here the supplement is added in place of the T1
            // value used by MNARPARDureeAutreQueUn. The result is negative when the total reserve
            // exceeds the coverage.
            return montantAssuranceFiscalite +
                                    valBAL +
                                    supplementAssurance -
                                     reserveTheoriqueTotalePAR;
        }

        /// <summary>
        /// Calcul MNAR dans le cas où l'alerte 1 a été déclenché. 
        /// Attention, la formule ne prend pas en compte le MNAR (uniquement dans le cas de la durée 1 avec la sortie anticipée seule.
        /// </summary>
        /// <param name="montantAssuranceFiscalite">Montant d'assurance de la fiscalité</param>
        /// <param name="valBAL">Valeur de la colonne BAL</param>
        /// <param name="valT1">Valeur de la colonne T1</param>
        /// <param name="reserveTheoriqueTotalePAR">Réserve Théorique Totale PAR</param>
        /// <returns>minimumNonArbitrageRetour</returns>
        public decimal MNARPARDureeAutreQueUn(decimal montantAssuranceFiscalite, decimal valBAL, decimal valT1, decimal reserveTheoriqueTotalePAR)
        {
            // This applies to every duration except 1, and the T1 column stands in for the
            // supplement. The result is not floored at zero.
            return montantAssuranceFiscalite +
                                    valBAL +
                                    valT1 -
                                     reserveTheoriqueTotalePAR;
        }
        #endregion

        #region Calcul du Nouveau dépôt
        /// <summary>
        /// Retourne le nouveau dépôt
        /// </summary>
        /// <param name="participationsAnnuelles">participations annuelles</param>
        /// <param name="primePayeeParParticipationsTotale">prime payée par participations totale</param>
        /// <returns>le nouveau dépôt</returns>
        public decimal NouveauDepot(decimal participationsAnnuelles, decimal primePayeeParParticipationsTotale)
        {
            // participationsAnnuelles - primePayeeParParticipationsTotale
            return participationsAnnuelles - primePayeeParParticipationsTotale;
        }
        #endregion

        #region PartieImposableAuRachat
        /// <summary>
        /// Retourne la partie imposable au rachat
        /// </summary>
        /// <param name="valeurRachatTotale">valeur de rachat totale</param>
        /// <param name="valCBRApresParticipations">valeur du cbr apres participations</param>
        /// <param name="valeurRachatParticipationsCapitalisees">valeur de rachat participations capitalisees</param>
        /// <returns>la partie imposable au rachat</returns> 
        public decimal PartieImposableAuRachat(decimal valeurRachatTotale, decimal valCBRApresParticipations, decimal valeurRachatParticipationsCapitalisees)
        {
            // Max(0;valCBRApresParticipations)
            decimal partieA = Math.Max(0.0m, valCBRApresParticipations);
            // Max(0;valeurRachatTotale - valeurRachatParticipationsCapitalisees - partieA)
            decimal partieImposableAuRachat = Math.Max(0.0m, valeurRachatTotale - partieA - valeurRachatParticipationsCapitalisees);

            // partieImposableAuRachat
            return partieImposableAuRachat;
        }
        #endregion

        #region PartieImposableDesParticipations
        /// <summary>
        /// Retourne la partie imposable des participations
        /// </summary>
        /// <param name="dispositionSurParticipations">disposition sur participations</param>
        /// <param name="valCBRAvantParticipations">valeur du cbr avant participations</param>
        /// <returns> la partie imposable des participations </returns>
        public decimal PartieImposableDesParticipations(decimal dispositionSurParticipations, decimal valCBRAvantParticipations)
        {
            // Max(0;valCBRAvantParticipations)
            decimal partieA = Math.Max(0.0m, valCBRAvantParticipations);
            // Max(0;dispositionSurParticipations - partieA)
            decimal partieImposableDesParticipations = Math.Max(0.0m, dispositionSurParticipations - partieA);

            // Max(0.0m, dispositionSurParticipations - partieA)
            return partieImposableDesParticipations;
        }

        #endregion

        #region Pourcentage debourse par la cie
        /// <summary>
        /// Retourne le pourcentage debourse par la cie
        /// </summary>
        /// <param name="debourseModalCieCumulAnnuel">demande modale cie cumul annuel</param>
        /// <param name="primeModaleCumulAnnuel">prime modale cumul annuel</param>
        /// <returns> le pourcentage debourse par la cie</returns>
        public decimal PctDebourseCie(decimal debourseModalCieCumulAnnuel, decimal primeModaleCumulAnnuel)
        {
            // The ratio is rounded before the multiplication by 100, so the percentage has only
            // the precision that Round gives the ratio. A zero cumulative premium throws
            // DivideByZeroException.
            return CalculHelper.Round((debourseModalCieCumulAnnuel / primeModaleCumulAnnuel)) * 100;
        }
        #endregion

        #region Probleme éclipse Dividende Net T1
        /// <summary>
        /// Retourne le Dividende net de l'éclipse en T1
        /// </summary>
        /// <param name="participationsAnnuelles">Participations annuelles</param>
        /// <param name="primePayeeParParticipationsTotale">Prime payée par participations totale</param>
        /// <param name="tauxCoutT1">Taux du cout T1</param>
        /// <param name="valeurUniteTaux">Valeur de l'unité tirée des taux</param>
        /// <param name="t1">T1</param>
        /// <returns>Le dividende net de l'éclipse en T1</returns>
        public decimal DividendeNetEclipseT1(decimal participationsAnnuelles, decimal primePayeeParParticipationsTotale, decimal tauxCoutT1, decimal valeurUniteTaux ,decimal t1)
        {
            // * Participations annuelles — Prime payée par participations en plus -Taux du coût T1/Valeur UNI *T1 divisé par 1000
            return participationsAnnuelles - primePayeeParParticipationsTotale - (tauxCoutT1 / valeurUniteTaux * t1 / 1000);
        }
        #endregion

        #region Calcul des Participations Annuelles
        /// <summary>
        /// Retourne les participations Annuelles
        /// </summary>
        /// <param name="tauxDividende">Taux du dividende</param>
        /// <param name="valeurUniteTaux">Valeur de l'unité tirée des taux</param>
        /// <param name="montantAssurance">Montant d'assurance</param>
        /// <param name="tauxDividendeBAL">Taux du dividende BAL</param>
        /// <param name="bal">Bal</param>
        /// <param name="tauxDeValeurRachatBal">Taux de la valeur de rachat du BAL</param>
        /// <returns>Participations annuelles</returns>
        public decimal ParticipationsAnnuelles(decimal tauxDividende, decimal valeurUniteTaux, decimal montantAssurance, decimal tauxDividendeBAL, decimal bal, decimal tauxDeValeurRachatBal)
        {
            // Taux du dividende / valeur de l'unité tirée des taux * Montant d'assurance / 1000 + Taux du dividende BAL / 100 / valeur de l'unité tirée des taux * BAL / 1000 * Taux de la valeur de rachat du BAL / valeur de l'unité tirée des taux
            return tauxDividende / valeurUniteTaux * montantAssurance / 1000 + tauxDividendeBAL / (100 * valeurUniteTaux) * (bal / 1000) * tauxDeValeurRachatBal / valeurUniteTaux;
        }
        #endregion

        #region Participations Capitalisees

        /// <summary>
        /// Retourne Participations Capitalisees
        /// </summary>
        /// <param name="participationsCapitalisees">Colonne des participations capitalisées</param>
        /// <param name="nouveauDepot">Colonne du nouveau dépôt</param>
        /// <param name="interetSurParticipationsCapitalisees">Colonne de l'intérêt sur participations capitalisées</param>
        /// <returns>Participations capitalisées</returns>
        public decimal ParticipationsCapitalisees(decimal participationsCapitalisees, decimal nouveauDepot, decimal interetSurParticipationsCapitalisees)
        {
            // Participations capitalisees + Nouveau dépot + Interet sur participations capitalisees
            return participationsCapitalisees + nouveauDepot + interetSurParticipationsCapitalisees;
        }
        #endregion

        #region Prime de base pour le calcul de valeur de rachat fiscale PAR
        /// <summary>
        /// Retourne la prime de base pour CBR PAR
        /// </summary>
        /// <param name="primeOuvrantDroitAuxParticipations">prime ouvrant droit aux participations</param>
        /// <param name="primePayeeParParticipationsTotale">prime payée par participations totale</param>
        /// <returns>calcul de la colonne de la prime de base pour CBR PAR méthode historique Traditionnelle</returns>
        public decimal PrimeDeBasePourCBRPAR(decimal primeOuvrantDroitAuxParticipations, decimal primePayeeParParticipationsTotale)
        {
            // primeOuvrantDroitAuxParticipations - primePayeeParParticipationsTotale 
            return primeOuvrantDroitAuxParticipations - primePayeeParParticipationsTotale;
        }
        #endregion

        #region Reserve BAL

        /// <summary>
        /// Calcul de la Réserve Fiscale du BAL
        /// </summary>
        /// <param name="valBAL">Colonne valeur du BAL</param>
        /// <param name="valeurUnitaireFiscalite">Colonne valeur unitaire de la fiscalité</param>
        /// <param name="valTXR">Colonne valeur de TXR</param>
        /// <returns>réserve BAL</returns>
        public decimal ReserveBAL(decimal valBAL, decimal valeurUnitaireFiscalite, decimal valTXR)
        {
            // Round(valBAL / valeurUnitaireFiscalite * valTXR)
            decimal valTmp = valBAL / valeurUnitaireFiscalite * valTXR;
            // The BAL is converted to tax units and multiplied by the TXR rate. For example, BAL
            // 2000, unit 1000 and TXR 300 give Round(600). A zero unit throws
            // DivideByZeroException.
            return CalculHelper.Round(valTmp);
        }
        #endregion

        #region Reserve T1

        /// <summary>
        /// Calcul de la Réserve Fiscale du T1
        /// </summary>
        /// <param name="valT1">Colonne valeur du T1</param>
        /// <param name="valeurUnitaireFiscalite">Colonne valeur unitaire de la fiscalité</param>
        /// <param name="reserveTheoriqueCouvertureT1">Colonne reserve théorique du T1</param>
        /// <returns>réserve T1</returns>
        public decimal ReserveT1(decimal valT1, decimal valeurUnitaireFiscalite, decimal reserveTheoriqueCouvertureT1)
        {
            // The reserve is based on T1 expressed in units of valeurUnitaireFiscalite. For
            // example, T1 5000, unit 1000 and reserve rate 12 give Round(60).
            return CalculHelper.Round(valT1 / valeurUnitaireFiscalite * reserveTheoriqueCouvertureT1);
        }
        #endregion

        #region Reserve Theorique Totale PAR

        /// <summary>
        /// Retourne la réserve théorique totale PAR
        /// </summary>
        /// <param name="reserveTheoriqueCouverture">reserve théorique de la couverture principale</param>
        /// <param name="reserveBAL">reserve BAL</param>
        /// <param name="reserveT1">reserve T1</param>
        /// <returns> la colonne calculée</returns>
        public decimal ReserveTheoriqueTotalePAR(decimal reserveTheoriqueCouverture, decimal reserveBAL, decimal reserveT1)
        {
            // reserveTheoriqueCouverture + reserveBAL + reserveT1
            return reserveTheoriqueCouverture + reserveBAL + reserveT1;
        }
        #endregion

        #region T1

        /// <summary>
        /// Retourne le T1.
        /// </summary>
        /// <param name="partieA"></param>
        /// <param name="partieB"></param>
        /// <returns></returns>
        public decimal T1(decimal partieA, decimal partieB)
        {
            //Max(0;Min(PartieA;PartieB))
            return Math.Max(0, Math.Min(partieA, partieB));
        }
        #endregion

        #region T1PartieA
        /// <summary>
        /// Retourne la T1 PartieA.
        /// </summary>
        /// <param name="partieC"></param>
        /// <param name="partieD"></param>
        /// <returns></returns>
        public decimal T1PartieA(decimal partieC, decimal partieD)
        {
            // Max(PartieC; PartieD)
            return Math.Max(partieC, partieD);
        }
        #endregion

        #region T1PartieB

        /// <summary>
        /// Retourne la T1 PartieB.
        /// </summary>
        /// <returns></returns>
        public decimal T1PartieB(decimal supplementAssurance, decimal participationsCapitalisees,decimal valBal, decimal vecteurTauxT1,
            decimal participationsAnnuelles, decimal primePayeeParParticipationsTotale, decimal tauxCoutT1, decimal valeurUniteTaux)
        {
            // ((SDA - CPC - BAL)/1000 * VEC2 - DNEPPT + PPPPT)*1000/(VEC2 - TCT1/TPX)
            return ((supplementAssurance - participationsCapitalisees - valBal) / 1000 * 
                vecteurTauxT1 - participationsAnnuelles + primePayeeParParticipationsTotale) * 1000 / (vecteurTauxT1 - tauxCoutT1 / valeurUniteTaux);
        
        }
        #endregion

        #region T1 Partie C
        public decimal T1PartieC(decimal montantAssuranceVieGaranti, decimal montantAssurance)
        {
            // This is the guaranteed amount beyond the current insured amount. It is negative when
            // the current amount is higher.
            return montantAssuranceVieGaranti - montantAssurance;
        }
        #endregion

        #region T1 Partie D
        /// <summary>
        /// Retourne T1 Partie D
        /// </summary>
        /// <param name="participationsAnnuelles">Participations annuelles</param>
        /// <param name="primePayeeParParticipationsTotale">Prime payée par participations totale</param>
        /// <param name="bal">Colonne BAL</param>
        /// <param name="tauxDeValeurRachatBAL">Taux de valeur de rachat du BAL</param>
        /// <param name="valeurUniteTaux">Valeur de l'unité tiré des taux</param>
        /// <param name="tauxCoutT1">Taux cout T1</param>
        /// <returns>T1 Partie D</returns>
        public decimal T1PartieD(decimal participationsAnnuelles, decimal primePayeeParParticipationsTotale, decimal bal, decimal tauxDeValeurRachatBAL, decimal valeurUniteTaux, decimal tauxCoutT1)
        {
            // This gives the T1 amount whose yearly cost, at tauxCoutT1 / valeurUniteTaux per
            // 1000, is covered by the dividend left after the premium paid by dividends. The
            // surrender value of the BAL is added to that dividend. For example, dividend 50,
            // premium 20 and BAL 0 with rate 6 and unit 1 give 30 * 1000 / 6 = 5000. A zero
            // tauxCoutT1 or valeurUniteTaux throws DivideByZeroException.
            return (participationsAnnuelles - primePayeeParParticipationsTotale + bal / 1000 * tauxDeValeurRachatBAL / valeurUniteTaux) * 1000 / (tauxCoutT1 / valeurUniteTaux);
        }
        #endregion

        #region ValeurRachatTotaleEnPctPrimeCumulative
        /// <summary>
        /// retourne la valeur de rachat totale en pourcentage de la prime brute
        /// </summary>
        /// <param name="valeurRachatTotale">valeur de rachat totale</param>
        /// <param name="primePayableClientCumulative">prime payable client cumulative</param>
        /// <returns>la valeur de rachat totale en pourcentage de la prime brute</returns>
        public decimal ValeurRachatTotaleEnPctPrimeCumulative(decimal valeurRachatTotale, decimal primePayableClientCumulative)
        {
            // This is returned as a rounded ratio, not multiplied by 100, unlike PctDebourseCie. A
            // zero cumulative premium throws DivideByZeroException.
            return CalculHelper.Round(valeurRachatTotale / primePayableClientCumulative);
        }

        #endregion
        #region Valeur Rachat BAL
        /// <summary>
        /// Retourne la valeur de rachat du BAL.
        /// </summary>
        /// <param name="partieA"></param>
        /// <param name="partieB"></param>
        /// <returns></returns>
        public decimal ValeurRachatBAL(decimal partieA, decimal partieB)
        {
            //Max (0 ; PartieA + PartieB) 
            return Math.Max(0, partieA + partieB);
        }
        #endregion

        #region ValeurRachatBALPartieA
        /// <summary>
        /// Retourne la partie A de la valeur de rachat du BAL.
        /// </summary>
        /// <param name="tauxDeValeurRachatBAL"></param>
        /// <param name="valeurUniteTaux"></param>
        /// <param name="bal"></param>
        /// <returns></returns>
        public decimal ValeurRachatBALPartieA(decimal tauxDeValeurRachatBAL, decimal valeurUniteTaux, decimal bal)
        {
            // Taux TXUVRachatBAL/TXUNI*(BAL/1000)
            return tauxDeValeurRachatBAL / valeurUniteTaux * (bal / 1000);
        }
        #endregion
        #region ValeurRachatBALPartieB
        /// <summary>
        /// Retourne la partie B de la valeur de rachat du BAL.
        /// </summary>
        /// <param name="dividendeNetEclipseT1"></param>
        /// <param name="tauxDeValeurRachatBAL"></param>
        /// <param name="tauxCoutBal"></param>
        /// <returns></returns>
        public decimal ValeurRachatBALPartieB(decimal dividendeNetEclipseT1, decimal tauxDeValeurRachatBAL, decimal tauxCoutBal)
        {
            // (DNEPPT*TXUVRachatBAL)/TXCoutBAL
            return (dividendeNetEclipseT1 * tauxDeValeurRachatBAL) / tauxCoutBal;
        }
        #endregion
       
        #region ValeurRachatTotale
        /// <summary>
        /// Retourne la valeur de rachat totale.
        /// </summary>
        /// <param name="valeurRachatGarantieTotale">Valeur de rachat de la garantie principale</param>
        /// <param name="valeurRachatParticipationsCapitalisees">Valeur de rachat des participations capitalisées</param>
        /// <param name="valeurRachatBAL">Valeur de rachat du BAL</param>
        /// <returns>Valeur de rachat totale</returns>
        public decimal ValeurRachatTotale(decimal valeurRachatGarantieTotale, decimal valeurRachatParticipationsCapitalisees, decimal valeurRachatBAL)
        {
            // valeurRachatGarantieTotale + valeurRachatParticipationsCapitalisees + valeurRachatBAL
            return valeurRachatGarantieTotale + valeurRachatParticipationsCapitalisees + valeurRachatBAL;
        }
        #endregion
    }
}
