/*
 * Builds one coverage's projection table by running a fixed chain of formula-helper calls. A
 * CalculContext is assembled once from the current coverage and the target table, and that same
 * ctx goes to every call. Columns returned by earlier calls are passed into later ones, so the
 * order of the calls follows their data dependencies. Three tracks run side by side through rates,
 * cost, surcharge and premiums: the base one, an AvecGMGE one and an AvecGAV one. Option columns
 * then combine the base with a variant, and the last block turns per-period columns into annual
 * cumulative ones using the frequency factor of the whole coverage set.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using IColonne = VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.IColonne;
using ITableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;
using ICalculContext = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.ICalculContext;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Projections
{
    /// <summary>
    /// Declares no fields of its own, so everything a run needs comes from the helper and from the
    /// arguments of CalculerTableau.
    /// </summary>
    public class WorkflowProjectionMGPermanentAvecGAVAvecGMGE : global::VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Workflow
    {
        /// <summary>
        /// Only forwards the helper to Workflow; every calculation step below calls it through the
        /// inherited _formuleHelper.
        /// </summary>
        public WorkflowProjectionMGPermanentAvecGAVAvecGMGE(IFormulesHelper formuleHelper)
            : base(formuleHelper)
        {
        }

        /// <summary>
        /// Values come from donneesCouvCourante, except the base-fee indicator and the frequency
        /// factor, which are read from the coverage set donneesCouvs.
        /// </summary>
        public override void CalculerTableau(ITableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // A new context is built on each call, so no context is reused between runs; the four
            // durations reach the helpers only through ctx and are never passed as direct
            // arguments.
            ICalculContext ctx = new CalculContext()
            {
                Assures = donneesCouvCourante.Assures,
                AgeMinimum = donneesCouvCourante.AgeMinimum,
                Durees = new DureesProjTemp
                {
                    FinProjection = donneesCouvCourante.FinProjection,
                    FinProjectionDesTaux = donneesCouvCourante.FinProjectionDesTaux,
                    FinPmtDesPrimes = donneesCouvCourante.FinPmtDesPrimes,
                    DureeAjustementPrime = donneesCouvCourante.DureeAjustementPrime
                },
                Tableau = tableau
            };

            // Projection des tables 
            // Age et Lag Durée du tableau de projection.
            IColonne age = _formuleHelper.Age(ctx);
            // The result of AgePlusUn is discarded. Like every other call here whose return value
            // is dropped, its only effect goes through ctx or the helper.
            _formuleHelper.AgePlusUn(age, ctx);
            // Date et Anniversaire de Police
            IColonne dateProjection = _formuleHelper.DateProjection(donneesCouvCourante.DateEffectiveCouverture, ctx);
            _formuleHelper.Annee(dateProjection, ctx);
            // Durée du tableau de projection.
            _formuleHelper.Duree(ctx);
            // Calcul des taux
            var tauxPrime = _formuleHelper.TauxDePrime(ctx);
            // Each track gets its raw rate from its own helper call and then turns it into a
            // coverage rate with a matching Couverture call, so the three rate pairs stay
            // independent of one another.
            IColonne tauxPrimeCouverture = _formuleHelper.TauxDePrimeCouverture(tauxPrime, ctx);
            var tauxPrimeAvecGMGE = _formuleHelper.TauxDePrimeBaseAvecGMGE(ctx);
            IColonne tauxPrimeCouvertureAvecGMGE = _formuleHelper.TauxDePrimeCouvertureBaseAvecGMGE(tauxPrimeAvecGMGE, ctx);
            var tauxPrimeAvecGAV = _formuleHelper.TauxDePrimeBaseAvecGAV(ctx);
            IColonne tauxPrimeCouvertureAvecGAV = _formuleHelper.TauxDePrimeCouvertureBaseAvecGAV(tauxPrimeAvecGAV, ctx);
            // Calcul de l'assurance
            IColonne montantAssurance = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, ctx);
            _formuleHelper.MontantAssuranceMG(donneesCouvCourante.MontantAssurance, ctx);
            _formuleHelper.MontantGAV(donneesCouvCourante.MontantAssurance, ctx);
            // The unit count and the adjustment percentage are computed once and reused by all
            // three cost tracks and all three surcharge tracks; the tracks differ only in their
            // rates and helper methods.
            IColonne nbrUnite = _formuleHelper.NbrUnite(montantAssurance, null, donneesCouvCourante.ValeurUnitaire, ctx);
            IColonne pourcentageAjustementPrime = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, ctx);
            // The literal 100000 is written out separately in every CoutAssurance, SurprimePermAn
            // and FraisCouverture call, so changing it in one call leaves the others as they are.
            IColonne coutAssurance = _formuleHelper.CoutAssurance(tauxPrimeCouverture, 100000, nbrUnite, pourcentageAjustementPrime, ctx);
            // COIModalParCouv feeds PrimeModSansSurprime and, at the end, the annual cumulative of
            // modal cost.
            IColonne COIModalParCouv = _formuleHelper.CoutAssuranceModal(coutAssurance, donneesCouvCourante.ValeurModale, ctx);
            IColonne coutAssuranceAvecGMGE = _formuleHelper.CoutAssuranceBaseAvecGMGE(tauxPrimeCouvertureAvecGMGE, 100000, nbrUnite, pourcentageAjustementPrime, ctx);
            _formuleHelper.CoutAssuranceModalBaseAvecGMGE(coutAssuranceAvecGMGE, donneesCouvCourante.ValeurModale, ctx);
            IColonne coutAssuranceAvecGAV = _formuleHelper.CoutAssuranceBaseAvecGAV(tauxPrimeCouvertureAvecGAV, 100000, nbrUnite, pourcentageAjustementPrime, ctx);
            _formuleHelper.CoutAssuranceModalBaseAvecGAV(coutAssuranceAvecGAV, donneesCouvCourante.ValeurModale, ctx);
            // Calcul des taux de surprime
            var tauxSurprimeAllege = _formuleHelper.TauxDeSurprimeAllege(ctx);
            var tauxSurprimeAllegeAvecGMGE = _formuleHelper.TauxDeSurprimeAllegeBaseAvecGMGE(ctx);
            var tauxSurprimeAllegeAvecGAV = _formuleHelper.TauxDeSurprimeAllegeBaseAvecGAV(ctx);
            // Only the base surcharge-rate call takes a leading null argument; the AvecGMGE and
            // AvecGAV calls take just their light rate and ctx.
            var tauxSurprime = _formuleHelper.TauxDeSurprime(null, tauxSurprimeAllege, ctx);
            var tauxSurprimeAvecGMGE = _formuleHelper.TauxDeSurprimeBaseAvecGMGE(tauxSurprimeAllegeAvecGMGE, ctx);
            var tauxSurprimeAvecGAV = _formuleHelper.TauxDeSurprimeBaseAvecGAV(tauxSurprimeAllegeAvecGAV, ctx);
            // Calcul de la surprime
            var surprimePermAn = _formuleHelper.SurprimePermAn(100000, tauxSurprime, nbrUnite, pourcentageAjustementPrime, ctx);
            var surprimePermAnAvecGMGE = _formuleHelper.SurprimePermAnBaseAvecGMGE(100000, tauxSurprimeAvecGMGE, nbrUnite, pourcentageAjustementPrime, ctx);
            var surprimePermAnAvecGAV = _formuleHelper.SurprimePermAnBaseAvecGAV(100000, tauxSurprimeAvecGAV, nbrUnite, pourcentageAjustementPrime, ctx);
            // The premium calls consume these Couv surcharge columns, not the raw surprimePermAn
            // ones.
            IColonne surprimePermAnCouv = _formuleHelper.SurprimePermAnCouv(surprimePermAn, ctx);
            IColonne surprimePermAnCouvAvecGMGE = _formuleHelper.SurprimePermAnCouvBaseAvecGMGE(surprimePermAnAvecGMGE, ctx);
            IColonne surprimePermAnCouvAvecGAV = _formuleHelper.SurprimePermAnCouvBaseAvecGAV(surprimePermAnAvecGAV, ctx);
            // Calcul des frais couverture 
            IColonne fraisCouverture = _formuleHelper.FraisCouverture(donneesCouvCourante.FraisPoliceBase, donneesCouvCourante.FraisPoliceSupplementaire, 100000,
                donneesCouvCourante.EstPremiereCouverture, donneesCouvs.IndicateurFraisDeBase, ctx);
            // fraisCouverture was computed just above from the first-coverage flag and the
            // set-wide base-fee indicator. Its monthly form uses FacteurModal and its modal form
            // uses ValeurModale, matching the monthly and modal premiums that consume them.
            IColonne fraisCouvertureMensuel = _formuleHelper.FraisCouvertureMensuel(fraisCouverture, donneesCouvCourante.FacteurModal, ctx);
            IColonne fraisCouvertureModal = _formuleHelper.FraisCouvertureModal(fraisCouverture, donneesCouvCourante.ValeurModale, ctx);
            // The principal-fee columns are computed from FraisPolicePrincipal, and nothing later
            // in this method reads them, so their only effect goes through ctx.
            IColonne fraisCouverturePrincipale = _formuleHelper.FraisCouverturePrincipale(donneesCouvCourante.FraisPolicePrincipal, 100000, ctx);
            _formuleHelper.FraisCouverturePrincipaleModal(fraisCouverturePrincipale, donneesCouvCourante.ValeurModale, ctx);

            // Calcul des primes modales 
            IColonne PrimeModSansSurprime = _formuleHelper.PrimeModSansSurprime(COIModalParCouv, fraisCouvertureModal, ctx);
            // Each base premium call (annual, monthly and modal) passes null in its third slot;
            // the AvecGMGE and AvecGAV monthly and modal calls have no such slot.
            IColonne primeAnnuelle = _formuleHelper.PrimeAnnuelle(coutAssurance, surprimePermAnCouv, null, fraisCouverture, ctx);
            // primeModal holds the result of PrimeMensuelle, built with FacteurModal and the
            // monthly fees; the premium built with ValeurModale is primeModaleCouverture below.
            IColonne primeModal = _formuleHelper.PrimeMensuelle(coutAssurance, surprimePermAnCouv, null, donneesCouvCourante.FacteurModal, fraisCouvertureMensuel, ctx);
            IColonne primeAnnuelleAvecGMGE = _formuleHelper.PrimeAnnuelleBaseAvecGMGE(coutAssuranceAvecGMGE, surprimePermAnCouvAvecGMGE, null, fraisCouverture, ctx);
            IColonne primeModalAvecGMGE = _formuleHelper.PrimeMensuelleBaseAvecGMGE(coutAssuranceAvecGMGE, surprimePermAnCouvAvecGMGE, donneesCouvCourante.FacteurModal, fraisCouvertureMensuel, ctx);
            IColonne primeAnnuelleAvecGAV = _formuleHelper.PrimeAnnuelleBaseAvecGAV(coutAssuranceAvecGAV, surprimePermAnCouvAvecGAV, null, fraisCouverture, ctx);
            IColonne primeModalAvecGAV = _formuleHelper.PrimeMensuelleBaseAvecGAV(coutAssuranceAvecGAV, surprimePermAnCouvAvecGAV, donneesCouvCourante.FacteurModal, fraisCouvertureMensuel, ctx);
            // The option columns cross over. The GMGE column is derived from the base premium with
            // the AvecGAV premium in its fourth slot, and the GAV column from the base with the
            // AvecGMGE premium in its third slot. The same pairing repeats for the monthly and
            // modal premiums.
            IColonne primeAnnuelleGMGE = _formuleHelper.PrimeAnnuelleGMGE(primeAnnuelle, null, null, primeAnnuelleAvecGAV, ctx);
            IColonne primeModalGMGE = _formuleHelper.PrimeMensuelleGMGE(primeModal, null, null, primeModalAvecGAV, ctx);
            IColonne primeAnnuelleGAV = _formuleHelper.PrimeAnnuelleGAV(primeAnnuelle, null, primeAnnuelleAvecGMGE, ctx);
            IColonne primeModalGAV = _formuleHelper.PrimeMensuelleGAV(primeModal, null, primeModalAvecGMGE, ctx);
            // The two-option annual and monthly results are discarded; only the modal two-option
            // column, PrimeBase, feeds a later cumulative call.
            _formuleHelper.PrimeAnnuelleBaseMGDeuxOptions(primeAnnuelle, null, primeAnnuelleGMGE, primeAnnuelleGAV, ctx);
            _formuleHelper.PrimeMensuelleBaseMGDeuxOptions(primeModal, null, primeModalGMGE, primeModalGAV, ctx);
            // primeModaleCouverture is the main modal premium: the surcharge columns,
            // PrimeCumulative and the modal option columns all start from it.
            IColonne primeModaleCouverture = _formuleHelper.PrimeModale(coutAssurance, surprimePermAnCouv, null, donneesCouvCourante.ValeurModale, fraisCouvertureModal, ctx);
            IColonne primeModaleCouvertureAvecGMGE = _formuleHelper.PrimeModaleBaseAvecGMGE(coutAssuranceAvecGMGE, surprimePermAnCouvAvecGMGE, donneesCouvCourante.ValeurModale, //La primeModale dans le cas où il n'y a pas de gav doit
                                                                                       fraisCouvertureModal, ctx);                  // être identique à celle que l'on aurait dans le cas
            IColonne primeModaleCouvertureAvecGAV =                                                                                 // avec GAV car la MG n'applique pas cette prime
                _formuleHelper.PrimeModaleBaseAvecGAV(coutAssuranceAvecGAV, surprimePermAnCouvAvecGAV, donneesCouvCourante.ValeurModale,
                                                                                                  fraisCouvertureModal, ctx);
            IColonne PrimeModaleAvecGMGE = _formuleHelper.PrimeModaleGMGE(primeModaleCouverture, null, null, primeModaleCouvertureAvecGAV, ctx);
            IColonne PrimeModaleAvecGAV = _formuleHelper.PrimeModaleGAV(primeModaleCouverture, null, primeModaleCouvertureAvecGMGE, ctx);
            // PrimeBase takes both modal option columns, so PrimeModaleGMGE and PrimeModaleGAV
            // must run before it.
            IColonne PrimeBase = _formuleHelper.PrimeModaleBaseMGDeuxOptions(primeModaleCouverture, null, PrimeModaleAvecGMGE, PrimeModaleAvecGAV, ctx);
            // The combined GAV-GMGE column exists only for modal premiums and is built from the
            // two modal option columns.
            IColonne primeModaleGAVGMGE = _formuleHelper.PrimeModaleGAVGMGE(PrimeModaleAvecGAV, PrimeModaleAvecGMGE, ctx);
            // Calcul des surprimes 
            IColonne surprimePermCouverture = _formuleHelper.SurprimePermMod(primeModaleCouverture, PrimeModSansSurprime, null, ctx);
            IColonne surprimeTotaleCouverture = _formuleHelper.SurprimeTotaleMod(primeModaleCouverture, PrimeModSansSurprime, ctx);
            _formuleHelper.PrimeCumulative(primeModaleCouverture, ctx);
            // Every cumulative call from here on takes FacteurFrequence from the coverage set
            // rather than from the current coverage.
            _formuleHelper.COIModalCumulAnnuelParCouv(COIModalParCouv, donneesCouvs.FacteurFrequence, ctx);
            _formuleHelper.FraisCouvertureModalCumulAnnuelParCouv(fraisCouvertureModal, donneesCouvs.FacteurFrequence, ctx);
            _formuleHelper.SurprimePermModCumulAnnuelParCouv(surprimePermCouverture, donneesCouvs.FacteurFrequence, ctx);
            _formuleHelper.SurprimeTotaleModCumulAnnuelParCouv(surprimeTotaleCouverture, donneesCouvs.FacteurFrequence, ctx);
            // This is the only cumulative result that is kept, because the final call takes it as
            // input.
            IColonne primeModaleCumulAnnuelleParCouv = _formuleHelper.PrimeModaleCumulAnnuelParCouv(primeModaleCouverture, donneesCouvs.FacteurFrequence, ctx);
            _formuleHelper.PrimeModaleGMGECumulAnnuelParCouv(PrimeModaleAvecGMGE, donneesCouvs.FacteurFrequence, ctx);
            _formuleHelper.PrimeModaleGAVCumulAnnuelParCouv(PrimeModaleAvecGAV, donneesCouvs.FacteurFrequence, ctx);
            _formuleHelper.PrimeModaleGAVGMGECumulAnnuelParCouv(primeModaleGAVGMGE, donneesCouvs.FacteurFrequence, ctx);
            _formuleHelper.PrimeModaleBaseMGDeuxOptionsCumulAnnuelParCouv(PrimeBase, donneesCouvs.FacteurFrequence, ctx);
            // Must stay after PrimeModaleCumulAnnuelParCouv; unlike the other cumulative calls, it
            // takes no frequency factor.
            _formuleHelper.PrimeCumulativeCumulAnnuelParCouv(primeModaleCumulAnnuelleParCouv, ctx);
        }
    }
}
