/*
 * Produces one coverage's projection table with the same two-track premium chain as the GMGE
 * workflow, but merges the plain and "BaseMG" premiums through the GRPD calls. It also keeps the
 * MG insured-amount column to compute a death premium refund at the end. All helper calls share
 * one CalculContext that wraps the target table and the current coverage's insured parties,
 * minimum age and durations. Columns flow strictly forward: rates and units lead to costs and
 * surcharges, which lead to annual, monthly and modal premiums, and these lead to the cumulative
 * figures. The chain ends with the refund, which reads the per-coverage cumulative premium
 * together with the MG amount.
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
    /// Holds no state of its own; it relies on the inherited formula helper and on the arguments
    /// passed to CalculerTableau.
    /// </summary>
    public class WorkflowProjectionMGPermanentAvecGRPD : Workflow
    {
        /// <summary>
        /// Constructeur de WorkflowProjectionMGPermanentAvecGRPD.
        /// </summary>
        public WorkflowProjectionMGPermanentAvecGRPD(IFormulesHelper formuleHelper) : base(formuleHelper)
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
            // One context per call links every formula below to the same table; the duration
            // values are copied from the current coverage at construction.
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

            // AgePlusUn needs the age column, so Age runs first; the result of AgePlusUn is not
            // used afterwards.
            IColonne age = _formuleHelper.Age(contexte);

            _formuleHelper.AgePlusUn(age, contexte);

            // The effective date seeds the projection dates, which Annee then reads; Duree
            // receives only the context.
            IColonne dateProjection = _formuleHelper.DateProjection(donneesCouvCourante.DateEffectiveCouverture, contexte);

            _formuleHelper.Annee(dateProjection, contexte);
            _formuleHelper.Duree(contexte);

            // The plain and BaseMG rates are kept apart: each raw rate feeds only its own
            // coverage-rate column.
            var tauxDePrime = _formuleHelper.TauxDePrime(contexte);
            IColonne tauxDePrimeCouverture = _formuleHelper.TauxDePrimeCouverture(tauxDePrime, contexte);
            var tauxDePrimeBaseMG = _formuleHelper.TauxDePrimeBaseMG(contexte);
            IColonne tauxDePrimeCouvertureBaseMG = _formuleHelper.TauxDePrimeCouvertureBaseMG(tauxDePrimeBaseMG, contexte);

            // Both amount columns derive from the same coverage amount; unlike the GMGE workflow,
            // the MG column is kept here because the refund call at the end needs it.
            IColonne montantAssurance = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, contexte);
            IColonne montantAssuranceMG = _formuleHelper.MontantAssuranceMG(donneesCouvCourante.MontantAssurance, contexte);
            // The null second argument and the shared units column mean that the two cost tracks
            // differ only in their rate columns.
            IColonne nbrUnite = _formuleHelper.NbrUnite(montantAssurance, null, donneesCouvCourante.ValeurUnitaire, contexte);
            IColonne pourcentageAjustementPrimeCouv = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, contexte);
            // The literal 100000 recurs unchanged in the cost, surcharge and fee calls; keep every
            // occurrence identical so that the two tracks stay comparable.
            IColonne coutAssurance = _formuleHelper.CoutAssurance(tauxDePrimeCouverture, 100000, nbrUnite, pourcentageAjustementPrimeCouv, contexte);
            // The modal cost feeds the premium without surcharge and the COI annual accumulation.
            IColonne coutAssuranceModal = _formuleHelper.CoutAssuranceModal(coutAssurance, donneesCouvCourante.ValeurModale, contexte);

            // The BaseMG cost uses the BaseMG rate with the same units and percentage; its modal
            // column is computed and not kept.
            IColonne coutAssuranceBaseMG = _formuleHelper.CoutAssuranceBaseMG(tauxDePrimeCouvertureBaseMG, 100000, nbrUnite, pourcentageAjustementPrimeCouv, contexte);
            _formuleHelper.CoutAssuranceModalBaseMG(coutAssuranceBaseMG, donneesCouvCourante.ValeurModale, contexte);

            // The full surcharge rates depend on the lightened ones, so those come first; both
            // full-rate calls receive null as their first argument.
            var tauxDeSurprimeAllege = _formuleHelper.TauxDeSurprimeAllege(contexte);
            var tauxDeSurprimeAllegeBaseMG = _formuleHelper.TauxDeSurprimeAllegeBaseMG(contexte);
            var tauxDeSurprime = _formuleHelper.TauxDeSurprime(null, tauxDeSurprimeAllege, contexte);
            var tauxDeSurprimeBaseMG = _formuleHelper.TauxDeSurprimeBaseMG(null, tauxDeSurprimeAllegeBaseMG, contexte);
            // Surcharges are computed per track with the same units and adjustment percentage,
            // then converted to coverage-level columns.
            var surprimePermAn = _formuleHelper.SurprimePermAn(100000, tauxDeSurprime, nbrUnite, pourcentageAjustementPrimeCouv, contexte);
            var surprimePermAnBaseMG = _formuleHelper.SurprimePermAnBaseMG(100000, tauxDeSurprimeBaseMG, nbrUnite, pourcentageAjustementPrimeCouv, contexte);
            IColonne surprimePermAnCouv = _formuleHelper.SurprimePermAnCouv(surprimePermAn, contexte);
            IColonne surprimePermAnCouvBaseMG = _formuleHelper.SurprimePermAnCouvBaseMG(surprimePermAnBaseMG, contexte);
            // A single fee column serves both tracks; the first-coverage flag and the policy-level
            // base-fee indicator are passed in.
            IColonne fraisCouverture = _formuleHelper.FraisCouverture(donneesCouvCourante.FraisPoliceBase, donneesCouvCourante.FraisPoliceSupplementaire, 100000, donneesCouvCourante.EstPremiereCouverture, donneesCouvs.IndicateurFraisDeBase, contexte);
            // The monthly fee uses FacteurModal and the modal fee uses ValeurModale, the same
            // factors the matching premiums receive.
            IColonne fraisCouvertureMensuel = _formuleHelper.FraisCouvertureMensuel(fraisCouverture, donneesCouvCourante.FacteurModal, contexte);
            IColonne fraisCouvertureModal = _formuleHelper.FraisCouvertureModal(fraisCouverture, donneesCouvCourante.ValeurModale, contexte);
            // The principal fee and its modal column are not consumed by any later call here.
            IColonne fraisCouverturePrincipale = _formuleHelper.FraisCouverturePrincipale(donneesCouvCourante.FraisPolicePrincipal, 100000, contexte);
            _formuleHelper.FraisCouverturePrincipaleModal(fraisCouverturePrincipale, donneesCouvCourante.ValeurModale, contexte);

            // This column is built from the modal cost and modal fee only, and is passed alongside
            // the modal premium to the two surcharge-difference calls.
            IColonne primeModSansSurprime = _formuleHelper.PrimeModSansSurprime(coutAssuranceModal, fraisCouvertureModal, contexte);

            // The plain premium calls leave their third argument null.
            IColonne primeAnnuelle = _formuleHelper.PrimeAnnuelle(coutAssurance, surprimePermAnCouv, null, fraisCouverture, contexte);
            IColonne primeMensuelle = _formuleHelper.PrimeMensuelle(coutAssurance, surprimePermAnCouv, null, donneesCouvCourante.FacteurModal, fraisCouvertureMensuel, contexte);

            // The BaseMG premiums reuse the plain fee columns, so fee changes affect both tracks
            // equally.
            IColonne primeAnnuelleBaseMG = _formuleHelper.PrimeAnnuelleBaseMG(coutAssuranceBaseMG, surprimePermAnCouvBaseMG, fraisCouverture, contexte);
            IColonne primeMensuelleBaseMG = _formuleHelper.PrimeMensuelleBaseMG(coutAssuranceBaseMG, surprimePermAnCouvBaseMG, donneesCouvCourante.FacteurModal, fraisCouvertureMensuel, contexte);

            // The GRPD calls pair the plain and BaseMG premium of the same period with one
            // trailing null, where GMGE passes two; the annual and monthly results are discarded.
            _formuleHelper.PrimeAnnuelleGRPD(primeAnnuelle, primeAnnuelleBaseMG, null, contexte);
            _formuleHelper.PrimeMensuelleGRPD(primeMensuelle, primeMensuelleBaseMG, null, contexte);

            IColonne primeModale = _formuleHelper.PrimeModale(coutAssurance, surprimePermAnCouv, null, donneesCouvCourante.ValeurModale, fraisCouvertureModal, contexte);
            IColonne primeModaleBaseMG = _formuleHelper.PrimeModaleBaseMG(coutAssuranceBaseMG, surprimePermAnCouvBaseMG, donneesCouvCourante.ValeurModale, fraisCouvertureModal, contexte);
            // Only the modal GRPD column is kept, for its annual accumulation.
            IColonne primeModaleGRPD = _formuleHelper.PrimeModaleGRPD(primeModale, primeModaleBaseMG, null, contexte);

            IColonne surprimePermMod = _formuleHelper.SurprimePermMod(primeModale, primeModSansSurprime, null, contexte);

            IColonne surprimeTotaleMod = _formuleHelper.SurprimeTotaleMod(primeModale, primeModSansSurprime, contexte);


            // The column returned here is not used again.
            _formuleHelper.PrimeCumulative(primeModale, contexte);

            // Each annual per-coverage call uses the policy-wide FacteurFrequence.
            _formuleHelper.COIModalCumulAnnuelParCouv(coutAssuranceModal, donneesCouvs.FacteurFrequence, contexte);

            _formuleHelper.FraisCouvertureModalCumulAnnuelParCouv(fraisCouvertureModal, donneesCouvs.FacteurFrequence, contexte);
            _formuleHelper.SurprimePermModCumulAnnuelParCouv(surprimePermMod, donneesCouvs.FacteurFrequence, contexte);
            _formuleHelper.SurprimeTotaleModCumulAnnuelParCouv(surprimeTotaleMod, donneesCouvs.FacteurFrequence, contexte);
            IColonne primeModaleCumulAnnuelParCouv = _formuleHelper.PrimeModaleCumulAnnuelParCouv(primeModale, donneesCouvs.FacteurFrequence, contexte);
            _formuleHelper.PrimeModaleBaseMGCumulAnnuelParCouv(primeModaleBaseMG, donneesCouvs.FacteurFrequence, contexte);
            _formuleHelper.PrimeModaleGRPDCumulAnnuelParCouv(primeModaleGRPD, donneesCouvs.FacteurFrequence, contexte);
            // This result is kept, unlike in the GMGE workflow, because the refund needs it; it
            // must come after the modal premium accumulation it consumes.
            IColonne primeCumulativeCumulAnnuelParCouv = _formuleHelper.PrimeCumulativeCumulAnnuelParCouv(primeModaleCumulAnnuelParCouv, contexte);
            // This is the last step, since it needs both the per-coverage cumulative premium and
            // the MG amount column from earlier; moving it up would leave its inputs uncomputed.
            _formuleHelper.RemboursementDesPrimesAuDeces(primeCumulativeCumulAnnuelParCouv, montantAssuranceMG, contexte);
        }
    }
}
