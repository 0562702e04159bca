/*
 * Extends a global projection table with tax columns computed year by year from columns already in
 * that table and from columns in the first coverage's own table. CalculerTableau gets a context
 * from the overridable ObtenirCalculContext and looks up each input column once. It then walks
 * years 1 through FinProjectionIllustration, calling the inherited _formuleGlobaleHelper once per
 * output column per year. Each output is held in a local that starts null and is replaced by the
 * helper's return value, so later calls in the same year read earlier results and each call gets
 * back its own column from the year before. The eighteen resulting columns are appended to the
 * table only after the loop.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using System.Linq;
using IColonne = VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.IColonne;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Globale
{
    /// <summary>
    /// The helper given to the constructor is handed to the base Workflow, and every formula call
    /// below goes through the inherited _formuleGlobaleHelper.
    /// </summary>
    public class WorkflowFiscaliteGlobalPAR : Workflow
    {
        public WorkflowFiscaliteGlobalPAR(ICalculColonneProjGlobale formuleProjectionGlobalHelper)
            : base(formuleProjectionGlobalHelper)
        { }
        /// <summary>
        /// Virtual, so a subclass can supply another context. The one built here carries three
        /// things: the projection end year that bounds the loop in CalculerTableau, the current
        /// scenario, and the table being extended. DateDepartIllustration is left unset, unlike in
        /// the TRAD workflow.
        /// </summary>
        public virtual IProjectionGlobaleContext ObtenirCalculContext(Tableau tableau, IDonneesCouvertures donneesCouvs)
        {
            return new ProjectionGlobaleContext
            {
                Durees = new DureesProjGlobale { FinProjectionIllustration = donneesCouvs.FinProjectionIllustration },
                ScenarioEnCours = donneesCouvs.ScenarioEnCours,
                Tableau = tableau
            };
        }
        /// <summary>
        /// donneesCouvCourante is not read. Every input comes from the table itself or from
        /// donneesCouvs.
        /// </summary>
        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            IProjectionGlobaleContext calculContext = ObtenirCalculContext(tableau, donneesCouvs);
            // Individual-coverage inputs come only from the table of the first entry in
            // ListeCouvertures. When ListeCouvertures is null the chain short-circuits to null,
            // and through the ?. below every individual-coverage column is then null too.
            var tableauCouvertureIndividuelle = donneesCouvs.ListeCouvertures?.First()?.DonneesCouvCourante.TableauColonne;

            // Columns of the global table are matched on an id that FormatterId builds from a base
            // name and ScenarioEnCours. The individual-coverage columns are matched on the bare
            // id, with no scenario.
            var colPsBalTableau = tableau.ColonneElements.Find(c => c.Id == Calcul.BusinessEntities.Colonne.FormatterId("BAL", donneesCouvs.ScenarioEnCours));
            var colTxrTableauCouvIndiv = tableauCouvertureIndividuelle?.ColonneElements.Find(c => c.Id == "TXR");

            var colReserveFiscaliteTableau = tableau.ColonneElements.Find(c => c.Id == Calcul.BusinessEntities.Colonne.FormatterId("T1", donneesCouvs.ScenarioEnCours));
            var colReserveTheoriqueCouvertureT1TableauCouvIndiv = tableauCouvertureIndividuelle?.ColonneElements.Find(c => c.Id == "ReserveTheoriqueCouvertureT1");
            var colReserveTheoriqueCouvertureTableauCouvIndiv = tableauCouvertureIndividuelle?.ColonneElements.Find(c => c.Id == "ReserveTheoriqueCouverture");

            var colMontantAssuranceFiscaliteCouvIndiv = tableauCouvertureIndividuelle?.ColonneElements.Find(c => c.Id == "MontantAssuranceFiscalite");
            var colQxCouvIndiv = tableauCouvertureIndividuelle?.ColonneElements.Find(c => c.Id == "Qx");
            var colSupplementAssuranceCouvIndiv = tableauCouvertureIndividuelle?.ColonneElements.Find(c => c.Id == "SupplementAssurance");

            // These six global columns follow the same scenario-formatted lookup and feed the CBR,
            // taxable-part and tax calls inside the loop.
            var colPdb = tableau.ColonneElements.Find(c => c.Id == Calcul.BusinessEntities.Colonne.FormatterId("PrimeOuvrantDroitAuxParticipations", donneesCouvs.ScenarioEnCours));
            var colPpPart = tableau.ColonneElements.Find(c => c.Id == Calcul.BusinessEntities.Colonne.FormatterId("PrimePayeeParParticipationsTotale", donneesCouvs.ScenarioEnCours));
            var colTPp = tableau.ColonneElements.Find(c => c.Id == Calcul.BusinessEntities.Colonne.FormatterId("DispositionSurParticipations", donneesCouvs.ScenarioEnCours));
            var colVrTot = tableau.ColonneElements.Find(c => c.Id == Calcul.BusinessEntities.Colonne.FormatterId("ValeurRachatTotale", donneesCouvs.ScenarioEnCours));
            var colVrPPc = tableau.ColonneElements.Find(c => c.Id == Calcul.BusinessEntities.Colonne.FormatterId("ValeurRachatParticipationsCapitalisees", donneesCouvs.ScenarioEnCours));
            var colIPc = tableau.ColonneElements.Find(c => c.Id == Calcul.BusinessEntities.Colonne.FormatterId("InteretSurParticipationsCapitalisees", donneesCouvs.ScenarioEnCours));

            // Autres colonnes à créer pour la fiscalité PAR
            IColonne colReserveBAL = null;
            IColonne colReserveT1 = null;
            IColonne colReserveTheoriqueTotalePAR = null;
            IColonne colMNARPAR = null;
            IColonne colCNAPPAR = null;
            IColonne colCNAPCumulatifPAR = null;
            IColonne colPdbPourCBRPAR = null;
            IColonne colPdbPourCBRCumulativePAR = null;
            IColonne colCBRAvantParticipations = null;
            IColonne colPartieImposableDesParticipations = null;
            IColonne colCBRApresParticipations = null;
            IColonne colPartieImposableAuRachat = null;
            IColonne colTauxImposition = null;
            IColonne colImpotPayableAuRachat = null;
            IColonne colValeurRachatTotaleApresImpot = null;
            IColonne colImpotSurInteretDesParticipationsCapitalisees = null;
            IColonne colImpotSurParticipations = null;
            IColonne colCBRPAR = null;

            // Years run from 1 to FinProjectionIllustration inclusive; for an end of 3, j takes 1,
            // 2 and 3. With an end of 0 or less the body never runs, and every output local is
            // still null when it is appended below.
            for (int j = 1; j <= calculContext.Durees.FinProjectionIllustration; j++)
            {
                // The two reserve columns come first because ReserveTheoriqueTotalePAR reads both
                // of them for the same year, and MNARPAR in turn reads that total.
                colReserveBAL = _formuleGlobaleHelper.ReserveBAL(colReserveBAL, j, colPsBalTableau, 100000, colTxrTableauCouvIndiv, calculContext);
                colReserveT1 = _formuleGlobaleHelper.ReserveT1(colReserveT1, j, colReserveFiscaliteTableau, 100000, colReserveTheoriqueCouvertureT1TableauCouvIndiv, calculContext);
                colReserveTheoriqueTotalePAR = _formuleGlobaleHelper.ReserveTheoriqueTotalePAR(colReserveTheoriqueTotalePAR, j, colReserveTheoriqueCouvertureTableauCouvIndiv, colReserveBAL, colReserveT1, calculContext);
                colMNARPAR = _formuleGlobaleHelper.MNARPAR(colMNARPAR, j, colMontantAssuranceFiscaliteCouvIndiv, colPsBalTableau, colReserveFiscaliteTableau, colReserveTheoriqueTotalePAR, colSupplementAssuranceCouvIndiv, calculContext);
                // CNAPPAR uses this year's MNARPAR, and CNAPCumulatifPAR is computed right after
                // from this year's CNAPPAR.
                colCNAPPAR = _formuleGlobaleHelper.CNAPPAR(colCNAPPAR, j, colQxCouvIndiv, colMNARPAR, calculContext);
                colCNAPCumulatifPAR = _formuleGlobaleHelper.CNAPCumulatifPAR(colCNAPCumulatifPAR, j, colCNAPPAR, calculContext);
                // PrimeDeBasePourCBRPAR must precede both its cumulative version and
                // CBRAvantParticipations, which read it for the same year.
                colPdbPourCBRPAR = _formuleGlobaleHelper.PrimeDeBasePourCBRPAR(colPdbPourCBRPAR, j, colPdb, colPpPart, calculContext);
                colPdbPourCBRCumulativePAR = _formuleGlobaleHelper.PrimeDeBasePourCBRCumulativePAR(colPdbPourCBRCumulativePAR, j, colPdbPourCBRPAR, calculContext);
                // colCBRApresParticipations is only recomputed two calls later. At year j this
                // call therefore receives that column as it stood after year j-1, and null in year
                // 1. Moving CBRApresParticipations above this line would change what this call
                // sees.
                colCBRAvantParticipations = _formuleGlobaleHelper.CBRAvantParticipations(colCBRAvantParticipations, j, colPdbPourCBRPAR, colCNAPPAR, colCBRApresParticipations, calculContext);
                // PartieImposableDesParticipations needs this year's CBRAvantParticipations, and
                // CBRApresParticipations on the next line needs both of them, so these three must
                // stay in this order.
                colPartieImposableDesParticipations = _formuleGlobaleHelper.PartieImposableDesParticipations(colPartieImposableDesParticipations, j, colTPp, colCBRAvantParticipations, calculContext);
                colCBRApresParticipations = _formuleGlobaleHelper.CBRApresParticipations(colCBRApresParticipations, j, colCBRAvantParticipations, colTPp, colPartieImposableDesParticipations, calculContext);
                // This year's taxable part at surrender is then read by ImpotPayableAuRachat,
                // which in turn feeds ValeurRachatTotaleApresImpot.
                colPartieImposableAuRachat = _formuleGlobaleHelper.PartieImposableAuRachat(colPartieImposableAuRachat, j, colVrTot, colCBRApresParticipations, colVrPPc, calculContext);
                // The same donneesCouvs.TauxImpot is passed for every year. The rate column is
                // built before the three tax calls that read it.
                colTauxImposition = _formuleGlobaleHelper.TauxImposition(colTauxImposition, j, donneesCouvs.TauxImpot, calculContext);
                colImpotPayableAuRachat = _formuleGlobaleHelper.ImpotPayableAuRachat(colImpotPayableAuRachat, j, colTauxImposition, colPartieImposableAuRachat, calculContext);
                colValeurRachatTotaleApresImpot = _formuleGlobaleHelper.ValeurRachatTotaleApresImpot(colValeurRachatTotaleApresImpot, j, colVrTot, colImpotPayableAuRachat, calculContext);
                colImpotSurInteretDesParticipationsCapitalisees = _formuleGlobaleHelper.ImpotSurInteretDesParticipationsCapitalisees(colImpotSurInteretDesParticipationsCapitalisees, j, colTauxImposition, colIPc, calculContext);
                colImpotSurParticipations = _formuleGlobaleHelper.ImpotSurParticipations(colImpotSurParticipations, j, colTauxImposition, colPartieImposableDesParticipations, calculContext);
                // CBRPAR comes last and reads only this year's CBRApresParticipations.
                colCBRPAR = _formuleGlobaleHelper.CBRPAR(colCBRPAR, j, colCBRApresParticipations, calculContext);
            }

            // Columns are appended in the order they were computed. Because they are appended only
            // here, the table holds none of them while the years are being computed.
            tableau.ColonneElements.Add(colReserveBAL);
            tableau.ColonneElements.Add(colReserveT1);
            tableau.ColonneElements.Add(colReserveTheoriqueTotalePAR);
            tableau.ColonneElements.Add(colMNARPAR);
            tableau.ColonneElements.Add(colCNAPPAR);
            tableau.ColonneElements.Add(colCNAPCumulatifPAR);
            tableau.ColonneElements.Add(colPdbPourCBRPAR);
            tableau.ColonneElements.Add(colPdbPourCBRCumulativePAR);
            tableau.ColonneElements.Add(colCBRAvantParticipations);
            tableau.ColonneElements.Add(colPartieImposableDesParticipations);
            tableau.ColonneElements.Add(colCBRApresParticipations);
            tableau.ColonneElements.Add(colPartieImposableAuRachat);
            tableau.ColonneElements.Add(colTauxImposition);
            tableau.ColonneElements.Add(colImpotPayableAuRachat);
            tableau.ColonneElements.Add(colValeurRachatTotaleApresImpot);
            tableau.ColonneElements.Add(colImpotSurInteretDesParticipationsCapitalisees);
            tableau.ColonneElements.Add(colImpotSurParticipations);
            tableau.ColonneElements.Add(colCBRPAR);
        }
    }
}
