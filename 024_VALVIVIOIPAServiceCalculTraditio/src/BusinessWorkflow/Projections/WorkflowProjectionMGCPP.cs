/*
 * Computes, for one coverage, the projection table of the MGCPP workflow. CalculerTableau packs
 * the current coverage's insured persons, minimum age, durations and the target table into one
 * context, then runs a fixed chain of formula calls on the helper, each receiving that same
 * context. Values returned by earlier calls feed later ones, so the call order is a dependency
 * order. A plain stream and a stream whose methods end in Cie run side by side and meet in the
 * shareholder outlay calls. The chain ends with annual cumulative sums per coverage and the death
 * refund of premiums.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;
using ICalculContext = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.ICalculContext;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Projections
{
    /// <summary>
    /// Représente le WF utilisé afin de calculer le Tableau pour un produit qui a le comportement suivant : MGCPP.
    /// </summary>
    public class WorkflowProjectionMGCPP : Workflow
    {

        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="formuleHelper"></param>
        public WorkflowProjectionMGCPP(IFormulesHelper formuleHelper)
            : base(formuleHelper)
        { }

        /// <summary>
        /// Exécute la formule de calcul pour un Tableau.
        /// </summary>
        /// <param name="tableau">Tableau de calcul (ou l'on stocke les résultats).</param>
        /// <param name="donneesCouvCourante">Donnees de la couverture courante.</param>
        /// <param name="donneesCouvs">Ensemble des donnees de couvertures.</param>
        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // Définition du contexte qui sera envoyé à chaque colonne
            ICalculContext calculValeur = new CalculContext
            {
                Assures = donneesCouvCourante.Assures,
                AgeMinimum = donneesCouvCourante.AgeMinimum,
                Durees = new DureesProjTemp
                {
                    FinProjection = donneesCouvCourante.FinProjection,
                    FinProjectionDesTaux = donneesCouvCourante.FinProjectionDesTaux,
                    FinPmtDesPrimes = donneesCouvCourante.FinPmtDesPrimes,
                    FinPmtDesPrimesCie = donneesCouvCourante.FinPmtDesPrimesCie,
                    DureeAjustementPrime = donneesCouvCourante.DureeAjustementPrime                    
                },
                Tableau = tableau,
            };

            // On calcule les formules dans le bon ordre
            var age = _formuleHelper.Age(calculValeur);
            // AgePlusUn takes the value returned by Age, so Age must run first.
            _formuleHelper.AgePlusUn(age, calculValeur);
            // The projection date comes from the coverage's effective date and is then fed to
            // Annee; Duree receives nothing but the context.
            var dateProjection = _formuleHelper.DateProjection(donneesCouvCourante.DateEffectiveCouverture, calculValeur);
            _formuleHelper.Annee(dateProjection, calculValeur);
            _formuleHelper.Duree(calculValeur);

            // The rate is built in two steps, raw rate then coverage rate, and only the coverage
            // rate goes on to CoutAssurance.
            var tauxPrime = _formuleHelper.TauxDePrime(calculValeur);
            var tauxPrimeCouverture = _formuleHelper.TauxDePrimeCouverture(tauxPrime, calculValeur);

            // Same two-step rate for the Cie stream; the raw tauxPrimeCie is reused further down
            // by TauxDeSurprimeNonAllegeCie.
            var tauxPrimeCie = _formuleHelper.TauxDePrimeCie(calculValeur);
            var tauxPrimeCouvertureCie = _formuleHelper.TauxDePrimeCouvertureCie(tauxPrimeCie, calculValeur);

            // Both amounts start from the same MontantAssurance input; the first drives the unit
            // counts, while the MG amount is held until the final RemboursementDesPrimesAuDeces
            // call.
            var montantAssurance = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, calculValeur);
            var montantAssuranceMG = _formuleHelper.MontantAssuranceMG(donneesCouvCourante.MontantAssurance, calculValeur);

            var nbrUnite = _formuleHelper.NbrUnite(montantAssurance, null, donneesCouvCourante.ValeurUnitaire, calculValeur);
            var nbrUniteCie = _formuleHelper.NbrUniteCie(montantAssurance, null, donneesCouvCourante.ValeurUnitaire, calculValeur);
            // This adjustment percentage is shared by both costs of insurance and both annual
            // permanent surcharges below.
            var pourcentageAjustementPrimeCouv = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, calculValeur);

            // Each cost call gets the literal 100000M next to the unit count, the same literal
            // that recurs in the surcharge and fee calls below; the modal cost is then derived
            // from this cost and ValeurModale.
            var coutAssurance = _formuleHelper.CoutAssurance(tauxPrimeCouverture, 100000M, nbrUnite, pourcentageAjustementPrimeCouv, calculValeur);
            var coutAssuranceModal = _formuleHelper.CoutAssuranceModal(coutAssurance, donneesCouvCourante.ValeurModale, calculValeur);
            var coutAssuranceCie = _formuleHelper.CoutAssuranceCie(tauxPrimeCouvertureCie, 100000M, nbrUnite, pourcentageAjustementPrimeCouv, calculValeur);
            var coutAssuranceModalCie = _formuleHelper.CoutAssuranceModalCie(coutAssuranceCie, donneesCouvCourante.ValeurModale, calculValeur);

            // The plain stream starts from TauxDeSurprimeAllege, read from the context alone,
            // while the Cie stream starts from TauxDeSurprimeNonAllegeCie, built on tauxPrimeCie.
            var tauxDeSurprimeAllege = _formuleHelper.TauxDeSurprimeAllege(calculValeur);
            var tauxDeSurprimeNonAllegeCie = _formuleHelper.TauxDeSurprimeNonAllegeCie(tauxPrimeCie, calculValeur);

            // TauxDeSurprime takes null as its first argument and the allégé rate second.
            var tauxDeSurprime = _formuleHelper.TauxDeSurprime(null, tauxDeSurprimeAllege, calculValeur);
            var tauxDeSurprimeCie = _formuleHelper.TauxDeSurprimeCie(tauxDeSurprimeNonAllegeCie, calculValeur);

            // Annual permanent surcharges use the same literal, unit count and adjustment
            // percentage as the costs above and differ only in the rate.
            var surprimePermAn = _formuleHelper.SurprimePermAn(100000M, tauxDeSurprime, nbrUnite, pourcentageAjustementPrimeCouv, calculValeur);
            var surprimePermAnCie = _formuleHelper.SurprimePermAnCie(100000M, tauxDeSurprimeCie, nbrUnite, pourcentageAjustementPrimeCouv, calculValeur);

            // These per-coverage surcharges, not the raw ones, are what the premium and outlay
            // calls below consume.
            var surprimePermAnCouv = _formuleHelper.SurprimePermAnCouv(surprimePermAn, calculValeur);
            var surprimePermAnCouvCie = _formuleHelper.SurprimePermAnCouvCie(surprimePermAnCie, calculValeur);

            // The plain fee uses base and supplementary policy fees, whether this is the first
            // coverage and the IndicateurFraisDeBase of the whole coverage set; the Cie fee below
            // uses only FraisPoliceBase.
            var fraisCouverture = _formuleHelper.FraisCouverture(donneesCouvCourante.FraisPoliceBase, donneesCouvCourante.FraisPoliceSupplementaire, 100000M, donneesCouvCourante.EstPremiereCouverture, donneesCouvs.IndicateurFraisDeBase, calculValeur);
            // Monthly variants are derived with FacteurModal and modal variants with ValeurModale,
            // a split kept through the premiums and outlays below.
            var fraisCouvertureMensuel = _formuleHelper.FraisCouvertureMensuel(fraisCouverture, donneesCouvCourante.FacteurModal, calculValeur);
            var fraisCouvertureModal = _formuleHelper.FraisCouvertureModal(fraisCouverture, donneesCouvCourante.ValeurModale, calculValeur);
            var fraisCouvertureCie = _formuleHelper.FraisCouvertureCie(donneesCouvCourante.FraisPoliceBase, 100000M, calculValeur);
            var fraisCouvertureMensuelCie = _formuleHelper.FraisCouvertureMensuelCie(fraisCouvertureCie, donneesCouvCourante.FacteurModal, calculValeur);
            var fraisCouvertureModalCie = _formuleHelper.FraisCouvertureModalCie(fraisCouvertureCie, donneesCouvCourante.ValeurModale, calculValeur);
            // The principal-coverage fee comes from FraisPolicePrincipal rather than from the base
            // fee.
            var fraisCouverturePrincipale = _formuleHelper.FraisCouverturePrincipale(donneesCouvCourante.FraisPolicePrincipal, 100000M, calculValeur);
            _formuleHelper.FraisCouverturePrincipaleModal(fraisCouverturePrincipale, donneesCouvCourante.ValeurModale, calculValeur);

            // The modal premium without surcharge combines only the modal cost and the modal fee;
            // it is paired with primeModale in SurprimePermMod and SurprimeTotaleMod.
            var primeModSansSurprime = _formuleHelper.PrimeModSansSurprime(coutAssuranceModal, fraisCouvertureModal, calculValeur);

            // Annual and monthly premiums take the cost, the per-coverage surcharge and a null
            // third argument; the monthly one also needs FacteurModal and the monthly fee.
            var primeAnnuelle = _formuleHelper.PrimeAnnuelle(coutAssurance, surprimePermAnCouv, null, fraisCouverture, calculValeur);
            var primeMensuelle = _formuleHelper.PrimeMensuelle(coutAssurance, surprimePermAnCouv, null, donneesCouvCourante.FacteurModal, fraisCouvertureMensuel, calculValeur);

            // Cie outlays mirror the premiums with the Cie cost, surcharge and fees; each
            // shareholder outlay then takes the matching premium and Cie outlay, so both must
            // exist before it.
            var debourseAnnuelCie = _formuleHelper.DebourseAnnuelCie(coutAssuranceCie, surprimePermAnCouvCie, fraisCouvertureCie, calculValeur);
            var debourseMensuelCie = _formuleHelper.DebourseMensuelCie(coutAssuranceCie, surprimePermAnCouvCie, donneesCouvCourante.FacteurModal, fraisCouvertureMensuelCie, calculValeur);
            _formuleHelper.DebourseAnnuelActionnaire(primeAnnuelle, debourseAnnuelCie, calculValeur);
            _formuleHelper.DebourseMensuelActionnaire(primeMensuelle, debourseMensuelCie, calculValeur);

            // The modal premium and modal Cie outlay follow the same pattern with ValeurModale and
            // the modal fees, then feed the modal shareholder outlay.
            var primeModale = _formuleHelper.PrimeModale(coutAssurance, surprimePermAnCouv, null, donneesCouvCourante.ValeurModale, fraisCouvertureModal, calculValeur);
            var debourseModalCie = _formuleHelper.DebourseModalCie(coutAssuranceCie, surprimePermAnCouvCie, donneesCouvCourante.ValeurModale, fraisCouvertureModalCie, calculValeur);
            var debouseModalActionnaire = _formuleHelper.DebourseModalActionnaire(primeModale, debourseModalCie, calculValeur);

            // Both surcharge measures need primeModale and primeModSansSurprime; SurprimePermMod
            // also takes a null third argument.
            var surprimePermMod = _formuleHelper.SurprimePermMod(primeModale, primeModSansSurprime, null, calculValeur);
            var surprimeTotaleMod = _formuleHelper.SurprimeTotaleMod(primeModale, primeModSansSurprime, calculValeur);

            // PrimeCumulative takes the modal premium directly, apart from the annual cumulative
            // sums below.
            _formuleHelper.PrimeCumulative(primeModale, calculValeur);

            // Each annual cumulative sum per coverage takes a modal value and the coverage set's
            // FacteurFrequence; only the modal-premium sum is kept, as it feeds
            // PrimeCumulativeCumulAnnuelParCouv.
            _formuleHelper.COIModalCumulAnnuelParCouv(coutAssuranceModal, donneesCouvs.FacteurFrequence, calculValeur);
            _formuleHelper.FraisCouvertureModalCumulAnnuelParCouv(fraisCouvertureModal, donneesCouvs.FacteurFrequence, calculValeur);
            _formuleHelper.SurprimePermModCumulAnnuelParCouv(surprimePermMod, donneesCouvs.FacteurFrequence, calculValeur);
            _formuleHelper.SurprimeTotaleModCumulAnnuelParCouv(surprimeTotaleMod, donneesCouvs.FacteurFrequence, calculValeur);
            var primeModaleCumulAnnuelPar12Mois = _formuleHelper.PrimeModaleCumulAnnuelParCouv(primeModale, donneesCouvs.FacteurFrequence, calculValeur);
            _formuleHelper.DebourseModalCieCumulAnnuelParCouv(debourseModalCie, donneesCouvs.FacteurFrequence, calculValeur);
            _formuleHelper.DebourseModalActionnaireCumulAnnuelParCouv(debouseModalActionnaire, donneesCouvs.FacteurFrequence, calculValeur);
            
            var primeCumulativeCarfac = _formuleHelper.PrimeCumulativeCumulAnnuelParCouv(primeModaleCumulAnnuelPar12Mois, calculValeur);

            // The death refund needs both the cumulative premium and the MG amount from earlier,
            // so it can only run once both are available.
            _formuleHelper.RemboursementDesPrimesAuDeces(primeCumulativeCarfac, montantAssuranceMG, calculValeur);
        }
    }
}
