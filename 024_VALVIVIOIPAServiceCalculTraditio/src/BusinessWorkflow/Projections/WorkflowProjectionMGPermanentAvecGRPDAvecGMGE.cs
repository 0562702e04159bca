/*
 * Computes, for one coverage, the projection table of the MGPermanentAvecGRPDAvecGMGE workflow.
 * CalculerTableau builds one context from the current coverage's insured persons, minimum age,
 * durations and the target table, then runs a fixed chain of formula calls on the helper, each
 * receiving that context. Returned values feed later calls, so the order is a dependency order.
 * Next to the plain stream, two base streams ending in BaseAvecGMGE and BaseAvecGRPD are computed
 * in parallel, sharing the plain stream's unit count, adjustment percentage and fees. Their
 * premiums are crossed into GMGE, GRPD and two-option premiums, and the chain ends with annual
 * cumulative sums and the death refund of premiums.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Projections
{
    /// <summary>
    /// Représente le WF utilisé afin de calculer le Tableau pour un produit qui a le comportement suivant : MGPermanentAvecGRPDAvecGMGE.
    /// </summary>
    public class WorkflowProjectionMGPermanentAvecGRPDAvecGMGE : Workflow
    {
        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="formuleHelper"></param>
        public WorkflowProjectionMGPermanentAvecGRPDAvecGMGE(IFormulesHelper formuleHelper)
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
                    DureeAjustementPrime = donneesCouvCourante.DureeAjustementPrime
                },
                Tableau = tableau
            };

            // On calcule les formules dans le bon ordre
            var age = _formuleHelper.Age(calculValeur);
            // AgePlusUn takes the value returned by Age, so Age must run first.
            _formuleHelper.AgePlusUn(age, calculValeur);
            // The projection date comes from the coverage's effective date and feeds Annee; Duree
            // receives nothing but the context.
            var dateProjection = _formuleHelper.DateProjection(donneesCouvCourante.DateEffectiveCouverture, calculValeur);
            _formuleHelper.Annee(dateProjection, calculValeur);
            _formuleHelper.Duree(calculValeur);

            // The plain rate is built in two steps, raw rate then coverage rate, and only the
            // coverage rate goes on to CoutAssurance.
            var tauxPrime = _formuleHelper.TauxDePrime(calculValeur);
            var tauxPrimeCouverture = _formuleHelper.TauxDePrimeCouverture(tauxPrime, calculValeur);

            // Each base stream repeats the two-step rate with its own methods; the raw base rates
            // are used only to build their coverage rates.
            var tauxPrimeBaseAvecGMGE = _formuleHelper.TauxDePrimeBaseAvecGMGE(calculValeur);
            var tauxPrimeCouvertureBaseAvecGMGE = _formuleHelper.TauxDePrimeCouvertureBaseAvecGMGE(tauxPrimeBaseAvecGMGE, calculValeur);

            var tauxPrimeBaseAvecGRPD = _formuleHelper.TauxDePrimeBaseAvecGRPD(calculValeur);
            var tauxPrimeCouvertureBaseAvecGRPD = _formuleHelper.TauxDePrimeCouvertureBaseAvecGRPD(tauxPrimeBaseAvecGRPD, calculValeur);

            // Both amounts start from the same MontantAssurance input; the first drives the unit
            // count, while the MG amount is held until the final RemboursementDesPrimesAuDeces
            // call.
            var montantAssurance = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, calculValeur);
            var montantAssuranceMG = _formuleHelper.MontantAssuranceMG(donneesCouvCourante.MontantAssurance, calculValeur);

            // A single unit count and adjustment percentage serve all three streams; every cost
            // and annual surcharge call below takes both.
            var nbrUnite = _formuleHelper.NbrUnite(montantAssurance, null, donneesCouvCourante.ValeurUnitaire, calculValeur);
            var pourcentageAjustementPrimeCouv = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, calculValeur);

            // The cost call gets the literal 100000M next to the unit count, the same literal that
            // recurs in the surcharge and fee calls; the modal cost is derived from this cost and
            // ValeurModale.
            var coutAssurance = _formuleHelper.CoutAssurance(tauxPrimeCouverture, 100000M, nbrUnite, pourcentageAjustementPrimeCouv, calculValeur);
            var coutAssuranceModal = _formuleHelper.CoutAssuranceModal(coutAssurance, donneesCouvCourante.ValeurModale, calculValeur);

            // The base costs mirror the plain cost and differ only in the coverage rate they are
            // given.
            var coutAssuranceBaseAvecGMGE = _formuleHelper.CoutAssuranceBaseAvecGMGE(tauxPrimeCouvertureBaseAvecGMGE, 100000M, nbrUnite, pourcentageAjustementPrimeCouv, calculValeur);
            _formuleHelper.CoutAssuranceModalBaseAvecGMGE(coutAssuranceBaseAvecGMGE, donneesCouvCourante.ValeurModale, calculValeur);

            var coutAssuranceBaseAvecGRPD = _formuleHelper.CoutAssuranceBaseAvecGRPD(tauxPrimeCouvertureBaseAvecGRPD, 100000M, nbrUnite, pourcentageAjustementPrimeCouv, calculValeur);
            _formuleHelper.CoutAssuranceModalBaseAvecGRPD(coutAssuranceBaseAvecGRPD, donneesCouvCourante.ValeurModale, calculValeur);

            // Each stream starts from its own allégé surcharge rate read from the context alone;
            // only the plain TauxDeSurprime also takes a null first argument.
            var tauxDeSurprimeAllege = _formuleHelper.TauxDeSurprimeAllege(calculValeur);
            var tauxDeSurprimeAllegeBaseAvecGMGE = _formuleHelper.TauxDeSurprimeAllegeBaseAvecGMGE(calculValeur);
            var tauxDeSurprimeAllegeBaseAvecGRPD = _formuleHelper.TauxDeSurprimeAllegeBaseAvecGRPD(calculValeur);

            var tauxDeSurprime = _formuleHelper.TauxDeSurprime(null, tauxDeSurprimeAllege, calculValeur);
            var tauxDeSurprimeBaseAvecGMGE = _formuleHelper.TauxDeSurprimeBaseAvecGMGE(tauxDeSurprimeAllegeBaseAvecGMGE, calculValeur);
            var tauxDeSurprimeBaseAvecGRPD = _formuleHelper.TauxDeSurprimeBaseAvecGRPD(tauxDeSurprimeAllegeBaseAvecGRPD, calculValeur);

            // Annual permanent surcharges of all three streams share the literal, unit count and
            // adjustment percentage, differing only in the rate.
            var surprimePermAn = _formuleHelper.SurprimePermAn(100000M, tauxDeSurprime, nbrUnite, pourcentageAjustementPrimeCouv, calculValeur);
            var surprimePermAnBaseAvecGMGE = _formuleHelper.SurprimePermAnBaseAvecGMGE(100000M, tauxDeSurprimeBaseAvecGMGE, nbrUnite, pourcentageAjustementPrimeCouv, calculValeur);
            var surprimePermAnBaseAvecGRPD = _formuleHelper.SurprimePermAnBaseAvecGRPD(100000M, tauxDeSurprimeBaseAvecGRPD, nbrUnite, pourcentageAjustementPrimeCouv, calculValeur);

            // These per-coverage surcharges, not the raw ones, are what each stream's premium
            // calls consume.
            var surprimePermAnCouv = _formuleHelper.SurprimePermAnCouv(surprimePermAn, calculValeur);
            var surprimePermAnCouvBaseAvecGMGE = _formuleHelper.SurprimePermAnCouvBaseAvecGMGE(surprimePermAnBaseAvecGMGE, calculValeur);
            var surprimePermAnCouvBaseAvecGRPD = _formuleHelper.SurprimePermAnCouvBaseAvecGRPD(surprimePermAnBaseAvecGRPD, calculValeur);

            // One fee set serves all three streams: the base-stream premiums below reuse
            // fraisCouverture, fraisCouvertureMensuel and fraisCouvertureModal, built from base
            // and supplementary fees, the first-coverage flag and the coverage set's
            // IndicateurFraisDeBase.
            var fraisCouverture = _formuleHelper.FraisCouverture(donneesCouvCourante.FraisPoliceBase, donneesCouvCourante.FraisPoliceSupplementaire, 100000M, donneesCouvCourante.EstPremiereCouverture,  donneesCouvs.IndicateurFraisDeBase, calculValeur);
            var fraisCouvertureMensuel = _formuleHelper.FraisCouvertureMensuel(fraisCouverture, donneesCouvCourante.FacteurModal, calculValeur);
            var fraisCouvertureModal = _formuleHelper.FraisCouvertureModal(fraisCouverture, donneesCouvCourante.ValeurModale, calculValeur);
            // The principal-coverage fee comes from FraisPolicePrincipal rather than from the base
            // fee.
            var fraisCouverturePrincipale = _formuleHelper.FraisCouverturePrincipale(donneesCouvCourante.FraisPolicePrincipal, 100000M, calculValeur);
            _formuleHelper.FraisCouverturePrincipaleModal(fraisCouverturePrincipale, donneesCouvCourante.ValeurModale, calculValeur);

            // The modal premium without surcharge combines only the modal cost and the modal fee;
            // it is paired with primeModale in both surcharge measures.
            var primeModSansSurprime = _formuleHelper.PrimeModSansSurprime(coutAssuranceModal, fraisCouvertureModal, calculValeur);

            // Plain annual and monthly premiums take a null third argument; monthly ones are
            // derived with FacteurModal and the monthly fee.
            var primeAnnuelle = _formuleHelper.PrimeAnnuelle(coutAssurance, surprimePermAnCouv, null, fraisCouverture, calculValeur);
            var primeMensuelle = _formuleHelper.PrimeMensuelle(coutAssurance, surprimePermAnCouv, null, donneesCouvCourante.FacteurModal, fraisCouvertureMensuel, calculValeur);

            // The base-stream monthly calls take no null argument, unlike their annual
            // counterparts and the plain monthly premium.
            var primeAnnuelleBaseAvecGMGE = _formuleHelper.PrimeAnnuelleBaseAvecGMGE(coutAssuranceBaseAvecGMGE, surprimePermAnCouvBaseAvecGMGE, null, fraisCouverture, calculValeur);
            var primeMensuelleBaseAvecGMGE = _formuleHelper.PrimeMensuelleBaseAvecGMGE(coutAssuranceBaseAvecGMGE, surprimePermAnCouvBaseAvecGMGE, donneesCouvCourante.FacteurModal, fraisCouvertureMensuel, calculValeur);

            var primeAnnuelleBaseAvecGRPD = _formuleHelper.PrimeAnnuelleBaseAvecGRPD(coutAssuranceBaseAvecGRPD, surprimePermAnCouvBaseAvecGRPD, null, fraisCouverture, calculValeur);
            var primeMensuelleBaseAvecGRPD = _formuleHelper.PrimeMensuelleBaseAvecGRPD(coutAssuranceBaseAvecGRPD, surprimePermAnCouvBaseAvecGRPD, donneesCouvCourante.FacteurModal, fraisCouvertureMensuel, calculValeur);

            // The premiums are crossed: GMGE takes the plain premium and the GRPD base premium,
            // GRPD takes the plain premium and the GMGE base premium, so both base streams must be
            // finished before either.
            var primeAnnuelleGMGE = _formuleHelper.PrimeAnnuelleGMGE(primeAnnuelle, null, primeAnnuelleBaseAvecGRPD, null, calculValeur);
            var primeMensuelleGMGE = _formuleHelper.PrimeMensuelleGMGE(primeMensuelle, null, primeMensuelleBaseAvecGRPD, null, calculValeur);

            var primeAnnuelleGRPD = _formuleHelper.PrimeAnnuelleGRPD(primeAnnuelle, null, primeAnnuelleBaseAvecGMGE, calculValeur);
            var primeMensuelleGRPD = _formuleHelper.PrimeMensuelleGRPD(primeMensuelle, null, primeMensuelleBaseAvecGMGE, calculValeur);

            // The two-option base premium needs the plain, GRPD and GMGE premiums, so it comes
            // after all of them.
            _formuleHelper.PrimeAnnuelleBaseMGDeuxOptions(primeAnnuelle, primeAnnuelleGRPD, primeAnnuelleGMGE, null, calculValeur);
            _formuleHelper.PrimeMensuelleBaseMGDeuxOptions(primeMensuelle, primeMensuelleGRPD, primeMensuelleGMGE, null, calculValeur);

            // The modal chain repeats the annual one in the same order, plain, base streams,
            // crossed GMGE and GRPD, then two-option, all with ValeurModale and the modal fee.
            var primeModale = _formuleHelper.PrimeModale(coutAssurance, surprimePermAnCouv, null, donneesCouvCourante.ValeurModale, fraisCouvertureModal, calculValeur);

            var primeModaleBaseAvecGMGE = _formuleHelper.PrimeModaleBaseAvecGMGE(coutAssuranceBaseAvecGMGE, surprimePermAnCouvBaseAvecGMGE, donneesCouvCourante.ValeurModale, fraisCouvertureModal, calculValeur);
            var primeModaleBaseAvecGRPD = _formuleHelper.PrimeModaleBaseAvecGRPD(coutAssuranceBaseAvecGRPD, surprimePermAnCouvBaseAvecGRPD, donneesCouvCourante.ValeurModale, fraisCouvertureModal, calculValeur);
            var primeModaleGMGE = _formuleHelper.PrimeModaleGMGE(primeModale, null, primeModaleBaseAvecGRPD, null, calculValeur);
            var primeModaleGRPD = _formuleHelper.PrimeModaleGRPD(primeModale, null, primeModaleBaseAvecGMGE, calculValeur);
            var primeModaleBaseMGDeuxOptions = _formuleHelper.PrimeModaleBaseMGDeuxOptions(primeModale, primeModaleGRPD, primeModaleGMGE, null, calculValeur);
            // PrimeModaleGRPDGMGE combines the crossed GRPD and GMGE modal premiums, so it must
            // follow both.
            var primeModaleGRPDGMGE = _formuleHelper.PrimeModaleGRPDGMGE(primeModaleGRPD, primeModaleGMGE, calculValeur);

            // Both surcharge measures use only the plain modal premium and the premium without
            // surcharge; SurprimePermMod also takes a null third argument.
            var surprimePermMod = _formuleHelper.SurprimePermMod(primeModale, primeModSansSurprime, null, calculValeur);
            var surprimeTotaleMod = _formuleHelper.SurprimeTotaleMod(primeModale, primeModSansSurprime, calculValeur);

            // PrimeCumulative takes the plain modal premium directly, apart from the annual
            // cumulative sums below.
            _formuleHelper.PrimeCumulative(primeModale, calculValeur);

            // Each annual cumulative sum per coverage takes a modal value and the coverage set's
            // FacteurFrequence; the GMGE, GRPD, combined and two-option modal premiums each get
            // their own sum.
            _formuleHelper.COIModalCumulAnnuelParCouv(coutAssuranceModal, donneesCouvs.FacteurFrequence, calculValeur);
            _formuleHelper.FraisCouvertureModalCumulAnnuelParCouv(fraisCouvertureModal, donneesCouvs.FacteurFrequence, calculValeur);
            _formuleHelper.SurprimePermModCumulAnnuelParCouv(surprimePermMod, donneesCouvs.FacteurFrequence, calculValeur);
            _formuleHelper.SurprimeTotaleModCumulAnnuelParCouv(surprimeTotaleMod, donneesCouvs.FacteurFrequence, calculValeur);
            // Only this plain modal-premium sum is kept, because PrimeCumulativeCumulAnnuelParCouv
            // needs it.
            var primeModaleCumulAnnuelPar12Mois = _formuleHelper.PrimeModaleCumulAnnuelParCouv(primeModale, donneesCouvs.FacteurFrequence, calculValeur);
            _formuleHelper.PrimeModaleGMGECumulAnnuelParCouv(primeModaleGMGE, donneesCouvs.FacteurFrequence, calculValeur);
            _formuleHelper.PrimeModaleGRPDCumulAnnuelParCouv(primeModaleGRPD, donneesCouvs.FacteurFrequence, calculValeur);
            _formuleHelper.PrimeModaleGRPDGMGECumulAnnuelParCouv(primeModaleGRPDGMGE, donneesCouvs.FacteurFrequence, calculValeur);
            _formuleHelper.PrimeModaleBaseMGDeuxOptionsCumulAnnuelParCouv(primeModaleBaseMGDeuxOptions, donneesCouvs.FacteurFrequence, calculValeur);
            var primeCumulativeCarfac = _formuleHelper.PrimeCumulativeCumulAnnuelParCouv(primeModaleCumulAnnuelPar12Mois, calculValeur);
            
            // The death refund needs both the cumulative premium and the MG amount from earlier,
            // so it can only run once both are available.
            _formuleHelper.RemboursementDesPrimesAuDeces(primeCumulativeCarfac, montantAssuranceMG, calculValeur);
        }
    }
}
