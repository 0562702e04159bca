/*
 * Projects a universal life coverage month by month for the current scenario and appends the
 * resulting computed columns to the projection table. CalculerTableau builds a projection context
 * from the coverage data and looks up existing input columns in the table by id. It then runs a
 * month loop in which each formula of the injected helper receives the column it returned the
 * previous month plus the current month number, and its result replaces the local variable. Within
 * a month the calls keep a fixed order, because later formulas read columns filled earlier in that
 * month, while a few read columns reassigned further down that still hold last month's result. A
 * PTE fiscal sub-workflow shares a ColonnesCouches object with the loop and is rerun when the
 * scenario's fund-layer count grows; after the loop each non-null column is added to the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessEntities;


namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessWorkflow.Projections
{
    /// <summary>
    /// Workflow step for the per-scenario flow projection; all of its work is done in
    /// CalculerTableau, and the only state it keeps between calls is the formula helper.
    /// </summary>
    public class WorkflowFluxScenarioVU : Workflow
    {
        /// <summary>
        /// Formula helper used for every column computation in CalculerTableau and also handed to
        /// the PTE fiscal sub-workflow; it is set once in the constructor and never replaced.
        /// </summary>
        private readonly ICalculColonneProjGlobale _formuleHelper;

        /// <summary>
        /// Stores the helper as given, without checking it for null.
        /// </summary>
        public WorkflowFluxScenarioVU(ICalculColonneProjGlobale formuleProjectionGlobalHelper)
        {
            this._formuleHelper = formuleProjectionGlobalHelper;
        }
        /// <summary>
        /// All inputs come from donneesCouvs and from columns already present in tableau; the
        /// columns computed here are appended to tableau.ColonneElements only after the month loop,
        /// not during it.
        /// </summary>
        public override void CalculerTableau(VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities.Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            #region Initializations
            // Déclaration du context utilisé dans la projection globale
            IProjectionGlobaleContext context = new ProjectionGlobaleContext
            {
                Durees = new DureesProjGlobale { FinProjectionIllustrationVU = donneesCouvs.FinProjectionIllustrationVU, DureeLapse = donneesCouvs.DureeLapse , DureeDepartIemeCoucheFondsVU = donneesCouvs.DureeDepartIemeCoucheFondsVU},
                ScenarioEnCours = donneesCouvs.ScenarioEnCours,
                Tableau = tableau,
                ListeCouvertures = donneesCouvs.ListeCouvertures,
            };
            //Récupération des instances de colonne dont l'accès est réutilisé dans le workflow de projection globale
            IColonne colValeurCumuleeAnnuelleDeductionCOICouvertureTotaleVU = tableau.ColonneElements.Find(c => { return c.Id == "ValeurCumuleeAnnuelleDeductionCOICouvertureTotaleVUCumulAnnuel"; });
            // List.Find returns null when no column has the id, and that null is passed on to the
            // formulas unchanged; these lookups see the table as it is on entry, before any column
            // computed here is appended.
            IColonne colVersementDeBaseDeduction = tableau.ColonneElements.Find(c => { return c.Id == "VersementDeBasePrevuVU"; });
            IColonne colVersementForfaitaire = tableau.ColonneElements.Find(c => { return c.Id == "VersementForfaitaireVU"; });
            IColonne colDeductionCOIAComblerTotalVU = tableau.ColonneElements.Find(c => { return c.Id == "DeductionCOIAComblerTotalVU"; });
            IColonne colReserveTheoriqueTotale = tableau.ColonneElements.Find(c => { return c.Id == "ReserveTheoriqueTotaleVU"; });
            IColonne colTauxRendementCT = tableau.ColonneElements.Find(c => { return c.Id == "TauxRendementCTVU"; });
            IColonne colCoutGCTotalVU = tableau.ColonneElements.Find(c => { return c.Id == "CoutGCTotalVU"; });
            IColonne colTauxFiscaliteVU = tableau.ColonneElements.Find(c => { return c.Id == "TauxImpositionVU"; });
            IColonne colVersementDeBaseVU = tableau.ColonneElements.Find(c => { return c.Id == "VersementDeBaseVU"; });
            IColonne colDeductionMensuelleCOICouvertureTotalVU = tableau.ColonneElements.Find(c => { return c.Id == "DeductionMensuelleCOICouvertureTotalVU"; });
            // The rate column id carries the scenario number as a suffix, so scenario 2 looks for
            // "TauxRendementIllustVU_2" and each scenario reads its own illustrated return rates.
            IColonne colTauxRendementIllustVU = tableau.ColonneElements.Find(c => { return c.Id == string.Format("{0}_{1}", "TauxRendementIllustVU", context.ScenarioEnCours); });
            IColonne colMontantAssuranceVie = tableau.ColonneElements.Find(c => { return c.Id == "MontantAssuranceVieTotalVU"; });

            IColonne colCNAP = tableau.ColonneElements.Find(c => { return c.Id == "CNAPTotalVU"; });
            // RetraitVU is read by the withdrawal formulas below together with
            // donneesCouvs.TypeRetrait and the empty colRetraitInitialVU.
            IColonne colRetraitVU = tableau.ColonneElements.Find(c => { return c.Id == "RetraitVU"; });

            //Colonnes communes
            IColonne colSommeReservesCouchesFondsSupplementaireVU = null;
            // Unlike the other outputs this is a list, started empty rather than null;
            // FondsMaxRespectantPTEParCouvVU receives and replaces it every month, and it is added
            // with the list overload of AjouteColonne at the end.
            List<IColonne> colFondsMaxRespectantPTEParCouvVU = new List<IColonne> { };
            // These start as null and receive a column from the first call of their formula; any
            // still null after the loop, for instance when the loop runs zero times, is skipped by
            // AjouteColonne.
            IColonne colFondsMaxRespectantPTEParCouvTotalVU = null;
            IColonne colFondsMaxRespectantPTEVU = null;
            IColonne colEspace8PctDebutVU = null;
            IColonne colFondsMaxRespectant8PctVU = null;
            IColonne colPortion1FMax250VU = null;
            IColonne colPortion2FMax250VU = null;
            IColonne colPortion3FMax250VU = null;
            IColonne colFondsMaxRespectant250PctVU = null;
            IColonne colFondsMaxVU = null;
            IColonne colPrimeMaximaleAnnuelleVU = null;
            IColonne colVersementAnnuelDansCTVU = null;
            IColonne colVersementDeBaseDansCTVU = null;
            IColonne colVersementDeBaseDansPoliceAjusteVU = null;
            IColonne colVersementDeBaseDansPoliceVU = null;
            IColonne colVersementDeBaseDansPoliceDansAnneeVU = null;
            IColonne colVersementForfaitaireDansPoliceVU = null;
            IColonne colVersementForfaitaireDansCTVU = null;
            IColonne colVersementCTVersPoliceVU = null;
            IColonne colMontantTaxeSurVersementDeBasePoliceVU = null;
            IColonne colMontantTaxeSurVersementForfaitairePoliceVU = null;
            IColonne colMontantTaxeSurVersementCTVersPoliceVU = null;
            IColonne colMontantTaxeTotalVU = null;
            IColonne colFondsAccumuleAvantRetraitAvantTransfertCTVU = null;
            IColonne colVersementDeBasePourCBRVU = null;
            IColonne colVersementDeBasePourCBRDansAnneeVU = null;
            IColonne colVersementDeBasePourCBRCumulatifVU = null;
            IColonne colCBRAvantRetraitAvantTransfertCTVU = null;
            IColonne colFraisRachatAvantRetraitAvantTransfertCTVU = null;
            IColonne colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU = null;
            IColonne colRetraitBrutVU = null;
            IColonne colFraisRachatRetraitVU = null;
            IColonne colDispositionRetraitVU = null;
            IColonne colCBRDispositionRetraitVU = null;
            IColonne colMontantImposableSurRetraitVU = null;
            IColonne colImpotSurRetraitVU = null;
            IColonne colRetraitNetVU = null;
            IColonne colCBRApresRetraitAvantTransfertCTVU = null;
            IColonne colFondsAccumuleApresRetraitAvantTransfertCTVU = null;
            IColonne colFraisRachatApresRetraitAvantTransfertCTVU = null;
            IColonne colValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU = null;
            IColonne colFondsAccumulePolicePreTestVU = null;
            IColonne colTransfertPoliceVersCTVU = null;
            IColonne colCBRDispositionTransfertCTVU = null;
            IColonne colMontantImposableSurTransfertCTVU = null;
            IColonne colImpotSurTransfertCTVU = null;
            IColonne colCBRVU = null;
            IColonne colFondsAccumuleFinVU = null;
            IColonne colFondsAccumulePoliceApresTestVU = null;
            IColonne colPTEMaxVU = null;
            IColonne colEspaceFiscalDisponibleVU = null;
            IColonne colFondsAccumuleCTVU = null;
            IColonne colFraisRachatVU = null;
            IColonne colValeurDeRachatDuFondsVU = null;
            IColonne colBeneficePayableAuDecesVU = null;
            IColonne colVariationFondsAccumuleFinVU = null;
            IColonne colRevenuInvestissementVU = null;
            IColonne colMontantImposableSurRetraitEtOuTransfertVersCTVU = null;
            IColonne colMontantImposableSurRevenuInteretCTVU = null;
            IColonne colCBRRachatTotalVU = null;
            IColonne colMontantImposableFondsSiRachatTotalVU = null;
            IColonne colImpotSurRetraitEtOuTransfertVersCTVU = null;
            IColonne colImpotSurRevenuInteretCTVU = null;
            IColonne colImpotTotalVU = null;
            IColonne colVersementTotalDansPoliceVU = null;
            IColonne colVersementTotalDansCTVU = null;
            IColonne colEpargneVU = null;
            IColonne colValeurDeRachatDuFondsPlusCTVU = null;
            IColonne colVersementTotalCumulatifDansPoliceVU = null;
            // These three are new empty Colonne objects rather than null; they are never
            // reassigned in the loop and never appended to the table, and are only passed as
            // inputs to the premium and withdrawal formulas.
            IColonne colRevenuInvestissementInitialVU = new Colonne();
            IColonne colFondsAccumuleFinInitialVU = new Colonne();
            IColonne colRetraitInitialVU = new Colonne();
            #endregion

            // Holds the per-layer column lists, colsTauxReservePTEVU and colsCoucheFondsVU; the
            // PTE sub-workflow receives this same instance, so whatever it places there is what
            // the formulas in the loop read.
            ColonnesCouches colonnesCouches = new ColonnesCouches();
            // One-based month number passed to every formula and incremented at the end of each
            // pass.
            int iMoisCourant = 1;
            //Créer des nouvelles colonnes pour chacune des couchesFonds
            int nbrCouche;
            // Run once before the loop with a layer count of 1 so the sub-workflow has worked on
            // colonnesCouches before any month formula reads it; it is run again inside the loop
            // only when the layer count grows.
            WorkflowFluxFiscalitePTEVU wfFiscalitePTE = new WorkflowFluxFiscalitePTEVU(_formuleHelper);
            wfFiscalitePTE.CalculerTableau(tableau, donneesCouvs, context.ScenarioEnCours, 1, colonnesCouches);
            // Runs for the smaller of the lapse duration and the end of illustration, in years,
            // times 12; DureeLapse is indexed with ScenarioEnCours - 1, so scenario numbers are
            // one-based. Example: DureeLapse 30 and FinProjectionIllustrationVU 25 give 25 * 12 =
            // 300 months, while a minimum of 0 skips the loop entirely.
            while (iMoisCourant <= Math.Min(context.Durees.DureeLapse[context.ScenarioEnCours - 1], context.Durees.FinProjectionIllustrationVU) * 12)
            {

                #region Colonnes partagées entre PTEMaxVU et FondsMaxVU
                // This block builds the fund-maximum columns from the layer reserve rates and
                // layer columns in colonnesCouches; each total reads the parts computed just
                // before it, so the calls must keep this order.
                colSommeReservesCouchesFondsSupplementaireVU = _formuleHelper.SommeReservesCouchesFondsSupplementaireVU(colSommeReservesCouchesFondsSupplementaireVU, iMoisCourant, donneesCouvs.NbrCoucheFondsVU, colonnesCouches.colsTauxReservePTEVU, colonnesCouches.colsCoucheFondsVU, context);
                colFondsMaxRespectantPTEParCouvVU = _formuleHelper.FondsMaxRespectantPTEParCouvVU(colFondsMaxRespectantPTEParCouvVU, iMoisCourant, colonnesCouches.colsTauxReservePTEVU, context);
                colFondsMaxRespectantPTEParCouvTotalVU = _formuleHelper.FondsMaxRespectantPTEParCouvTotalVU(colFondsMaxRespectantPTEParCouvTotalVU, iMoisCourant, colFondsMaxRespectantPTEParCouvVU, context);
                colFondsMaxRespectantPTEVU = _formuleHelper.FondsMaxRespectantPTEVU(colFondsMaxRespectantPTEVU, iMoisCourant, colonnesCouches.colsTauxReservePTEVU, colFondsMaxRespectantPTEParCouvTotalVU, colSommeReservesCouchesFondsSupplementaireVU, context);
                // colBeneficePayableAuDecesVU is only reassigned near the end of the month, so
                // here it still holds the previous month's column, and it is null in month 1.
                colEspace8PctDebutVU = _formuleHelper.Espace8PctDebutVU(colEspace8PctDebutVU, iMoisCourant, colMontantAssuranceVie, colBeneficePayableAuDecesVU, context);
                colFondsMaxRespectant8PctVU = _formuleHelper.FondsMaxRespectant8PctVU(colFondsMaxRespectant8PctVU, iMoisCourant, colonnesCouches.colsTauxReservePTEVU, colMontantAssuranceVie, colEspace8PctDebutVU, colReserveTheoriqueTotale, colonnesCouches.colsCoucheFondsVU, colSommeReservesCouchesFondsSupplementaireVU, context);
                // colFondsAccumulePoliceApresTestVU is reassigned in the transfer block further
                // down, so this portion reads the previous month's column, null in month 1.
                colPortion1FMax250VU = _formuleHelper.Portion1FMax250VU(colPortion1FMax250VU, iMoisCourant, colFondsAccumulePoliceApresTestVU, colReserveTheoriqueTotale, context);
                colPortion2FMax250VU = _formuleHelper.Portion2FMax250VU(colPortion2FMax250VU, iMoisCourant, colFondsMaxRespectantPTEVU, colFondsMaxRespectant8PctVU, colReserveTheoriqueTotale, context);
                colPortion3FMax250VU = _formuleHelper.Portion3FMax250VU(colPortion3FMax250VU, iMoisCourant, colMontantAssuranceVie, colonnesCouches.colsTauxReservePTEVU, colReserveTheoriqueTotale, context);
                colFondsMaxRespectant250PctVU = _formuleHelper.FondsMaxRespectant250PctVU(colFondsMaxRespectant250PctVU, iMoisCourant, colPortion1FMax250VU, colPortion2FMax250VU, colPortion3FMax250VU, context);
                // FondsMaxVU combines the PTE, 8 percent and 250 percent results above; it is read
                // later this month by PrimeMaximaleAnnuelleVU, the transfer formulas and PTEMaxVU,
                // so it must come before them.
                colFondsMaxVU = _formuleHelper.FondsMaxVU(colFondsMaxVU, iMoisCourant, colFondsMaxRespectantPTEVU, colFondsMaxRespectant8PctVU, colFondsMaxRespectant250PctVU, context);
                #endregion

                #region Primes
                // colFondsAccumuleFinVU is reassigned in the transfer block below, so this premium
                // formula sees the previous month's end-of-month fund column (null in month 1).
                // The literal 100000 is passed unchanged to this and several later formulas.
                colPrimeMaximaleAnnuelleVU = _formuleHelper.PrimeMaximaleAnnuelleVU(colPrimeMaximaleAnnuelleVU, iMoisCourant, colRevenuInvestissementInitialVU, colFondsMaxVU, colValeurCumuleeAnnuelleDeductionCOICouvertureTotaleVU, colFondsAccumuleFinVU, donneesCouvs.TauxRendementAnnuelPrimeMaxVU, donneesCouvs.TauxTaxe, 100000, context);
                colVersementAnnuelDansCTVU = _formuleHelper.VersementAnnuelDansCTVU(colVersementAnnuelDansCTVU, iMoisCourant, colRevenuInvestissementInitialVU, colFondsAccumuleFinInitialVU, colVersementDeBaseDeduction, context);
                // VersementDeBaseDansPoliceAjusteVU reads the CT base payment computed here, and
                // VersementDeBaseDansPoliceVU reads the adjusted value, so these three calls must
                // keep this order.
                colVersementDeBaseDansCTVU = _formuleHelper.VersementDeBaseDansCTVU(colVersementDeBaseDansCTVU, iMoisCourant, colFondsAccumuleFinInitialVU, donneesCouvs.FrequencePrime, colVersementAnnuelDansCTVU, context);
                colVersementDeBaseDansPoliceAjusteVU = _formuleHelper.VersementDeBaseDansPoliceAjusteVU(colVersementDeBaseDansPoliceAjusteVU, iMoisCourant, colFondsAccumuleFinInitialVU, donneesCouvs.FrequencePrime, colVersementDeBaseDeduction, colVersementDeBaseDansCTVU, colVersementDeBaseVU, context);
                colVersementDeBaseDansPoliceVU = _formuleHelper.VersementDeBaseDansPoliceVU(colVersementDeBaseDansPoliceVU, iMoisCourant, colFondsAccumuleFinInitialVU, colVersementDeBaseDansPoliceAjusteVU, colVersementDeBaseVU, context);
                colVersementDeBaseDansPoliceDansAnneeVU = _formuleHelper.VersementDeBaseDansPoliceDansAnneeVU(colVersementDeBaseDansPoliceDansAnneeVU, iMoisCourant, colRevenuInvestissementInitialVU, colVersementDeBaseDansPoliceVU, context);
                colVersementForfaitaireDansPoliceVU = _formuleHelper.VersementForfaitaireDansPoliceVU(colVersementForfaitaireDansPoliceVU, iMoisCourant, colFondsAccumuleFinInitialVU, colRevenuInvestissementInitialVU, colVersementForfaitaire, context);
                // The CT lump-sum formula reads the policy lump-sum column computed on the line
                // above.
                colVersementForfaitaireDansCTVU = _formuleHelper.VersementForfaitaireDansCTVU(colVersementForfaitaireDansCTVU, iMoisCourant, colRevenuInvestissementInitialVU, colVersementForfaitaire, colVersementForfaitaireDansPoliceVU, colFondsAccumuleFinInitialVU, context);
                // colFondsAccumuleCTVU is only reassigned after the transfer block, so the
                // CT-to-policy payment uses the previous month's CT fund column (null in month 1)
                // with this month's maximum annual premium and policy payments.
                colVersementCTVersPoliceVU = _formuleHelper.VersementCTVersPoliceVU(colVersementCTVersPoliceVU, iMoisCourant, colPrimeMaximaleAnnuelleVU, colVersementDeBaseDansPoliceDansAnneeVU, colVersementForfaitaireDansPoliceVU, colFondsAccumuleCTVU, context);
                // Each deposit type gets its own tax column from the same TauxTaxe, and
                // MontantTaxeTotalVU adds up the three, so the total must be computed after them.
                colMontantTaxeSurVersementDeBasePoliceVU = _formuleHelper.MontantTaxeSurVersementDeBasePoliceVU(colMontantTaxeSurVersementDeBasePoliceVU, iMoisCourant, donneesCouvs.TauxTaxe, 100000, donneesCouvs.ModeDepot, donneesCouvs.DureeFinDepot, colDeductionCOIAComblerTotalVU, colVersementDeBaseDansPoliceVU, context);
                colMontantTaxeSurVersementForfaitairePoliceVU = _formuleHelper.MontantTaxeSurVersementForfaitairePoliceVU(colMontantTaxeSurVersementForfaitairePoliceVU, iMoisCourant, donneesCouvs.TauxTaxe, 100000, colVersementForfaitaireDansPoliceVU, context);
                colMontantTaxeSurVersementCTVersPoliceVU = _formuleHelper.MontantTaxeSurVersementCTVersPoliceVU(colMontantTaxeSurVersementCTVersPoliceVU, iMoisCourant, donneesCouvs.TauxTaxe, 100000, colVersementCTVersPoliceVU, context);
                colMontantTaxeTotalVU = _formuleHelper.MontantTaxeTotalVU(colMontantTaxeTotalVU, iMoisCourant, colMontantTaxeSurVersementDeBasePoliceVU, colMontantTaxeSurVersementForfaitairePoliceVU, colMontantTaxeSurVersementCTVersPoliceVU, context);
                #endregion

                #region Colonnes pour les CBR
                // The fund before withdrawal and transfer starts from the previous month's end
                // fund column and takes in this month's policy payments, the CT-to-policy payment,
                // the COI deduction, the total tax and the scenario's illustrated rate.
                colFondsAccumuleAvantRetraitAvantTransfertCTVU = _formuleHelper.FondsAccumuleAvantRetraitAvantTransfertCTVU(colFondsAccumuleAvantRetraitAvantTransfertCTVU, iMoisCourant, colFondsAccumuleFinVU, colVersementDeBaseDansPoliceVU, colVersementForfaitaireDansPoliceVU, colVersementCTVersPoliceVU, colDeductionMensuelleCOICouvertureTotalVU, colMontantTaxeTotalVU, colTauxRendementIllustVU, context);
                colVersementDeBasePourCBRVU = _formuleHelper.VersementDeBasePourCBRVU(colVersementDeBasePourCBRVU, iMoisCourant, colVersementDeBaseDansPoliceVU, colVersementForfaitaireDansPoliceVU, colVersementCTVersPoliceVU, colCoutGCTotalVU, context);
                colVersementDeBasePourCBRDansAnneeVU = _formuleHelper.VersementDeBasePourCBRDansAnneeVU(colVersementDeBasePourCBRDansAnneeVU, iMoisCourant, colVersementDeBasePourCBRVU, context);
                colVersementDeBasePourCBRCumulatifVU = _formuleHelper.VersementDeBasePourCBRCumulatifVU(colVersementDeBasePourCBRCumulatifVU, iMoisCourant, colVersementDeBasePourCBRVU, context);
                // colCBRVU is reassigned only in the transfer block, so the CBR before withdrawal
                // carries forward the previous month's CBR, null in month 1.
                colCBRAvantRetraitAvantTransfertCTVU = _formuleHelper.CBRAvantRetraitAvantTransfertCTVU(colCBRAvantRetraitAvantTransfertCTVU, iMoisCourant, colCBRVU, colVersementDeBasePourCBRDansAnneeVU, colCNAP, context);
                // Surrender charge and surrender value are computed on the pre-withdrawal fund;
                // every formula of the withdrawal block below reads this surrender value.
                colFraisRachatAvantRetraitAvantTransfertCTVU = _formuleHelper.FraisRachatAvantRetraitAvantTransfertCTVU(colFraisRachatAvantRetraitAvantTransfertCTVU, iMoisCourant, colFondsAccumuleAvantRetraitAvantTransfertCTVU, donneesCouvs.PourcentageFraisRachatFonds, 100000, context);
                colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU = _formuleHelper.ValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU(colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, iMoisCourant, colFondsAccumuleAvantRetraitAvantTransfertCTVU, colFraisRachatAvantRetraitAvantTransfertCTVU, context);
                #endregion

                #region Colonnes pour la politique de retraits
                // The withdrawal chain runs gross withdrawal, its surrender charge, disposition,
                // CBR on the disposition, taxable amount, tax and net withdrawal, each reading the
                // ones before it, so the order of these calls must be kept.
                colRetraitBrutVU = _formuleHelper.RetraitBrutVU(colRetraitBrutVU, iMoisCourant, colRetraitInitialVU, colRetraitVU, donneesCouvs.TypeRetrait, colFondsAccumuleAvantRetraitAvantTransfertCTVU, donneesCouvs.PourcentageFraisRachatFonds, 100000, colCBRAvantRetraitAvantTransfertCTVU, colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, colTauxFiscaliteVU, context);
                colFraisRachatRetraitVU = _formuleHelper.FraisRachatRetraitVU(colFraisRachatRetraitVU, iMoisCourant, colRetraitVU, colRetraitBrutVU, donneesCouvs.PourcentageFraisRachatFonds, 100000, colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, context);
                colDispositionRetraitVU = _formuleHelper.DispositionRetraitVU(colDispositionRetraitVU, iMoisCourant, colRetraitVU, colRetraitBrutVU, colFraisRachatRetraitVU, colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, context);
                colCBRDispositionRetraitVU = _formuleHelper.CBRDispositionRetraitVU(colCBRDispositionRetraitVU, iMoisCourant, colRetraitVU, colDispositionRetraitVU, colCBRAvantRetraitAvantTransfertCTVU, colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, context);
                colMontantImposableSurRetraitVU = _formuleHelper.MontantImposableSurRetraitVU(colMontantImposableSurRetraitVU, iMoisCourant, colRetraitVU, colDispositionRetraitVU, colCBRDispositionRetraitVU, colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, context);
                colImpotSurRetraitVU = _formuleHelper.ImpotSurRetraitVU(colImpotSurRetraitVU, iMoisCourant, colRetraitVU, colMontantImposableSurRetraitVU, colTauxFiscaliteVU, colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, context);
                colRetraitNetVU = _formuleHelper.RetraitNetVU(colRetraitNetVU, iMoisCourant, colRetraitInitialVU, donneesCouvs.TypeRetrait, colRetraitVU, colRetraitBrutVU, colFraisRachatRetraitVU, colImpotSurRetraitVU, colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, context);
                // CBR and fund after withdrawal are derived from the pre-withdrawal values with
                // this month's disposition, taxable amount and gross withdrawal; the transfer
                // block below starts from them.
                colCBRApresRetraitAvantTransfertCTVU = _formuleHelper.CBRApresRetraitAvantTransfertCTVU(colCBRApresRetraitAvantTransfertCTVU, iMoisCourant, colCBRAvantRetraitAvantTransfertCTVU, colDispositionRetraitVU, colMontantImposableSurRetraitVU, context);
                colFondsAccumuleApresRetraitAvantTransfertCTVU = _formuleHelper.FondsAccumuleApresRetraitAvantTransfertCTVU(colFondsAccumuleApresRetraitAvantTransfertCTVU, iMoisCourant, colFondsAccumuleAvantRetraitAvantTransfertCTVU, colRetraitBrutVU, context);
                colFraisRachatApresRetraitAvantTransfertCTVU = _formuleHelper.FraisRachatApresRetraitAvantTransfertCTVU(colFraisRachatApresRetraitAvantTransfertCTVU, iMoisCourant, colFondsAccumuleApresRetraitAvantTransfertCTVU, donneesCouvs.PourcentageFraisRachatFonds, 100000, context);
                colValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU = _formuleHelper.ValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU(colValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU, iMoisCourant, colFondsAccumuleApresRetraitAvantTransfertCTVU, colFraisRachatApresRetraitAvantTransfertCTVU, context);
                #endregion

                #region Politique de transfert en CT
                // FondsAccumulePolicePreTestVU is not read by any later formula in the loop; it is
                // only appended to the table at the end.
                colFondsAccumulePolicePreTestVU = _formuleHelper.FondsAccumulePolicePreTestVU(colFondsAccumulePolicePreTestVU, iMoisCourant, colFondsAccumuleApresRetraitAvantTransfertCTVU, colReserveTheoriqueTotale, context);
                // The policy-to-CT transfer is computed from the post-withdrawal fund and
                // FondsMaxVU; the disposition, taxable amount and tax on the transfer that follow
                // each read this transfer column.
                colTransfertPoliceVersCTVU = _formuleHelper.TransfertPoliceVersCTVU(colTransfertPoliceVersCTVU, iMoisCourant, colFondsAccumuleApresRetraitAvantTransfertCTVU, colFondsMaxVU, context);
                colCBRDispositionTransfertCTVU = _formuleHelper.CBRDispositionTransfertCTVU(colCBRDispositionTransfertCTVU, iMoisCourant, colFondsAccumuleApresRetraitAvantTransfertCTVU, colFondsMaxVU, colTransfertPoliceVersCTVU, colCBRApresRetraitAvantTransfertCTVU, colValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU, context);
                colMontantImposableSurTransfertCTVU = _formuleHelper.MontantImposableSurTransfertCTVU(colMontantImposableSurTransfertCTVU, iMoisCourant, colFondsAccumuleApresRetraitAvantTransfertCTVU, colFondsMaxVU, colTransfertPoliceVersCTVU, colCBRDispositionTransfertCTVU, context);
                colImpotSurTransfertCTVU = _formuleHelper.ImpotSurTransfertCTVU(colImpotSurTransfertCTVU, iMoisCourant, colFondsAccumuleApresRetraitAvantTransfertCTVU, colFondsMaxVU, colMontantImposableSurTransfertCTVU, colTauxFiscaliteVU, context);
                // colCBRVU and colFondsAccumuleFinVU get this month's column here; earlier blocks
                // of the next month read them as the previous month's values, so moving these
                // calls up would change what those blocks see.
                colCBRVU = _formuleHelper.CBRVU(colCBRVU, iMoisCourant, colCBRApresRetraitAvantTransfertCTVU, colTransfertPoliceVersCTVU, colMontantImposableSurTransfertCTVU, context);
                colFondsAccumuleFinVU = _formuleHelper.FondsAccumuleFinVU(colFondsAccumuleFinVU, iMoisCourant, colFondsAccumuleApresRetraitAvantTransfertCTVU, colTransfertPoliceVersCTVU, context);
                // Read by Portion1FMax250VU at the start of the next month.
                colFondsAccumulePoliceApresTestVU = _formuleHelper.FondsAccumulePoliceApresTestVU(colFondsAccumulePoliceApresTestVU, iMoisCourant, colReserveTheoriqueTotale, colFondsAccumuleFinVU, context);
                // PTEMaxVU and EspaceFiscalDisponibleVU read this month's FondsMaxVU and end fund,
                // so they must follow FondsAccumuleFinVU.
                colPTEMaxVU = _formuleHelper.PTEMaxVU(colPTEMaxVU, iMoisCourant, colFondsMaxVU, colReserveTheoriqueTotale, context);
                colEspaceFiscalDisponibleVU = _formuleHelper.EspaceFiscalDisponibleVU(colEspaceFiscalDisponibleVU, iMoisCourant, colPTEMaxVU, colFondsAccumuleFinVU, colReserveTheoriqueTotale, context);
                #endregion

                #region Et enfin les colonnes d'après projection globale
                // The CT fund combines this month's CT payments, the policy-to-CT transfer, the
                // CT-to-policy payment and the CT return rate; VersementCTVersPoliceVU reads it at
                // the next month.
                colFondsAccumuleCTVU = _formuleHelper.FondsAccumuleCTVU(colFondsAccumuleCTVU, iMoisCourant, colVersementDeBaseDansCTVU, colVersementForfaitaireDansCTVU, colTransfertPoliceVersCTVU, colVersementCTVersPoliceVU, colTauxRendementCT, context);
                // Surrender charge and value are computed again here on the end-of-month fund,
                // after the transfer, with the same PourcentageFraisRachatFonds as the
                // pre-withdrawal ones.
                colFraisRachatVU = _formuleHelper.FraisRachatVU(colFraisRachatVU, iMoisCourant, colFondsAccumuleFinVU, donneesCouvs.PourcentageFraisRachatFonds, 100000, context);
                colValeurDeRachatDuFondsVU = _formuleHelper.ValeurDeRachatDuFondsVU(colValeurDeRachatDuFondsVU, iMoisCourant, colFondsAccumuleFinVU, colFraisRachatVU, context);
                // The death benefit is reassigned here and read by Espace8PctDebutVU at the start
                // of the next month.
                colBeneficePayableAuDecesVU = _formuleHelper.BeneficePayableAuDecesVU(colBeneficePayableAuDecesVU, iMoisCourant, colFondsAccumuleFinVU, colMontantAssuranceVie, context);  
                colVariationFondsAccumuleFinVU = _formuleHelper.VariationFondsAccumuleFinVU(colVariationFondsAccumuleFinVU, iMoisCourant, colFondsAccumuleFinVU, context);
                // The layer count for the scenario is saved before CoucheFondsVU, which receives
                // the whole NbrCoucheFondsVU collection, so the comparison below can detect
                // whether that call increased it.
                nbrCouche = donneesCouvs.NbrCoucheFondsVU[context.ScenarioEnCours - 1];
                colonnesCouches.colsCoucheFondsVU = _formuleHelper.CoucheFondsVU(colonnesCouches.colsCoucheFondsVU, iMoisCourant, donneesCouvs.NbrCoucheFondsVU, colVariationFondsAccumuleFinVU, colEspace8PctDebutVU, donneesCouvs.AgeAtteintReservePTEVU, context);
                // When the count grew, say from 1 to 2, the PTE sub-workflow is rerun with the new
                // count on the same colonnesCouches before the next month's formulas read
                // colsTauxReservePTEVU.
                if (donneesCouvs.NbrCoucheFondsVU[context.ScenarioEnCours - 1] > nbrCouche){
                    wfFiscalitePTE.CalculerTableau(tableau, donneesCouvs, context.ScenarioEnCours, donneesCouvs.NbrCoucheFondsVU[context.ScenarioEnCours - 1], colonnesCouches);
                }
                

                // From here on the formulas summarise the month: investment income, taxable
                // amounts and taxes, totals and cumulative payments; none of these columns is read
                // by the earlier blocks of the loop.
                colRevenuInvestissementVU = _formuleHelper.RevenuInvestissementVU(colRevenuInvestissementVU, iMoisCourant, colFondsAccumuleFinVU, colVersementDeBaseDansPoliceVU, colMontantTaxeSurVersementDeBasePoliceVU, colVersementForfaitaireDansPoliceVU, colMontantTaxeSurVersementForfaitairePoliceVU, colRetraitBrutVU, colTransfertPoliceVersCTVU, colVersementCTVersPoliceVU, colMontantTaxeSurVersementCTVersPoliceVU, colDeductionMensuelleCOICouvertureTotalVU, context);
                colMontantImposableSurRetraitEtOuTransfertVersCTVU = _formuleHelper.MontantImposableSurRetraitEtOuTransfertVersCTVU(colMontantImposableSurRetraitEtOuTransfertVersCTVU, iMoisCourant, colMontantImposableSurRetraitVU, colMontantImposableSurTransfertCTVU, context);
                // The taxable CT interest reads the CT fund computed at the start of this block
                // together with the flows that moved in and out of CT this month.
                colMontantImposableSurRevenuInteretCTVU = _formuleHelper.MontantImposableSurRevenuInteretCTVU(colMontantImposableSurRevenuInteretCTVU, iMoisCourant, colFondsAccumuleCTVU, colVersementDeBaseDansCTVU, colVersementForfaitaireDansCTVU, colTransfertPoliceVersCTVU, colVersementCTVersPoliceVU, context);
                // CBR and taxable amount on a full surrender are based on the end-of-month
                // surrender value and this month's CBR.
                colCBRRachatTotalVU = _formuleHelper.CBRRachatTotalVU(colCBRRachatTotalVU, iMoisCourant, colValeurDeRachatDuFondsVU, colCBRVU, context);
                colMontantImposableFondsSiRachatTotalVU = _formuleHelper.MontantImposableFondsSiRachatTotalVU(colMontantImposableFondsSiRachatTotalVU, iMoisCourant, colValeurDeRachatDuFondsVU, colCBRRachatTotalVU, context);
                colImpotSurRetraitEtOuTransfertVersCTVU = _formuleHelper.ImpotSurRetraitEtOuTransfertVersCTVU(colImpotSurRetraitEtOuTransfertVersCTVU, iMoisCourant, colImpotSurRetraitVU, colImpotSurTransfertCTVU, context);
                colImpotSurRevenuInteretCTVU = _formuleHelper.ImpotSurRevenuInteretCTVU(colImpotSurRevenuInteretCTVU, iMoisCourant, colTauxFiscaliteVU, colMontantImposableSurRevenuInteretCTVU, context);
                // The total tax needs both the withdrawal-and-transfer tax and the CT interest tax
                // computed on the two lines above.
                colImpotTotalVU = _formuleHelper.ImpotTotalVU(colImpotTotalVU, iMoisCourant, colImpotSurRetraitEtOuTransfertVersCTVU, colImpotSurRevenuInteretCTVU, context);
                colVersementTotalDansPoliceVU = _formuleHelper.VersementTotalDansPoliceVU(colVersementTotalDansPoliceVU, iMoisCourant, colVersementDeBaseDansPoliceVU, colVersementForfaitaireDansPoliceVU, colVersementCTVersPoliceVU, context);
                colVersementTotalDansCTVU = _formuleHelper.VersementTotalDansCTVU(colVersementTotalDansCTVU, iMoisCourant, colVersementDeBaseDansCTVU, colVersementForfaitaireDansCTVU, context);
                colEpargneVU = _formuleHelper.EpargneVU(colEpargneVU, iMoisCourant, colVersementDeBaseDansPoliceVU, colMontantTaxeSurVersementDeBasePoliceVU, colDeductionMensuelleCOICouvertureTotalVU, colVersementForfaitaireDansPoliceVU, colMontantTaxeSurVersementForfaitairePoliceVU, colRetraitBrutVU, colVersementCTVersPoliceVU, colMontantTaxeSurVersementCTVersPoliceVU, colTransfertPoliceVersCTVU, context);
                colValeurDeRachatDuFondsPlusCTVU = _formuleHelper.ValeurDeRachatDuFondsPlusCTVU(colValeurDeRachatDuFondsPlusCTVU, iMoisCourant, colValeurDeRachatDuFondsVU, colFondsAccumuleCTVU, context);
                // Reads the monthly total payment into the policy computed on the line above; the
                // column returned last month is passed back in like every other formula.
                colVersementTotalCumulatifDansPoliceVU = _formuleHelper.VersementTotalCumulatifDansPoliceVU(colVersementTotalCumulatifDansPoliceVU, iMoisCourant, colVersementTotalDansPoliceVU, context);
                #endregion

                // Moving to the next month only after all blocks have run is what lets the next
                // pass read this month's end values.
                iMoisCourant++;
            }
            // Columns are appended only after the last month, in this order, which becomes their
            // order in the table after the columns already present; nulls are skipped by
            // AjouteColonne.
            AjouteColonne(context, colSommeReservesCouchesFondsSupplementaireVU);
            // The per-coverage list goes through the list overload and is added with AddRange.
            AjouteColonne(context, colFondsMaxRespectantPTEParCouvVU);
            AjouteColonne(context, colFondsMaxRespectantPTEParCouvTotalVU);
            AjouteColonne(context, colFondsMaxRespectantPTEVU);
            AjouteColonne(context, colEspace8PctDebutVU);
            AjouteColonne(context, colFondsMaxRespectant8PctVU);
            AjouteColonne(context, colPortion1FMax250VU);
            AjouteColonne(context, colPortion2FMax250VU);
            AjouteColonne(context, colPortion3FMax250VU);
            AjouteColonne(context, colFondsMaxRespectant250PctVU);
            AjouteColonne(context, colFondsMaxVU);
            AjouteColonne(context, colPrimeMaximaleAnnuelleVU);
            AjouteColonne(context, colVersementAnnuelDansCTVU);
            AjouteColonne(context, colVersementDeBaseDansCTVU);
            AjouteColonne(context, colVersementDeBaseDansPoliceAjusteVU);
            AjouteColonne(context, colVersementDeBaseDansPoliceVU);
            AjouteColonne(context, colVersementDeBaseDansPoliceDansAnneeVU);
            AjouteColonne(context, colVersementForfaitaireDansPoliceVU);
            AjouteColonne(context, colVersementForfaitaireDansCTVU);
            AjouteColonne(context, colVersementCTVersPoliceVU);
            AjouteColonne(context, colMontantTaxeSurVersementDeBasePoliceVU);
            AjouteColonne(context, colMontantTaxeSurVersementForfaitairePoliceVU);
            AjouteColonne(context, colMontantTaxeSurVersementCTVersPoliceVU);
            AjouteColonne(context, colMontantTaxeTotalVU);
            AjouteColonne(context, colFondsAccumuleAvantRetraitAvantTransfertCTVU);
            AjouteColonne(context, colVersementDeBasePourCBRVU);
            AjouteColonne(context, colVersementDeBasePourCBRDansAnneeVU);
            AjouteColonne(context, colVersementDeBasePourCBRCumulatifVU);
            AjouteColonne(context, colCBRAvantRetraitAvantTransfertCTVU);
            AjouteColonne(context, colFraisRachatAvantRetraitAvantTransfertCTVU);
            AjouteColonne(context, colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU);
            AjouteColonne(context, colRetraitBrutVU);
            AjouteColonne(context, colFraisRachatRetraitVU);
            AjouteColonne(context, colDispositionRetraitVU);
            AjouteColonne(context, colCBRDispositionRetraitVU);
            AjouteColonne(context, colMontantImposableSurRetraitVU);
            AjouteColonne(context, colImpotSurRetraitVU);
            AjouteColonne(context, colRetraitNetVU);
            AjouteColonne(context, colCBRApresRetraitAvantTransfertCTVU);
            AjouteColonne(context, colFondsAccumuleApresRetraitAvantTransfertCTVU);
            AjouteColonne(context, colFraisRachatApresRetraitAvantTransfertCTVU);
            AjouteColonne(context, colValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU);
            AjouteColonne(context, colFondsAccumulePolicePreTestVU);
            AjouteColonne(context, colTransfertPoliceVersCTVU);
            AjouteColonne(context, colCBRDispositionTransfertCTVU);
            AjouteColonne(context, colMontantImposableSurTransfertCTVU);
            AjouteColonne(context, colImpotSurTransfertCTVU);
            AjouteColonne(context, colCBRVU);
            AjouteColonne(context, colFondsAccumuleFinVU);
            AjouteColonne(context, colFondsAccumulePoliceApresTestVU);
            AjouteColonne(context, colPTEMaxVU);
            AjouteColonne(context, colEspaceFiscalDisponibleVU);
            AjouteColonne(context, colFondsAccumuleCTVU);
            AjouteColonne(context, colFraisRachatVU);
            AjouteColonne(context, colValeurDeRachatDuFondsVU);
            AjouteColonne(context, colBeneficePayableAuDecesVU);
            AjouteColonne(context, colVariationFondsAccumuleFinVU);
            // Layer columns come from the shared colonnesCouches as last replaced by
            // CoucheFondsVU, and are added through the list overload.
            AjouteColonne(context, colonnesCouches.colsCoucheFondsVU);
            AjouteColonne(context, colRevenuInvestissementVU);
            AjouteColonne(context, colMontantImposableSurRetraitEtOuTransfertVersCTVU);
            AjouteColonne(context, colMontantImposableSurRevenuInteretCTVU);
            AjouteColonne(context, colCBRRachatTotalVU);
            AjouteColonne(context, colMontantImposableFondsSiRachatTotalVU);
            AjouteColonne(context, colImpotSurRetraitEtOuTransfertVersCTVU);
            AjouteColonne(context, colImpotSurRevenuInteretCTVU);
            AjouteColonne(context, colImpotTotalVU);
            AjouteColonne(context, colVersementTotalDansPoliceVU);
            AjouteColonne(context, colVersementTotalDansCTVU);
            AjouteColonne(context, colEpargneVU);
            AjouteColonne(context, colValeurDeRachatDuFondsPlusCTVU);
            AjouteColonne(context, colVersementTotalCumulatifDansPoliceVU);
        }

        /// <summary>
        /// Méthode permettant l'ajout d'une colonne au tableau
        /// </summary>
        /// <param name="context">Le context de projection global</param>
        /// <param name="colonne">La colonne à ajouter au tableau</param>
        private void AjouteColonne(IProjectionGlobaleContext context, IColonne colonne)
        {
            // A null column, left when its formula never ran or returned null, is skipped rather
            // than added.
            if (colonne != null)
            {
                context.Tableau.ColonneElements.Add(colonne);
            }
        }

        /// <summary>
        /// List overload used for the per-coverage and layer columns; a null list is skipped, and
        /// its items are added in list order without a null check on each item.
        /// </summary>
        private void AjouteColonne(IProjectionGlobaleContext context, List<IColonne> colonnes)
        {
            if (colonnes != null)
            {
                context.Tableau.ColonneElements.AddRange(colonnes);
            }
        }
    }
}
