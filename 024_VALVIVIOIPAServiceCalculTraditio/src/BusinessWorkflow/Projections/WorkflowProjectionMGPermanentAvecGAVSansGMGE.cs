/*
 * Builds one coverage's projection table with a base track and a single MG track, by running a
 * chain of formula-helper calls. A new CalculContext, built from the current coverage and the
 * target table, is handed to every call, and each returned column feeds later calls, so the order
 * follows those dependencies. The MG track runs its rates, cost, surcharge and premiums through
 * the BaseMG helpers. The GAV option is then derived from the base and MG premiums, and the run
 * ends with annual cumulative columns that use the frequency factor of the whole coverage set.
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
    /// Declares no fields, so each run depends only on the helper and on the arguments of
    /// CalculerTableau.
    /// </summary>
    public class WorkflowProjectionMGPermanentAvecGAVSansGMGE : global::VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Workflow
    {
        /// <summary>
        /// Forwards the helper to Workflow, whose _formuleHelper every step below calls.
        /// </summary>
        public WorkflowProjectionMGPermanentAvecGAVSansGMGE(IFormulesHelper formuleHelper)
            : base(formuleHelper)
        {
        }

        public override void CalculerTableau(ITableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // A new context is built per call, and the four durations reach the helpers only
            // through ctx.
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
            // Results dropped here and in later calls can take effect only through ctx or the
            // helper.
            _formuleHelper.AgePlusUn(age, ctx);
            // Date et Anniversaire de Police
            IColonne dateProjection = _formuleHelper.DateProjection(donneesCouvCourante.DateEffectiveCouverture, ctx);
            _formuleHelper.Annee(dateProjection, ctx);
            // Durée du tableau de projection.
            _formuleHelper.Duree(ctx);
            // Calcul des taux
            var tauxPrime = _formuleHelper.TauxDePrime(ctx);
            IColonne tauxPrimeCouverture = _formuleHelper.TauxDePrimeCouverture(tauxPrime, ctx);
            // Despite their AvecGMGE names, these variables hold results of the BaseMG helpers,
            // and that naming carries on through the cost, surcharge and premium columns below.
            var tauxPrimeAvecGMGE = _formuleHelper.TauxDePrimeBaseMG(ctx);
            IColonne tauxPrimeCouvertureAvecGMGE = _formuleHelper.TauxDePrimeCouvertureBaseMG(tauxPrimeAvecGMGE, ctx);
            // Calcul de l'assurance
            IColonne montantAssurance = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, ctx);
            _formuleHelper.MontantAssuranceMG(donneesCouvCourante.MontantAssurance, ctx);
            _formuleHelper.MontantGAV(donneesCouvCourante.MontantAssurance, ctx);
            // The unit count and adjustment percentage are shared by the base and MG cost and
            // surcharge tracks.
            IColonne nbrUnite = _formuleHelper.NbrUnite(montantAssurance, null, donneesCouvCourante.ValeurUnitaire, ctx);
            IColonne pourcentageAjustementPrime = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, ctx);
            // The literal 100000 is repeated in every CoutAssurance, SurprimePermAn and
            // FraisCouverture call, so changing it in one call leaves the others untouched.
            IColonne coutAssurance = _formuleHelper.CoutAssurance(tauxPrimeCouverture, 100000, nbrUnite, pourcentageAjustementPrime, ctx);
            IColonne COIModalParCouv = _formuleHelper.CoutAssuranceModal(coutAssurance, donneesCouvCourante.ValeurModale, ctx);
            IColonne coutAssuranceAvecGMGE = _formuleHelper.CoutAssuranceBaseMG(tauxPrimeCouvertureAvecGMGE, 100000, nbrUnite, pourcentageAjustementPrime, ctx);
            _formuleHelper.CoutAssuranceModalBaseMG(coutAssuranceAvecGMGE, donneesCouvCourante.ValeurModale, ctx);
            
            // Calcul des taux de surprime
            var tauxSurprimeAllege = _formuleHelper.TauxDeSurprimeAllege(ctx);
            var tauxSurprimeAllegeAvecGMGE = _formuleHelper.TauxDeSurprimeAllegeBaseMG(ctx);
            var tauxSurprime = _formuleHelper.TauxDeSurprime(null, tauxSurprimeAllege, ctx);
            // Both surcharge-rate calls take a leading null argument before their light rate.
            var tauxSurprimeAvecGMGE = _formuleHelper.TauxDeSurprimeBaseMG(null, tauxSurprimeAllegeAvecGMGE, ctx);
            // Calcul de la surprime
            var surprimePermAn = _formuleHelper.SurprimePermAn(100000, tauxSurprime, nbrUnite, pourcentageAjustementPrime, ctx);
            var surprimePermAnAvecGMGE = _formuleHelper.SurprimePermAnBaseMG(100000, tauxSurprimeAvecGMGE, nbrUnite, pourcentageAjustementPrime, ctx);
            IColonne surprimePermAnCouv = _formuleHelper.SurprimePermAnCouv(surprimePermAn, ctx);
            // The premium calls consume these Couv surcharge columns, not the raw annual ones.
            IColonne surprimePermAnCouvAvecGMGE = _formuleHelper.SurprimePermAnCouvBaseMG(surprimePermAnAvecGMGE, ctx);
            // Calcul des frais couverture 
            IColonne fraisCouverture = _formuleHelper.FraisCouverture(donneesCouvCourante.FraisPoliceBase, donneesCouvCourante.FraisPoliceSupplementaire, 100000,
                donneesCouvCourante.EstPremiereCouverture, donneesCouvs.IndicateurFraisDeBase, ctx);
            // The monthly fees use FacteurModal and the modal fees use ValeurModale, matching the
            // monthly and modal premiums that consume them.
            IColonne fraisCouvertureMensuel = _formuleHelper.FraisCouvertureMensuel(fraisCouverture, donneesCouvCourante.FacteurModal, ctx);
            IColonne fraisCouvertureModal = _formuleHelper.FraisCouvertureModal(fraisCouverture, donneesCouvCourante.ValeurModale, ctx);
            // Nothing below reads the principal-fee columns, so their only effect goes through
            // ctx.
            IColonne fraisCouverturePrincipale = _formuleHelper.FraisCouverturePrincipale(donneesCouvCourante.FraisPolicePrincipal, 100000, ctx);
            _formuleHelper.FraisCouverturePrincipaleModal(fraisCouverturePrincipale, donneesCouvCourante.ValeurModale, ctx);

            // Calcul des primes modales 
            IColonne PrimeModSansSurprime = _formuleHelper.PrimeModSansSurprime(COIModalParCouv, fraisCouvertureModal, ctx);
            IColonne primeAnnuelle = _formuleHelper.PrimeAnnuelle(coutAssurance, surprimePermAnCouv, null, fraisCouverture, ctx);
            // primeModal holds the PrimeMensuelle result; the premium built with ValeurModale is
            // primeModaleCouverture.
            IColonne primeModal = _formuleHelper.PrimeMensuelle(coutAssurance, surprimePermAnCouv, null, donneesCouvCourante.FacteurModal, fraisCouvertureMensuel, ctx);
            // The MG annual premium call has no null slot, unlike PrimeAnnuelle just above.
            IColonne primeAnnuelleAvecGMGE = _formuleHelper.PrimeAnnuelleBaseMG(coutAssuranceAvecGMGE, surprimePermAnCouvAvecGMGE, fraisCouverture, ctx);
            IColonne primeModalAvecGMGE = _formuleHelper.PrimeMensuelleBaseMG(coutAssuranceAvecGMGE, surprimePermAnCouvAvecGMGE, donneesCouvCourante.FacteurModal, fraisCouvertureMensuel, ctx);
            // The GAV annual and monthly columns are discarded; each receives the MG premium in
            // its second slot and null in its third.
            _formuleHelper.PrimeAnnuelleGAV(primeAnnuelle, primeAnnuelleAvecGMGE, null, ctx);
            _formuleHelper.PrimeMensuelleGAV(primeModal, primeModalAvecGMGE, null, ctx);
            // primeModaleCouverture is the main modal premium, and the GAV option, the surcharges
            // and PrimeCumulative all start from it.
            IColonne primeModaleCouverture = _formuleHelper.PrimeModale(coutAssurance, surprimePermAnCouv, null, donneesCouvCourante.ValeurModale, fraisCouvertureModal, ctx);
            IColonne primeModaleCouvertureAvecGMGE = _formuleHelper.PrimeModaleBaseMG (coutAssuranceAvecGMGE, surprimePermAnCouvAvecGMGE, donneesCouvCourante.ValeurModale, //La primeModale dans le cas où il n'y a pas de gav doit
                                                                                       fraisCouvertureModal, ctx); // être identique à celle que l'on aurait dans le cas avec MG
            // Only this modal GAV column is carried forward as an option; no two-option column is
            // built here, and the MG modal premium is cumulated directly.
            IColonne PrimeModaleAvecGAV = _formuleHelper.PrimeModaleGAV(primeModaleCouverture, primeModaleCouvertureAvecGMGE, null, ctx);
            // Both surcharge columns compare the modal premium with PrimeModSansSurprime, which
            // was built from modal cost and fees only.
            IColonne surprimePermCouverture = _formuleHelper.SurprimePermMod(primeModaleCouverture, PrimeModSansSurprime, null, ctx);
            IColonne surprimeTotaleCouverture = _formuleHelper.SurprimeTotaleMod(primeModaleCouverture, PrimeModSansSurprime, ctx);
            _formuleHelper.PrimeCumulative(primeModaleCouverture, ctx);
            // Every cumulative call takes FacteurFrequence from the coverage set rather than from
            // the current coverage.
            _formuleHelper.COIModalCumulAnnuelParCouv(COIModalParCouv, donneesCouvs.FacteurFrequence, ctx);
            _formuleHelper.FraisCouvertureModalCumulAnnuelParCouv(fraisCouvertureModal, donneesCouvs.FacteurFrequence, ctx);
            _formuleHelper.SurprimePermModCumulAnnuelParCouv(surprimePermCouverture, donneesCouvs.FacteurFrequence, ctx);
            _formuleHelper.SurprimeTotaleModCumulAnnuelParCouv(surprimeTotaleCouverture, donneesCouvs.FacteurFrequence, ctx);
            // This is kept because the final call takes it as input.
            IColonne primeModaleCumulAnnuelleParCouv = _formuleHelper.PrimeModaleCumulAnnuelParCouv(primeModaleCouverture, donneesCouvs.FacteurFrequence, ctx);
            _formuleHelper.PrimeModaleBaseMGCumulAnnuelParCouv(primeModaleCouvertureAvecGMGE, donneesCouvs.FacteurFrequence, ctx);
            _formuleHelper.PrimeModaleGAVCumulAnnuelParCouv(PrimeModaleAvecGAV, donneesCouvs.FacteurFrequence, ctx);
            // Must run after PrimeModaleCumulAnnuelParCouv, and takes no frequency factor.
            _formuleHelper.PrimeCumulativeCumulAnnuelParCouv(primeModaleCumulAnnuelleParCouv, ctx);
            

        }
    }

}
