/*
 * Builds the projection table for one coverage by running a fixed chain of formula-helper calls,
 * each reading columns that earlier calls produced and adding its own. CalculerTableau creates one
 * CalculContext from the current coverage and the target table, and passes that same context to
 * every call, so all the columns land in one table. Two premium tracks are built side by side, a
 * plain one and a "BaseMG" one, and they share the unit count, adjustment percentage and fees. The
 * GMGE calls then combine the two tracks. The run ends with a cumulative premium and with
 * per-coverage annual accumulations driven by the policy-wide frequency factor.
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
    /// Declares no fields of its own; all work goes through the formula helper inherited from
    /// Workflow and the arguments given to CalculerTableau.
    /// </summary>
    public class WorkflowProjectionMGPermanentAvecGMGE : Workflow
    {
        /// <summary>
        /// Constructeur de WorkflowProjectionMGPermanentAvecGMGE.
        /// </summary>
        public WorkflowProjectionMGPermanentAvecGMGE(IFormulesHelper formuleHelper) : base(formuleHelper)
        {
        }

        /// <summary>
        /// Calculer le tableau d'un produit. Cette fonction sera appeler selon le type de produit.
        /// </summary>
        /// <param name="tableau">Le tableau.</param>
        /// <param name="donneesCouvCourante">La donnée de couverture courante.</param>
        /// <param name="donneesCouvs">Les données de couverture.</param>
        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // The context is created anew on each call and is the only shared state between the
            // helper calls below; building a second context part-way would split the columns
            // across two tables. Durees copies four duration values from the current coverage.
            ICalculContext contexte = new CalculContext()
            {
                Assures = donneesCouvCourante.Assures,
                AgeMinimum = donneesCouvCourante.AgeMinimum,
                Durees = new DureesProjTemp()
                {
                    FinProjection = donneesCouvCourante.FinProjection,
                    FinProjectionDesTaux = donneesCouvCourante.FinProjectionDesTaux,
                    FinPmtDesPrimes = donneesCouvCourante.FinPmtDesPrimes,
                    DureeAjustementPrime = donneesCouvCourante.DureeAjustementPrime
                },
                Tableau = tableau
            };

            // Age must come first because AgePlusUn takes its column; the result of AgePlusUn is
            // not kept in this method.
            IColonne age = _formuleHelper.Age(contexte);

            _formuleHelper.AgePlusUn(age, contexte);

            // The projection dates start from the coverage's effective date, and their column
            // feeds Annee; Duree receives only the context.
            IColonne dateProjection = _formuleHelper.DateProjection(donneesCouvCourante.DateEffectiveCouverture, contexte);

            _formuleHelper.Annee(dateProjection, contexte);
            _formuleHelper.Duree(contexte);

            // Each rate is built twice: the plain raw rate feeds only the plain coverage rate, and
            // the BaseMG raw rate feeds only the BaseMG coverage rate.
            var tauxDePrime = _formuleHelper.TauxDePrime(contexte);
            IColonne tauxDePrimeCouverture = _formuleHelper.TauxDePrimeCouverture(tauxDePrime, contexte);
            var tauxDePrimeBaseMG = _formuleHelper.TauxDePrimeBaseMG(contexte);
            IColonne tauxDePrimeCouvertureBaseMG = _formuleHelper.TauxDePrimeCouvertureBaseMG(tauxDePrimeBaseMG, contexte);

            // Both amount columns start from the same coverage amount. Only the plain one is kept,
            // to derive units, and the result of MontantAssuranceMG is discarded here.
            IColonne montantAssurance = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, contexte);
            _formuleHelper.MontantAssuranceMG(donneesCouvCourante.MontantAssurance, contexte);
            // The second argument is null. The units column is shared by both tracks, so the plain
            // and BaseMG costs differ only in the rate column they receive.
            IColonne nbrUnite = _formuleHelper.NbrUnite(montantAssurance, null, donneesCouvCourante.ValeurUnitaire, contexte);
            IColonne pourcentageAjustementPrimeCouv = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, contexte);
            // The literal 100000 is passed unchanged to every cost, surcharge and fee formula
            // below; changing it in one call but not in the others would make the two tracks
            // inconsistent.
            IColonne coutAssurance = _formuleHelper.CoutAssurance(tauxDePrimeCouverture, 100000, nbrUnite, pourcentageAjustementPrimeCouv, contexte);
            // The modal cost is kept because it feeds both the premium without surcharge and the
            // annual COI accumulation at the end.
            IColonne coutAssuranceModal = _formuleHelper.CoutAssuranceModal(coutAssurance, donneesCouvCourante.ValeurModale, contexte);

            // This mirrors the plain cost call but uses the BaseMG rate column; its modal
            // counterpart is computed and not kept.
            IColonne coutAssuranceBaseMG = _formuleHelper.CoutAssuranceBaseMG(tauxDePrimeCouvertureBaseMG, 100000, nbrUnite, pourcentageAjustementPrimeCouv, contexte);
            _formuleHelper.CoutAssuranceModalBaseMG(coutAssuranceBaseMG, donneesCouvCourante.ValeurModale, contexte);

            // The lightened surcharge rates are computed first for both tracks because the
            // full-rate calls take them as their second argument; the first argument is null in
            // both.
            var tauxDeSurprimeAllege = _formuleHelper.TauxDeSurprimeAllege(contexte);
            var tauxDeSurprimeAllegeBaseMG = _formuleHelper.TauxDeSurprimeAllegeBaseMG(contexte);
            var tauxDeSurprime = _formuleHelper.TauxDeSurprime(null, tauxDeSurprimeAllege, contexte);
            var tauxDeSurprimeBaseMG = _formuleHelper.TauxDeSurprimeBaseMG(null, tauxDeSurprimeAllegeBaseMG, contexte);
            // The annual permanent surcharges use the same units and adjustment percentage as the
            // costs, and are then turned into coverage-level columns for each track.
            var surprimePermAn = _formuleHelper.SurprimePermAn(100000, tauxDeSurprime, nbrUnite, pourcentageAjustementPrimeCouv, contexte);
            var surprimePermAnBaseMG = _formuleHelper.SurprimePermAnBaseMG(100000, tauxDeSurprimeBaseMG, nbrUnite, pourcentageAjustementPrimeCouv, contexte);
            IColonne surprimePermAnCouv = _formuleHelper.SurprimePermAnCouv(surprimePermAn, contexte);
            IColonne surprimePermAnCouvBaseMG = _formuleHelper.SurprimePermAnCouvBaseMG(surprimePermAnBaseMG, contexte);
            // The fee column is computed once and reused by both tracks; it receives the
            // first-coverage flag and the policy-wide base-fee indicator.
            IColonne fraisCouverture = _formuleHelper.FraisCouverture(donneesCouvCourante.FraisPoliceBase, donneesCouvCourante.FraisPoliceSupplementaire, 100000, donneesCouvCourante.EstPremiereCouverture, donneesCouvs.IndicateurFraisDeBase,contexte);
            // Monthly values use FacteurModal while modal values use ValeurModale; the monthly and
            // modal premiums below follow the same split.
            IColonne fraisCouvertureMensuel = _formuleHelper.FraisCouvertureMensuel(fraisCouverture, donneesCouvCourante.FacteurModal, contexte);
            IColonne fraisCouvertureModal = _formuleHelper.FraisCouvertureModal(fraisCouverture, donneesCouvCourante.ValeurModale, contexte);
            // The principal fee and its modal column are produced but not passed to any other call
            // in this method.
            IColonne fraisCouverturePrincipale = _formuleHelper.FraisCouverturePrincipale(donneesCouvCourante.FraisPolicePrincipal, 100000, contexte);
            _formuleHelper.FraisCouverturePrincipaleModal(fraisCouverturePrincipale, donneesCouvCourante.ValeurModale, contexte);

            // This column takes only the modal cost and modal fee, and is later passed with the
            // modal premium to both surcharge-difference calls.
            IColonne primeModSansSurprime = _formuleHelper.PrimeModSansSurprime(coutAssuranceModal, fraisCouvertureModal, contexte);

            // The third argument of the plain annual, monthly and modal premium calls is null in
            // this workflow.
            IColonne primeAnnuelle = _formuleHelper.PrimeAnnuelle(coutAssurance, surprimePermAnCouv, null, fraisCouverture, contexte);
            IColonne primeMensuelle = _formuleHelper.PrimeMensuelle(coutAssurance, surprimePermAnCouv, null, donneesCouvCourante.FacteurModal, fraisCouvertureMensuel, contexte);

            // The BaseMG premiums have no such null slot and reuse the plain fee columns.
            IColonne primeAnnuelleBaseMG = _formuleHelper.PrimeAnnuelleBaseMG(coutAssuranceBaseMG, surprimePermAnCouvBaseMG, fraisCouverture, contexte);
            IColonne primeMensuelleBaseMG = _formuleHelper.PrimeMensuelleBaseMG(coutAssuranceBaseMG, surprimePermAnCouvBaseMG, donneesCouvCourante.FacteurModal, fraisCouvertureMensuel, contexte);

            // Each GMGE call pairs the plain and BaseMG premium of the same period, with two
            // trailing nulls; the annual and monthly results are not kept.
            _formuleHelper.PrimeAnnuelleGMGE(primeAnnuelle, primeAnnuelleBaseMG, null, null, contexte);
            _formuleHelper.PrimeMensuelleGMGE(primeMensuelle, primeMensuelleBaseMG, null, null, contexte);

            IColonne primeModale = _formuleHelper.PrimeModale(coutAssurance, surprimePermAnCouv, null, donneesCouvCourante.ValeurModale, fraisCouvertureModal, contexte);
            IColonne primeModaleBaseMG = _formuleHelper.PrimeModaleBaseMG(coutAssuranceBaseMG, surprimePermAnCouvBaseMG, donneesCouvCourante.ValeurModale, fraisCouvertureModal, contexte);
            // Only the modal GMGE column is kept, for its annual accumulation below.
            IColonne primeModaleGMGE = _formuleHelper.PrimeModaleGMGE(primeModale, primeModaleBaseMG, null, null, contexte);

            IColonne surprimePermMod = _formuleHelper.SurprimePermMod(primeModale, primeModSansSurprime, null, contexte);

            IColonne surprimeTotaleMod = _formuleHelper.SurprimeTotaleMod(primeModale, primeModSansSurprime, contexte);

            // The returned column is not used; the per-coverage cumulative at the end is built
            // from the annual modal premium instead.
            _formuleHelper.PrimeCumulative(primeModale, contexte);

            // Every per-coverage annual call takes FacteurFrequence from donneesCouvs, so all
            // coverages of the policy receive the same factor.
            _formuleHelper.COIModalCumulAnnuelParCouv(coutAssuranceModal, donneesCouvs.FacteurFrequence, contexte);

            _formuleHelper.FraisCouvertureModalCumulAnnuelParCouv(fraisCouvertureModal, donneesCouvs.FacteurFrequence, contexte);
            _formuleHelper.SurprimePermModCumulAnnuelParCouv(surprimePermMod, donneesCouvs.FacteurFrequence, contexte);
            _formuleHelper.SurprimeTotaleModCumulAnnuelParCouv(surprimeTotaleMod, donneesCouvs.FacteurFrequence, contexte);
            IColonne primeModaleCumulAnnuelParCouv = _formuleHelper.PrimeModaleCumulAnnuelParCouv(primeModale, donneesCouvs.FacteurFrequence, contexte);
            _formuleHelper.PrimeModaleBaseMGCumulAnnuelParCouv(primeModaleBaseMG, donneesCouvs.FacteurFrequence, contexte);
            _formuleHelper.PrimeModaleGMGECumulAnnuelParCouv(primeModaleGMGE, donneesCouvs.FacteurFrequence, contexte);
            // Must follow PrimeModaleCumulAnnuelParCouv because it consumes that column; its own
            // result is discarded.
            _formuleHelper.PrimeCumulativeCumulAnnuelParCouv(primeModaleCumulAnnuelParCouv, contexte);
        }
    }
}
