namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Formules.BusinessWorkflow
{
    using VALVIVIO.IPA.Service.Calcul.Contract.Ips;
    using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
    using VALVIVIO.IPA.Service.Calcul.Formules.Fabrique;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessComponent;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessComponent;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessWorkflow;
    using System.Collections.Generic;
    using System.Linq;

    public partial class CalculColonneProjGlobale : ICalculColonneProjGlobale
    {
        private decimal RetraitBrutVU_RetraitVUDifferentZero(int iDuree,
            IColonne colTempBoolAjustementRetraitNetPourRetraitBrutVU,
            int typeRetrait, List<decimal> pourcentageFraisRachatFonds,
            decimal valeurUniteTaux, IColonne colCBRAvantRetraitAvantTransfertCTVU,
            IColonne colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU,
            IColonne colTauxImpositionVU, IProjectionGlobaleContext context,
            decimal valeur, decimal montantRetraitVU,
            decimal montantFondsAccumuleAvantRetraitAvantTransfertCTVU)
        {
            // Without a positive surrender value before withdrawal, no withdrawal is computed and
            // the incoming value is returned unchanged; under the technical model a warning is
            // raised instead.
            if (GestionListeValeur.ObtenirElement(colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, iDuree) > 0)
            {
                // Type 0 means the requested amount is already gross; any other type treats it as
                // a net amount to be grossed up.
                if (typeRetrait == 0)
                {
                    valeur = RetraitBrutVU_RetraitBrut(montantRetraitVU, montantFondsAccumuleAvantRetraitAvantTransfertCTVU, context);
                }
                else
                {
                    valeur = RetraitBrutVU_RetraitNet(iDuree, montantRetraitVU, montantFondsAccumuleAvantRetraitAvantTransfertCTVU,
                        colTempBoolAjustementRetraitNetPourRetraitBrutVU,
                        pourcentageFraisRachatFonds, valeurUniteTaux,
                        colCBRAvantRetraitAvantTransfertCTVU, colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU,
                        colTauxImpositionVU, context);
                }
            }
            else
            {
                if (context.ScenarioEnCours == (int)Enums.CodesValeurVU.ModeleTechnique)
                {
                    AjouteMessage(context, "IPA0150", "A");
                }
            }

            return valeur;
        }

        private decimal RetraitBrutVU_RetraitBrut(decimal montantRetraitVU,
            decimal montantFondsAccumuleAvantRetraitAvantTransfertCTVU,
            IProjectionGlobaleContext context)
        {
            decimal valeur;
            // A gross withdrawal larger than the accumulated fund is capped at the fund; the
            // warning is skipped when the fund is exactly zero.
            if (montantRetraitVU > montantFondsAccumuleAvantRetraitAvantTransfertCTVU)
            {
                valeur = montantFondsAccumuleAvantRetraitAvantTransfertCTVU;
                if (context.ScenarioEnCours == (int)Enums.CodesValeurVU.ModeleTechnique && valeur != 0)
                {
                    AjouteMessage(context, "IPA0150", "A");
                }
            }
            else
            {
                valeur = montantRetraitVU;
            }
            return valeur;
        }

        private decimal RetraitBrutVU_RetraitNet(int iDuree,
            decimal montantRetraitVU,
            decimal montantFondsAccumuleAvantRetraitAvantTransfertCTVU,
            IColonne colTempBoolAjustementRetraitNetPourRetraitBrutVU,
            List<decimal> pourcentageFraisRachatFonds,
            decimal valeurUniteTaux,
            IColonne colCBRAvantRetraitAvantTransfertCTVU,
            IColonne colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU,
            IColonne colTauxImpositionVU, IProjectionGlobaleContext context)
        {
            decimal valeur;
            valeur = _formulesGlobale.RetraitBrutVU(montantRetraitVU,
                    GestionListeValeur.ObtenirElement(pourcentageFraisRachatFonds, iDuree),
                    valeurUniteTaux,
                    GestionListeValeur.ObtenirElement(colCBRAvantRetraitAvantTransfertCTVU, iDuree),
                    GestionListeValeur.ObtenirElement(colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, iDuree),
                    GestionListeValeur.ObtenirElement(colTauxImpositionVU, ((iDuree - 1) / 12) + 1)
                    );
           
            // When the grossed-up amount exceeds the fund it is capped, and the month is flagged
            // so that RetraitNetVU later derives the net amount from the capped gross instead of
            // the requested net.
            if (valeur > montantFondsAccumuleAvantRetraitAvantTransfertCTVU)
            {
                valeur = montantFondsAccumuleAvantRetraitAvantTransfertCTVU;
                if (context.ScenarioEnCours == (int)Enums.CodesValeurVU.ModeleTechnique)
                {
                    MettreAJourElement(colTempBoolAjustementRetraitNetPourRetraitBrutVU, iDuree, 1);
                    AjouteMessage(context, "IPA0150", "A");
                }
            }
            return valeur;
        }

        public IColonne RetraitBrutVUCumulAnnuel(IColonne colRetraitBrutVU, IProjectionGlobaleContext context)
        {
            // These cumulative columns exist only under the technical model; other scenarios get
            // null.
            IColonne colonne = null;
            if (context.ScenarioEnCours == (int)Enums.CodesValeurVU.ModeleTechnique)
            {
                colonne = CreerColonneSiInexistante(colonne, "RetraitBrutVUCumulAnnuel", context.ScenarioEnCours);
                // Yearly totals stop at whichever comes first, the lapse duration of the first
                // scenario or the end of the illustration, so no year past a lapse is summed.
                int derniereDureeCumul = System.Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
                for (int iDuree = 1; iDuree <= derniereDureeCumul; iDuree++)
                {
                    // Policy year n covers months 12(n-1)+1 to 12n: year 3 sums months 25 to 36.
                    int debutCumul = 12 * (iDuree - 1) + 1;
                    int finCumul = 12 * iDuree;
                    decimal retraitBrutVUCumul = 0;
                    for (int iDureeCumul = debutCumul; iDureeCumul <= finCumul; iDureeCumul++)
                    {
                        retraitBrutVUCumul = retraitBrutVUCumul + GestionListeValeur.ObtenirElement(colRetraitBrutVU, iDureeCumul);
                    }
                    decimal valeur= _formulesGlobale.RetraitBrutVUCumulAnnuel(retraitBrutVUCumul);
                    colonne.Elements.Add(valeur);
                }
                ((Tableau)context.Tableau).ColonneElements.Add(colonne);
            }
            return colonne;
        }

        public IColonne RetraitNetVU(IColonne colRetraitNetVU,
            int iDuree,
            IColonne colTempBoolAjustementRetraitNetPourRetraitBrutVU,
            int typeRetrait,
            IColonne colRetraitVU,
            IColonne colRetraitBrutVU,
            IColonne colFraisRachatRetraitVU,
            IColonne colImpotSurRetraitVU,
            IColonne colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU,
            IProjectionGlobaleContext context)
        {
            // Outside the technical model nothing is appended, and the incoming column, possibly
            // null, is returned.
            if (context.ScenarioEnCours == (int)Enums.CodesValeurVU.ModeleTechnique)
            {
                colRetraitNetVU = CreerColonneSiInexistante(colRetraitNetVU, "RetraitNetVU", context.ScenarioEnCours);

                decimal valeur = 0;
                // The withdrawal amount is read from the first month of the current policy year,
                // because RetraitVU places each yearly withdrawal only in that month.
                decimal retraitVu = GestionListeValeur.ObtenirElement(colRetraitVU, ((iDuree - 1) / 12) * 12 + 1);
                // Net withdrawals are recorded only in the last month of a policy year (month 12,
                // 24, ...) and only while the fund's surrender value before withdrawal is
                // positive; every other month gets 0.
                if (iDuree % 12 == 0 && retraitVu != 0 && GestionListeValeur.ObtenirElement(colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, iDuree) > 0)
                {
                        // A net withdrawal that was capped to the fund when converting to gross
                        // (flag set to 1) must be recomputed from the gross amount less surrender
                        // charges and tax instead of echoing the requested amount.
                        if (typeRetrait == 0 || GestionListeValeur.ObtenirElement(colTempBoolAjustementRetraitNetPourRetraitBrutVU, iDuree) == 1)
                        {
                            valeur = _formulesGlobale.RetraitNetVU(
                                GestionListeValeur.ObtenirElement(colRetraitBrutVU, iDuree),
                                GestionListeValeur.ObtenirElement(colFraisRachatRetraitVU, iDuree),
                                GestionListeValeur.ObtenirElement(colImpotSurRetraitVU, iDuree)
                                );
                        }else
                        {
                            valeur = retraitVu;
                        }
                }
                colRetraitNetVU.Elements.Add(valeur);
            }
            return colRetraitNetVU;
        }

        public IColonne RetraitNetVUCumulAnnuel(IColonne colRetraitNetVU, IProjectionGlobaleContext context)
        {
            IColonne colonne = null;
            if (context.ScenarioEnCours == (int)Enums.CodesValeurVU.ModeleTechnique)
            {
                colonne = CreerColonneSiInexistante(colonne, "RetraitNetVUCumulAnnuel", context.ScenarioEnCours);
                // Same yearly window as the gross cumulative column: stops at lapse or end of
                // illustration.
                int derniereDureeCumul = System.Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
                for (int iDuree = 1; iDuree <= derniereDureeCumul; iDuree++)
                {
                    int debutCumul = 12 * (iDuree - 1) + 1;
                    int finCumul = 12 * iDuree;
                    decimal retraitNetVUCumul = 0;
                    for (int iDureeCumul = debutCumul; iDureeCumul <= finCumul; iDureeCumul++)
                    {
                        retraitNetVUCumul = retraitNetVUCumul + GestionListeValeur.ObtenirElement(colRetraitNetVU, iDureeCumul);
                    }
                    decimal valeur = _formulesGlobale.RetraitNetVUCumulAnnuel(retraitNetVUCumul);
                    colonne.Elements.Add(valeur);
                }
                ((Tableau)context.Tableau).ColonneElements.Add(colonne);
            }
            return colonne;
        }

        public IColonne RetraitVU(List<decimal> retrait, IProjectionGlobaleContext context)
        {
            IColonne colonne = CreerColonneSiInexistante(null, "RetraitVU");           

            // One monthly row per month of the illustration, so a 10-year illustration produces
            // 120 rows.
            for (int iDuree = 1; iDuree <= context.Durees.FinProjectionIllustrationVU * 12; iDuree++)
            {
                decimal valeur = 0;
                decimal retrVu = GestionListeValeur.ObtenirElement(retrait, ((iDuree - 1) / 12) + 1);

                // A yearly withdrawal is placed in the first month of the year (months 1, 13, 25,
                // ...); the other eleven months of the year are 0.
                if (retrVu != 0 && (iDuree % 12 == 1))
                {
                    valeur = retrVu;
                }

                colonne.Elements.Add(valeur);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(colonne);

            return colonne;
        }

        public IColonne RevenuInvestissementVU(IColonne colRevenuInvestissementVU,
            int iDuree, IColonne colFondsAccumuleFinVU,
            IColonne colVersementDeBaseDansPoliceVU,
            IColonne colMontantTaxeSurVersementDeBasePoliceVU,
            IColonne colVersementForfaitaireDansPoliceVU,
            IColonne colMontantTaxeSurVersementForfaitairePoliceVU,
            IColonne colRetraitBrutVU, IColonne colTransfertPoliceVersCTVU,
            IColonne colVersementCTVersPoliceVU,
            IColonne colMontantTaxeSurVersementCTVersPoliceVU,
            IColonne colDeductionMensuelleCOICouvertureTotalVU, IProjectionGlobaleContext context)
        {
            if (context.ScenarioEnCours == (int)Enums.CodesValeurVU.ModeleTechnique)
            {
                colRevenuInvestissementVU = CreerColonneSiInexistante(colRevenuInvestissementVU, "RevenuInvestissementVU", context.ScenarioEnCours);
                decimal valeur;
                // The first month has no previous fund value to compare with, so a separate
                // formula without the prior month's fund is used.
                if (iDuree == 1)
                {
                    valeur = _formulesGlobale.RevenuInvestissementVUDureeUn(
                        GestionListeValeur.ObtenirElement(colFondsAccumuleFinVU, iDuree),
                        GestionListeValeur.ObtenirElement(colVersementDeBaseDansPoliceVU, iDuree),
                        GestionListeValeur.ObtenirElement(colMontantTaxeSurVersementDeBasePoliceVU, iDuree),
                        GestionListeValeur.ObtenirElement(colVersementForfaitaireDansPoliceVU, iDuree),
                        GestionListeValeur.ObtenirElement(colMontantTaxeSurVersementForfaitairePoliceVU, iDuree),
                        GestionListeValeur.ObtenirElement(colRetraitBrutVU, iDuree),
                        GestionListeValeur.ObtenirElement(colTransfertPoliceVersCTVU, iDuree),
                        GestionListeValeur.ObtenirElement(colVersementCTVersPoliceVU, iDuree),
                        GestionListeValeur.ObtenirElement(colMontantTaxeSurVersementCTVersPoliceVU, iDuree),
                        GestionListeValeur.ObtenirElement(colDeductionMensuelleCOICouvertureTotalVU, iDuree)
                        );
                }
                else
                {
                    valeur = _formulesGlobale.RevenuInvestissementVUAutreQueDureeUn(
                        GestionListeValeur.ObtenirElement(colFondsAccumuleFinVU, iDuree),
                        GestionListeValeur.ObtenirElement(colFondsAccumuleFinVU, iDuree - 1),
                        GestionListeValeur.ObtenirElement(colVersementDeBaseDansPoliceVU, iDuree),
                        GestionListeValeur.ObtenirElement(colMontantTaxeSurVersementDeBasePoliceVU, iDuree),
                        GestionListeValeur.ObtenirElement(colVersementForfaitaireDansPoliceVU, iDuree),
                        GestionListeValeur.ObtenirElement(colMontantTaxeSurVersementForfaitairePoliceVU, iDuree),
                        GestionListeValeur.ObtenirElement(colRetraitBrutVU, iDuree),
                        GestionListeValeur.ObtenirElement(colTransfertPoliceVersCTVU, iDuree),
                        GestionListeValeur.ObtenirElement(colVersementCTVersPoliceVU, iDuree),
                        GestionListeValeur.ObtenirElement(colMontantTaxeSurVersementCTVersPoliceVU, iDuree),
                        GestionListeValeur.ObtenirElement(colDeductionMensuelleCOICouvertureTotalVU, iDuree)
                        );
                }
                colRevenuInvestissementVU.Elements.Add(valeur);
            }
            return colRevenuInvestissementVU;
        }

        public IColonne RevenuInvestissementVUCumulAnnuel(IColonne colRevenuInvestissementVU,
            IProjectionGlobaleContext context)
        {
            IColonne colonne = null;
            if (context.ScenarioEnCours == (int)Enums.CodesValeurVU.ModeleTechnique)
            {
                colonne = CreerColonneSiInexistante(colonne, "RevenuInvestissementVUCumulAnnuel", context.ScenarioEnCours);

                // Same yearly window as the withdrawal totals: stops at lapse or end of
                // illustration, each year summing its twelve months.
                int derniereDureeCumul = System.Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
                for (int iDuree = 1; iDuree <= derniereDureeCumul; iDuree++)
                {
                    int debutCumul = 12 * (iDuree - 1) + 1;
                    int finCumul = 12 * iDuree;
                    decimal revenuInvestissementVUCumul = 0;
                    for (int iDureeCumul = debutCumul; iDureeCumul <= finCumul; iDureeCumul++)
                    {
                        revenuInvestissementVUCumul = revenuInvestissementVUCumul + GestionListeValeur.ObtenirElement(colRevenuInvestissementVU, iDureeCumul);
                    }
                    decimal valeur = _formulesGlobale.RevenuInvestissementVUCumulAnnuel(revenuInvestissementVUCumul);
                    colonne.Elements.Add(valeur);
                }
                ((Tableau)context.Tableau).ColonneElements.Add(colonne);
            }
            return colonne;
        }

        public IColonne SommeReservesCouchesFondsSupplementaireVU(IColonne colSommeReservesCouchesFondsSupplementaireVU,
            int iDuree, List<int> nbrCoucheFondsVU,
            List<IColonne> colsTauxReservePTEVU, List<IColonne> colsCoucheFondsVU,
            IProjectionGlobaleContext context)
        {
            colSommeReservesCouchesFondsSupplementaireVU = CreerColonneSiInexistante(colSommeReservesCouchesFondsSupplementaireVU, "SommeReservesCouchesFondsSupplementaireVU", context.ScenarioEnCours);

            decimal valeur = GestionListeValeur.ObtenirElement(colSommeReservesCouchesFondsSupplementaireVU, iDuree);
            // The running sum starts from the value already stored at this month, so a column
            // created elsewhere keeps its prior amount and layers are added on top of it.
            var nombrecoucheVU = ObtenirElement(nbrCoucheFondsVU, context.ScenarioEnCours);
            // Supplementary layers are summed only at the first month of each policy year after
            // the first (months 13, 25, ...), and only when there is more than one layer; layer 1
            // is never included in this sum.
            if (iDuree % 12 == 1 && iDuree > 1 && nombrecoucheVU > 1)
            {
                for (int couche = 2; couche <= nombrecoucheVU; couche++)
                {
                    var colTauxReservePTEVU = colsTauxReservePTEVU.Find(x => x.Id == $"TauxReservePTEVU_{context.ScenarioEnCours}_{couche}");
                    var colCoucheFondsVU = colsCoucheFondsVU.Find(x => x.Id == $"CoucheFondsVU_{context.ScenarioEnCours}_{couche}");
                    valeur = _formulesGlobale.SommeReservesCouchesFondsSupplementaireVU(
                        valeur,
                        GestionListeValeur.ObtenirElement(colTauxReservePTEVU, iDuree - ObtenirElement(context.Durees.DureeDepartIemeCoucheFondsVU[context.ScenarioEnCours-1], couche) + 13),
                        GestionListeValeur.ObtenirElement(colCoucheFondsVU, iDuree)
                        );                        
                }
            }
            colSommeReservesCouchesFondsSupplementaireVU.Elements.Add(valeur);
            return colSommeReservesCouchesFondsSupplementaireVU;
        }

        public IColonne SommeVPCashFlowBeneficeTotalPourReservePTEVU(IColonne colDureeDotationPTEVU,
            IColonne colVPCashFlowBeneficeTotalPourReservePTECumulVU,
            IColonne coltPxPTEVU, IColonne colvPTEVU,
            IProjectionGlobaleContext context)
        {
            IColonne colonne = CreerColonneSiInexistante(null, "SommeVPCashFlowBeneficeTotalPourReservePTEVU", context.ScenarioEnCours, context.CoucheEnCours);

            var couvertures = context.ListeCouvertures;
            // The first coverage in the list is taken as the main one; an empty list makes First
            // throw.
            var couverturePrincipale = couvertures.First();
            
            // One extra year past the coverage's projection end is produced, so a 20-year
            // projection yields 252 monthly rows.
            int derniereDuree = (couverturePrincipale.DonneesCouvCourante.FinProjectionVU + 1) * 12;
            // Converts the endowment duration in years to the first month of the year after it: a
            // duration of 5 gives 12 * 6 - 11 = 61.
            int dureeFinDotationPTE = 12 * ((int)ObtenirElement(colDureeDotationPTEVU) + 1) - 11;

            for (int iDuree = 1; iDuree <= derniereDuree; iDuree++)
            {
                decimal valeur = 0;
                if (iDuree == 1)
                {
                    valeur = _formulesGlobale.SommeVPCashFlowBeneficeTotalPourReservePTEVUDuree1(
                        GestionListeValeur.ObtenirElement(colVPCashFlowBeneficeTotalPourReservePTECumulVU, dureeFinDotationPTE),
                        GestionListeValeur.ObtenirElement(coltPxPTEVU, iDuree),
                        GestionListeValeur.ObtenirElement(colvPTEVU, iDuree)
                        );
                }
                else if (iDuree % 12 == 1 && iDuree < (int)ObtenirElement(colDureeDotationPTEVU) * 12)
                {
                    valeur = _formulesGlobale.SommeVPCashFlowBeneficeTotalPourReservePTEVUMod12PlusGrandDuree1(
                        GestionListeValeur.ObtenirElement(colVPCashFlowBeneficeTotalPourReservePTECumulVU, dureeFinDotationPTE),
                        GestionListeValeur.ObtenirElement(colVPCashFlowBeneficeTotalPourReservePTECumulVU, iDuree),
                        GestionListeValeur.ObtenirElement(coltPxPTEVU, iDuree),
                        GestionListeValeur.ObtenirElement(colvPTEVU, iDuree)
                        );
                }
                colonne.Elements.Add(valeur);
            }

            ((Tableau)context.Tableau).ColonneElements.Add(colonne);
            return colonne;
        }

        /// <summary>
        /// The same tax rate is repeated for every illustration year; RetraitBrutVU_RetraitNet
        /// reads it by policy year.
        /// </summary>
        public IColonne TauxImpositionVU(decimal tauxImpot, IProjectionGlobaleContext context)
        {
            IColonne colonne = CreerColonneSiInexistante(null, "TauxImpositionVU");
            int derniereDuree = context.Durees.FinProjectionIllustrationVU;

            for (int iDuree = 1; iDuree <= derniereDuree; iDuree++)
            {            
                decimal valeur = _formulesGlobale.TauxImpositionVU(tauxImpot);

                colonne.Elements.Add(valeur);
            }

            ((Tableau)context.Tableau).ColonneElements.Add(colonne);
            return colonne;
        }

        public IColonne TauxRendementAnnuelIllustVU(decimal txRendementInitial,
            int dureeDebutTxRendementInitial,
            int dureeFinTxRendementInitial,
            decimal txRendementSubsequent,
            int dureeDebutTxRendementSubsequent,
            int dureeFinTxRendementSubsequent,
            decimal txRendementScenario1,
            decimal txRendementScenario2,
            IProjectionGlobaleContext context)
        {
            IColonne colonne = CreerColonneSiInexistante(null, "TauxRendementAnnuelIllustVU", context.ScenarioEnCours);
            int derniereDuree = context.Durees.FinProjectionIllustrationVU;

            for (int iDuree = 1; iDuree <= derniereDuree; iDuree++)
            {
                decimal valeur = 0;
                switch (context.ScenarioEnCours)
                {
                    case (int)Enums.CodesValeurVU.ModeleTechnique:

                        // A subsequent rate of -1 means the initial rate applies for every year;
                        // otherwise years outside both ranges stay at 0.
                        if ((iDuree >= dureeDebutTxRendementInitial && iDuree <= dureeFinTxRendementInitial) || txRendementSubsequent == -1)
                        {
                            valeur = _formulesGlobale.TauxRendementAnnuelIllustVU(txRendementInitial);
                        }
                        else
                        {
                            if (iDuree >= dureeDebutTxRendementSubsequent && iDuree <= dureeFinTxRendementSubsequent)
                            {
                                valeur = _formulesGlobale.TauxRendementAnnuelIllustVU(txRendementSubsequent);
                            }
                        }
                        break;

                    case (int)Enums.CodesValeurVU.ScenarioFavorable:
                        valeur = _formulesGlobale.TauxRendementAnnuelIllustVU(txRendementScenario1);
                        break;
                    case (int)Enums.CodesValeurVU.ScenarioDefavorable:
                        valeur = _formulesGlobale.TauxRendementAnnuelIllustVU(txRendementScenario2);
                        break;
                    // Any scenario other than the three known ones gives a rate of 0 for every
                    // year.
                    default:
                        break;
                }

                colonne.Elements.Add(valeur);
            }

            ((Tableau)context.Tableau).ColonneElements.Add(colonne);
            return colonne;
        }

        public IColonne TauxRendementCTAnnuelVU(decimal tauxRendementCT, IProjectionGlobaleContext context)
        {
            IColonne colonne = CreerColonneSiInexistante(null, "TauxRendementCTAnnuelVU");

            int derniereDuree = context.Durees.FinProjectionIllustrationVU;

            for (int iDuree = 1; iDuree <= derniereDuree; iDuree++)
            {
                decimal valeur = _formulesGlobale.TauxRendementCTAnnuelVU(tauxRendementCT);

                colonne.Elements.Add(valeur);
            }

            ((Tableau)context.Tableau).ColonneElements.Add(colonne);
            return colonne;
        }

        public IColonne TauxRendementCTVU(IColonne colTauxRendementCTAnnuelVU, IProjectionGlobaleContext context)
        {
            IColonne colonne = CreerColonneSiInexistante(null, "TauxRendementCTVU");

            int derniereDuree = context.Durees.FinProjectionIllustrationVU * 12;

            for (int iDuree = 1; iDuree <= derniereDuree; iDuree++)
            {
                decimal valeur = _formulesGlobale.TauxRendementCTVU(
                        GestionListeValeur.ObtenirElement(colTauxRendementCTAnnuelVU,((iDuree - 1) / 12) + 1)
                    );

                colonne.Elements.Add(valeur);
            }

            ((Tableau)context.Tableau).ColonneElements.Add(colonne);
            return colonne;
        }

        public IColonne TauxRendementIllustVU(IColonne colTauxRendementAnnuelIllustVU,
            IProjectionGlobaleContext context)
        {
            IColonne colonne = CreerColonneSiInexistante(null, "TauxRendementIllustVU", context.ScenarioEnCours);
            int dureeCouvertureVu = context.Durees.FinProjectionIllustrationVU;

            for (int iDuree = 1; iDuree <= dureeCouvertureVu * 12; iDuree++)
            {
                decimal valeur = _formulesGlobale.TauxRendementIllustVU(
                        GestionListeValeur.ObtenirElement(colTauxRendementAnnuelIllustVU, ((iDuree - 1) / 12) + 1)
                    );

                colonne.Elements.Add(valeur);
            }

            ((Tableau)context.Tableau).ColonneElements.Add(colonne);

            return colonne;
        }
    }
}
