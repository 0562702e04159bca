/*
 * Declares a set of single-value formulas in which every input and result is a decimal, except
 * iDuree, which is an int in two members. Many parameters are named after other members, so
 * results are meant to be chained: for example, FondsAccumuleAvantRetraitAvantTransfertCTVU feeds
 * FondsAccumuleApresRetraitAvantTransfertCTVU, which feeds FondsAccumuleFinVU. No member takes a
 * collection or a period index beyond a duration, so the caller owns the sequence of periods and
 * the order of calls. Several formulas come in pairs marked Duree1/DureeUn versus Autre/Mod12, and
 * the second of each pair takes an extra value carried from an earlier result.
 */
namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessComponent
{
    /// <summary>
    /// Parameters are positional, and every one is a decimal. Passing two arguments in the wrong
    /// order still compiles, so callers must match each argument to its parameter name, not just
    /// its type.
    /// </summary>
    public interface IFormulesGlobale
    {
        #region "Méthodes d'interface"

        /// <summary>
        /// One of only two members that take iDuree as an int. vPTEVU takes its duration as a
        /// decimal instead.
        /// </summary>
        decimal CoucheFondsVuAgeAtteintPTE(decimal ageAtteintReservePTEVU, int iDuree);
        /// <summary>
        /// Its result is the input of both BeneficePayableAuDecesVUCumulAnnuel and
        /// Espace8PctDebutVUBeneficePayableAuDecesVU.
        /// </summary>
        decimal BeneficePayableAuDecesVU(decimal fondsAccumuleFinVU, decimal montantAssuranceVieTotalVU);
        /// <summary>
        /// Like every member ending in CumulAnnuel, it takes only the current value and no running
        /// total, so no prior total can reach it through its arguments.
        /// </summary>
        decimal BeneficePayableAuDecesVUCumulAnnuel(decimal beneficePayableAuDecesVU);
        /// <summary>
        /// In the sequence, this comes after MontantImposableSurRetraitVU, whose result it takes.
        /// Its own result then feeds CBRDispositionTransfertCTVU and CBRVU.
        /// </summary>
        decimal CBRApresRetraitAvantTransfertCTVU(decimal cBRAvantRetraitAvantTransfertCTVU, decimal dispositionRetraitVU, decimal montantImposableSurRetraitVU);
        decimal CBRAvantRetraitAvantTransfertCTVUDuree12(decimal versementDeBasePourCBRVU, decimal cNAPTotalVU);
        /// <summary>
        /// Unlike the Duree12 variant, it also takes cBRVU, the result of CBRVU. That result
        /// depends on this member through CBRApresRetraitAvantTransfertCTVU, so the cBRVU passed
        /// here must come from an earlier evaluation.
        /// </summary>
        decimal CBRAvantRetraitAvantTransfertCTVUMod12(decimal cBRVU, decimal versementDeBasePourCBRVU, decimal cNAPTotalVU);
        /// <summary>
        /// Takes the result of DispositionRetraitVU together with the basis and surrender value
        /// before the withdrawal. Its result feeds MontantImposableSurRetraitVU.
        /// </summary>
        decimal CBRDispositionRetraitVU(decimal dispositionRetraitVU, decimal cBRAvantRetraitAvantTransfertCTVU, decimal valeurRachatFondsAvantRetraitAvantTransfertCTVU);
        /// <summary>
        /// Mirrors CBRDispositionRetraitVU for the transfer, using the after-withdrawal basis and
        /// surrender value. Its result feeds MontantImposableSurTransfertCTVU.
        /// </summary>
        decimal CBRDispositionTransfertCTVU(decimal transfertPoliceVersCTVU, decimal cBRApresRetraitAvantTransfertCTVU, decimal valeurDeRachatDuFondsApresRetraitAvantTransfertCTVU);
        /// <summary>
        /// Takes the result of ValeurDeRachatDuFondsVU and of CBRVU, then feeds
        /// MontantImposableFondsSiRachatTotalVU.
        /// </summary>
        decimal CBRRachatTotalVU(decimal valeurDeRachatDuFondsVU, decimal cBRVU);
        /// <summary>
        /// Closes the basis sequence: CBRApresRetraitAvantTransfertCTVU, then the transfer, then
        /// MontantImposableSurTransfertCTVU, must all be computed before this call.
        /// </summary>
        decimal CBRVU(decimal cBRApresRetraitAvantTransfertCTVU, decimal transfertPoliceVersCTVU, decimal montantImposableSurTransfertCTVU);
        decimal CBRVUCumulAnnuel(decimal cBRVU);
        /// <summary>
        /// Takes the result of CommissionDepotPoliceVU, so that member must run first.
        /// </summary>
        decimal CommissionBoniDepotPoliceVU(decimal pourcentageBoni, decimal commissionDepotPoliceVU);
        /// <summary>
        /// Its base is the result of PrimeCommissionableVU.
        /// </summary>
        decimal CommissionDepotPoliceVU(decimal primeCommissionableVU, decimal tauxDeCommissionDepotVU);
        decimal CommissionTotaleAvecDepotVU(decimal commissionTotaleVU, decimal commissionTotaleDepotPoliceVU);
        /// <summary>
        /// Combines the two deposit commissions above, and its result feeds
        /// CommissionTotaleAvecDepotVU.
        /// </summary>
        decimal CommissionTotaleDepotPoliceVU(decimal commissionDepotPoliceVU, decimal commissionBoniDepotPoliceVU);
        /// <summary>
        /// Takes five separate cost totals, and its result is the coutGCTotalVU input of
        /// VersementDeBasePourCBRVU.
        /// </summary>
        decimal CoutGCTotalVU(decimal coutMMATotalVU, decimal coutACTotalVU, decimal coutGATotalVU, decimal coutGAETotalVU, decimal coutVMITotalVU);
        /// <summary>
        /// Takes the same two values as CoucheFondsVUDiminutionMoinsCouche, but in the opposite
        /// order, so the two calls are not interchangeable.
        /// </summary>
        decimal CoucheFondsVUCoucheMoinsDiminution(decimal coucheFondsDebutAnneeEnCours, decimal soldeDiminutionCoucheVU);
        /// <summary>
        /// Takes the previous year's layer, espace8PctDebut and the change in the ending fund from
        /// VariationFondsAccumuleFinVU. That change needs the prior year's ending fund.
        /// </summary>
        decimal CoucheFondsVUCroissanceDuFonds(decimal coucheFondsAnneePassee, decimal espace8PctDebut, decimal variationFondsAccumuleFin);
        decimal CoucheFondsVUDiminutionMoinsCouche(decimal soldeDiminutionCoucheVU, decimal coucheFondsDebutAnneeEnCours);
        /// <summary>
        /// Pairs with CoucheFondsVUFondsAccumuleFinMoinsEspace8PctDebut. The first argument is the
        /// same, and the second is either a layer or espace8PctDebut.
        /// </summary>
        decimal CoucheFondsVUFondsAccumuleFinMoinsCoucheFonds(decimal variationFondsAccumuleFinVU, decimal coucheFondsVU);
        decimal CoucheFondsVUFondsAccumuleFinMoinsEspace8PctDebut(decimal variationFondsAccumuleFinVU, decimal espace8PctDebut);
        /// <summary>
        /// Takes the same inputs as the previous member, under a different second parameter name,
        /// espace8PctDebutVU.
        /// </summary>
        decimal CoucheFondsVUMinFondsAccumuleFinOuEspace8PctDebut(decimal variationFondsAccumuleFinVU, decimal espace8PctDebutVU);
        decimal CoucheFondsVUValeurAbsolueVariationFondsAccumuleFin(decimal variationFondsAccumuleFinVU);
        /// <summary>
        /// Takes retraitBrutVU and the result of FraisRachatRetraitVU, which itself needs
        /// retraitBrutVU, so RetraitBrutVU runs first.
        /// </summary>
        decimal DispositionRetraitVU(decimal retraitBrutVU, decimal fraisRachatRetraitVU);
        /// <summary>
        /// This member and the next take the same single age input. Their results are decimals even
        /// though they are named as durations.
        /// </summary>
        decimal DureeDotationPTEVUPlusPetitOuEgaleQue90(decimal ageAtteintReservePTEVU);
        decimal DureeDotationPTEVUPlusGrandQue90(decimal ageAtteintReservePTEVU);
        /// <summary>
        /// Its result is the second input of MomentInterpolationPTEVU.
        /// </summary>
        decimal DureePaiementDotationPTEVU(decimal ageAtteintReservePTEVU);
        /// <summary>
        /// The first-period variant has no prior savings parameter and takes
        /// versementDeBaseDansPoliceVU.
        /// </summary>
        decimal EpargneVUDureeUn(decimal versementDeBaseDansPoliceVU, decimal montantTaxeSurVersementDeBasePoliceVU, decimal deductionMensuelleCOICouvertureTotalVU, decimal versementForfaitaireDansPoliceVU, decimal montantTaxeSurVersementForfaitairePoliceVU, decimal retraitBrutVU, decimal versementCTVersPoliceVU, decimal montantTaxeSurVersementCTVersPoliceVU, decimal transfertPoliceVersCTVU);
        /// <summary>
        /// Takes epargneVU, a previous savings value, and versementDeBaseVU, where the first-period
        /// variant takes versementDeBaseDansPoliceVU.
        /// </summary>
        decimal EpargneVUDureeAutre(decimal epargneVU, decimal versementDeBaseVU, decimal montantTaxeSurVersementDeBasePoliceVU, decimal deductionMensuelleCOICouvertureTotalVU, decimal versementForfaitaireDansPoliceVU, decimal montantTaxeSurVersementForfaitairePoliceVU, decimal retraitBrutVU, decimal versementCTVersPoliceVU, decimal montantTaxeSurVersementCTVersPoliceVU, decimal transfertPoliceVersCTVU);
        decimal EpargneVUCumulAnnuel(decimal epargneVU);
        /// <summary>
        /// Two ways to obtain espace8PctDebut: one from the total insurance amount, the other from
        /// the result of BeneficePayableAuDecesVU.
        /// </summary>
        decimal Espace8PctDebutVUMontantAssuranceVieTotalVU(decimal montantAssuranceVieTotalVU);
        decimal Espace8PctDebutVUBeneficePayableAuDecesVU(decimal beneficePayableAuDecesVU);
        /// <summary>
        /// Takes the result of PTEMaxVU, so FondsMaxVU and PTEMaxVU must be computed before it.
        /// </summary>
        decimal EspaceFiscalDisponibleVU(decimal pTEMaxVU, decimal fondsAccumuleFinVU, decimal reserveTheoriqueTotaleVU);
        decimal EspaceFiscalDisponibleVUCumulAnnuel(decimal espaceFiscalDisponibleVU);
        /// <summary>
        /// Takes the result of the before-withdrawal fund and the gross withdrawal, and its result
        /// feeds FondsAccumuleFinVU and FondsAccumulePolicePreTestVU.
        /// </summary>
        decimal FondsAccumuleApresRetraitAvantTransfertCTVU(decimal fondsAccumuleAvantRetraitAvantTransfertCTVU, decimal retraitBrutVU);
        /// <summary>
        /// Starts from fondsAccumuleFinVU, so a period's ending fund is carried into the next
        /// period's opening step. It also needs MontantTaxeTotalVU and TauxRendementIllustVU to
        /// have run.
        /// </summary>
        decimal FondsAccumuleAvantRetraitAvantTransfertCTVU(decimal fondsAccumuleFinVU, decimal versementDeBaseDansPoliceVU, decimal versementForfaitaireDansPoliceVU, decimal versementCTVersPoliceVU, decimal deductionMensuelleCOICouvertureTotalVU, decimal montantTaxeTotalVU, decimal tauxRendementIllustVU);
        /// <summary>
        /// The first parameter has the member's own name, so the previous result is passed back in,
        /// along with the deposits, transfers and rate of the period.
        /// </summary>
        decimal FondsAccumuleCTVU(decimal fondsAccumuleCTVU, decimal versementDeBaseDansCTVU, decimal versementForfaitaireDansCTVU, decimal transfertPoliceVersCTVU, decimal versementCTVersPoliceVU, decimal tauxRendementCTVU);
        decimal FondsAccumuleCTVUCumulAnnuel(decimal fondsAccumuleCTVU);
        /// <summary>
        /// Subtracting nothing by itself, it receives the transfer from TransfertPoliceVersCTVU, so
        /// that transfer must be known before the ending fund.
        /// </summary>
        decimal FondsAccumuleFinVU(decimal fondsAccumuleApresRetraitAvantTransfertCTVU, decimal transfertPoliceVersCTVU);
        decimal FondsAccumuleFinVUCumulAnnuel(decimal fondsAccumuleFinVU);
        /// <summary>
        /// Takes the after-withdrawal fund, before any transfer, together with the theoretical
        /// reserve.
        /// </summary>
        decimal FondsAccumulePolicePreTestVU(decimal fondsAccumuleApresRetraitAvantTransfertCTVU, decimal reserveTheoriqueTotaleVU);
        decimal FondsAccumulePolicePreTestVUCumulAnnuel(decimal fondsAccumulePolicePreTestVU);
        /// <summary>
        /// Takes the reserve first and the fund second, the reverse of
        /// FondsAccumulePolicePreTestVU. Its result is the first input of Portion1FMax250VU.
        /// </summary>
        decimal FondsAccumulePoliceApresTestVU(decimal ReserveTheoriqueTotaleVU, decimal FondsAccumuleFinVU);
        decimal FondsAccumulePTEReelVUCumulAnnuel(decimal fondsAccumulePTEReelVU);
        /// <summary>
        /// Takes the three results of Portion1FMax250VU, Portion2FMax250VU and Portion3FMax250VU.
        /// </summary>
        decimal FondsMaxRespectant250PctVU(decimal portion1FMax250VU, decimal portion2FMax250VU, decimal portion3FMax250VU);
        /// <summary>
        /// The later-period variant adds coucheFondsVU and the result of
        /// SommeReservesCouchesFondsSupplementaireVU.
        /// </summary>
        decimal FondsMaxRespectant8PctVUDuree1(decimal tauxReservePTEVU, decimal montantAssuranceVieTotalVU, decimal espace8PctDebutVU, decimal reserveTheoriqueTotaleVU);
        decimal FondsMaxRespectant8PctVUAutre(decimal tauxReservePTEVU, decimal montantAssuranceVieTotalVU, decimal coucheFondsVU, decimal espace8PctDebutVU, decimal reserveTheoriqueTotaleVU, decimal sommeReservesCouchesFondsSupplementaireVU);
        /// <summary>
        /// Works per coverage, with its own reserve rate. FondsMaxRespectantPTEVU then takes a
        /// total of these values, which the caller passes in.
        /// </summary>
        decimal FondsMaxRespectantPTEParCouvVU(decimal montantAssuranceVieVU, decimal tauxReservePTEVU, decimal tauxReserveCouvertureVU);
        decimal FondsMaxRespectantPTEVU(decimal fondsMaxRespectantPTEParCouvTotalVU, decimal sommeReservesCouchesFondsSupplementaireVU);
        /// <summary>
        /// Takes three limits, where FondsMaxVUAvant97 takes two. The 250Pct input needs
        /// Portion2FMax250VU, which itself takes the PTE and 8Pct limits, so those two are computed
        /// first.
        /// </summary>
        decimal FondsMaxVUApres97(decimal fondsMaxRespectantPTEVU, decimal fondsMaxRespectant8PctVU, decimal fondsMaxRespectant250PctVU);
        /// <summary>
        /// Its result, like that of FondsMaxVUApres97, is the fondsMaxVU consumed by PTEMaxVU,
        /// TransfertPoliceVersCTVU and both PrimeMaximaleAnnuelle members.
        /// </summary>
        decimal FondsMaxVUAvant97(decimal fondsMaxRespectantPTEVU, decimal fondsMaxRespectant8PctVU);
        /// <summary>
        /// The three surrender-charge members share the percentage and valeurUniteTaux, and differ
        /// only in the amount used as the base.
        /// </summary>
        decimal FraisRachatApresRetraitAvantTransfertCTVU(decimal fondsAccumuleApresRetraitAvantTransfertCTVU, decimal pourcentageFraisRachatFonds, decimal valeurUniteTaux);
        decimal FraisRachatAvantRetraitAvantTransfertCTVU(decimal fondsAccumuleAvantRetraitAvantTransfertCTVU, decimal pourcentageFraisRachatFonds, decimal valeurUniteTaux);
        decimal FraisRachatRetraitVU(decimal retraitBrutVU, decimal pourcentageFraisRachatFonds, decimal valeurUniteTaux);
        decimal FraisRachatRetraitVUCumulAnnuel(decimal fraisRachatRetraitVU);
        decimal FraisRachatVU(decimal fondsAccumuleFinVU, decimal pourcentageFraisRachatFonds, decimal valeurUniteTaux);
        decimal FraisRachatVUCumulAnnuel(decimal fraisRachatVU);
        /// <summary>
        /// Combines the results of ImpotSurRetraitVU and ImpotSurTransfertCTVU, and then feeds
        /// ImpotTotalVU.
        /// </summary>
        decimal ImpotSurRetraitEtOuTransfertVersCTVU(decimal impotSurRetraitVU, decimal impotSurTransfertCTVU);
        decimal ImpotSurRetraitVU(decimal montantImposableSurRetraitVU, decimal tauxImpositionVU);
        /// <summary>
        /// Takes the rate first, as ImpotSurTransfertCTVU does, while ImpotSurRetraitVU takes the
        /// taxable amount first.
        /// </summary>
        decimal ImpotSurRevenuInteretCTVU(decimal tauxImpositionVU, decimal montantImposableSurRevenuInteretCTVU);
        decimal ImpotSurTransfertCTVU(decimal tauxImpositionVU, decimal montantImposableSurTransfertCTVU);
        decimal ImpotTotalVU(decimal impotSurRetraitEtOuTransfertVersCTVU, decimal impotSurRevenuInteretCTVU);
        /// <summary>
        /// Takes the int duration and the result of DureePaiementDotationPTEVU, and feeds
        /// TauxReservePTEVUDebutDotationPTE.
        /// </summary>
        decimal MomentInterpolationPTEVU(int iDuree, decimal dureePaiementDotationPTEVU);
        /// <summary>
        /// Takes the result of CBRRachatTotalVU, which takes the same surrender value, so both
        /// receive one ValeurDeRachatDuFondsVU result.
        /// </summary>
        decimal MontantImposableFondsSiRachatTotalVU(decimal valeurDeRachatDuFondsVU, decimal cBRRachatTotalVU);
        decimal MontantImposableFondsSiRachatTotalVUCumulAnnuel(decimal montantImposableFondsSiRachatTotalVU);
        decimal MontantAssuranceVieTotalVUCumulAnnuel(decimal montantAssuranceVieTotalVU);
        decimal MontantImposableSurRetraitEtOuTransfertVersCTVU(decimal montantImposableSurRetraitVU, decimal montantImposableSurTransfertCTVU);
        decimal MontantImposableSurRetraitEtOuTransfertVersCTVUCumulAnnuel(decimal montantImposableSurRetraitEtOuTransfertVersCTVUCumulAnnuel);
        decimal MontantImposableSurRetraitVU(decimal dispositionRetraitVU, decimal cBRDispositionRetraitVU);
        /// <summary>
        /// Takes both the current and the previous CT fund, which the first-period variant does not
        /// receive.
        /// </summary>
        decimal MontantImposableSurRevenuInteretCTVU(decimal fondsAccumuleCTVU, decimal fondsAccumuleCTVUPrecedent, decimal VersementDeBaseDansCTVU, decimal versementForfaitaireDansCTVU, decimal transfertPoliceVersCTVU, decimal versementCTVersPoliceVU);
        decimal MontantImposableSurRevenuInteretCTVUDuree1(decimal fondsAccumuleCTVU, decimal versementDeBaseDansCTVU, decimal versementForfaitaireDansCTVU, decimal transfertPoliceVersCTVU, decimal versementCTVersPoliceVU);
        decimal MontantImposableSurRevenuInteretCTVUCumulAnnuel(decimal montantImposableSurRevenuInteretCTVUCumulAnnuel);
        decimal MontantImposableSurTransfertCTVU(decimal transfertPoliceVersCTVU, decimal cBRDispositionTransfertCTVU);
        /// <summary>
        /// Every tax member takes the rate, valeurUniteTaux, then the taxed amount, in that order.
        /// </summary>
        decimal MontantTaxeSurVersementCTVersPoliceVU(decimal tauxTaxe, decimal valeurUniteTaux, decimal versementCTVersPoliceVU);
        /// <summary>
        /// Has the same parameter list as MontantTaxeSurVersementMinimumAnnuelVU.
        /// </summary>
        decimal MontantTaxeSurVersementDeBasePoliceVUMinimumAnnuel(decimal tauxTaxe, decimal valeurUniteTaux, decimal deductionCOIAComblerTotalVU);
        decimal MontantTaxeSurVersementDeBasePoliceVUSpecifie(decimal tauxTaxe, decimal valeurUniteTaux, decimal versementDeBaseDansPoliceVU);
        decimal MontantTaxeSurVersementMinimumAnnuelVU(decimal tauxTaxe, decimal valeurUniteTaux, decimal deductionCOIAComblerTotalVU);
        decimal MontantTaxeSurVersementForfaitairePoliceVU(decimal tauxTaxe, decimal valeurUniteTaux, decimal versementForfaitaireDansPoliceVU);
        /// <summary>
        /// Its result is the montantTaxeTotalVU input of
        /// FondsAccumuleAvantRetraitAvantTransfertCTVU.
        /// </summary>
        decimal MontantTaxeTotalVU(decimal montantTaxeSurVersementDeBasePoliceVU, decimal montantTaxeSurVersementForfaitairePoliceVU, decimal montantTaxeSurVersementCTVersPoliceVU);
        decimal Portion1FMax250VU(decimal fondsAccumulePoliceApresTestVU, decimal reserveTheoriqueTotaleVU);
        decimal Portion2FMax250VU(decimal fondsMaxRespectantPTEVU, decimal fondsMaxRespectant8PctVU, decimal reserveTheoriqueTotaleVU);
        decimal Portion3FMax250VU(decimal montantAssuranceVieTotalVU, decimal tauxReservePTEVUCouche1, decimal reserveTheoriqueTotaleVU);
        /// <summary>
        /// Takes yearly values of the base and lump-sum deposits and a per-coverage deduction
        /// value.
        /// </summary>
        decimal PrimeCommissionableVU(decimal versementDeBaseDansPoliceVUCumulAnnuel, decimal versementForfaitaireDansPoliceVUCumulAnnuel, decimal deductionMensuelleCOICouverturePourCommissionVUCumulAnnuelParCouv);
        /// <summary>
        /// The Mod12 variant also takes fondsAccumuleFinVU, which this first-period form does not.
        /// </summary>
        decimal PrimeMaximaleAnnuelleVUDuree1(decimal fondsMaxVU, decimal valeurCumuleeAnnuelleDeductionCOICouvertureTotaleVUCumulAnnuel, decimal tauxRendementAnnuelPrimeMaxVU, decimal tauxTaxe, decimal valeurUniteTaux);
        decimal PrimeMaximaleAnnuelleVUMod12(decimal fondsMaxVU, decimal valeurCumuleeAnnuelleDeductionCOICouvertureTotaleVUCumulAnnuel, decimal fondsAccumuleFinVU, decimal tauxRendementAnnuelPrimeMaxVU, decimal tauxTaxe, decimal valeurUniteTaux);
        decimal PrimeMaximaleMensuelleVUCumulAnnuel(decimal primeMaximaleAnnuelleVUCumulAnnuel);
        /// <summary>
        /// Takes a FondsMaxVU result and the theoretical reserve, and its result feeds
        /// EspaceFiscalDisponibleVU.
        /// </summary>
        decimal PTEMaxVU(decimal fondsMaxVU, decimal reserveTheoriqueTotaleVU);
        decimal PTEMaxVUCumulAnnuel(decimal pTEMaxVUCumulAnnuel);
        /// <summary>
        /// Final step of QxICA8692PTEVU, then QxPTEVU, then this member. Its result goes to
        /// tPxPTEVU and VPCashFlowDotationPourReservePTEVU.
        /// </summary>
        decimal PxPTEVU(decimal qxPTEVU);
        decimal QxICA8692PTEVU(decimal matriceQxVU, decimal valeurUniteTaux, decimal valeurUnitaire);
        /// <summary>
        /// Adjusts the QxICA8692PTEVU result using pourcentageSurprime and
        /// tauxSurprimeTemporaireVU.
        /// </summary>
        decimal QxPTEVU(decimal qxICA8692PTEVU, decimal pourcentageSurprime, decimal tauxSurprimeTemporaireVU);
        decimal RetraitBrutVUArroundi(decimal retraitBrutVU);
        /// <summary>
        /// Takes the requested withdrawal, the charge percentage, the basis and surrender value
        /// before withdrawal, and the tax rate. The later retrait members all take its result.
        /// </summary>
        decimal RetraitBrutVU(decimal retraitVU, decimal pourcentageFraisRachatFonds, decimal valeurUniteTaux, decimal cBRAvantRetraitAvantTransfertCTVU, decimal valeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, decimal tauxImpositionVU);
        decimal RetraitBrutVUCumulAnnuel(decimal retraitBrutVUCumulAnnuel);
        /// <summary>
        /// Takes the gross withdrawal, the results of FraisRachatRetraitVU and ImpotSurRetraitVU.
        /// </summary>
        decimal RetraitNetVU(decimal retraitBrutVU, decimal fraisRachatRetraitVU, decimal impotSurRetraitVU);
        decimal RetraitNetVUCumulAnnuel(decimal retraitNetVUCumulAnnuel);
        decimal RevenuInvestissementVUDureeUn(decimal fondsAccumuleFinVU, decimal versementDeBaseDansPoliceVU, decimal montantTaxeSurVersementDeBasePoliceVU, decimal versementForfaitaireDansPoliceVU, decimal montantTaxeSurVersementForfaitairePoliceVU, decimal retraitBrutVU, decimal transfertPoliceVersCTVU, decimal versementCTVersPoliceVU, decimal montantTaxeSurVersementCTVersPoliceVU, decimal deductionMensuelleCOICouvertureTotalVU);
        /// <summary>
        /// Adds the previous period's ending fund, which the DureeUn variant does not take.
        /// </summary>
        decimal RevenuInvestissementVUAutreQueDureeUn(decimal fondsAccumuleFinVU, decimal fondsAccumuleFinVUPrecedent, decimal versementDeBaseDansPoliceVU, decimal montantTaxeSurVersementDeBasePoliceVU, decimal versementForfaitaireDansPoliceVU, decimal montantTaxeSurVersementForfaitairePoliceVU, decimal retraitBrutVU, decimal transfertPoliceVersCTVU, decimal versementCTVersPoliceVU, decimal montantTaxeSurVersementCTVersPoliceVU, decimal deductionMensuelleCOICouvertureTotalVU);
        decimal RevenuInvestissementVUCumulAnnuel(decimal revenuInvestissementVU);
        /// <summary>
        /// The first parameter shares the member's name, so the running sum is passed back in with
        /// one more rate and layer.
        /// </summary>
        decimal SommeReservesCouchesFondsSupplementaireVU(decimal sommeReservesCouchesFondsSupplementaireVU, decimal tauxReservePTEVU, decimal coucheFondsVU);
        decimal SommeVPCashFlowBeneficeTotalPourReservePTEVUDuree1(decimal vPCashFlowBeneficeTotalPourReservePTECumulVUMax, decimal valeurtPxPTEVU, decimal valeurvPTEVU);
        /// <summary>
        /// Adds the current cumulative value on top of the inputs of the Duree1 variant.
        /// </summary>
        decimal SommeVPCashFlowBeneficeTotalPourReservePTEVUMod12PlusGrandDuree1(decimal vPCashFlowBeneficeTotalPourReservePTECumulVUMax, decimal vPCashFlowBeneficeTotalPourReservePTECumulVU, decimal valeurtPxPTEVU, decimal valeurvPTEVU);
        decimal TauxImpositionVU(decimal tauxImpot);
        decimal TauxRendementAnnuelIllustVU(decimal txRendement);
        decimal TauxRendementCTAnnuelVU(decimal tauxRendementCT);
        decimal TauxRendementCTVU(decimal tauxRendementCTAnnuelVU);
        decimal TauxRendementIllustVU(decimal tauxRendementAnnuelIllustVU);
        /// <summary>
        /// Takes the result of MomentInterpolationPTEVU, which the end-of-funding variant does not
        /// need.
        /// </summary>
        decimal TauxReservePTEVUDebutDotationPTE(decimal momentInterpolationPTEVU, decimal sommeVPCashFlowBeneficeTotalPourReservePTEVU, decimal valeurUnitaireFiscalite);
        decimal TauxReservePTEVUFinDotationPTE(decimal sommeVPCashFlowBeneficeTotalPourReservePTEVU, decimal valeurUnitaireFiscalite);
        /// <summary>
        /// The first parameter shares the member's name, so the previous product is fed back with
        /// the result of PxPTEVU.
        /// </summary>
        decimal tPxPTEVU(decimal tPxPTEVU, decimal pxPTEVU);
        /// <summary>
        /// Takes the fund and the FondsMaxVU result, and its result is used by FondsAccumuleFinVU
        /// and by the CBR and CT members.
        /// </summary>
        decimal TransfertPoliceVersCTVU(decimal fondsAccumuleVU, decimal fondsMaxVU);
        decimal TransfertPoliceVersCTVUCumulAnnuel(decimal transfertPoliceVersCTVU);
        decimal ValeurDeRachatDuFondsVU(decimal fondsAccumuleFinVU, decimal fraisRachatVU);
        decimal ValeurDeRachatDuFondsVUCumulAnnuel(decimal valeurDeRachatDuFondsVU);
        decimal ValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU(decimal fondsAccumuleApresRetraitAvantTransfertCTVU, decimal fraisRachatApresRetraitAvantTransfertCTVU);
        decimal ValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU(decimal fondsAccumuleAvantRetraitAvantTransfertCTVU, decimal fraisRachatAvantRetraitAvantTransfertCTVU);
        /// <summary>
        /// Combines the result of ValeurDeRachatDuFondsVU with the CT fund.
        /// </summary>
        decimal ValeurDeRachatDuFondsPlusCTVU(decimal valeurDeRachatDuFondsVU, decimal fondsAccumuleCTVU);
        decimal ValeurDeRachatDuFondsPlusCTVUCumulAnnuel(decimal valeurDeRachatDuFondsPlusCTVU);
        /// <summary>
        /// Needs the prior year's ending fund, so it cannot be computed for a year until the
        /// previous year is done.
        /// </summary>
        decimal VariationFondsAccumuleFinVU(decimal fondsAccumuleFinVU, decimal fondsAccumuleFinVUAnneePrecedente);
        decimal VersementAnnuelDansCTVU(decimal versementDeBasePrevuVU, decimal compteurEspaceDisponiblePourDepotPoliceAnnuelVU);
        /// <summary>
        /// Takes the result of a PrimeMaximaleAnnuelle member and the deposits already in the
        /// policy for the year.
        /// </summary>
        decimal VersementCTVersPoliceVU(decimal primeMaximaleAnnuelleVU, decimal versementDeBaseDansPoliceDansAnneeVU, decimal versementForfaitaireDansPoliceVU);
        decimal VersementCTVersPoliceVUCumulAnnuel(decimal versementCTVersPoliceVU);
        decimal VersementDeBaseDansCTVU(decimal versementAnnuelDansCTVU);
        /// <summary>
        /// This member and VersementDeBaseDansPoliceAjusteVU differ only in the first amount,
        /// planned or actual, and both take the VersementDeBaseDansCTVU result.
        /// </summary>
        decimal VersementDeBaseDansPoliceAjustePrevuVU(decimal versementDeBasePrevuVU, decimal versementDeBaseDansCTVU);
        decimal VersementDeBaseDansPoliceAjusteVU(decimal versementDeBaseVU, decimal versementDeBaseDansCTVU);
        decimal VersementDeBaseDansPoliceDansAnneeVUCompteur(decimal compteurEspaceDisponiblePourDepotPoliceAnnuelVU, decimal versementDeBaseDansLaPoliceDansLAnnee);
        decimal VersementDeBasePourCBRVU(decimal versementDeBaseDansPoliceVU, decimal versementForfaitaireDansPoliceVU, decimal versementCTVersPoliceVU, decimal coutGCTotalVU);
        /// <summary>
        /// Takes the previous cumulative value and the current VersementDeBasePourCBRVU result.
        /// </summary>
        decimal VersementDeBasePourCBRCumulatifVU(decimal VersementDeBasePourCBRVUPrecedent, decimal VersementDeBasePourCBRVU);
        decimal VersementDeBaseDansPoliceVUCumulAnnuel(decimal versementDeBaseDansPoliceVU);
        decimal VersementDeBaseVU(decimal deductionCOIAComblerTotalVU, decimal montantTaxeSurVersementDeBasePoliceVU);
        decimal VersementForfaitaireDansCTVU(decimal versementForfaitaireVU, decimal versementForfaitaireDansPoliceVU);
        decimal VersementForfaitaireDansPoliceVUCumulAnnuel(decimal versementForfaitaireDansPoliceVU);
        decimal VersementMinimumVU(decimal deductionCOIAComblerTotalVU, decimal tauxTaxe, decimal valeurUniteTaux);
        decimal VersementMinimumVUCumulAnnuel(decimal versementMinimumVU);
        /// <summary>
        /// The first parameter shares the member's name, so the previous cumulative total is passed
        /// back with the current VersementTotalDansPoliceVU result.
        /// </summary>
        decimal VersementTotalCumulatifDansPoliceVU(decimal versementTotalCumulatifDansPoliceVU, decimal VersementTotalDansPoliceVU);
        decimal VersementTotalCumulatifDansPoliceVUCumulAnnuel(decimal versementTotalCumulatifDansPoliceVU);
        decimal VersementTotalDansCTVU(decimal versementDeBaseDansCTVU, decimal versementForfaitaireDansCTVU);
        decimal VersementTotalDansPoliceVU(decimal versementDeBaseDansPoliceVU, decimal versementForfaitaireDansPoliceVU, decimal versementCTVersPoliceVU);
        decimal VersementTotalDansPoliceVUCumulAnnuel(decimal versementTotalDansPoliceVU);
        decimal VersementTotalVU(decimal versementDeBaseVU, decimal versementForfaitaireVU);
        /// <summary>
        /// Uses vPTEVU, tPxPTEVU and qxPTEVU, while the funding counterpart uses pxPTEVU and no
        /// interest rate.
        /// </summary>
        decimal VPCashFlowBeneficePourReservePTEVU(decimal valeurUnitaireFiscalite, decimal vPTEVU, decimal tPxPTEVU, decimal qxPTEVU, decimal tauxInteretVU);
        /// <summary>
        /// Takes the previous cumulative value and the current one. Its result is the cumulative
        /// input of the SommeVPCashFlow members.
        /// </summary>
        decimal VPCashFlowBeneficeTotalPourReservePTECumulVU(decimal vPCashFlowBeneficeTotalPourReservePTECumulVUPrecedent, decimal vPCashFlowBeneficeTotalPourReservePTECumulVU);
        decimal VPCashFlowBeneficeTotalPourReservePTEVU(decimal vPCashFlowBeneficePourReservePTEVU, decimal vPCashFlowDotationPourReservePTEVU);
        decimal VPCashFlowDotationPourReservePTEVU(decimal valeurUnitaireFiscalite, decimal vPTEVU, decimal tPxPTEVU, decimal pxPTEVU);
        /// <summary>
        /// Takes its duration as a decimal, unlike the int iDuree of CoucheFondsVuAgeAtteintPTE and
        /// MomentInterpolationPTEVU.
        /// </summary>
        decimal vPTEVU(decimal tauxInteretVU, decimal iDuree);

        #endregion
    }
}
