/*
 * Fills a Tableau for one coverage by running IFormulesHelper formulas in two parallel chains: one
 * on the coverage's own rates and one on base rates from the MG-suffixed formulas. A single
 * CalculContext holding the insured persons, the table and the projection durations is passed to
 * every call. Rates lead to costs and surcharges, which, with shared fees, give annual and monthly
 * premiums. The GMGE formulas then join the own and base premiums, and the modal premium with its
 * frequency step closes the sequence.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;


namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Sommaire
{
    public class WorkflowSommaireMGPermanentAvecGMGE : Workflow
    {
        /// <summary>
        /// The helper goes to the base Workflow, and CalculerTableau reaches it through
        /// _formuleHelper.
        /// </summary>
        public WorkflowSommaireMGPermanentAvecGMGE(IFormulesHelper formuleHelper) : base(formuleHelper)
        {

        }
        /// <summary>
        /// From the coverage set it reads only IndicateurFraisDeBase and FacteurFrequence. It
        /// returns nothing and passes tableau on only inside contexteProj.
        /// </summary>
        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // Shared by every formula below so all steps see the same insured persons, table and
            // four copied duration fields.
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

            var tdpColObj = _formuleHelper.TauxDePrime(contexteProj);
            var tdpCouvColObj = _formuleHelper.TauxDePrimeCouverture(tdpColObj, contexteProj);
            // The base chain uses the MG-suffixed formulas from rate to premium, and each result
            // feeds only the next MG step until the GMGE calls.
            var tdpColObjBase = _formuleHelper.TauxDePrimeBaseMG(contexteProj);
            var tdpCouvColObjBase = _formuleHelper.TauxDePrimeCouvertureBaseMG(tdpColObjBase, contexteProj);
            var montantAssuranceCouvColObj = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, contexteProj);
            // Unit count and adjustment percentage are computed once and used by both chains;
            // NbrUnite gets null in its second slot.
            var nbrUniteCouvColObj = _formuleHelper.NbrUnite(montantAssuranceCouvColObj, null, donneesCouvCourante.ValeurUnitaire, contexteProj);
            var pourcentageCouvColObj = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, contexteProj);
            // The same literal 100000 goes to both cost calls, both surcharge calls and the fee
            // calls, so the two chains differ only in their rates.
            var coutAssuranceCouvColObj = _formuleHelper.CoutAssurance(tdpCouvColObj, 100000, nbrUniteCouvColObj, pourcentageCouvColObj, contexteProj);
            var coutAssuranceCouvColObjBase = _formuleHelper.CoutAssuranceBaseMG(tdpCouvColObjBase, 100000, nbrUniteCouvColObj, pourcentageCouvColObj, contexteProj);
            var tdsColObj = _formuleHelper.TauxDeSurprimeAllege(contexteProj);
            var tdsColObjBase = _formuleHelper.TauxDeSurprimeAllegeBaseMG(contexteProj);

            // Both surcharge-rate calls take null in the first slot and the lightened rate in the
            // second.
            var surPermAnCol = _formuleHelper.TauxDeSurprime(null, tdsColObj, contexteProj);
            var surPermAnColBase = _formuleHelper.TauxDeSurprimeBaseMG(null, tdsColObjBase, contexteProj);
            var surPermAnColObj = _formuleHelper.SurprimePermAn(100000, surPermAnCol, nbrUniteCouvColObj, pourcentageCouvColObj, contexteProj);
            var surPermAnColObjBase = _formuleHelper.SurprimePermAnBaseMG(100000, surPermAnColBase, nbrUniteCouvColObj, pourcentageCouvColObj, contexteProj);
            var surPermAnCouvColObj = _formuleHelper.SurprimePermAnCouv(surPermAnColObj, contexteProj);
            var surPermAnCouvColObjBase = _formuleHelper.SurprimePermAnCouvBaseMG(surPermAnColObjBase, contexteProj);

            // The annual fee mixes per-coverage values with the set-wide IndicateurFraisDeBase;
            // its monthly and modal forms are derived from it and both chains reuse them.
            var fraisCMGAvecAvenant = _formuleHelper.FraisCouverture(donneesCouvCourante.FraisPoliceBase, donneesCouvCourante.FraisPoliceSupplementaire, 100000, donneesCouvCourante.EstPremiereCouverture, donneesCouvs.IndicateurFraisDeBase, contexteProj);
            var fraisCMGAvecAvenantMensuel = _formuleHelper.FraisCouvertureMensuel(fraisCMGAvecAvenant, donneesCouvCourante.FacteurModal, contexteProj);
            var fraisCMGAvecAvenantModal = _formuleHelper.FraisCouvertureModal(fraisCMGAvecAvenant, donneesCouvCourante.ValeurModale, contexteProj);

            // The modal call's return value is not kept, so whatever it adds reaches the table
            // only through its arguments.
            var fraisCMG = _formuleHelper.FraisCouverturePrincipale(donneesCouvCourante.FraisPolicePrincipal, 100000, contexteProj);
            _formuleHelper.FraisCouverturePrincipaleModal(fraisCMG, donneesCouvCourante.ValeurModale, contexteProj);

            var primeAnnuelleColObj = _formuleHelper.PrimeAnnuelle(coutAssuranceCouvColObj, surPermAnCouvColObj, null, fraisCMGAvecAvenant, contexteProj);
            var primeMensuelleColObj = _formuleHelper.PrimeMensuelle(coutAssuranceCouvColObj, surPermAnCouvColObj, null, donneesCouvCourante.FacteurModal, fraisCMGAvecAvenantMensuel, contexteProj);

            // PrimeAnnuelleBaseMG has no null slot, unlike PrimeAnnuelle, but reuses the same
            // annual fee.
            var primeAnnuelleColObjBase = _formuleHelper.PrimeAnnuelleBaseMG(coutAssuranceCouvColObjBase, surPermAnCouvColObjBase, fraisCMGAvecAvenant, contexteProj);
            var primeMensuelleColObjBase = _formuleHelper.PrimeMensuelleBaseMG(coutAssuranceCouvColObjBase, surPermAnCouvColObjBase, donneesCouvCourante.FacteurModal, fraisCMGAvecAvenantMensuel, contexteProj);

            // The base premium goes in the second slot and the last two slots are null; the kept
            // results are not used again in this method.
            var primeAnnuelleColObjAvecGMGE = _formuleHelper.PrimeAnnuelleGMGE(primeAnnuelleColObj, primeAnnuelleColObjBase, null, null, contexteProj);
            var primeMensuelleColObjAvecGMGE = _formuleHelper.PrimeMensuelleGMGE(primeMensuelleColObj, primeMensuelleColObjBase, null, null, contexteProj);

            // Built only from the own-chain cost and surcharge, with ValeurModale and the modal
            // fee.
            var primeModaleCol = _formuleHelper.PrimeModale(coutAssuranceCouvColObj, surPermAnCouvColObj, null, donneesCouvCourante.ValeurModale, fraisCMGAvecAvenantModal, contexteProj);

            // Last step, using the modal premium and the set-wide FacteurFrequence; its return
            // value is not kept.
            _formuleHelper.PrimeModaleCumulAnnuelParCouv(primeModaleCol, donneesCouvs.FacteurFrequence, contexteProj);
        }
    }
}
