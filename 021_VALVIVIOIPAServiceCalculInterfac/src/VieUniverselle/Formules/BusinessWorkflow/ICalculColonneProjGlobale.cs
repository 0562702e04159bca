/*
 * Declares the column calculations of a global projection: each member returns an IColonne, or a
 * list of them, from coverages, scalar settings and other columns, and every member takes the same
 * IProjectionGlobaleContext as its last argument. The columns form a dependency graph, so the
 * signatures fix the order of calls: a column has to exist before any member that takes it as a
 * parameter. Members with an int iDuree also receive the column they produce, and several of them
 * depend on each other in cycles, so a caller has to advance those together through iDuree. Each
 * CumulAnnuel member takes only an already built column and the context.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessWorkflow
{
    /// <summary>
    /// Only the members taking IEnumerable&lt;ICouverture&gt; read coverages directly; the others
    /// derive their results from those columns, from plain lists and decimals, or from the context
    /// alone.
    /// </summary>
    public interface ICalculColonneProjGlobale
    {
        /// <summary>
        /// AgeIllustrationPlusUnVU is derived from this column and not from the coverages, so this
        /// call has to come first.
        /// </summary>
        IColonne AgeIllustrationVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        IColonne AgeIllustrationPlusUnVU(IColonne colAgeIllustrationVU, IProjectionGlobaleContext context);

        /// <summary>
        /// Takes the column from DateProjectionIllustrationVU, which needs only the context, so
        /// that member runs first.
        /// </summary>
        IColonne AnneeIllustrationVU(IColonne colDateProjectionIllustrationVU, IProjectionGlobaleContext context);

        /// <summary>
        /// Each member that has an int iDuree also takes, as its first parameter, a column named
        /// like its own result, so a partly built column can be handed back in along with the
        /// index. This one also needs FondsAccumuleFinVU and MontantAssuranceVieTotalVU, and its
        /// result feeds Espace8PctDebutVU and, through its annual cumul, TriAuDecesVU.
        /// </summary>
        IColonne BeneficePayableAuDecesVU(
            IColonne colBeneficePayableAuDecesVU,
            int iDuree,
            IColonne colFondsAccumuleFinVU,
            IColonne colMontantAssuranceVieTotalVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Runs only after BeneficePayableAuDecesVU has produced its column, since that column is
        /// its only data input.
        /// </summary>
        IColonne BeneficePayableAuDecesVUCumulAnnuel(
            IColonne colBeneficePayableAuDecesVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Needs DispositionRetraitVU and MontantImposableSurRetraitVU, so the Retrait members have
        /// to be done for the index before this one; its result goes on to
        /// CBRDispositionTransfertCTVU and CBRVU.
        /// </summary>
        IColonne CBRApresRetraitAvantTransfertCTVU(
            IColonne colCBRApresRetraitAvantTransfertCTVU,
            int iDuree,
            IColonne colCBRAvantRetraitAvantTransfertCTVU,
            IColonne colDispositionRetraitVU,
            IColonne colMontantImposableSurRetraitVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Takes CBRVU, yet CBRVU is built from CBRApresRetraitAvantTransfertCTVU, which needs this
        /// column. The five CBR members Avant, DispositionRetrait, Apres, DispositionTransfertCT
        /// and CBRVU therefore form a cycle and cannot each be filled in full one after another;
        /// the shared iDuree is what lets a caller advance them together. CNAPTotalVU and
        /// VersementDeBasePourCBRVU must also be ready.
        /// </summary>
        IColonne CBRAvantRetraitAvantTransfertCTVU(
            IColonne colCBRAvantRetraitAvantTransfertCTVU,
            int iDuree,
            IColonne colCBRVU,
            IColonne colVersementDeBasePourCBRVU,
            IColonne colCNAPTotalVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Combines RetraitVU, DispositionRetraitVU, the pre-withdrawal CBR and
        /// ValeurRachatFondsAvantRetraitAvantTransfertCTVU; MontantImposableSurRetraitVU reads its
        /// result, and that column in turn feeds CBRApresRetraitAvantTransfertCTVU.
        /// </summary>
        IColonne CBRDispositionRetraitVU(
            IColonne colCBRDispositionRetraitVU,
            int iDuree,
            IColonne colRetraitVU,
            IColonne colDispositionRetraitVU,
            IColonne colCBRAvantRetraitAvantTransfertCTVU,
            IColonne colValeurRachatFondsAvantRetraitAvantTransfertCTVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Needs FondsMaxVU, so the whole chain of maxima (PTE, 8Pct, the three portions, 250Pct,
        /// FondsMaxVU) has to be built for the index first; its result feeds
        /// MontantImposableSurTransfertCTVU and from there CBRVU.
        /// </summary>
        IColonne CBRDispositionTransfertCTVU(
            IColonne colCBRDispositionTransfertCTVU,
            int iDuree,
            IColonne colFondsAccumuleApresRetraitAvantTransfertCTVU,
            IColonne colFondsMaxVU,
            IColonne colTransfertPoliceVersCTVU,
            IColonne colCBRApresRetraitAvantTransfertCTVU,
            IColonne colValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Reads CBRVU and ValeurDeRachatDuFondsVU once both exist;
        /// MontantImposableFondsSiRachatTotalVU is the only other member that takes its column.
        /// </summary>
        IColonne CBRRachatTotalVU(
            IColonne colCBRRachatTotalVU,
            int iDuree,
            IColonne colValeurDeRachatDuFondsVU,
            IColonne colCBRVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Closes the CBR cycle: fed by CBRApresRetraitAvantTransfertCTVU, TransfertPoliceVersCTVU
        /// and MontantImposableSurTransfertCTVU, and read back by CBRAvantRetraitAvantTransfertCTVU
        /// and CBRRachatTotalVU.
        /// </summary>
        IColonne CBRVU(
            IColonne colCBRVU,
            int iDuree,
            IColonne colCBRApresRetraitAvantTransfertCTVU,
            IColonne colTransfertPoliceVersCTVU,
            IColonne colMontantImposableSurTransfertCTVU,
            IProjectionGlobaleContext context);

        IColonne CBRVUCumulAnnuel(
            IColonne colCBRVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// No member here takes this column as input apart from its own annual cumul.
        /// </summary>
        IColonne CNAPCumulatifTotalVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        IColonne CNAPCumulatifTotalVUCumulAnnuel(
            IColonne colCNAPCumulatifTotalVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// CBRAvantRetraitAvantTransfertCTVU takes this column, so it has to be ready before the
        /// CBR cycle starts.
        /// </summary>
        IColonne CNAPTotalVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        IColonne CNAPTotalVUCumulAnnuel(
            IColonne colCNAPTotalVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Derived from the CommissionDepotPoliceVU column and pourcentageBoni, so it follows that
        /// member.
        /// </summary>
        IColonne CommissionBoniDepotPoliceVU(
            decimal pourcentageBoni,
            IColonne colCommissionDepotPoliceVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// The deposit commission chain runs PrimeCommissionableVU, this,
        /// CommissionBoniDepotPoliceVU, CommissionTotaleDepotPoliceVU, then
        /// CommissionTotaleAvecDepotVU.
        /// </summary>
        IColonne CommissionDepotPoliceVU(
            IColonne colPrimeCommissionableVU,
            decimal tauxDeCommissionDepotVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Last step of the commission chain; it joins the coverage-based CommissionTotaleVU with
        /// the deposit total, so both must exist first.
        /// </summary>
        IColonne CommissionTotaleAvecDepotVU(
            IColonne colCommissionTotaleVU,
            IColonne colCommissionTotaleDepotPoliceVU,
            IProjectionGlobaleContext context);

        IColonne CommissionTotaleDepotPoliceVU(
            IColonne colCommissionDepotPoliceVU,
            IColonne colCommissionBoniDepotPoliceVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Read from the coverages alone, independently of the deposit commission chain.
        /// </summary>
        IColonne CommissionTotaleVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Receives and returns a List&lt;IColonne&gt; instead of one column; the same list and
        /// nbrCoucheFondsVU are later handed to SommeReservesCouchesFondsSupplementaireVU and
        /// FondsMaxRespectant8PctVU. Its column inputs VariationFondsAccumuleFinVU and
        /// Espace8PctDebutVU both trace back to FondsAccumuleFinVU, so for an index it follows that
        /// column.
        /// </summary>
        List<IColonne> CoucheFondsVU(
            List<IColonne> colsCoucheFondsVU,
            int iDuree,
            List<int> nbrCoucheFondsVU,
            IColonne colVariationFondsAccumuleFinVU,
            IColonne colEspace8PctDebutVU,
            List<List<decimal>> ageAtteintReservePTEVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Each Cout total in this group comes from the coverages alone and has a matching annual
        /// cumul that takes only its column.
        /// </summary>
        IColonne CoutACTotalVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        IColonne CoutACTotalVUCumulAnnuel(
            IColonne colCoutACTotalVU,
            IProjectionGlobaleContext context);

        IColonne CoutGAETotalVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        IColonne CoutGAETotalVUCumulAnnuel(
            IColonne colCoutGAETotalVU,
            IProjectionGlobaleContext context);

        IColonne CoutGATotalVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        IColonne CoutGATotalVUCumulAnnuel(
            IColonne colCoutGATotalVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Takes all five coverage-based Cout totals, so CoutMMATotalVU, CoutACTotalVU,
        /// CoutGATotalVU, CoutGAETotalVU and CoutVMITotalVU run first; VersementDeBasePourCBRVU
        /// reads the result.
        /// </summary>
        IColonne CoutGCTotalVU(
            IColonne colCoutMMATotalVU,
            IColonne colCoutACTotalVU,
            IColonne colCoutGATotalVU,
            IColonne colCoutGAETotalVU,
            IColonne colCoutVMITotalVU,
            IProjectionGlobaleContext context);

        IColonne CoutGCTotalVUCumulAnnuel(
            IColonne colCoutGCTotalVU,
            IProjectionGlobaleContext context);

        IColonne CoutMMATotalVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        IColonne CoutMMATotalVUCumulAnnuel(
            IColonne colCoutMMATotalVU,
            IProjectionGlobaleContext context);

        IColonne CoutVMITotalVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        IColonne CoutVMITotalVUCumulAnnuel(
            IColonne colCoutVMITotalVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Needs nothing but the context, so it can be computed before any other column.
        /// </summary>
        IColonne DateProjectionIllustrationVU(IProjectionGlobaleContext context);

        /// <summary>
        /// MontantTaxeSurVersementMinimumAnnuelVU, MontantTaxeSurVersementDeBasePoliceVU,
        /// VersementDeBaseVU and VersementMinimumVU all take this column, so it precedes every
        /// Versement computation.
        /// </summary>
        IColonne DeductionCOIAComblerTotalVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// FondsAccumuleAvantRetraitAvantTransfertCTVU, EpargneVU and RevenuInvestissementVU all
        /// read this same column.
        /// </summary>
        IColonne DeductionMensuelleCOICouvertureTotalVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        IColonne DeductionMensuelleCOICouvertureTotalVUCumulAnnuel(
            IColonne colDeductionMensuelleCOICouvertureTotalVU,
            IProjectionGlobaleContext context);

        IColonne DeductionMensuelleCOIAssVieTotalVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        IColonne DeductionMensuelleCOIAssVieTotalVUCumulAnnuel(
            IColonne colDeductionMensuelleCOIAssVieTotalVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Goes straight from the coverages to an annual cumul with no non-cumulated counterpart in
        /// this interface; PrimeCommissionableVU consumes it.
        /// </summary>
        IColonne DeductionMensuelleCOICouverturePourCommissionTotalVUCumulAnnuel(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        IColonne DeductionMensuelleSurprimeTotaleVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        IColonne DeductionMensuelleSurprimeTotaleVUCumulAnnuel(
            IColonne colDeductionMensuelleSurprimeTotaleVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Needs FraisRachatRetraitVU, which needs RetraitBrutVU, so for an index the order is
        /// RetraitBrutVU, FraisRachatRetraitVU, this, then CBRDispositionRetraitVU and
        /// MontantImposableSurRetraitVU.
        /// </summary>
        IColonne DispositionRetraitVU(
            IColonne colDispositionRetraitVU,
            int iDuree,
            IColonne colRetraitVU,
            IColonne colRetraitBrutVU,
            IColonne colFraisRachatRetraitVU,
            IColonne colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Opens the PTE chain together with DureePaiementDotationPTEVU; both read the same
        /// ageAtteintReservePTEVU table, and most later PTE members take this column.
        /// </summary>
        IColonne DureeDotationPTEVU(List<List<decimal>> ageAtteintReservePTEVU, IProjectionGlobaleContext context);

        /// <summary>
        /// Depends on the context alone, and no member here takes its column as a parameter.
        /// </summary>
        IColonne DureeIllustrationVU(IProjectionGlobaleContext context);

        /// <summary>
        /// Its only consumer is MomentInterpolationPTEVU, besides TauxReservePTEVU, which takes it
        /// directly.
        /// </summary>
        IColonne DureePaiementDotationPTEVU(List<List<decimal>> ageAtteintReservePTEVU, IProjectionGlobaleContext context);

        /// <summary>
        /// Needs BeneficePayableAuDecesVU for the same index; CoucheFondsVU and
        /// FondsMaxRespectant8PctVU read the result.
        /// </summary>
        IColonne Espace8PctDebutVU(
            IColonne colEspace8PctDebutVU,
            int iDuree,
            IColonne colMontantAssuranceVieTotalVU,
            IColonne colBeneficePayableAuDecesVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Takes the same nine flow columns that RevenuInvestissementVU takes, without
        /// FondsAccumuleFinVU; because TransfertPoliceVersCTVU is among them, it comes after the
        /// transfer for the index.
        /// </summary>
        IColonne EpargneVU(
            IColonne colEpargneVU,
            int iDuree,
            IColonne colVersementDeBaseDansPoliceVU,
            IColonne colMontantTaxeSurVersementDeBasePoliceVU,
            IColonne colDeductionMensuelleCOICouvertureTotalVU,
            IColonne colVersementForfaitaireDansPoliceVU,
            IColonne colMontantTaxeSurVersementForfaitairePoliceVU,
            IColonne colRetraitBrutVU,
            IColonne colVersementCTVersPoliceVU,
            IColonne colMontantTaxeSurVersementCTVersPolice,
            IColonne colTransfertPoliceVersCTVU,
            IProjectionGlobaleContext context);

        IColonne EpargneVUCumulAnnuel(
            IColonne colEpargneVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Needs PTEMaxVU, which needs FondsMaxVU, so it follows the whole chain of maxima.
        /// </summary>
        IColonne EspaceFiscalDisponibleVU(
            IColonne colEspaceFiscalDisponibleVU,
            int iDuree,
            IColonne colPTEMaxVU,
            IColonne colFondsAccumuleFinVU,
            IColonne colReserveTheoriqueTotaleVU,
            IProjectionGlobaleContext context);

        IColonne EspaceFiscalDisponibleVUCumulAnnuel(
            IColonne colEspaceFiscalDisponibleVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Second step of the FondsAccumule cycle: after RetraitBrutVU for the index;
        /// TransfertPoliceVersCTVU, the Apres surrender charge, the CT transfer tax columns and
        /// FondsAccumulePolicePreTestVU all read this intermediate column.
        /// </summary>
        IColonne FondsAccumuleApresRetraitAvantTransfertCTVU(
            IColonne colFondsAccumuleApresRetraitAvantTransfertCTVU,
            int iDuree,
            IColonne colFondsAccumuleAvantRetraitAvantTransfertCTVU,
            IColonne colRetraitBrutVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Opens the FondsAccumule cycle yet takes FondsAccumuleFinVU, its last step, along with
        /// the Versement columns, DeductionMensuelleCOICouvertureTotalVU, MontantTaxeTotalVU and
        /// TauxRendementIllustVU. VersementCTVersPoliceVU in turn depends on
        /// PrimeMaximaleAnnuelleVU and FondsMaxVU, so all of these must be available for the index
        /// before this call.
        /// </summary>
        IColonne FondsAccumuleAvantRetraitAvantTransfertCTVU(
            IColonne colFondsAccumuleAvantRetraitAvantTransfertCTVU,
            int iDuree,
            IColonne colFondsAccumuleFinVU,
            IColonne colVersementDeBaseDansPoliceVU,
            IColonne colVersementForfaitaireDansPoliceVU,
            IColonne colVersementCTVersPoliceVU,
            IColonne colDeductionMensuelleCOICouvertureTotalVU,
            IColonne colMontantTaxeTotalVU,
            IColonne colTauxRendementIllustVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// TransfertPoliceVersCTVU flows in from the policy side, while VersementCTVersPoliceVU
        /// both feeds this column and takes it as input, a second cycle the stepwise iDuree calls
        /// must resolve.
        /// </summary>
        IColonne FondsAccumuleCTVU(
            IColonne colFondsAccumuleCTVU,
            int iDuree,
            IColonne colVersementDeBaseDansCTVU,
            IColonne colVersementForfaitaireDansCTVU,
            IColonne colTransfertPoliceVersCTVU,
            IColonne colVersementCTVersPoliceVU,
            IColonne colTauxRendementCTVU,
            IProjectionGlobaleContext context);

        IColonne FondsAccumuleCTVUCumulAnnuel(
            IColonne colFondsAccumuleCTVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Last step of the FondsAccumule cycle, reached after TransfertPoliceVersCTVU;
        /// FraisRachatVU, ValeurDeRachatDuFondsVU, BeneficePayableAuDecesVU,
        /// VariationFondsAccumuleFinVU, EspaceFiscalDisponibleVU and RevenuInvestissementVU all
        /// read it.
        /// </summary>
        IColonne FondsAccumuleFinVU(
            IColonne colFondsAccumuleFinVU,
            int iDuree,
            IColonne colFondsAccumuleApresRetraitAvantTransfertCTVU,
            IColonne colTransfertPoliceVersCTVU,
            IProjectionGlobaleContext context);

        IColonne FondsAccumuleFinVUCumulAnnuel(
            IColonne colFondsAccumuleFinVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Reads the after-withdrawal column rather than FondsAccumuleFinVU, so it can be computed
        /// before the transfer; only its annual cumul consumes it.
        /// </summary>
        IColonne FondsAccumulePolicePreTestVU(
            IColonne colFondsAccumulePolicePreTestVU,
            int iDuree,
            IColonne colFondsAccumuleApresRetraitAvantTransfertCTVU,
            IColonne colReserveTheoriqueTotaleVU,
            IProjectionGlobaleContext context);

        IColonne FondsAccumulePolicePreTestVUCumulAnnuel(
            IColonne colFondsAccumulePolicePreTestVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Reads FondsAccumuleFinVU and feeds Portion1FMax250VU, which leads to FondsMaxVU, which
        /// TransfertPoliceVersCTVU needs before FondsAccumuleFinVU exists; this loop again has to
        /// be resolved through the stepwise iDuree calls.
        /// </summary>
        IColonne FondsAccumulePoliceApresTestVU(
            IColonne colFondsAccumulePoliceApresTestVU,
            int iDuree,
            IColonne colReserveTheoriqueTotaleVU,
            IColonne colFondsAccumuleFinVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Built only from the three portion columns; Portion2FMax250VU needs the PTE and 8Pct
        /// maxima, so those come first.
        /// </summary>
        IColonne FondsMaxRespectant250PctVU(
            IColonne colFondsMaxRespectant250PctVU,
            int iDuree,
            IColonne colPortion1FMax250VU,
            IColonne colPortion2FMax250VU,
            IColonne colPortion3FMax250VU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Needs the PTE rate list, the layer list from CoucheFondsVU and
        /// SommeReservesCouchesFondsSupplementaireVU, so both layer members run first for the
        /// index.
        /// </summary>
        IColonne FondsMaxRespectant8PctVU(
            IColonne colFondsMaxRespectant8PctVU,
            int iDuree,
            List<IColonne> colsTauxReservePTEVU,
            IColonne colMontantAssuranceVieTotalVU,
            IColonne colEspace8PctDebutVU,
            IColonne colReserveTheoriqueTotaleVU,
            List<IColonne> colsCoucheFondsVU,
            IColonne colSommeReservesCouchesFondsSupplementaireVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Turns the list from FondsMaxRespectantPTEParCouvVU into the single column that
        /// FondsMaxRespectantPTEVU takes.
        /// </summary>
        IColonne FondsMaxRespectantPTEParCouvTotalVU(
            IColonne colFondsMaxRespectantPTEParCouvTotalVU,
            int iDuree,
            List<IColonne> colsFondsMaxRespectantPTEParCouvVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// TauxReservePTEVU returns one column, while this takes colsTauxReservePTEVU as a
        /// List&lt;IColonne&gt;, so several of its results have to be gathered into a list first.
        /// </summary>
        List<IColonne> FondsMaxRespectantPTEParCouvVU(
            List<IColonne> colsFondsMaxRespectantPTEParCouvVU,
            int iDuree,
            List<IColonne> colsTauxReservePTEVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// First of the three maxima that FondsMaxVU combines; Portion2FMax250VU also reads it.
        /// </summary>
        IColonne FondsMaxRespectantPTEVU(
            IColonne colFondsMaxRespectantPTEVU,
            int iDuree,
            List<IColonne> colsTauxReservePTEVU,
            IColonne colFondsMaxRespectantPTEParCouvTotalVU,
            IColonne colSommeReservesCouchesFondsSupplementaireVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Consumers include TransfertPoliceVersCTVU, CBRDispositionTransfertCTVU,
        /// MontantImposableSurTransfertCTVU, ImpotSurTransfertCTVU, PTEMaxVU and
        /// PrimeMaximaleAnnuelleVU.
        /// </summary>
        IColonne FondsMaxVU(
            IColonne colFondsMaxVU,
            int iDuree,
            IColonne colFondsMaxRespectantPTEVU,
            IColonne colFondsMaxRespectant8PctVU,
            IColonne colFondsMaxRespectant250PctVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// FraisRachatApres, FraisRachatAvant and FraisRachatVU share pourcentageFraisRachatFonds
        /// and valeurUniteTaux and differ by signature only in the FondsAccumule column they read;
        /// this result feeds ValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU.
        /// </summary>
        IColonne FraisRachatApresRetraitAvantTransfertCTVU(
            IColonne colFraisRachatApresRetraitAvantTransfertCTVU,
            int iDuree,
            IColonne colFondsAccumuleApresRetraitAvantTransfertCTVU,
            List<decimal> pourcentageFraisRachatFonds,
            decimal valeurUniteTaux,
            IProjectionGlobaleContext context);

        /// <summary>
        /// With the same FondsAccumule column, its result yields
        /// ValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, which RetraitBrutVU,
        /// DispositionRetraitVU and most other Retrait members take.
        /// </summary>
        IColonne FraisRachatAvantRetraitAvantTransfertCTVU(
            IColonne colFraisRachatAvantRetraitAvantTransfertCTVU,
            int iDuree,
            IColonne colFondsAccumuleAvantRetraitAvantTransfertCTVU,
            List<decimal> pourcentageFraisRachatFonds,
            decimal valeurUniteTaux,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Needs RetraitBrutVU, so it follows it; DispositionRetraitVU and RetraitNetVU both read
        /// the result.
        /// </summary>
        IColonne FraisRachatRetraitVU(
            IColonne colFraisRachatRetraitVU,
            int iDuree,
            IColonne colRetraitVU,
            IColonne colRetraitBrutVU,
            List<decimal> pourcentageFraisRachatFonds,
            decimal valeurUniteTaux,
            IColonne colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU,
            IProjectionGlobaleContext context);

        IColonne FraisRachatRetraitVUCumulAnnuel(
            IColonne colFraisRachatRetraitVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Reads FondsAccumuleFinVU; ValeurDeRachatDuFondsVU is built from this column and that
        /// one.
        /// </summary>
        IColonne FraisRachatVU(
            IColonne colFraisRachatVU,
            int iDuree,
            IColonne colFondsAccumuleFinVU,
            List<decimal> pourcentageFraisRachatFonds,
            decimal valeurUniteTaux,
            IProjectionGlobaleContext context);

        IColonne FraisRachatVUCumulAnnuel(
            IColonne colFraisRachatVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Combines ImpotSurRetraitVU and ImpotSurTransfertCTVU; ImpotTotalVU then joins it with
        /// ImpotSurRevenuInteretCTVU.
        /// </summary>
        IColonne ImpotSurRetraitEtOuTransfertVersCTVU(
            IColonne colImpotSurRetraitEtOuTransfertVersCTVU,
            int iDuree,
            IColonne colImpotSurRetraitVU,
            IColonne colImpotSurTransfertCTVU,
            IProjectionGlobaleContext context);

        IColonne ImpotSurRetraitEtOuTransfertVersCTVUCumulAnnuel(
            IColonne colImpotSurRetraitEtOuTransfertVersCTVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Follows MontantImposableSurRetraitVU and precedes RetraitNetVU, which takes this column.
        /// </summary>
        IColonne ImpotSurRetraitVU(
            IColonne colImpotSurRetraitVU,
            int iDuree,
            IColonne colRetraitVU,
            IColonne colMontantImposableSurRetraitVU,
            IColonne colTauxImpositionVU,
            IColonne colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Follows MontantImposableSurRevenuInteretCTVU, which in turn needs FondsAccumuleCTVU.
        /// </summary>
        IColonne ImpotSurRevenuInteretCTVU(
            IColonne colImpotSurRevenuInteretCTVU,
            int iDuree,
            IColonne colTauxImpositionVU,
            IColonne colMontantImposableSurRevenuInteretCTVU,
            IProjectionGlobaleContext context);

        IColonne ImpotSurRevenuInteretCTVUCumulAnnuel(
            IColonne colImpotSurRevenuInteretCTVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Needs FondsMaxVU and MontantImposableSurTransfertCTVU for the index, so it comes late in
        /// the transfer steps.
        /// </summary>
        IColonne ImpotSurTransfertCTVU(
            IColonne colImpotSurTransfertCTVU,
            int iDuree,
            IColonne colFondsAccumuleApresRetraitAvantTransfertCTVU,
            IColonne colFondsMaxVU,
            IColonne colMontantImposableSurTransfertCTVU,
            IColonne colTauxImpositionVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Built only from the two Impot columns it takes.
        /// </summary>
        IColonne ImpotTotalVU(
            IColonne colImpotTotalVU,
            int iDuree,
            IColonne colImpotSurRetraitEtOuTransfertVersCTVU,
            IColonne colImpotSurRevenuInteretCTVU,
            IProjectionGlobaleContext context);

        IColonne ImpotTotalVUCumulAnnuel(
            IColonne colImpotTotalVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// No member here takes this column apart from its annual cumul.
        /// </summary>
        IColonne MNARTotalVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        IColonne MNARTotalVUCumulAnnuel(
            IColonne colMNARTotalVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// TauxReservePTEVU is its only consumer.
        /// </summary>
        IColonne MomentInterpolationPTEVU(
            IColonne colDureePaiementDotationPTEVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// BeneficePayableAuDecesVU, Espace8PctDebutVU, FondsMaxRespectant8PctVU and
        /// Portion3FMax250VU all take this column.
        /// </summary>
        IColonne MontantAssuranceVieTotalVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Follows CBRRachatTotalVU; both read ValeurDeRachatDuFondsVU.
        /// </summary>
        IColonne MontantImposableFondsSiRachatTotalVU(
            IColonne colMontantImposableFondsSiRachatTotalVU,
            int iDuree,
            IColonne colValeurDeRachatDuFondsVU,
            IColonne colCBRRachatTotalVU,
            IProjectionGlobaleContext context);

        IColonne MontantImposableFondsSiRachatTotalVUCumulAnnuel(
            IColonne colMontantImposableFondsSiRachatTotalVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Joins the two taxable-amount columns; ImpotSurRetraitEtOuTransfertVersCTVU is built from
        /// the Impot columns, not from this one.
        /// </summary>
        IColonne MontantImposableSurRetraitEtOuTransfertVersCTVU(
            IColonne colMontantImposableSurRetraitEtOuTransfertVersCTVU,
            int iDuree,
            IColonne colMontantImposableSurRetraitVU,
            IColonne colMontantImposableSurTransfertCTVU,
            IProjectionGlobaleContext context);

        IColonne MontantImposableSurRetraitEtOuTransfertVersCTVUCumulAnnuel(
            IColonne colMontantImposableSurRetraitEtOuTransfertVersCTVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Needs CBRDispositionRetraitVU, and feeds both CBRApresRetraitAvantTransfertCTVU and
        /// ImpotSurRetraitVU.
        /// </summary>
        IColonne MontantImposableSurRetraitVU(
            IColonne colMontantImposableSurRetraitVU,
            int iDuree,
            IColonne colRetraitVU,
            IColonne colDispositionRetraitVU,
            IColonne colCBRDispositionRetraitVU,
            IColonne colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Takes FondsAccumuleCTVU together with the four flow columns it was built from, without
        /// TauxRendementCTVU.
        /// </summary>
        IColonne MontantImposableSurRevenuInteretCTVU(
            IColonne colMontantImposableSurRevenuInteretCTVU,
            int iDuree,
            IColonne colFondsAccumuleCTVU,
            IColonne colVersementDeBaseDansCTVU,
            IColonne colVersementForfaitaireDansCTVU,
            IColonne colTransfertPoliceVersCTVU,
            IColonne colVersementCTVersPoliceVU,
            IProjectionGlobaleContext context);

        IColonne MontantImposableSurRevenuInteretCTVUCumulAnnuel(
            IColonne colMontantImposableSurRevenuInteretCTVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Needs CBRDispositionTransfertCTVU; CBRVU and ImpotSurTransfertCTVU read its result.
        /// </summary>
        IColonne MontantImposableSurTransfertCTVU(
            IColonne colMontantImposableSurTransfertCTVU,
            int iDuree,
            IColonne colFondsAccumuleApresRetraitAvantTransfertCTVU,
            IColonne colFondsMaxVU,
            IColonne colTransfertPoliceVersCTVU,
            IColonne colCBRDispositionTransfertCTVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// The three deposit-tax members share tauxTaxe and valeurUniteTaux; MontantTaxeTotalVU
        /// combines their results.
        /// </summary>
        IColonne MontantTaxeSurVersementCTVersPoliceVU(
            IColonne colMontantTaxeSurVersementCTVersPoliceVU,
            int iDuree,
            decimal tauxTaxe,
            decimal valeurUniteTaux,
            IColonne colVersementCTVersPoliceVU,
            IProjectionGlobaleContext context);

        IColonne MontantAssuranceVieTotalVUCumulAnnuel(
            IColonne colMontantAssuranceVieTotalVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Unlike the other two deposit-tax members it also takes modeDepot, dureeFinDepot and
        /// DeductionCOIAComblerTotalVU, the same trio that VersementMinimumVU receives.
        /// </summary>
        IColonne MontantTaxeSurVersementDeBasePoliceVU(
            IColonne colMontantTaxeSurVersementDeBasePoliceVU,
            int iDuree,
            decimal tauxTaxe,
            decimal valeurUniteTaux,
            int modeDepot,
            int dureeFinDepot,
            IColonne colDeductionCOIAComblerTotalVU,
            IColonne colVersementDeBaseDansPoliceVU,
            IProjectionGlobaleContext context);

        IColonne MontantTaxeSurVersementForfaitairePoliceVU(
            IColonne colMontantTaxeSurVersementForfaitairePoliceVU,
            int iDuree,
            decimal tauxTaxe,
            decimal valeurUniteTaux,
            IColonne colVersementForfaitaireDansPoliceVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Has no iDuree and no column of its own, so one call builds it from
        /// DeductionCOIAComblerTotalVU; VersementDeBaseVU takes it and must run afterwards.
        /// </summary>
        IColonne MontantTaxeSurVersementMinimumAnnuelVU(
            decimal tauxTaxe,
            decimal valeurUniteTaux,
            IColonne colDeductionCOIAComblerTotalVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// FondsAccumuleAvantRetraitAvantTransfertCTVU reads this total.
        /// </summary>
        IColonne MontantTaxeTotalVU(
            IColonne colMontantTaxeTotalVU,
            int iDuree,
            IColonne colMontantTaxeSurVersementDeBasePoliceVU,
            IColonne colMontantTaxeSurVersementForfaitairePoliceVU,
            IColonne colMontantTaxeSurVersementCTVersPoliceVU,
            IProjectionGlobaleContext context);

        IColonne MontantTaxeTotalVUCumulAnnuel(
            IColonne colMontantTaxeTotalVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// The three portions share ReserveTheoriqueTotaleVU; this one also needs
        /// FondsAccumulePoliceApresTestVU.
        /// </summary>
        IColonne Portion1FMax250VU(
            IColonne colPortion1FMax250VU,
            int iDuree,
            IColonne colFondsAccumulePoliceApresTestVU,
            IColonne colReserveTheoriqueTotaleVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Needs both the PTE and 8Pct maxima, so it cannot run before them for an index.
        /// </summary>
        IColonne Portion2FMax250VU(
            IColonne colPortion2FMax250VU,
            int iDuree,
            IColonne colFondsMaxRespectantPTEVU,
            IColonne colFondsMaxRespectant8PctVU,
            IColonne colReserveTheoriqueTotaleVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Takes the PTE rate list directly instead of a maximum, so it depends on neither the PTE
        /// nor the 8Pct maximum column.
        /// </summary>
        IColonne Portion3FMax250VU(
            IColonne colPortion3FMax250VU,
            int iDuree,
            IColonne colMontantAssuranceVieTotalVU,
            List<IColonne> colsTauxReservePTEVU,
            IColonne colReserveTheoriqueTotaleVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// All three inputs are annual cumuls, so the CumulAnnuel members for
        /// VersementDeBaseDansPoliceVU and VersementForfaitaireDansPoliceVU run before this.
        /// </summary>
        IColonne PrimeCommissionableVU(
            IColonne colVersementDeBaseDansPoliceVUCumulAnnuel,
            IColonne colVersementForfaitaireDansPoliceVUCumulAnnuel,
            IColonne colDeductionMensuelleCOICouverturePourCommissionTotalVUCumulAnnuel,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Takes FondsMaxVU, ValeurCumuleeAnnuelleDeductionCOICouvertureTotaleVUCumulAnnuel, a rate
        /// list, tauxTaxe and valeurUniteTaux; VersementCTVersPoliceVU reads its result.
        /// </summary>
        IColonne PrimeMaximaleAnnuelleVU(
            IColonne colPrimeMaximaleAnnuelleVU,
            int iDuree,
            IColonne colTempCompteurEspaceDisponiblePourDepotPoliceAnnuelVU,
            IColonne colFondsMaxVU,
            IColonne colValeurCumuleeAnnuelleDeductionCOICouvertureTotaleVUCumulAnnuel,
            IColonne colFondsAccumuleVU,
            List<decimal> tauxRendementAnnuelPrimeMaxVU,
            decimal tauxTaxe,
            decimal valeurUniteTaux,
            IProjectionGlobaleContext context);

        IColonne PrimeMaximaleAnnuelleVUCumulAnnuel(
            IColonne colPrimeMaximaleAnnuelleVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Derived from the annual cumul of PrimeMaximaleAnnuelleVU rather than from its raw
        /// column, so PrimeMaximaleAnnuelleVUCumulAnnuel runs first.
        /// </summary>
        IColonne PrimeMaximaleMensuelleVUCumulAnnuel(
            IColonne colPrimeMaximaleAnnuelleVUCumulAnnuel,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Needs FondsMaxVU; EspaceFiscalDisponibleVU takes the result.
        /// </summary>
        IColonne PTEMaxVU(
            IColonne colPTEMaxVU,
            int iDuree,
            IColonne colFondsMaxVU,
            IColonne colReserveTheoriqueTotaleVU,
            IProjectionGlobaleContext context);

        IColonne PTEMaxVUCumulAnnuel(
            IColonne colPTEMaxVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// PTE order: QxICA8692PTEVU, QxPTEVU, this, then tPxPTEVU, each taking DureeDotationPTEVU.
        /// </summary>
        IColonne PxPTEVU(
            IColonne colQxPTEVU,
            IColonne colDureeDotationPTEVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Reads matriceQxVU alongside ageAtteintReservePTEVU and the DureeDotationPTEVU column,
        /// and starts the Qx, Px, tPx sequence.
        /// </summary>
        IColonne QxICA8692PTEVU(
            List<List<decimal>> matriceQxVU,
            List<List<decimal>> ageAtteintReservePTEVU,
            decimal valeurUniteTaux,
            decimal valeurUnitaire,
            IColonne colDureeDotationPTEVU,
            IProjectionGlobaleContext context);

        IColonne QxPTEVU(
            IColonne colQxICA8692PTEVU,
            IColonne colDureeDotationPTEVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Read by the 8Pct and 250Pct maxima, the portions, PTEMaxVU, EspaceFiscalDisponibleVU and
        /// both FondsAccumulePolice test columns.
        /// </summary>
        IColonne ReserveTheoriqueTotaleVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        IColonne ReserveTheoriqueTotaleVUCumulAnnuel(
            IColonne colReserveTheoriqueTotaleVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Needs FondsAccumuleAvantRetraitAvantTransfertCTVU, CBRAvantRetraitAvantTransfertCTVU,
        /// the Avant surrender value and TauxImpositionVU, plus typeRetrait and a flag column that
        /// no member here produces, so the caller supplies it.
        /// </summary>
        IColonne RetraitBrutVU(
            IColonne colRetraitBrutVU,
            int iDuree,
            IColonne colTempBoolAjustementRetraitNetPourRetraitBrutVU,
            IColonne colRetraitVU,
            int typeRetrait,
            IColonne colFondsAccumuleAvantRetraitAvantTransfertCTVU,
            List<decimal> pourcentageFraisRachatFonds,
            decimal valeurUniteTaux,
            IColonne colCBRAvantRetraitAvantTransfertCTVU,
            IColonne colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU,
            IColonne colTauxImpositionVU,
            IProjectionGlobaleContext context);

        IColonne RetraitBrutVUCumulAnnuel(
            IColonne colRetraitBrutVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Needs ImpotSurRetraitVU, making it the last Retrait member for an index; nothing here
        /// reads it apart from its annual cumul.
        /// </summary>
        IColonne RetraitNetVU(
            IColonne colRetraitNetVU,
            int iDuree,
            IColonne colTempBoolAjustementRetraitNetPourRetraitBrutVU,
            int typeRetrait,
            IColonne colRetraitVU,
            IColonne colRetraitBrutVU,
            IColonne colFraisRachatRetraitVU,
            IColonne colImpotSurRetraitVU,
            IColonne colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU,
            IProjectionGlobaleContext context);

        IColonne RetraitNetVUCumulAnnuel(
            IColonne colRetraitNetVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Built from a plain list of amounts; RetraitBrutVU, DispositionRetraitVU and several
        /// other Retrait members take this column.
        /// </summary>
        IColonne RetraitVU(List<decimal> retrait, IProjectionGlobaleContext context);

        /// <summary>
        /// Takes FondsAccumuleFinVU plus the same nine flow columns as EpargneVU, so it follows the
        /// end of the FondsAccumule cycle.
        /// </summary>
        IColonne RevenuInvestissementVU(
            IColonne colRevenuInvestissementVU,
            int iDuree,
            IColonne colFondsAccumuleFinVU,
            IColonne colVersementDeBaseDansPoliceVU,
            IColonne colMontantTaxeSurVersementDeBasePoliceVU,
            IColonne colVersementForfaitaireDansPoliceVU,
            IColonne colMontantTaxeSurVersementForfaitairePoliceVU,
            IColonne colRetraitBrutVU,
            IColonne colTransfertPoliceVersCTVU,
            IColonne colVersementCTVersPoliceVU,
            IColonne colMontantTaxeSurVersementCTVersPoliceVU,
            IColonne colDeductionMensuelleCOICouvertureTotalVU,
            IProjectionGlobaleContext context);

        IColonne RevenuInvestissementVUCumulAnnuel(
            IColonne colRevenuInvestissementVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Reads the layer list from CoucheFondsVU and the PTE rate list; both
        /// FondsMaxRespectant8PctVU and FondsMaxRespectantPTEVU take its result.
        /// </summary>
        IColonne SommeReservesCouchesFondsSupplementaireVU(
            IColonne colSommeReservesCouchesFondsSupplementaireVU,
            int iDuree,
            List<int> nbrCoucheFondsVU,
            List<IColonne> colsTauxReservePTEVU,
            List<IColonne> colsCoucheFondsVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Needs the cumulative column from VPCashFlowBeneficeTotalPourReservePTECumulVU and
        /// tPxPTEVU and vPTEVU; TauxReservePTEVU takes the result.
        /// </summary>
        IColonne SommeVPCashFlowBeneficeTotalPourReservePTEVU(
            IColonne colDureeDotationPTEVU,
            IColonne colVPCashFlowBeneficeTotalPourReservePTECumulVU,
            IColonne coltPxPTEVU,
            IColonne colvPTEVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Turns the single decimal tauxImpot into a column read by ImpotSurRetraitVU,
        /// ImpotSurRevenuInteretCTVU, ImpotSurTransfertCTVU and RetraitBrutVU.
        /// </summary>
        IColonne TauxImpositionVU(decimal tauxImpot, IProjectionGlobaleContext context);

        /// <summary>
        /// Takes two rate periods, each with a start and end duration, plus two scenario rates;
        /// TauxRendementIllustVU is derived from this column.
        /// </summary>
        IColonne TauxRendementAnnuelIllustVU(
            decimal txRendementInitial,
            int dureeDebutTxRendementInitial,
            int dureeFinTxRendementInitial,
            decimal txRendementSubsequent,
            int dureeDebutTxRendementSubsequent,
            int dureeFinTxRendementSubsequent,
            decimal txRendementScenario1,
            decimal txRendementScenario2,
            IProjectionGlobaleContext context);

        /// <summary>
        /// TauxRendementCTVU is derived from this column and then feeds FondsAccumuleCTVU.
        /// </summary>
        IColonne TauxRendementCTAnnuelVU(
            decimal tauxRendementCT,
            IProjectionGlobaleContext context);

        IColonne TauxRendementCTVU(
            IColonne colTauxRendementCTAnnuelVU,
            IProjectionGlobaleContext context);

        IColonne TauxRendementIllustVU(
            IColonne colTauxRendementAnnuelIllustVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Last step of the PTE chain, needing both Duree columns, MomentInterpolationPTEVU and
        /// SommeVPCashFlowBeneficeTotalPourReservePTEVU.
        /// </summary>
        IColonne TauxReservePTEVU(
            IColonne colDureePaiementDotationPTEVU,
            IColonne colDureeDotationPTEVU,
            IColonne colMomentInterpolationPTEVU,
            IColonne colSommeVPCashFlowBeneficeTotalPourReservePTEVU,
            decimal valeurUnitaireFiscalite,
            IProjectionGlobaleContext context);

        /// <summary>
        /// vPTEVU and this column are the two inputs that both VPCashFlow members take.
        /// </summary>
        IColonne tPxPTEVU(
            IColonne colPxPTEVU,
            IColonne colDureeDotationPTEVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Needs FondsMaxVU and the after-withdrawal column, and its result is read by
        /// FondsAccumuleFinVU, FondsAccumuleCTVU, the CBR cycle and the CT tax columns.
        /// </summary>
        IColonne TransfertPoliceVersCTVU(
            IColonne colTransfertPoliceVersCTVU,
            int iDuree,
            IColonne colFondsAccumuleApresRetraitAvantTransfertCTVU,
            IColonne colFondsMaxVU,
            IProjectionGlobaleContext context);

        IColonne TransfertPoliceVersCTVUCumulAnnuel(
            IColonne colTransfertPoliceVersCTVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// All its column inputs are annual cumuls of end products, so it belongs among the last
        /// calls.
        /// </summary>
        IColonne TriAuRachatVU(
            bool calculerTriRachat,
            IColonne colVersementTotalVUCumulAnnuel,
            IColonne colVersementTotalVU,
            IColonne colValeurDeRachatDuFondsPlusCTVUCumulAnnuel,
            int frequencePrime,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Like TriAuRachatVU, but reads the annual cumuls of BeneficePayableAuDecesVU and
        /// FondsAccumuleCTVU instead of the surrender value.
        /// </summary>
        IColonne TriAuDecesVU(
            bool calculerTriDeces,
            IColonne colVersementTotalVUCumulAnnuel,
            IColonne colVersementTotalVU,
            IColonne colBeneficePayableAuDecesVUCumulAnnuel,
            IColonne colFondsAccumuleCTVUCumulAnnuel,
            int frequencePrime,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Coverage-based annual cumul read by PrimeMaximaleAnnuelleVU.
        /// </summary>
        IColonne ValeurCumuleeAnnuelleDeductionCOICouvertureTotaleVUCumulAnnuel(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context);

        /// <summary>
        /// Built from FondsAccumuleFinVU and FraisRachatVU; CBRRachatTotalVU,
        /// MontantImposableFondsSiRachatTotalVU and ValeurDeRachatDuFondsPlusCTVU read it.
        /// </summary>
        IColonne ValeurDeRachatDuFondsVU(
            IColonne colValeurDeRachatDuFondsVU,
            int iDuree,
            IColonne colFondsAccumuleFinVU,
            IColonne colFraisRachatVU,
            IProjectionGlobaleContext context);

        IColonne ValeurDeRachatDuFondsVUCumulAnnuel(
            IColonne colValeurDeRachatDuFondsVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// CBRDispositionTransfertCTVU takes this column.
        /// </summary>
        IColonne ValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU(
            IColonne colValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU,
            int iDuree,
            IColonne colFondsAccumuleApresRetraitAvantTransfertCTVU,
            IColonne colFraisRachatApresRetraitAvantTransfertCTVU,
            IProjectionGlobaleContext context);

        IColonne ValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU(
            IColonne colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU,
            int iDuree,
            IColonne colFondsAccumuleAvantRetraitAvantTransfertCTVU,
            IColonne colFraisRachatAvantRetraitAvantTransfertCTVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Combines the surrender value with FondsAccumuleCTVU; its annual cumul feeds
        /// TriAuRachatVU.
        /// </summary>
        IColonne ValeurDeRachatDuFondsPlusCTVU(
            IColonne colValeurDeRachatDuFondsPlusCTVU,
            int iDuree,
            IColonne colValeurDeRachatDuFondsVU,
            IColonne colFondsAccumuleCTVU,
            IProjectionGlobaleContext context);

        IColonne ValeurDeRachatDuFondsPlusCTVUCumulAnnuel(
            IColonne colValeurDeRachatDuFondsPlusCTVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Reads only FondsAccumuleFinVU; CoucheFondsVU is its consumer.
        /// </summary>
        IColonne VariationFondsAccumuleFinVU(
            IColonne colVariationFondsAccumuleFinVU,
            int iDuree,
            IColonne colFondsAccumuleFinVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Uses two temp columns that no member here produces, plus VersementDeBasePrevuVU;
        /// VersementDeBaseDansCTVU then takes it with frequencePrime.
        /// </summary>
        IColonne VersementAnnuelDansCTVU(
            IColonne colVersementAnnuelDansCTVU,
            int iDuree,
            IColonne colTempCompteurEspaceDisponiblePourDepotPoliceAnnuelVU,
            IColonne colTempBoolAjustementDepotDansPoliceVU,
            IColonne colVersementDeBasePrevuVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Takes FondsAccumuleCTVU, which itself takes this column, as well as
        /// PrimeMaximaleAnnuelleVU and VersementDeBaseDansPoliceDansAnneeVU.
        /// </summary>
        IColonne VersementCTVersPoliceVU(
            IColonne colVersementCTVersPoliceVU,
            int iDuree,
            IColonne colPrimeMaximaleAnnuelleVU,
            IColonne colVersementDeBaseDansPoliceDansAnneeVU,
            IColonne colVersementForfaitaireDansPoliceVU,
            IColonne colFondsAccumuleCTVU,
            IProjectionGlobaleContext context);

        IColonne VersementCTVersPoliceVUCumulAnnuel(
            IColonne colVersementCTVersPoliceVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Feeds VersementDeBaseDansPoliceAjusteVU, so it must run first for the index.
        /// </summary>
        IColonne VersementDeBaseDansCTVU(
            IColonne colVersementDeBaseDansCTVU,
            int iDuree,
            IColonne colTempBoolAjustementDepotDansPoliceVU,
            int frequencePrime,
            IColonne colVersementAnnuelDansCTVU,
            IProjectionGlobaleContext context);

        IColonne VersementDeBaseDansCTVUCumulAnnuel(
            IColonne colVersementDeBaseDansCTVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Order for the base Versement members: VersementDeBasePrevuVU, VersementAnnuelDansCTVU,
        /// VersementDeBaseDansCTVU, this, VersementDeBaseDansPoliceVU, then
        /// VersementDeBaseDansPoliceDansAnneeVU.
        /// </summary>
        IColonne VersementDeBaseDansPoliceAjusteVU(
            IColonne colVersementDeBaseDansPoliceAjusteVU,
            int iDuree,
            IColonne colTempBoolAjustementDepotDansPoliceVU,
            int frequencePrime,
            IColonne colVersementDeBasePrevuVU,
            IColonne colVersementDeBaseDansCTVU,
            IColonne colVersementDeBaseVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// VersementCTVersPoliceVU reads its result.
        /// </summary>
        IColonne VersementDeBaseDansPoliceDansAnneeVU(
            IColonne colVersementDeBaseDansPoliceDansAnneeVU,
            int iDuree,
            IColonne colTempCompteurEspaceDisponiblePourDepotPoliceAnnuelVU,
            IColonne colVersementDeBaseDansPoliceVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Read by FondsAccumuleAvantRetraitAvantTransfertCTVU, EpargneVU, RevenuInvestissementVU,
        /// the base tax, VersementDeBasePourCBRVU and VersementTotalDansPoliceVU.
        /// </summary>
        IColonne VersementDeBaseDansPoliceVU(
            IColonne colVersementDeBaseDansPoliceVU,
            int iDuree,
            IColonne colTempBoolAjustementDepotDansPoliceVU,
            IColonne colVersementDeBaseDansPoliceAjusteVU,
            IColonne colVersementDeBaseVU,
            IProjectionGlobaleContext context);

        IColonne VersementDeBaseDansPoliceVUCumulAnnuel(
            IColonne colVersementDeBaseDansPoliceVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Needs CoutGCTotalVU and VersementCTVersPoliceVU; CBRAvantRetraitAvantTransfertCTVU reads
        /// it.
        /// </summary>
        IColonne VersementDeBasePourCBRVU(
            IColonne colVersementDeBasePourCBRVU,
            int iDuree,
            IColonne colVersementDeBaseDansPoliceVU,
            IColonne colVersementForfaitaireDansPoliceVU,
            IColonne colVersementCTVersPoliceVU,
            IColonne colCoutGCTotalVU,
            IProjectionGlobaleContext context);

        IColonne VersementDeBasePourCBRVUCumulAnnuel(
            IColonne colVersementDeBasePourCBRDansAnneeVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Built only from VersementDeBasePourCBRVU, as is VersementDeBasePourCBRDansAnneeVU.
        /// </summary>
        IColonne VersementDeBasePourCBRCumulatifVU(
            IColonne colVersementDeBasePourCBRCumulatifVU,
            int iDuree,
            IColonne colVersementDeBasePourCBRVU,
            IProjectionGlobaleContext context);

        IColonne VersementDeBasePourCBRCumulatifVUCumulAnnuel(
            IColonne colVersementDeBasePourCBRCumulatifVU,
            IProjectionGlobaleContext context);

        IColonne VersementDeBasePourCBRDansAnneeVU(
            IColonne colVersementDeBasePourCBRDansAnneeVU,
            int iDuree,
            IColonne colVersementDeBasePourCBRVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Derived from VersementDeBaseVU alone.
        /// </summary>
        IColonne VersementDeBasePrevuVU(
            IColonne colVersementDeBaseVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Not stepwise: one call takes the initial amount, the list of subsequent amounts,
        /// frequencePrime, modeDepot, dureeFinDepot and the two minimum columns, so
        /// MontantTaxeSurVersementMinimumAnnuelVU must run before it.
        /// </summary>
        IColonne VersementDeBaseVU(
            IColonne colDeductionCOIAComblerTotalVU,
            IColonne colMontantTaxeSurVersementMinimumAnnuelVU,
            int modeDepot,
            int dureeFinDepot,
            decimal montantDepotSpecifieInitial,
            int frequencePrime,
            List<decimal> montantDepotSpecifieSubsequent,
            IProjectionGlobaleContext context);

        IColonne VersementDeBaseVUCumulAnnuel(
            IColonne colVersementDeBaseVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Takes VersementForfaitaireDansPoliceVU, so it runs after that member for the same index.
        /// </summary>
        IColonne VersementForfaitaireDansCTVU(
            IColonne colVersementForfaitaireDansCTVU,
            int iDuree,
            IColonne colTempCompteurEspaceDisponiblePourDepotPoliceAnnuelVU,
            IColonne colVersementForfaitaireVU,
            IColonne colVersementForfaitaireDansPoliceVU,
            IColonne colTempBoolAjustementDepotDansPoliceVU,
            IProjectionGlobaleContext context);

        IColonne VersementForfaitaireDansCTVUCumulAnnuel(
            IColonne colVersementForfaitaireDansCTVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Uses the same two temp columns as the base Versement members.
        /// </summary>
        IColonne VersementForfaitaireDansPoliceVU(
            IColonne colVersementForfaitaireDansPoliceVU,
            int iDuree,
            IColonne colTempBoolAjustementDepotDansPoliceVU,
            IColonne colTempCompteurEspaceDisponiblePourDepotPoliceAnnuelVU,
            IColonne colVersementForfaitaireVU,
            IProjectionGlobaleContext context);

        IColonne VersementForfaitaireVUCumulAnnuel(
            IColonne colVersementForfaitaireVU,
            IProjectionGlobaleContext context);

        IColonne VersementForfaitaireDansPoliceVUCumulAnnuel(
            IColonne colVersementForfaitaireDansPoliceVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Built from a plain list of amounts, like RetraitVU.
        /// </summary>
        IColonne VersementForfaitaireVU(List<decimal> versementForfaitaire, IProjectionGlobaleContext context);

        /// <summary>
        /// Takes VersementDeBaseVU, so that member runs first.
        /// </summary>
        IColonne VersementMinimumVU(
            int modeDepot,
            int dureeFinDepot,
            IColonne colversementDeBaseVU,
            IColonne colDeductionCOIAComblerTotalVU,
            decimal tauxTaxe,
            decimal valeurUniteTaux,
            IProjectionGlobaleContext context);

        IColonne VersementMinimumVUCumulAnnuel(
            IColonne colVersementMinimumVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Built only from VersementTotalDansPoliceVU.
        /// </summary>
        IColonne VersementTotalCumulatifDansPoliceVU(
            IColonne colVersementTotalCumulatifDansPoliceVU,
            int iDuree,
            IColonne colVersementTotalDansPoliceVU,
            IProjectionGlobaleContext context);

        IColonne VersementTotalCumulatifDansPoliceVUCumulAnnuel(
            IColonne colVersementTotalCumulatifDansPoliceVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Combines the two DansCT Versement columns.
        /// </summary>
        IColonne VersementTotalDansCTVU(
            IColonne colVersementTotalDansCTVU,
            int iDuree,
            IColonne colVersementDeBaseDansCTVU,
            IColonne colVersementForfaitaireDansCTVU,
            IProjectionGlobaleContext context);

        IColonne VersementTotalDansCTVUCumulAnnuel(
            IColonne colVersementTotalDansCTVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Takes the three Versement columns that reach the policy, including
        /// VersementCTVersPoliceVU.
        /// </summary>
        IColonne VersementTotalDansPoliceVU(
            IColonne colVersementTotalDansPoliceVU,
            int iDuree,
            IColonne colVersementDeBaseDansPoliceVU,
            IColonne colVersementForfaitaireDansPoliceVU,
            IColonne colVersementCTVersPoliceVU,
            IProjectionGlobaleContext context);

        IColonne VersementTotalDansPoliceVUCumulAnnuel(
            IColonne colVersementTotalDansPoliceVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Its annual cumul and this column feed both Tri members.
        /// </summary>
        IColonne VersementTotalVU(
            IColonne colVersementDeBaseVU,
            IColonne colVersementMinimumVU,
            IColonne colVersementForfaitaireVU,
            IProjectionGlobaleContext context);

        IColonne VersementTotalVUCumulAnnuel(
            IColonne colVersementTotalVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Needs vPTEVU, tPxPTEVU and QxPTEVU; VPCashFlowBeneficeTotalPourReservePTEVU combines its
        /// result with VPCashFlowDotationPourReservePTEVU.
        /// </summary>
        IColonne VPCashFlowBeneficePourReservePTEVU(
            decimal valeurUnitaireFiscalite,
            IColonne colvPTEVU,
            IColonne coltPxPTEVU,
            IColonne colQxPTEVU,
            decimal tauxInteretVU,
            IColonne colDureeDotationPTEVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Follows VPCashFlowBeneficeTotalPourReservePTEVU and feeds
        /// SommeVPCashFlowBeneficeTotalPourReservePTEVU.
        /// </summary>
        IColonne VPCashFlowBeneficeTotalPourReservePTECumulVU(
            IColonne colDureeDotationPTEVU,
            IColonne colVPCashFlowBeneficeTotalPourReservePTEVU,
            IProjectionGlobaleContext context);

        IColonne VPCashFlowBeneficeTotalPourReservePTEVU(
            IColonne colDureeDotationPTEVU,
            IColonne colVPCashFlowBeneficePourReservePTEVU,
            IColonne colVPCashFlowDotationPourReservePTEVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Takes PxPTEVU where the Benefice counterpart takes QxPTEVU.
        /// </summary>
        IColonne VPCashFlowDotationPourReservePTEVU(
            decimal valeurUnitaireFiscalite,
            IColonne colvPTEVU,
            IColonne coltPxPTEVU,
            IColonne colPxPTEVU,
            IColonne colDureeDotationPTEVU,
            IProjectionGlobaleContext context);

        /// <summary>
        /// Needs only tauxInteretVU and DureeDotationPTEVU, so it can be built as soon as that
        /// Duree column exists.
        /// </summary>
        IColonne vPTEVU(
            decimal tauxInteretVU,
            IColonne colDureeDotationPTEVU,
            IProjectionGlobaleContext context);
    }
}
