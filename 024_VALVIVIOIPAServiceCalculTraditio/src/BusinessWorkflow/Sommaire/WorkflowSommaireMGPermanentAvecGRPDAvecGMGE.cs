/*
 * Fills a Tableau for one coverage by running IFormulesHelper formulas in three parallel chains:
 * one on the coverage's own rates, one on the AvecGMGE base rates and one on the AvecGRPD base
 * rates. Every call gets the same CalculContext, which carries the insured persons, the target
 * table and the current coverage's projection durations. In each chain a rate leads to a coverage
 * rate, a cost and a surcharge, then, with shared fees, to annual and monthly premiums. The calls
 * must keep this order because each one takes earlier results. The chains are then crossed,
 * combined by the DeuxOptions calls, and a modal premium with its frequency step finishes the run.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;


namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Sommaire
{
    /// <summary>
    /// Declares no fields of its own; all state for a run lives in local variables and in the
    /// context built by CalculerTableau.
    /// </summary>
    public class WorkflowSommaireMGPermanentAvecGRPDAvecGMGE : Workflow
    {
        /// <summary>
        /// The helper goes to the base Workflow, and CalculerTableau reaches it through
        /// _formuleHelper.
        /// </summary>
        public WorkflowSommaireMGPermanentAvecGRPDAvecGMGE(IFormulesHelper formuleHelper) : base(formuleHelper)
        {

        }

        /// <summary>
        /// From the coverage set it reads only IndicateurFraisDeBase and FacteurFrequence; every
        /// other input comes from donneesCouvCourante. It returns nothing and passes tableau on
        /// only inside contexteProj.
        /// </summary>
        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // Built once per call and shared by every formula below, so all steps see the same
            // insured persons, table and durations; DureesProjTemp copies four duration fields
            // from the current coverage.
            var contexteProj = new CalculContext()
            {
                Assures = donneesCouvCourante.Assures,
                Tableau = tableau,
                Durees = new DureesProjTemp
                {
                    FinProjection = donneesCouvCourante.FinProjection,
                    FinProjectionDesTaux = donneesCouvCourante.FinProjectionDesTaux,
                    FinPmtDesPrimes = donneesCouvCourante.FinPmtDesPrimes,
                    DureeAjustementPrime = donneesCouvCourante.DureeAjustementPrime
                }
            };

            // Rates come in pairs, a raw rate and then a coverage rate derived from it, for the
            // own chain and for each base chain.
            var tdpColObj = _formuleHelper.TauxDePrime(contexteProj);
            var tdpCouvColObj = _formuleHelper.TauxDePrimeCouverture(tdpColObj, contexteProj);
            var tdpColObjBaseAvecGMGE = _formuleHelper.TauxDePrimeBaseAvecGMGE(contexteProj);
            var tdpCouvColObjBaseAvecGMGE = _formuleHelper.TauxDePrimeCouvertureBaseAvecGMGE(tdpColObjBaseAvecGMGE, contexteProj);
            var tdpColObjBaseAvecGRPD = _formuleHelper.TauxDePrimeBaseAvecGRPD(contexteProj);
            var tdpCouvColObjBaseAvecGRPD = _formuleHelper.TauxDePrimeCouvertureBaseAvecGRPD(tdpColObjBaseAvecGRPD, contexteProj);
            // Amount, unit count and adjustment percentage are computed once and reused by all
            // three cost and surcharge chains; NbrUnite gets null in its second slot.
            var montantAssuranceCouvColObj = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, contexteProj);
            var nbrUniteCouvColObj = _formuleHelper.NbrUnite(montantAssuranceCouvColObj, null, donneesCouvCourante.ValeurUnitaire, contexteProj);
            var pourcentageCouvColObj = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, contexteProj);
            // The same literal 100000 goes to every cost, surcharge and principal fee call here;
            // the three cost calls differ only in the coverage rate they receive.
            var coutAssuranceCouvColObj = _formuleHelper.CoutAssurance(tdpCouvColObj, 100000, nbrUniteCouvColObj, pourcentageCouvColObj, contexteProj);
            var coutAssuranceCouvColObjBaseAvecGMGE = _formuleHelper.CoutAssuranceBaseAvecGMGE(tdpCouvColObjBaseAvecGMGE, 100000, nbrUniteCouvColObj, pourcentageCouvColObj, contexteProj);
            var coutAssuranceCouvColObjBaseAvecGRPD = _formuleHelper.CoutAssuranceBaseAvecGRPD(tdpCouvColObjBaseAvecGRPD, 100000, nbrUniteCouvColObj, pourcentageCouvColObj, contexteProj);
            var tdsColObj = _formuleHelper.TauxDeSurprimeAllege(contexteProj);
            var tdsColObjBaseAvecGMGE = _formuleHelper.TauxDeSurprimeAllegeBaseAvecGMGE(contexteProj);
            var tdsColObjBaseAvecGRPD = _formuleHelper.TauxDeSurprimeAllegeBaseAvecGRPD(contexteProj);

            // Only the own-chain TauxDeSurprime takes a leading null; the GMGE and GRPD versions
            // take the lightened rate alone.
            var surPermAnCol = _formuleHelper.TauxDeSurprime(null, tdsColObj, contexteProj);
            var surPermAnColBaseAvecGMGE = _formuleHelper.TauxDeSurprimeBaseAvecGMGE(tdsColObjBaseAvecGMGE, contexteProj);
            var surPermAnColBaseAvecGRPD = _formuleHelper.TauxDeSurprimeBaseAvecGRPD(tdsColObjBaseAvecGRPD, contexteProj);
            // Each annual surcharge uses the shared units and percentage and is then turned into
            // its coverage form by the matching Couv call.
            var surPermAnColObj = _formuleHelper.SurprimePermAn(100000, surPermAnCol, nbrUniteCouvColObj, pourcentageCouvColObj, contexteProj);
            var surPermAnColObjBaseAvecGMGE = _formuleHelper.SurprimePermAnBaseAvecGMGE(100000, surPermAnColBaseAvecGMGE, nbrUniteCouvColObj, pourcentageCouvColObj, contexteProj);
            var surPermAnColObjBaseAvecGRPD = _formuleHelper.SurprimePermAnBaseAvecGRPD(100000, surPermAnColBaseAvecGRPD, nbrUniteCouvColObj, pourcentageCouvColObj, contexteProj);
            var surPermAnCouvColObj = _formuleHelper.SurprimePermAnCouv(surPermAnColObj, contexteProj);
            var surPermAnCouvColObjBaseAvecGMGE = _formuleHelper.SurprimePermAnCouvBaseAvecGMGE(surPermAnColObjBaseAvecGMGE, contexteProj);
            var surPermAnCouvColObjBaseAvecGRPD = _formuleHelper.SurprimePermAnCouvBaseAvecGRPD(surPermAnColObjBaseAvecGRPD, contexteProj);

            // The annual fee mixes per-coverage values (base and supplementary fees,
            // first-coverage flag) with the set-wide IndicateurFraisDeBase; its monthly and modal
            // forms are derived from it, and all three chains reuse these fees.
            var fraisCMGAvecAvenant = _formuleHelper.FraisCouverture(donneesCouvCourante.FraisPoliceBase, donneesCouvCourante.FraisPoliceSupplementaire, 100000, donneesCouvCourante.EstPremiereCouverture, donneesCouvs.IndicateurFraisDeBase, contexteProj);
            var fraisCMGAvecAvenantMensuel = _formuleHelper.FraisCouvertureMensuel(fraisCMGAvecAvenant, donneesCouvCourante.FacteurModal, contexteProj);
            var fraisCMGAvecAvenantModal = _formuleHelper.FraisCouvertureModal(fraisCMGAvecAvenant, donneesCouvCourante.ValeurModale, contexteProj);

            // The modal call's return value is not kept, so whatever it adds reaches the table
            // only through the arguments it is given.
            var fraisCMG = _formuleHelper.FraisCouverturePrincipale(donneesCouvCourante.FraisPolicePrincipal, 100000, contexteProj);
            _formuleHelper.FraisCouverturePrincipaleModal(fraisCMG, donneesCouvCourante.ValeurModale, contexteProj);

            // The own premiums combine coverage cost, coverage surcharge and fees, with null in
            // the third slot.
            var primeAnnuelleColObj = _formuleHelper.PrimeAnnuelle(coutAssuranceCouvColObj, surPermAnCouvColObj, null, fraisCMGAvecAvenant, contexteProj);
            var primeMensuelleColObj = _formuleHelper.PrimeMensuelle(coutAssuranceCouvColObj, surPermAnCouvColObj, null, donneesCouvCourante.FacteurModal, fraisCMGAvecAvenantMensuel, contexteProj);

            var primeAnnuelleColObjBaseAvecGMGE = _formuleHelper.PrimeAnnuelleBaseAvecGMGE(coutAssuranceCouvColObjBaseAvecGMGE, surPermAnCouvColObjBaseAvecGMGE, null, fraisCMGAvecAvenant, contexteProj);
            // The monthly base calls have no null slot, unlike the annual ones, and add
            // FacteurModal before the monthly fee.
            var primeMensuelleColObjBaseAvecGMGE = _formuleHelper.PrimeMensuelleBaseAvecGMGE(coutAssuranceCouvColObjBaseAvecGMGE, surPermAnCouvColObjBaseAvecGMGE, donneesCouvCourante.FacteurModal, fraisCMGAvecAvenantMensuel, contexteProj);

            var primeAnnuelleColObjBaseAvecGRPD = _formuleHelper.PrimeAnnuelleBaseAvecGRPD(coutAssuranceCouvColObjBaseAvecGRPD, surPermAnCouvColObjBaseAvecGRPD, null, fraisCMGAvecAvenant, contexteProj);
            var primeMensuelleColObjBaseAvecGRPD = _formuleHelper.PrimeMensuelleBaseAvecGRPD(coutAssuranceCouvColObjBaseAvecGRPD, surPermAnCouvColObjBaseAvecGRPD, donneesCouvCourante.FacteurModal, fraisCMGAvecAvenantMensuel, contexteProj);

            // Crossing step: the GMGE-named formulas get the own premium first and the GRPD base
            // premium in the third slot, with the second and fourth slots null.
            var primeAnnuelleColObjBaseAvecGMGEPourGRPD = _formuleHelper.PrimeAnnuelleGMGE(primeAnnuelleColObj, null, primeAnnuelleColObjBaseAvecGRPD, null, contexteProj);
            var primeMensuelleColObjBaseAvecGMGEPourGRPD = _formuleHelper.PrimeMensuelleGMGE(primeMensuelleColObj, null, primeMensuelleColObjBaseAvecGRPD, null, contexteProj);

            // Mirror step: the GRPD-named formulas get the own premium and the GMGE base premium,
            // so both crossed results depend on all three chains above.
            var primeAnnuelleColObjBaseAvecGRPDPourGMGE = _formuleHelper.PrimeAnnuelleGRPD(primeAnnuelleColObj, null, primeAnnuelleColObjBaseAvecGMGE, contexteProj);
            var primeMensuelleColObjBaseAvecGRPDPourGMGE = _formuleHelper.PrimeMensuelleGRPD(primeMensuelleColObj, null, primeMensuelleColObjBaseAvecGMGE, contexteProj);

            // The crossed premiums take fixed positions, GRPD-for-GMGE second and GMGE-for-GRPD
            // third, with null in the fourth slot; neither return value is kept.
            _formuleHelper.PrimeAnnuelleBaseMGDeuxOptions(primeAnnuelleColObj, primeAnnuelleColObjBaseAvecGRPDPourGMGE, primeAnnuelleColObjBaseAvecGMGEPourGRPD, null, contexteProj);
            _formuleHelper.PrimeMensuelleBaseMGDeuxOptions(primeMensuelleColObj, primeMensuelleColObjBaseAvecGRPDPourGMGE, primeMensuelleColObjBaseAvecGMGEPourGRPD, null, contexteProj);

            // The modal premium uses only the own-chain cost and surcharge, not the base chains,
            // together with ValeurModale and the modal fee.
            var primeModaleCol = _formuleHelper.PrimeModale(coutAssuranceCouvColObj, surPermAnCouvColObj, null, donneesCouvCourante.ValeurModale, fraisCMGAvecAvenantModal, contexteProj);

            // Last step; it needs the modal premium and the set-wide FacteurFrequence, and its
            // return value is not kept.
            _formuleHelper.PrimeModaleCumulAnnuelParCouv(primeModaleCol, donneesCouvs.FacteurFrequence, contexteProj);
        }
    }
}
