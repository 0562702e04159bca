using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessComponent;
using System;
using System.Linq;

/// <summary>
/// Contains the calculation logic of a group of basic calculations
/// </summary>
namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Formules.BusinessComponent
{
	public class FormulesGlobale : IFormulesGlobale
	{
		/// <summary>
		/// Calcul du calcul BeneficePayableAuDecesVU
		/// </summary>
		public decimal BeneficePayableAuDecesVU(decimal fondsAccumuleFinVU, decimal montantAssuranceVieTotalVU)
		{
			return fondsAccumuleFinVU + montantAssuranceVieTotalVU;
		}
		
		/// <summary>
		/// Calcul du calcul BeneficePayableAuDecesVUCumulAnnuel
		/// </summary>
		public decimal BeneficePayableAuDecesVUCumulAnnuel(decimal beneficePayableAuDecesVU)
		{
			return CalculHelper.Round(beneficePayableAuDecesVU);
		}
		
		/// <summary>
		/// Calcul du calcul CoucheFondsVuAgeAtteintPTE
		/// </summary>
		public decimal CoucheFondsVuAgeAtteintPTE(decimal ageAtteintReservePTEVU, int iDuree)
		{
			return ageAtteintReservePTEVU + iDuree;
		}
		
		/// <summary>
		/// Calcul du calcul CoucheFondsVUCoucheMoinsDiminution
		/// </summary>
		public decimal CoucheFondsVUCoucheMoinsDiminution(decimal coucheFondsDebutAnneeEnCours, decimal soldeDiminutionCoucheVU)
		{
			return (coucheFondsDebutAnneeEnCours - soldeDiminutionCoucheVU);
		}
		
		/// <summary>
		/// Calcul du calcul CoucheFondsVUCroissanceDuFonds
		/// </summary>
		public decimal CoucheFondsVUCroissanceDuFonds(decimal coucheFondsAnneePassee, decimal espace8PctDebut, decimal variationFondsAccumuleFin)
		{
			// Growth of the layer is capped by the 8% room. A negative variation is the smaller
			// value, so Min lowers the layer.
			return coucheFondsAnneePassee + Math.Min(espace8PctDebut, variationFondsAccumuleFin);
		}
		
		/// <summary>
		/// Calcul du calcul CoucheFondsVUDiminutionMoinsCouche
		/// </summary>
		public decimal CoucheFondsVUDiminutionMoinsCouche(decimal soldeDiminutionCoucheVU, decimal coucheFonds)
		{
			return (soldeDiminutionCoucheVU - coucheFonds);
		}
		
		/// <summary>
		/// Calcul du calcul CoucheFondsVUFondsAccumuleFinMoinsCoucheFonds
		/// </summary>
		public decimal CoucheFondsVUFondsAccumuleFinMoinsCoucheFonds(decimal variationFondsAccumuleFinVU, decimal coucheFondsVU)
		{
			return (variationFondsAccumuleFinVU - coucheFondsVU);
		}
		
		/// <summary>
		/// Calcul du calcul CoucheFondsVUFondsAccumuleFinMoinsEspace8PctDebut
		/// </summary>
		public decimal CoucheFondsVUFondsAccumuleFinMoinsEspace8PctDebut(decimal variationFondsAccumuleFinVU, decimal espace8PctDebut)
		{
			return (variationFondsAccumuleFinVU - espace8PctDebut);
		}
		
		/// <summary>
		/// Calcul du calcul CoucheFondsVUMinFondsAccumuleFinOuEspace8PctDebut
		/// </summary>
		public decimal CoucheFondsVUMinFondsAccumuleFinOuEspace8PctDebut(decimal variationFondsAccumuleFinVU, decimal espace8PctDebutVU)
		{
			return Math.Min(variationFondsAccumuleFinVU, espace8PctDebutVU);
		}
		
		/// <summary>
		/// Calcul du calcul CoucheFondsVUValeurAbsolueVariationFondsAccumuleFin
		/// </summary>
		public decimal CoucheFondsVUValeurAbsolueVariationFondsAccumuleFin(decimal variationFondsAccumuleFinVU)
		{
			return Math.Abs(variationFondsAccumuleFinVU);
		}

        /// <summary>
        /// Calcul du calcul CBRApresRetraitAvantTransfertCTVU
        /// </summary>
        public decimal CBRApresRetraitAvantTransfertCTVU(decimal cBRAvantRetraitAvantTransfertCTVU, decimal dispositionRetraitVU, decimal montantImposableSurRetraitVU)
        {
            // Lowers CBR by the amount disposed and adds back the taxable amount already taxed.
            // Example: 6000 - 2000 + 800 = 4800.
            return (cBRAvantRetraitAvantTransfertCTVU - dispositionRetraitVU + montantImposableSurRetraitVU);
        }
        
		/// <summary>
		/// Calcul du calcul CBRAvantRetraitAvantTransfertCTVUDuree12
		/// </summary>
		public decimal CBRAvantRetraitAvantTransfertCTVUDuree12(decimal versementDeBasePourCBRVU, decimal cNAPTotalVU)
		{
			// Year-one form with no prior CBR. Later months add onto cBRVU in the Mod12 form.
			return CalculHelper.Round(versementDeBasePourCBRVU - cNAPTotalVU);
		}
		
		/// <summary>
		/// Calcul du calcul CBRAvantRetraitAvantTransfertCTVUMod12
		/// </summary>
		public decimal CBRAvantRetraitAvantTransfertCTVUMod12(decimal cBRVU, decimal versementDeBasePourCBRVU, decimal cNAPTotalVU)
		{
			return CalculHelper.Round(cBRVU + versementDeBasePourCBRVU - cNAPTotalVU);
		}
		
		/// <summary>
		/// Calcul du calcul CBRDispositionRetraitVU
		/// </summary>
		public decimal CBRDispositionRetraitVU(decimal dispositionRetraitVU, decimal cBRAvantRetraitAvantTransfertCTVU, decimal valeurRachatFondsAvantRetraitAvantTransfertCTVU)
		{
			// Gives the part of the withdrawal disposition that is covered by CBR, pro rata to CBR
			// over surrender value. A negative CBR counts as 0 and the ratio is capped at 1, so
			// the result never exceeds the disposition. Example: 2000 × min(1, 6000 / 10000) =
			// 1200. A negative disposition yields 0. The surrender value must be non-zero.
			return CalculHelper.Round(Math.Max(0, dispositionRetraitVU) * Math.Min(1, Math.Max(0, cBRAvantRetraitAvantTransfertCTVU) / valeurRachatFondsAvantRetraitAvantTransfertCTVU));
		}
		
		/// <summary>
		/// Calcul du calcul CBRDispositionTransfertCTVU
		/// </summary>
		public decimal CBRDispositionTransfertCTVU(decimal transfertPoliceVersCTVU, decimal cBRApresRetraitAvantTransfertCTVU, decimal valeurDeRachatDuFondsApresRetraitAvantTransfertCTVU)
		{
			// Same proration as the withdrawal disposition, applied to the transfer to the side
			// account. It uses the CBR and surrender value after the withdrawal, so it must run
			// after those are updated.
			return CalculHelper.Round(Math.Max(0, transfertPoliceVersCTVU) * Math.Min(1, Math.Max(0, cBRApresRetraitAvantTransfertCTVU) / valeurDeRachatDuFondsApresRetraitAvantTransfertCTVU));
		}
		
		/// <summary>
		/// Calcul du calcul CBRRachatTotalVU
		/// </summary>
		public decimal CBRRachatTotalVU(decimal valeurDeRachatDuFondsVU, decimal cBRVU)
		{
			// The ratio is capped at 1, so the CBR used on a full surrender never exceeds the
			// surrender value. Example: value 10000 with CBR 12000 gives 10000. A negative CBR
			// makes the product negative, and Max returns 0. The value must be non-zero.
			decimal x = Math.Min(cBRVU / valeurDeRachatDuFondsVU, 1);
			return Math.Max(0, valeurDeRachatDuFondsVU * x);
		}

        /// <summary>
        /// Calcul du calcul CBRVU
        /// </summary>
        public decimal CBRVU(decimal cBRApresRetraitAvantTransfertCTVU, decimal transfertPoliceVersCTVU, decimal montantImposableSurTransfertCTVU)
        {
            // Same adjustment for the transfer step. The input must be the CBR after the
            // withdrawal, so the withdrawal step runs first.
            return cBRApresRetraitAvantTransfertCTVU - transfertPoliceVersCTVU + montantImposableSurTransfertCTVU;
        }

        /// <summary>
        /// Calcul du calcul CBRVUCumulAnnuel
        /// </summary>
        public decimal CBRVUCumulAnnuel(decimal cBRVU)
        {
            return (Math.Max(0, cBRVU));
        }

		/// <summary>
		/// Calcul du calcul CoutGCTotalVU
		/// </summary>
		public decimal CoutGCTotalVU(decimal coutMMATotalVU, decimal coutACTotalVU, decimal coutGATotalVU, decimal coutGAETotalVU, decimal coutVMITotalVU)
		{
			return coutMMATotalVU + coutACTotalVU + coutGATotalVU + coutGAETotalVU + coutVMITotalVU;
		}

        /// <summary>
        /// Calcul du calcul CommissionBoniDepotPoliceVU
        /// </summary>
        public decimal CommissionBoniDepotPoliceVU(decimal pourcentageBoni, decimal commissionDepotPoliceVU)
        {
            // Bonus is a percentage of the deposit commission. Example: 10% of 500 = 50.
            return CalculHelper.Round(((pourcentageBoni / 100) * commissionDepotPoliceVU));
        }
        
        /// <summary>
        /// Calcul du calcul CommissionDepotPoliceVU
        /// </summary>
        public decimal CommissionDepotPoliceVU(decimal primeCommissionableVU, decimal tauxDeCommissionDepotVU)
        {
            // Commission rate is in percent. Example: 2000 × 5 / 100 = 100.
            return CalculHelper.Round(primeCommissionableVU * tauxDeCommissionDepotVU / 100);
        }

        /// <summary>
        /// Calcul du calcul CommissionTotaleAvecDepotVU
        /// </summary>
        public decimal CommissionTotaleAvecDepotVU(decimal commissionTotaleVU, decimal commissionTotaleDepotPoliceVU)
        {
            return commissionTotaleVU + commissionTotaleDepotPoliceVU;
        }

		/// <summary>
		/// Calcul du calcul CommissionTotaleDepotPoliceVU
		/// </summary>
		public decimal CommissionTotaleDepotPoliceVU(decimal commissionDepotPoliceVU, decimal commissionBoniDepotPoliceVU)
		{
			return commissionDepotPoliceVU + commissionBoniDepotPoliceVU;
		}

		/// <summary>
		/// Calcul du calcul DispositionRetraitVU
		/// </summary>
		public decimal DispositionRetraitVU(decimal retraitBrutVU, decimal fraisRachatRetraitVU)
		{
			return retraitBrutVU - fraisRachatRetraitVU;
		}

		/// <summary>
		/// Calcul du calcul DureeDotationPTEVUPlusPetitOuEgaleQue90
		/// </summary>
		public decimal DureeDotationPTEVUPlusPetitOuEgaleQue90(decimal ageAtteintReservePTEVU)
		{
			// Never less than 15 years. Example: age 80 gives 15 rather than 10, and age 60 gives
			// 30.
			return Math.Max(new decimal(15), 90 - ageAtteintReservePTEVU);
		}
		
		/// <summary>
		/// Calcul du calcul DureeDotationPTEVUPlusGrandQue90
		/// </summary>
		public decimal DureeDotationPTEVUPlusGrandQue90(decimal ageAtteintReservePTEVU)
		{
			// Example: attained age 95 gives 10.
			return 105 - ageAtteintReservePTEVU;
		}
		
		/// <summary>
		/// Calcul du calcul DureePaiementDotationPTEVU
		/// </summary>
		public decimal DureePaiementDotationPTEVU(decimal ageAtteintReservePTEVU)
		{
			// Payment duration is the smaller of 8 and 105 minus the attained age. Example: age
			// 100 gives 5. An age above 105 gives a negative value, which then flows into
			// MomentInterpolationPTEVU.
			return Math.Min(new decimal(8), 105 - ageAtteintReservePTEVU);
		}
		
		/// <summary>
		/// Calcul du calcul EpargneVUDureeUn
		/// </summary>
		public decimal EpargneVUDureeUn(decimal versementDeBaseDansPoliceVU, decimal montantTaxeSurVersementDeBasePoliceVU, decimal deductionMensuelleCOICouvertureTotalVU, decimal versementForfaitaireDansPoliceVU, decimal montantTaxeSurVersementForfaitairePoliceVU, decimal retraitBrutVU, decimal versementCTVersPoliceVU, decimal montantTaxeSurVersementCTVersPoliceVU, decimal transfertPoliceVersCTVU)
		{
			// Net monthly savings flow floored at 0. Withdrawals and transfers that exceed the
			// inflows give 0, not a negative amount.
			return (Math.Max(0, versementDeBaseDansPoliceVU - montantTaxeSurVersementDeBasePoliceVU - deductionMensuelleCOICouvertureTotalVU + versementForfaitaireDansPoliceVU - montantTaxeSurVersementForfaitairePoliceVU - retraitBrutVU + versementCTVersPoliceVU - montantTaxeSurVersementCTVersPoliceVU - transfertPoliceVersCTVU));
		}
		
		/// <summary>
		/// Calcul du calcul EpargneVUDureeAutre
		/// </summary>
		public decimal EpargneVUDureeAutre(decimal epargneVU, decimal versementDeBaseVU, decimal montantTaxeSurVersementDeBasePoliceVU, decimal deductionMensuelleCOICouvertureTotalVU, decimal versementForfaitaireDansPoliceVU, decimal montantTaxeSurVersementForfaitairePoliceVU, decimal retraitBrutVU, decimal versementCTVersPoliceVU, decimal montantTaxeSurVersementCTVersPoliceVU, decimal transfertPoliceVersCTVU)
		{
			// Same flow added to the prior savings balance, also floored at 0.
			return (Math.Max(0, epargneVU + versementDeBaseVU - montantTaxeSurVersementDeBasePoliceVU - deductionMensuelleCOICouvertureTotalVU + versementForfaitaireDansPoliceVU - montantTaxeSurVersementForfaitairePoliceVU - retraitBrutVU + versementCTVersPoliceVU - montantTaxeSurVersementCTVersPoliceVU - transfertPoliceVersCTVU));
		}

		/// <summary>
		/// Calcul du calcul EpargneVUCumulAnnuel
		/// </summary>
		public decimal EpargneVUCumulAnnuel(decimal EpargneVU)
		{
			return CalculHelper.Round(EpargneVU);
		}

        /// <summary>
        /// Calcul du calcul Espace8PctDebutVU
        /// </summary>
        public decimal Espace8PctDebutVUMontantAssuranceVieTotalVU(decimal montantAssuranceVieTotalVU)
        {
            // 8% of the total insured amount. Example: 0.08 × 250000 = 20000.
            return 0.08M * montantAssuranceVieTotalVU;
        }
        
		/// <summary>
		/// Calcul du calcul Espace8PctDebutVU
		/// </summary>
		public decimal Espace8PctDebutVUBeneficePayableAuDecesVU(decimal beneficePayableAuDecesVU)
		{
			return 0.08M * beneficePayableAuDecesVU;
		}
		
		/// <summary>
		/// Calcul du calcul EspaceFiscalDisponibleVU
		/// </summary>
		public decimal EspaceFiscalDisponibleVU(decimal pTEMaxVU, decimal fondsAccumuleFinVU, decimal reserveTheoriqueTotaleVU)
		{
			// Room left under the PTE maximum after the fund and the reserve, floored at 0.
			return CalculHelper.Round(Math.Max(pTEMaxVU - fondsAccumuleFinVU - reserveTheoriqueTotaleVU, 0));
		}
		
		/// <summary>
		/// Calcul du calcul EspaceFiscalDisponibleVUCumulAnnuel
		/// </summary>
		public decimal EspaceFiscalDisponibleVUCumulAnnuel(decimal espaceFiscalDisponibleVU)
		{
			return CalculHelper.Round(espaceFiscalDisponibleVU);
		}
		
		/// <summary>
		/// Calcul du calcul FondsAccumuleApresRetraitAvantTransfertCTVU
		/// </summary>
		public decimal FondsAccumuleApresRetraitAvantTransfertCTVU(decimal fondsAccumuleApresRetraitAvantTransfertCTVU, decimal retraitBrutVU)
		{
			// Gross withdrawal cannot take the fund below 0.
			return CalculHelper.Round(Math.Max(decimal.Zero, fondsAccumuleApresRetraitAvantTransfertCTVU - retraitBrutVU));
		}
		
		/// <summary>
		/// Calcul du calcul FondsAccumuleAvantRetraitAvantTransfertCTVU
		/// </summary>
		public decimal FondsAccumuleAvantRetraitAvantTransfertCTVU(decimal fondsAccumuleFinVU, decimal versementDeBaseDansPoliceVU, decimal versementForfaitaireDansPoliceVU, decimal versementCTVersPoliceVU, decimal deductionMensuelleCOICouvertureTotalVU, decimal montantTaxeTotalVU, decimal tauxRendementIllustVU)
		{
			// Deposits net of the COI deduction and taxes grow one period at the monthly rate from
			// TauxRendementIllustVU. Example: (10000 + 500 - 50 - 10) × 1.0048676 ≈ 10490.82.
			return (fondsAccumuleFinVU + versementDeBaseDansPoliceVU + versementForfaitaireDansPoliceVU + versementCTVersPoliceVU - deductionMensuelleCOICouvertureTotalVU - montantTaxeTotalVU) * (1 + tauxRendementIllustVU);
		}
		
		/// <summary>
		/// Calcul du calcul FondsAccumuleCTVU
		/// </summary>
		public decimal FondsAccumuleCTVU(decimal fondsAccumuleCTVU, decimal versementDeBaseDansCTVU, decimal versementForfaitaireDansCTVU, decimal transfertPoliceVersCTVU, decimal versementCTVersPoliceVU, decimal tauxRendementCTVU)
		{
			// Side-account balance: contributions and transfers in, money moved back to the policy
			// out, then one period of growth.
			return (fondsAccumuleCTVU + versementDeBaseDansCTVU + versementForfaitaireDansCTVU + transfertPoliceVersCTVU - versementCTVersPoliceVU) * (1 + tauxRendementCTVU);
		}

		/// <summary>
		/// Calcul du calcul FondsAccumuleCTVUCumulAnnuel
		/// </summary>
		public decimal FondsAccumuleCTVUCumulAnnuel(decimal fondsAccumuleCTVU)
		{
			return CalculHelper.Round(fondsAccumuleCTVU);
		}

		/// <summary>
		/// Calcul du calcul FondsAccumuleFinVU
		/// </summary>
		public decimal FondsAccumuleFinVU(decimal fondsAccumuleApresRetraitAvantTransfertCTVU, decimal transfertPoliceVersCTVU)
		{
			// Transfer cannot take the fund below 0.
			return CalculHelper.Round(Math.Max(decimal.Zero, fondsAccumuleApresRetraitAvantTransfertCTVU - transfertPoliceVersCTVU));
		}
		
		/// <summary>
		/// Calcul du calcul FondsAccumuleFinVUCumulAnnuel
		/// </summary>
		public decimal FondsAccumuleFinVUCumulAnnuel(decimal fondsAccumuleFinVU)
		{
			return CalculHelper.Round(fondsAccumuleFinVU);
		}
		
		/// <summary>
		/// Calcul du calcul FondsAccumulePolicePreTestVU
		/// </summary>
		public decimal FondsAccumulePolicePreTestVU(decimal fondsAccumuleApresRetraitAvantTransfertCTVU, decimal reserveTheoriqueTotaleVU)
		{
			return fondsAccumuleApresRetraitAvantTransfertCTVU + reserveTheoriqueTotaleVU;
		}
		
		/// <summary>
		/// Calcul du calcul FondsAccumulePolicePreTestVUCumulAnnuel
		/// </summary>
		public decimal FondsAccumulePolicePreTestVUCumulAnnuel(decimal fondsAccumulePolicePreTestVU)
		{
			return CalculHelper.Round(fondsAccumulePolicePreTestVU);
		}

        /// <summary>
        /// Calcul du calcul FondsAccumulePoliceApresTestVU
        /// </summary>
        public decimal FondsAccumulePoliceApresTestVU(decimal ReserveTheoriqueTotaleVU, decimal FondsAccumuleFinVU)
        {
            return ReserveTheoriqueTotaleVU + FondsAccumuleFinVU;
        }

		/// <summary>
		/// Calcul du calcul FondsAccumulePTEReelVUCumulAnnuel
		/// </summary>
		public decimal FondsAccumulePTEReelVUCumulAnnuel(decimal fondsAccumulePTEReelVU)
		{
			return CalculHelper.Round(fondsAccumulePTEReelVU);
		}

        /// <summary>
        /// Calcul du calcul FondsMaxRespectant250PctVU
        /// </summary>
        public decimal FondsMaxRespectant250PctVU(decimal portion1FMax250VU, decimal portion2FMax250VU, decimal portion3FMax250VU)
        {
            // Portion 1 acts as a floor on the smaller of portions 2 and 3, and the result is
            // never below 0.
            return Math.Max(decimal.Zero, Math.Max(portion1FMax250VU, Math.Min(portion2FMax250VU, portion3FMax250VU)));
        }

		/// <summary>
		/// Calcul du calcul FondsMaxRespectant8PctVUDuree1
		/// </summary>
		public decimal FondsMaxRespectant8PctVUDuree1(decimal tauxReservePTEVU, decimal montantAssuranceVieTotalVU, decimal espace8PctDebutVU, decimal reserveTheoriqueTotaleVU)
		{
			return tauxReservePTEVU * (montantAssuranceVieTotalVU + espace8PctDebutVU) - reserveTheoriqueTotaleVU;
		}

        /// <summary>
        /// Calcul du calcul FondsMaxRespectant8PctVUAutre
        /// </summary>
        public decimal FondsMaxRespectant8PctVUAutre(decimal tauxReservePTEVU, decimal montantAssuranceVieTotalVU, decimal coucheFondsVU, decimal espace8PctDebutVU, decimal reserveTheoriqueTotaleVU, decimal sommeReservesCouchesFondsSupplementaireVU)
        {
            // Adds three amounts to the death benefit before applying the rate: the layer, the 8%
            // room and the supplementary layer reserves.
            return tauxReservePTEVU * (montantAssuranceVieTotalVU + coucheFondsVU + espace8PctDebutVU) - reserveTheoriqueTotaleVU + sommeReservesCouchesFondsSupplementaireVU;
        }

		/// <summary>
		/// Calcul du calcul FondsMaxRespectantPTEParCouvVU
		/// </summary>
		public decimal FondsMaxRespectantPTEParCouvVU(decimal montantAssuranceVieVU, decimal tauxReservePTEVU, decimal tauxReserveCouvertureVU)
		{
			// Example: 100000 × (0.30 - 0.20) / 0.70 ≈ 14285.71. tauxReservePTEVU must not be 1. A
			// coverage rate above the PTE rate gives a negative amount.
			return montantAssuranceVieVU * (tauxReservePTEVU - tauxReserveCouvertureVU) / (1 - tauxReservePTEVU);
		}

		/// <summary>
		/// Calcul du calcul FondsMaxRespectantPTEVU
		/// </summary>
		public decimal FondsMaxRespectantPTEVU(decimal fondsMaxRespectantPTEParCouvTotalVU, decimal sommeReservesCouchesFondsSupplementaireVU)
		{
			return fondsMaxRespectantPTEParCouvTotalVU + sommeReservesCouchesFondsSupplementaireVU;
		}
        
        /// <summary>
        /// Calcul du calcul FondsMaxVUApres97
        /// </summary>
        public decimal FondsMaxVUApres97(decimal fondsMaxRespectantPTEVU, decimal fondsMaxRespectant8PctVU, decimal fondsMaxRespectant250PctVU)
        {
            // The lowest of the three limits, never below 0.
            return Math.Max(decimal.Zero, Math.Min(Math.Min(fondsMaxRespectantPTEVU, fondsMaxRespectant8PctVU), fondsMaxRespectant250PctVU));
        }
        
		/// <summary>
		/// Calcul du calcul FondsMaxVUAvant97
		/// </summary>
		public decimal FondsMaxVUAvant97(decimal fondsMaxRespectantPTEVU, decimal fondsMaxRespectant8PctVU)
		{
			// The same as FondsMaxVUApres97 without the 250% limit.
			return Math.Max(decimal.Zero, Math.Min(fondsMaxRespectantPTEVU, fondsMaxRespectant8PctVU));
		}

		/// <summary>
		/// Calcul du calcul FraisRachatApresRetraitAvantTransfertCTVU
		/// </summary>
		public decimal FraisRachatApresRetraitAvantTransfertCTVU(decimal fondsAccumuleApresRetraitAvantTransfertCTVU, decimal pourcentageFraisRachatFonds, decimal valeurUniteTaux)
		{
			// The percentage is scaled by the unit value and 100. Example: 10000 × 5 / 1 / 100 =
			// 500. valeurUniteTaux must be non-zero.
			return CalculHelper.Round(fondsAccumuleApresRetraitAvantTransfertCTVU * pourcentageFraisRachatFonds / valeurUniteTaux / 100);
		}

		/// <summary>
		/// Calcul du calcul FraisRachatAvantRetraitAvantTransfertCTVU
		/// </summary>
		public decimal FraisRachatAvantRetraitAvantTransfertCTVU(decimal fondsAccumuleAvantRetraitAvantTransfertCTVU, decimal pourcentageFraisRachatFonds, decimal valeurUniteTaux)
		{
			return CalculHelper.Round(fondsAccumuleAvantRetraitAvantTransfertCTVU * pourcentageFraisRachatFonds / valeurUniteTaux / 100);
		}

		/// <summary>
		/// Calcul du calcul FraisRachatRetraitVU
		/// </summary>
		public decimal FraisRachatRetraitVU(decimal retraitBrutVU, decimal pourcentageFraisRachatFonds, decimal valeurUniteTaux)
		{
			// Same fee scaling, applied to the gross withdrawal.
			return CalculHelper.Round(retraitBrutVU * pourcentageFraisRachatFonds / valeurUniteTaux / 100);
		}

		/// <summary>
		/// Calcul du calcul FraisRachatRetraitVUCumulAnnuel
		/// </summary>
		public decimal FraisRachatRetraitVUCumulAnnuel(decimal fraisRachatRetraitVU)
		{
			return CalculHelper.Round(fraisRachatRetraitVU);
		}

		/// <summary>
		/// Calcul du calcul FraisRachatVU
		/// </summary>
		public decimal FraisRachatVU(decimal fondsAccumuleFinVU, decimal pourcentageFraisRachatFonds, decimal valeurUniteTaux)
		{
			return CalculHelper.Round(fondsAccumuleFinVU * pourcentageFraisRachatFonds / valeurUniteTaux / 100);
		}

		/// <summary>
		/// Calcul du calcul FraisRachatVUCumulAnnuel
		/// </summary>
		public decimal FraisRachatVUCumulAnnuel(decimal fraisRachatVU)
		{
			return CalculHelper.Round(fraisRachatVU);
		}

		/// <summary>
		/// Calcul du calcul ImpotSurRetraitEtOuTransfertVersCTVU
		/// </summary>
		public decimal ImpotSurRetraitEtOuTransfertVersCTVU(decimal impotSurRetraitVU, decimal impotSurTransfertCTVU)
		{
			return impotSurRetraitVU + impotSurTransfertCTVU;
		}

		/// <summary>
		/// Calcul du calcul ImpotSurRevenuInteretCTVU
		/// </summary>
		public decimal ImpotSurRevenuInteretCTVU(decimal tauxImpositionVU, decimal montantImposableSurRevenuInteretCTVU)
		{
			return CalculHelper.Round(tauxImpositionVU * montantImposableSurRevenuInteretCTVU);
		}

		/// <summary>
		/// Calcul du calcul ImpotSurRetraitVU
		/// </summary>
		public decimal ImpotSurRetraitVU(decimal montantImposableSurRetraitVU, decimal tauxImpositionVU)
		{
			return CalculHelper.Round(montantImposableSurRetraitVU * tauxImpositionVU);
		}

		/// <summary>
		/// Calcul du calcul ImpotSurTransfertCTVU
		/// </summary>
		public decimal ImpotSurTransfertCTVU(decimal montantImposableSurTransfertCTVU, decimal tauxImpositionVU)
		{
			return CalculHelper.Round(montantImposableSurTransfertCTVU * tauxImpositionVU);
		}

		/// <summary>
		/// Calcul du calcul ImpotTotalVU
		/// </summary>
		public decimal ImpotTotalVU(decimal impotSurRetraitEtOuTransfertVersCTVU, decimal impotSurRevenuInteretCTVU)
		{
			return impotSurRetraitEtOuTransfertVersCTVU + impotSurRevenuInteretCTVU;
		}

		/// <summary>
		/// Calcul du calcul MomentInterpolationPTEVU
		/// </summary>
		public decimal MomentInterpolationPTEVU(int iDuree, decimal dureePaiementDotationPTEVU)
		{
			// iDuree is promoted to decimal, so the division is not integer division. Example:
			// iDuree 49 with a duration of 8 gives 48 / 96 = 0.5, and iDuree 1 gives 0. The
			// duration must be non-zero.
			return (iDuree - 1) / (12 * dureePaiementDotationPTEVU);
		}

		/// <summary>
		/// Calcul du calcul MontantImposableFondsSiRachatTotalVU
		/// </summary>
		public decimal MontantImposableFondsSiRachatTotalVU(decimal valeurDeRachatDuFondsVU, decimal cBRRachatTotalVU)
		{
			return valeurDeRachatDuFondsVU - cBRRachatTotalVU;
		}
		
        /// <summary>
        /// Calcul du calcul MontantImposableFondsSiRachatTotalVUCumulAnnuel
        /// </summary>
        public decimal MontantImposableFondsSiRachatTotalVUCumulAnnuel(decimal montantImposableFondsSiRachatTotalVU)
        {
            return (CalculHelper.Round(Math.Max(0, montantImposableFondsSiRachatTotalVU)));
        }

		/// <summary>
		/// Calcul du calcul MontantTaxeSurVersementDeBasePoliceVUMinimumAnnuel
		/// </summary>
		public decimal MontantTaxeSurVersementDeBasePoliceVUMinimumAnnuel(decimal tauxTaxe, decimal valeurUniteTaux, decimal deductionCOIAComblerTotalVU)
		{
			// Tax is grossed up so that the tax rate t applied to the deduction plus the tax
			// equals the tax itself: t·D / (1 - t), with t = tauxTaxe / valeurUniteTaux / 100.
			// Example: t = 0.02 and D = 980 give 19.6 / 0.98 = 20.00, so the total payment is
			// 1000.
			return CalculHelper.Tronquer(tauxTaxe / valeurUniteTaux / 100 * deductionCOIAComblerTotalVU / (1 - tauxTaxe / valeurUniteTaux / 100), 2);
		}
		
		/// <summary>
		/// Calcul du calcul MontantTaxeSurVersementDeBasePoliceVUSpecifie
		/// </summary>
		public decimal MontantTaxeSurVersementDeBasePoliceVUSpecifie(decimal tauxTaxe, decimal valeurUniteTaux, decimal versementDeBaseDansPoliceVU)
		{
			return CalculHelper.Tronquer(tauxTaxe / valeurUniteTaux / 100 * versementDeBaseDansPoliceVU, 2);
		}
		
		/// <summary>
		/// Calcul du calcul MontantTaxeSurVersementMinimumAnnuelVU
		/// </summary>
		public decimal MontantTaxeSurVersementMinimumAnnuelVU(decimal tauxTaxe, decimal valeurUniteTaux, decimal deductionCOIAComblerTotalVU)
		{
			// Same formula as MontantTaxeSurVersementDeBasePoliceVUMinimumAnnuel; the two must
			// change together.
			return CalculHelper.Tronquer(tauxTaxe / valeurUniteTaux / 100 * deductionCOIAComblerTotalVU / (1 - tauxTaxe / valeurUniteTaux / 100), 2);
		}

		/// <summary>
		/// Calcul du calcul MontantAssuranceVieTotalVUCumulAnnuel
		/// </summary>
		public decimal MontantAssuranceVieTotalVUCumulAnnuel(decimal montantAssuranceVieTotalVU)
		{
			return montantAssuranceVieTotalVU;
		}

		/// <summary>
		/// Calcul du calcul MontantImposableSurRetraitEtOuTransfertVersCTVU
		/// </summary>
		public decimal MontantImposableSurRetraitEtOuTransfertVersCTVU(decimal montantImposableSurRetraitVU, decimal montantImposableSurTransfertCTVU)
		{
			return montantImposableSurRetraitVU + montantImposableSurTransfertCTVU;
		}

		/// <summary>
		/// Calcul du calcul MontantImposableSurRetraitEtOuTransfertVersCTVUCumulAnnuel
		/// </summary>
		public decimal MontantImposableSurRetraitEtOuTransfertVersCTVUCumulAnnuel(decimal montantImposableSurRetraitEtOuTransfertVersCTVUCumulAnnuel)
		{
			return CalculHelper.Round(montantImposableSurRetraitEtOuTransfertVersCTVUCumulAnnuel);
		}

		/// <summary>
		/// Calcul du calcul MontantImposableSurRetraitVU
		/// </summary>
		public decimal MontantImposableSurRetraitVU(decimal dispositionRetraitVU, decimal cBRDispositionRetraitVU)
		{
			// Amount disposed beyond the CBR portion, never negative.
			return Math.Max(0, dispositionRetraitVU - cBRDispositionRetraitVU);
		}

		/// <summary>
		/// Calcul du calcul MontantImposableSurRevenuInteretCTVU
		/// </summary>
		public decimal MontantImposableSurRevenuInteretCTVU(decimal fondsAccumuleCTVU, decimal fondsAccumuleCTVUPrecedent, decimal VersementDeBaseDansCTVU, decimal versementForfaitaireDansCTVU, decimal transfertPoliceVersCTVU, decimal versementCTVersPoliceVU)
		{
			// Interest is the change in the balance less net contributions. It is floored at 0, so
			// a loss is never taxed as negative income.
			return Math.Max(0, fondsAccumuleCTVU - fondsAccumuleCTVUPrecedent - VersementDeBaseDansCTVU - versementForfaitaireDansCTVU - transfertPoliceVersCTVU + versementCTVersPoliceVU);
		}

		/// <summary>
		/// Calcul du calcul MontantImposableSurRevenuInteretCTVU pour la première année seulement
		/// </summary>
		public decimal MontantImposableSurRevenuInteretCTVUDuree1(decimal fondsAccumuleCTVU, decimal versementDeBaseDansCTVU, decimal versementForfaitaireDansCTVU, decimal transfertPoliceVersCTVU, decimal versementCTVersPoliceVU)
		{
			// Year-one form, with the previous balance taken as 0.
			return Math.Max(0, fondsAccumuleCTVU - versementDeBaseDansCTVU - versementForfaitaireDansCTVU - transfertPoliceVersCTVU + versementCTVersPoliceVU);
		}

		/// <summary>
		/// Calcul du calcul MontantImposableSurRevenuInteretCTVUCumulAnnuel
		/// </summary>
		public decimal MontantImposableSurRevenuInteretCTVUCumulAnnuel(decimal montantImposableSurRevenuInteretCTVUCumulAnnuel)
		{
			return CalculHelper.Round(montantImposableSurRevenuInteretCTVUCumulAnnuel);
		}
		
        /// <summary>
        /// Calcul du calcul MontantImposableSurTransfertCTVU
        /// </summary>
        public decimal MontantImposableSurTransfertCTVU(decimal transfertPoliceVersCTVU, decimal cBRDispositionTransfertCTVU)
        {
            // Same rule as MontantImposableSurRetraitVU, applied to the transfer.
            return (Math.Max(0, transfertPoliceVersCTVU - cBRDispositionTransfertCTVU));
        }

		/// <summary>
		/// Calcul du calcul MontantTaxeSurVersementCTVersPoliceVU
		/// </summary>
		public decimal MontantTaxeSurVersementCTVersPoliceVU(decimal tauxTaxe, decimal valeurUniteTaux, decimal versementCTVersPoliceVU)
		{
			return CalculHelper.Tronquer(tauxTaxe / valeurUniteTaux / 100 * versementCTVersPoliceVU, 2);
		}

		/// <summary>
		/// Calcul du calcul MontantTaxeSurVersementForfaitairePoliceVU
		/// </summary>
		public decimal MontantTaxeSurVersementForfaitairePoliceVU(decimal tauxTaxe, decimal valeurUniteTaux, decimal versementForfaitaireDansPoliceVU)
		{
			return CalculHelper.Tronquer(tauxTaxe / valeurUniteTaux / 100 * versementForfaitaireDansPoliceVU, 2);
		}

		/// <summary>
		/// Calcul du calcul MontantTaxeTotalVU
		/// </summary>
		public decimal MontantTaxeTotalVU(decimal montantTaxeSurVersementDeBasePoliceVU, decimal montantTaxeSurVersementForfaitairePoliceVU, decimal montantTaxeSurVersementCTVersPoliceVU)
		{
			return montantTaxeSurVersementDeBasePoliceVU + montantTaxeSurVersementForfaitairePoliceVU + montantTaxeSurVersementCTVersPoliceVU;
		}
		
        /// <summary>
        /// Calcul du calcul Portion1FMax250VU
        /// </summary>
        public decimal Portion1FMax250VU(decimal fondsAccumulePoliceApresTestVU, decimal reserveTheoriqueTotaleVU)
        {
            return 0.25M * fondsAccumulePoliceApresTestVU - reserveTheoriqueTotaleVU;
        }
        
        /// <summary>
        /// Calcul du calcul Portion2FMax250VU
        /// </summary>
        public decimal Portion2FMax250VU(decimal fondsMaxRespectantPTEVU, decimal fondsMaxRespectant8PctVU, decimal reserveTheoriqueTotaleVU)
        {
            // Example: min(20000, 15000) = 15000; 0.375 × (15000 + 5000) - 5000 = 2500.
            return ((0.375M) * (Math.Min(fondsMaxRespectantPTEVU, fondsMaxRespectant8PctVU) + reserveTheoriqueTotaleVU) - reserveTheoriqueTotaleVU);
        }
        
		/// <summary>
		/// Calcul du calcul Portion3FMax250VU
		/// </summary>
		public decimal Portion3FMax250VU(decimal montantAssuranceVieTotalVU, decimal tauxReservePTEVUCouche1, decimal reserveTheoriqueTotaleVU)
		{
			// The numerator is clamped at 0 before dividing, so the result is non-negative while
			// 0.375 × rate < 1. Example: 0.375 × 100000 × 0.2 - 5000 = 2500, divided by 0.925 ≈
			// 2702.70.
			return (Math.Max(0, (0.375M) * montantAssuranceVieTotalVU * tauxReservePTEVUCouche1 - reserveTheoriqueTotaleVU) / (1 - (0.375M) * tauxReservePTEVUCouche1));
		}

		/// <summary>
		/// Calcul du calcul PrimeCommissionableVU
		/// </summary>
		public decimal PrimeCommissionableVU(decimal versementDeBaseDansPoliceVUCumulAnnuel, decimal versementForfaitaireDansPoliceVUCumulAnnuel, decimal deductionMensuelleCOICouverturePourCommissionVUCumulAnnuelParCouv)
		{
			return versementDeBaseDansPoliceVUCumulAnnuel + versementForfaitaireDansPoliceVUCumulAnnuel - deductionMensuelleCOICouverturePourCommissionVUCumulAnnuelParCouv;
		}

		/// <summary>
		/// Calcul du calcul PrimeMaximaleAnnuelleVUDuree1
		/// </summary>
		public decimal PrimeMaximaleAnnuelleVUDuree1(decimal fondsMaxVU, decimal valeurCumuleeAnnuelleDeductionCOICouvertureTotaleVUCumulAnnuel, decimal tauxRendementAnnuelPrimeMaxVU, decimal tauxTaxe, decimal valeurUniteTaux)
		{
			// Largest first-year premium: (fund max + COI) discounted one period at the annual
			// rate, then grossed up for tax. Example: (10000 + 500) / 1.05 / 0.98 ≈ 10204.08. A
			// negative result becomes 0.
			return Math.Max(0, CalculHelper.Tronquer((fondsMaxVU + valeurCumuleeAnnuelleDeductionCOICouvertureTotaleVUCumulAnnuel) / (1 + tauxRendementAnnuelPrimeMaxVU) / (1 - tauxTaxe / valeurUniteTaux / 100), 2));
		}

		/// <summary>
		/// Calcul du calcul PrimeMaximaleAnnuelleVUMod12
		/// </summary>
		public decimal PrimeMaximaleAnnuelleVUMod12(decimal fondsMaxVU, decimal valeurCumuleeAnnuelleDeductionCOICouvertureTotaleVUCumulAnnuel, decimal fondsAccumuleFinVU, decimal tauxRendementAnnuelPrimeMaxVU, decimal tauxTaxe, decimal valeurUniteTaux)
		{
			// Same as the year-one form, but the current fund is subtracted before the tax
			// gross-up, so only the room left is priced. A full fund gives 0 through Max.
			return Math.Max(0, CalculHelper.Tronquer(((fondsMaxVU + valeurCumuleeAnnuelleDeductionCOICouvertureTotaleVUCumulAnnuel) / (1 + tauxRendementAnnuelPrimeMaxVU) - fondsAccumuleFinVU) / (1 - tauxTaxe / valeurUniteTaux / 100), 2));
		}

		/// <summary>
		/// Calcul du calcul PTEMaxVU
		/// </summary>
		public decimal PTEMaxVU(decimal fondsMaxVU, decimal reserveTheoriqueTotaleVU)
		{
			return fondsMaxVU + reserveTheoriqueTotaleVU;
		}

		/// <summary>
		/// Calcul du calcul PTEMaxVUCumulAnnuel
		/// </summary>
		public decimal PTEMaxVUCumulAnnuel(decimal pTEMaxVUCumulAnnuel)
		{
			return CalculHelper.Round(pTEMaxVUCumulAnnuel);
        }
        
        /// <summary>
        /// Calcul du calcul PxPTEVU
        /// </summary>
        public decimal PxPTEVU(decimal qxPTEVU)
        {
            // Survival probability is the complement of the death rate. Example: qx 0.005 gives
            // 0.995.
            return 1 - qxPTEVU;
        }

		/// <summary>
		/// Calcul du calcul QxICA8692PTEVU
		/// </summary>
		public decimal QxICA8692PTEVU(decimal matriceQxVU, decimal valeurUniteTaux, decimal valeurUnitaire)
		{
			return CalculHelper.RoundExacte(matriceQxVU / valeurUniteTaux / valeurUnitaire, 6);
		}

		/// <summary>
		/// Calcul du calcul QxPTEVU
		/// </summary>
		public decimal QxPTEVU(decimal qxICA8692PTEVU, decimal pourcentageSurprime, decimal tauxSurprimeTemporaireVU)
		{
			// Percentage surcharge is a multiplier over 100; the temporary surcharge is per 1000.
			// Capped at 1. Example: 0.002 × 1.5 + 2 / 1000 = 0.005.
			return CalculHelper.Tronquer(Math.Min(1, qxICA8692PTEVU * (1 + pourcentageSurprime / 100) + tauxSurprimeTemporaireVU / 1000), 12);
		}

		/// <summary>
		/// Calcul du calcul RevenuInvestissementVUDureeUn
		/// </summary>
		public decimal RevenuInvestissementVUDureeUn(decimal fondsAccumuleFinVU, decimal versementDeBaseDansPoliceVU, decimal montantTaxeSurVersementDeBasePoliceVU, decimal versementForfaitaireDansPoliceVU, decimal montantTaxeSurVersementForfaitairePoliceVU, decimal retraitBrutVU, decimal transfertPoliceVersCTVU, decimal versementCTVersPoliceVU, decimal montantTaxeSurVersementCTVersPoliceVU, decimal deductionMensuelleCOICouvertureTotalVU)
		{
			// Investment income is recovered by removing net deposits from the end fund and adding
			// back the outflows: taxes, the withdrawal, the transfer and the COI deduction. The
			// year-one form takes the prior fund as 0.
			return fondsAccumuleFinVU - versementDeBaseDansPoliceVU + montantTaxeSurVersementDeBasePoliceVU - versementForfaitaireDansPoliceVU + montantTaxeSurVersementForfaitairePoliceVU + retraitBrutVU + transfertPoliceVersCTVU - versementCTVersPoliceVU + montantTaxeSurVersementCTVersPoliceVU + deductionMensuelleCOICouvertureTotalVU;
		}

		/// <summary>
		/// Calcul du calcul RevenuInvestissementVUAutreQueDureeUn
		/// </summary>
		public decimal RevenuInvestissementVUAutreQueDureeUn(decimal fondsAccumuleFinVU, decimal fondsAccumuleFinVUPrecedent, decimal versementDeBaseDansPoliceVU, decimal montantTaxeSurVersementDeBasePoliceVU, decimal versementForfaitaireDansPoliceVU, decimal montantTaxeSurVersementForfaitairePoliceVU, decimal retraitBrutVU, decimal transfertPoliceVersCTVU, decimal versementCTVersPoliceVU, decimal montantTaxeSurVersementCTVersPoliceVU, decimal deductionMensuelleCOICouvertureTotalVU)
		{
			// Same as the year-one form, less the previous year-end fund.
			return fondsAccumuleFinVU - fondsAccumuleFinVUPrecedent - versementDeBaseDansPoliceVU + montantTaxeSurVersementDeBasePoliceVU - versementForfaitaireDansPoliceVU + montantTaxeSurVersementForfaitairePoliceVU + retraitBrutVU + transfertPoliceVersCTVU - versementCTVersPoliceVU + montantTaxeSurVersementCTVersPoliceVU + deductionMensuelleCOICouvertureTotalVU;
		}

		/// <summary>
		/// Calcul du calcul RevenuInvestissementVUCumulAnnuel
		/// </summary>
		public decimal RevenuInvestissementVUCumulAnnuel(decimal revenuInvestissementVU)
		{
			return CalculHelper.Round(revenuInvestissementVU);
		}

		/// <summary>
		/// Calcul du calcul SommeReservesCouchesFondsSupplementaireVU
		/// </summary>
		public decimal SommeReservesCouchesFondsSupplementaireVU(decimal sommeReservesCouchesFondsSupplementaireVU, decimal tauxReservePTEVU, decimal coucheFondsVU)
		{
			return sommeReservesCouchesFondsSupplementaireVU + tauxReservePTEVU * coucheFondsVU;
		}

		/// <summary>
		/// Calcul du calcul SommeVPCashFlowBeneficeTotalPourReservePTEVUDuree1
		/// </summary>
		public decimal SommeVPCashFlowBeneficeTotalPourReservePTEVUDuree1(decimal vPCashFlowBeneficeTotalPourReservePTECumulVUMax, decimal valeurtPxPTEVU, decimal valeurvPTEVU)
		{
			// The denominator tPx × v must be non-zero.
			return CalculHelper.Tronquer(vPCashFlowBeneficeTotalPourReservePTECumulVUMax / (valeurtPxPTEVU * valeurvPTEVU), 3);
		}

		/// <summary>
		/// Calcul du calcul SommeVPCashFlowBeneficeTotalPourReservePTEVUMod12PlusGrandDuree1
		/// </summary>
		public decimal SommeVPCashFlowBeneficeTotalPourReservePTEVUMod12PlusGrandDuree1(decimal vPCashFlowBeneficeTotalPourReservePTECumulVUMax, decimal vPCashFlowBeneficeTotalPourReservePTECumulVU, decimal valeurtPxPTEVU, decimal valeurvPTEVU)
		{
			// Subtracts the cumulative amount already reached from the maximum, then divides by
			// tPx × v, which must be non-zero.
			return CalculHelper.Tronquer((vPCashFlowBeneficeTotalPourReservePTECumulVUMax - vPCashFlowBeneficeTotalPourReservePTECumulVU) / (valeurtPxPTEVU * valeurvPTEVU), 3);
		}

		/// <summary>
		/// Calcul du calcul TauxImpositionVU
		/// </summary>
		public decimal TauxImpositionVU(decimal tauxImpot)
		{
			return tauxImpot / 100;
		}

        /// <summary>
        /// Calcul du calcul TauxRendementAnnuelIllustVU
        /// </summary>
        public decimal TauxRendementAnnuelIllustVU(decimal txRendement)
        {
            return txRendement / 100;
        }

        /// <summary>
        /// Calcul du calcul TauxRendementCTAnnuelVU
        /// </summary>
        public decimal TauxRendementCTAnnuelVU(decimal tauxRendementCT)
		{
			return tauxRendementCT / 100;
		}

		/// <summary>
		/// Calcul du calcul TauxRendementCTVU
		/// </summary>
		public decimal TauxRendementCTVU(decimal tauxRendementCTAnnuelVU)
		{
			// Converts an annual rate to its monthly equivalent, (1 + a)^(1/12) - 1. The power is
			// taken in double and converted back to decimal before rounding. Example: 6% annual
			// gives about 0.0048676 per month.
			return CalculHelper.RoundExacte((decimal)Math.Pow((double)(1 + tauxRendementCTAnnuelVU), 1 / 12.0) - 1, 14);
		}

		/// <summary>
		/// Calcul du calcul PrimeMaximaleMensuelleVUCumulAnnuel
		/// </summary>
		public decimal PrimeMaximaleMensuelleVUCumulAnnuel(decimal primeMaximaleAnnuelleVUCumulAnnuel)
		{
			// Annual maximum spread over 12 months.
			return CalculHelper.Tronquer(primeMaximaleAnnuelleVUCumulAnnuel / 12, 2);
		}

		/// <summary>
		/// Calcul du calcul RetraitBrutVUArroundi
		/// </summary>
		public decimal RetraitBrutVUArroundi(decimal retraitBrutVU)
		{
			return CalculHelper.Round(retraitBrutVU);
		}
		
		/// <summary>
		/// Calcul du calcul RetraitBrutVU
		/// </summary>
		public decimal RetraitBrutVU(decimal retraitVU, decimal pourcentageFraisRachatFonds, decimal valeurUniteTaux, decimal cBRAvantRetraitAvantTransfertCTVU, decimal valeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, decimal tauxImpositionVU)
		{
			// Grosses the requested net withdrawal up so that it still covers the surrender fee
			// and the tax on the taxable share. The taxable share is 1 minus the
			// CBR-to-surrender-value ratio, with a negative CBR counted as 0 and the ratio capped
			// at 1. Example: retrait 1000, fee 5 with valeurUniteTaux 1 gives 0.95; CBR 6000 on a
			// value of 10000 gives a taxable share of 0.4, and at a 0.30 tax rate 1 - 0.12 = 0.88;
			// 1000 / (0.95 × 0.88) ≈ 1196.17. The surrender value must be non-zero, since decimal
			// division by zero throws.
			return CalculHelper.Round(retraitVU / ((1 - pourcentageFraisRachatFonds / valeurUniteTaux / 100) * (1 - (1 - Math.Min(1, Math.Max(0, cBRAvantRetraitAvantTransfertCTVU) / valeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU)) * tauxImpositionVU)));
		}

		/// <summary>
		/// Calcul du calcul RetraitBrutVUCumulAnnuel
		/// </summary>
		public decimal RetraitBrutVUCumulAnnuel(decimal retraitBrutVUCumulAnnuel)
		{
			return CalculHelper.Round(retraitBrutVUCumulAnnuel);
		}

		/// <summary>
		/// Calcul du calcul RetraitNetVU
		/// </summary>
		public decimal RetraitNetVU(decimal retraitBrutVU, decimal fraisRachatRetraitVU, decimal impotSurRetraitVU)
		{
			return retraitBrutVU - fraisRachatRetraitVU - impotSurRetraitVU;
		}

		/// <summary>
		/// Calcul du calcul RetraitNetVUCumulAnnuel
		/// </summary>
		public decimal RetraitNetVUCumulAnnuel(decimal retraitNetVUCumulAnnuel)
		{
			return CalculHelper.Round(retraitNetVUCumulAnnuel);
		}

		/// <summary>
		/// Calcul du calcul TauxRendementIllustVU
		/// </summary>
		public decimal TauxRendementIllustVU(decimal tauxRendementAnnuelIllustVU)
		{
			// Same monthly conversion as the side-account rate, applied to the illustrated rate
			// used in FondsAccumuleAvantRetraitAvantTransfertCTVU.
			return CalculHelper.RoundExacte((decimal)Math.Pow((double)(1 + tauxRendementAnnuelIllustVU), 1 / 12.0) - 1, 14);
		}

		/// <summary>
		/// Calcul du calcul TauxReservePTEVUDebutDotationPTE
		/// </summary>
		public decimal TauxReservePTEVUDebutDotationPTE(decimal momentInterpolationPTEVU, decimal sommeVPCashFlowBeneficeTotalPourReservePTEVU, decimal valeurUnitaireFiscalite)
		{
			// Same as the end-of-endowment rate, scaled by the interpolation moment, so it is 0 at
			// iDuree 1.
			return CalculHelper.Tronquer(momentInterpolationPTEVU * sommeVPCashFlowBeneficeTotalPourReservePTEVU / valeurUnitaireFiscalite, 9);
		}

		/// <summary>
		/// Calcul du calcul TauxReservePTEVUFinDotationPTE
		/// </summary>
		public decimal TauxReservePTEVUFinDotationPTE(decimal sommeVPCashFlowBeneficeTotalPourReservePTEVU, decimal valeurUnitaireFiscalite)
		{
			return CalculHelper.Tronquer(sommeVPCashFlowBeneficeTotalPourReservePTEVU / valeurUnitaireFiscalite, 9);
		}

		/// <summary>
		/// Calcul du calcul tPxPTEVU
		/// </summary>
		public decimal tPxPTEVU(decimal tPxPTEVU, decimal pxPTEVU)
		{
			// Running survival product. It must be fed the previous tPx each step, in order.
			return CalculHelper.Tronquer(tPxPTEVU * pxPTEVU, 12);
		}

		/// <summary>
		/// Calcul du calcul TransfertPoliceVersCTVU
		/// </summary>
		public decimal TransfertPoliceVersCTVU(decimal fondsAccumuleVU, decimal fondsMaxVU)
		{
			// Negative when the fund is below the maximum, and no clamp is applied here.
			return fondsAccumuleVU - fondsMaxVU;
		}

		/// <summary>
		/// Calcul du calcul TransfertPoliceVersCTVUCumulAnnuel
		/// </summary>
		public decimal TransfertPoliceVersCTVUCumulAnnuel(decimal transfertPoliceVersCTVU)
		{
			return CalculHelper.Round(transfertPoliceVersCTVU);
		}

		/// <summary>
		/// Calcul du calcul ValeurDeRachatDuFondsVU
		/// </summary>
		public decimal ValeurDeRachatDuFondsVU(decimal fondsAccumuleFinVU, decimal fraisRachatVU)
		{
			return CalculHelper.Round(fondsAccumuleFinVU - fraisRachatVU);
		}

		/// <summary>
		/// Calcul du calcul ValeurDeRachatDuFondsVUCumulAnnuel
		/// </summary>
		public decimal ValeurDeRachatDuFondsVUCumulAnnuel(decimal valeurDeRachatDuFondsVU)
		{
			return CalculHelper.Round(valeurDeRachatDuFondsVU);
		}

		/// <summary>
		/// Calcul du calcul ValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU
		/// </summary>
		public decimal ValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU(decimal fondsAccumuleApresRetraitAvantTransfertCTVU, decimal fraisRachatApresRetraitAvantTransfertCTVU)
		{
			return CalculHelper.Round(fondsAccumuleApresRetraitAvantTransfertCTVU - fraisRachatApresRetraitAvantTransfertCTVU);
		}

		/// <summary>
		/// Calcul du calcul ValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU
		/// </summary>
		public decimal ValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU(decimal fondsAccumuleAvantRetraitAvantTransfertCTVU, decimal fraisRachatAvantRetraitAvantTransfertCTVU)
		{
			return CalculHelper.Round(fondsAccumuleAvantRetraitAvantTransfertCTVU - fraisRachatAvantRetraitAvantTransfertCTVU);
		}

		/// <summary>
		/// Calcul du calcul ValeurDeRachatDuFondsPlusCTVU
		/// </summary>
		public decimal ValeurDeRachatDuFondsPlusCTVU(decimal valeurDeRachatDuFondsVU, decimal fondsAccumuleCTVU)
		{
			return valeurDeRachatDuFondsVU + fondsAccumuleCTVU;
		}

		/// <summary>
		/// Calcul du calcul ValeurDeRachatDuFondsPlusCTVU Cumulatif Annuel
		/// </summary>
		public decimal ValeurDeRachatDuFondsPlusCTVUCumulAnnuel(decimal valeurDeRachatDuFondsPlusCTVU)
		{
			return CalculHelper.Round(valeurDeRachatDuFondsPlusCTVU);
		}

		/// <summary>
		/// Calcul du calcul VariationFondsAccumuleFinVU
		/// </summary>
		public decimal VariationFondsAccumuleFinVU(decimal fondsAccumuleFinVU, decimal fondsAccumuleFinVUAnneePrecedente)
		{
			return fondsAccumuleFinVU - fondsAccumuleFinVUAnneePrecedente;
		}

		/// <summary>
		/// Calcul du calcul VersementAnnuelDansCTVU
		/// </summary>
		public decimal VersementAnnuelDansCTVU(decimal versementDeBasePrevuVU, decimal compteurEspaceDisponiblePourDepotPoliceAnnuelVU)
		{
			// Base deposit scheduled beyond the annual policy room. It is negative when there is
			// room to spare.
			return versementDeBasePrevuVU - compteurEspaceDisponiblePourDepotPoliceAnnuelVU;
		}

		/// <summary>
		/// Calcul du calcul VersementCTVersPoliceVU
		/// </summary>
		public decimal VersementCTVersPoliceVU(decimal primeMaximaleAnnuelleVU, decimal versementDeBaseDansPoliceDansAnneeVU, decimal versementForfaitaireDansPoliceVU)
		{
			// Premium room left after the year's base and lump-sum deposits. It is negative when
			// the deposits exceed the maximum.
			return primeMaximaleAnnuelleVU - versementDeBaseDansPoliceDansAnneeVU - versementForfaitaireDansPoliceVU;
		}

		/// <summary>
		/// Calcul du calcul VersementCTVersPoliceVUCumulAnnuel
		/// </summary>
		public decimal VersementCTVersPoliceVUCumulAnnuel(decimal versementCTVersPoliceVU)
		{
			return CalculHelper.Round(versementCTVersPoliceVU);
		}

		/// <summary>
		/// Calcul du calcul VersementDeBaseDansCTVU
		/// </summary>
		public decimal VersementDeBaseDansCTVU(decimal versementAnnuelDansCTVU)
		{
			// Annual amount spread evenly over 12 months.
			return versementAnnuelDansCTVU / 12;
		}

		/// <summary>
		/// Calcul du calcul VersementDeBaseDansPoliceAjustePrevuVU
		/// </summary>
		public decimal VersementDeBaseDansPoliceAjustePrevuVU(decimal versementDeBasePrevuVU, decimal versementDeBaseDansCTVU)
		{
			return versementDeBasePrevuVU - versementDeBaseDansCTVU;
		}

		/// <summary>
		/// Calcul du calcul VersementDeBaseDansPoliceAjusteVU
		/// </summary>
		public decimal VersementDeBaseDansPoliceAjusteVU(decimal versementDeBaseVU, decimal versementDeBaseDansCTVU)
		{
			return CalculHelper.Round(versementDeBaseVU - versementDeBaseDansCTVU);
		}

		/// <summary>
		/// Calcul du calcul VersementDeBaseDansPoliceDansAnneeVU compteur
		/// </summary>
		public decimal VersementDeBaseDansPoliceDansAnneeVUCompteur(decimal compteurEspaceDisponiblePourDepotPoliceAnnuelVU, decimal versementDeBaseDansLaPoliceDansLAnnee)
		{
			return compteurEspaceDisponiblePourDepotPoliceAnnuelVU - versementDeBaseDansLaPoliceDansLAnnee;
		}

		/// <summary>
		/// Calcul du calcul VersementDeBaseDansPoliceVUCumulAnnuel
		/// </summary>
		public decimal VersementDeBaseDansPoliceVUCumulAnnuel(decimal versementDeBaseDansPoliceVU)
		{
			return CalculHelper.Round(versementDeBaseDansPoliceVU);
		}

		/// <summary>
		/// Calcul du calcul VersementDeBasePourCBRVU
		/// </summary>
		public decimal VersementDeBasePourCBRVU(decimal versementDeBaseDansPoliceVU, decimal versementForfaitaireDansPoliceVU, decimal versementCTVersPoliceVU, decimal coutGCTotalVU)
		{
			// CBR base counts deposits less GC costs.
			return (versementDeBaseDansPoliceVU + versementForfaitaireDansPoliceVU + versementCTVersPoliceVU - coutGCTotalVU);
		}

		/// <summary>
		/// Calcul du calcul VersementDeBasePourCBRCumulatifVU
		/// </summary>
		public decimal VersementDeBasePourCBRCumulatifVU(decimal VersementDeBasePourCBRVUPrecedent, decimal VersementDeBasePourCBRVU)
		{
			return (VersementDeBasePourCBRVUPrecedent + VersementDeBasePourCBRVU);
		}

		/// <summary>
		/// Calcul du calcul VersementDeBaseVU
		/// </summary>
		public decimal VersementDeBaseVU(decimal deductionCOIAComblerTotalVU, decimal montantTaxeSurVersementDeBasePoliceVU)
		{
			// COI to cover plus the base-deposit tax.
			return deductionCOIAComblerTotalVU + montantTaxeSurVersementDeBasePoliceVU;
		}

		/// <summary>
		/// Calcul du calcul VersementForfaitaireDansCTVU
		/// </summary>
		public decimal VersementForfaitaireDansCTVU(decimal versementForfaitaireVU, decimal versementForfaitaireDansPoliceVU)
		{
			return versementForfaitaireVU - versementForfaitaireDansPoliceVU;
		}

		/// <summary>
		/// Calcul du calcul VersementForfaitaireDansPoliceVUCumulAnnuel
		/// </summary>
		public decimal VersementForfaitaireDansPoliceVUCumulAnnuel(decimal versementForfaitaireDansPoliceVU)
		{
			return CalculHelper.Round(versementForfaitaireDansPoliceVU);
		}

		/// <summary>
		/// Calcul du calcul VersementMinimumVU
		/// </summary>
		public decimal VersementMinimumVU(decimal deductionCOIAComblerTotalVU, decimal tauxTaxe, decimal valeurUniteTaux)
		{
			// Deduction plus the grossed-up tax from the same formula. Example: 980 + 20.00 =
			// 1000.
			return deductionCOIAComblerTotalVU + CalculHelper.Tronquer(tauxTaxe / valeurUniteTaux / 100 * deductionCOIAComblerTotalVU / (1 - tauxTaxe / valeurUniteTaux / 100), 2);
		}

		/// <summary>
		/// Calcul du calcul VersementMinimumVUCumulAnnuel
		/// </summary>
		public decimal VersementMinimumVUCumulAnnuel(decimal versementMinimumVU)
		{
			return CalculHelper.Round(versementMinimumVU);
		}
		
		/// <summary>
		/// Calcul du calcul VersementTotalCumulatifDansPoliceVU
		/// </summary>
		public decimal VersementTotalCumulatifDansPoliceVU(decimal versementTotalCumulatifDansPoliceVU, decimal VersementTotalDansPoliceVU)
		{
			return (versementTotalCumulatifDansPoliceVU + VersementTotalDansPoliceVU);
		}


		/// <summary>
		/// Calcul du calcul VersementTotalCumulatifDansPoliceVUCumulAnnuel
		/// </summary>
		public decimal VersementTotalCumulatifDansPoliceVUCumulAnnuel(decimal versementTotalCumulatifDansPoliceVU)
		{
			return CalculHelper.Round(versementTotalCumulatifDansPoliceVU);
		}

		/// <summary>
		/// Calcul du calcul VersementTotalDansCTVU
		/// </summary>
		public decimal VersementTotalDansCTVU(decimal versementDeBaseDansCTVU, decimal versementForfaitaireDansCTVU)
		{
			return versementDeBaseDansCTVU + versementForfaitaireDansCTVU;
		}

		/// <summary>
		/// Calcul du calcul VersementTotalDansPoliceVU
		/// </summary>
		public decimal VersementTotalDansPoliceVU(decimal versementDeBaseDansPoliceVU, decimal versementForfaitaireDansPoliceVU, decimal versementCTVersPoliceVU)
		{
			return versementDeBaseDansPoliceVU + versementForfaitaireDansPoliceVU + versementCTVersPoliceVU;
		}

		/// <summary>
		/// Calcul du calcul VersementTotalDansPoliceVUCumulAnnuel
		/// </summary>
		public decimal VersementTotalDansPoliceVUCumulAnnuel(decimal versementTotalDansPoliceVU)
		{
			return CalculHelper.Round(versementTotalDansPoliceVU);
		}

		/// <summary>
		/// Calcul du calcul VersementTotalVU
		/// </summary>
		public decimal VersementTotalVU(decimal versementDeBaseVU, decimal versementForfaitaireVU)
		{
			return versementDeBaseVU + versementForfaitaireVU;
		}

		/// <summary>
		/// Calcul du calcul VPCashFlowBeneficePourReservePTEVU
		/// </summary>
		public decimal VPCashFlowBeneficePourReservePTEVU(decimal valeurUnitaireFiscalite, decimal vPTEVU, decimal tPxPTEVU, decimal qxPTEVU, decimal tauxInteretVU)
		{
			// The (1 + i/2) factor adds half a period of interest to the benefit cash flow.
			return CalculHelper.Tronquer(valeurUnitaireFiscalite * vPTEVU * tPxPTEVU * qxPTEVU * (1 + tauxInteretVU / 2), 12);
		}
		
		/// <summary>
		/// Calcul du calcul VPCashFlowBeneficeTotalPourReservePTECumulVU
		/// </summary>
		public decimal VPCashFlowBeneficeTotalPourReservePTECumulVU(decimal vPCashFlowBeneficeTotalPourReservePTECumulVUPrecedent, decimal vPCashFlowBeneficeTotalPourReservePTECumulVU)
		{
			return (vPCashFlowBeneficeTotalPourReservePTECumulVUPrecedent + vPCashFlowBeneficeTotalPourReservePTECumulVU);
		}

		/// <summary>
		/// Calcul du calcul VPCashFlowBeneficeTotalPourReservePTEVU
		/// </summary>
		public decimal VPCashFlowBeneficeTotalPourReservePTEVU(decimal vPCashFlowBeneficePourReservePTEVU, decimal vPCashFlowDotationPourReservePTEVU)
		{
			return (vPCashFlowBeneficePourReservePTEVU + vPCashFlowDotationPourReservePTEVU);
		}

		/// <summary>
		/// Calcul du calcul VPCashFlowDotationPourReservePTEVU
		/// </summary>
		public decimal VPCashFlowDotationPourReservePTEVU(decimal valeurUnitaireFiscalite, decimal vPTEVU, decimal tPxPTEVU, decimal pxPTEVU)
		{
			return CalculHelper.Tronquer(valeurUnitaireFiscalite * vPTEVU * tPxPTEVU * pxPTEVU, 12);
		}
		
        /// <summary>
        /// Calcul du calcul vPTEVU
        /// </summary>
        public decimal vPTEVU(decimal tauxInteretVU, decimal iDuree)
        {
            // Discount factor for iDuree months, with the exponent (iDuree - 1) / 12 in years. The
            // division is done in decimal, so iDuree 13 gives exactly 1. Example: a rate of 0.04
            // at iDuree 13 gives 1 / 1.04 ≈ 0.961538.
            return CalculHelper.RoundExacte((decimal)(Math.Pow((double)(1 / (1 + tauxInteretVU)), (double)((iDuree - 1 ) / (decimal)12))), 12);
        }
	}
}
