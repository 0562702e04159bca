/*
 * Fills one coverage's projection table for the MG permanent product through a fixed sequence of
 * formula-helper calls. CalculerTableau builds a single calculation context from the current
 * coverage's data and the target Tableau, then passes that same context to every call. Columns
 * returned by earlier calls feed later ones, so the order forms a dependency chain: age and dates,
 * rates, amounts and units, cost of insurance, surcharges, fees, premiums, then annual
 * cumulations. Most steps run twice, once on the regular rates and once on the BaseMG rates, and
 * both chains share the unit count, adjustment percentage and fees.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using System.Collections.Generic;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;
using ICalculContext = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.ICalculContext;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Projections
{
    /// <summary>
    /// Runs a regular and a BaseMG chain side by side, and passes null wherever the other
    /// projection workflows pass a temporary-surcharge column.
    /// </summary>
    public class WorkflowProjectionMGPermanent : Workflow
    {
        public WorkflowProjectionMGPermanent(IFormulesHelper formuleHelper) : base(formuleHelper)
        {
        }

        /// <summary>
        /// Returns nothing, so its only effect is whatever the helper calls write through
        /// calculContext, which wraps tableau. donneesCouvs supplies the values shared across
        /// coverages, namely the base-fee indicator and the frequency factor.
        /// </summary>
        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // Built once and handed to every call below; Durees carries the four horizons copied
            // from the coverage.
            var calculContext = (ICalculContext)new CalculContext()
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

            // Age runs first because its result feeds AgePlusUn, and the projection date returned
            // next feeds Annee.
            var age = _formuleHelper.Age(calculContext);
            _formuleHelper.AgePlusUn(age, calculContext);
            var dateProjection = _formuleHelper.DateProjection(donneesCouvCourante.DateEffectiveCouverture, calculContext);
            _formuleHelper.Annee(dateProjection, calculContext);
            _formuleHelper.Duree(calculContext);

            // Each rate set yields one coverage-level column; the BaseMG pair repeats this on its
            // own rate set.
            IEnumerable<IColonne> tauxDePrime = _formuleHelper.TauxDePrime(calculContext);
            IColonne tauxDePrimeCouverture = _formuleHelper.TauxDePrimeCouverture(tauxDePrime, calculContext);
            IEnumerable<IColonne> tauxDePrimeBaseMG = _formuleHelper.TauxDePrimeBaseMG(calculContext);
            IColonne tauxDePrimeCouvertureBaseMG = _formuleHelper.TauxDePrimeCouvertureBaseMG(tauxDePrimeBaseMG, calculContext);

            // The amount column and the unit value drive NbrUnite, whose second argument is null
            // in every projection workflow here. MontantAssuranceMG is called without keeping a
            // result.
            IColonne montantAssurance = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, calculContext);
            _formuleHelper.MontantAssuranceMG(donneesCouvCourante.MontantAssurance, calculContext);
            IColonne nbrUnite = _formuleHelper.NbrUnite(montantAssurance, null, donneesCouvCourante.ValeurUnitaire, calculContext);
            IColonne pourcentageAjustementPrimeCouverture = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, calculContext);

            // The literal 100000 is passed to each cost, surcharge and fee helper in this method,
            // so both chains receive the same value.
            IColonne coutAssurance = _formuleHelper.CoutAssurance(tauxDePrimeCouverture, 100000, nbrUnite, pourcentageAjustementPrimeCouverture, calculContext);
            IColonne coutAssuranceModal = _formuleHelper.CoutAssuranceModal(coutAssurance, donneesCouvCourante.ValeurModale, calculContext);
            // BaseMG cost reuses the regular nbrUnite and adjustment percentage; only the rate
            // column differs.
            IColonne coutAssuranceBaseMG = _formuleHelper.CoutAssuranceBaseMG(tauxDePrimeCouvertureBaseMG, 100000, nbrUnite, pourcentageAjustementPrimeCouverture, calculContext);
            _formuleHelper.CoutAssuranceModalBaseMG(coutAssuranceBaseMG, donneesCouvCourante.ValeurModale, calculContext);

            // Surcharge rates come only from the allege tables: TauxDeSurprime gets null in the
            // first slot, which the Temporaire workflow fills with non-allege rates.
            IEnumerable<IColonne> tauxSurprimeAllege = _formuleHelper.TauxDeSurprimeAllege(calculContext);
            IEnumerable<IColonne> tauxSurprimeAllegeBaseMG = _formuleHelper.TauxDeSurprimeAllegeBaseMG(calculContext);
            IEnumerable<IColonne> tauxSurprime = _formuleHelper.TauxDeSurprime(null, tauxSurprimeAllege, calculContext);
            IEnumerable<IColonne> tauxSurprimeBaseMG = _formuleHelper.TauxDeSurprimeBaseMG(null, tauxSurprimeAllegeBaseMG, calculContext);
            IEnumerable<IColonne> surprimePermAn = _formuleHelper.SurprimePermAn(100000, tauxSurprime, nbrUnite, pourcentageAjustementPrimeCouverture, calculContext);
            IEnumerable<IColonne> surprimePermAnBaseMG = _formuleHelper.SurprimePermAnBaseMG(100000, tauxSurprimeBaseMG, nbrUnite, pourcentageAjustementPrimeCouverture, calculContext);
            IColonne surprimePermAnCouv = _formuleHelper.SurprimePermAnCouv(surprimePermAn, calculContext);
            IColonne surprimePermAnCouvBaseMG = _formuleHelper.SurprimePermAnCouvBaseMG(surprimePermAnBaseMG, calculContext);

            // Fees are computed once and shared by both chains; the monthly and modal variants
            // derive from fraisCouverture.
            IColonne fraisCouverture = _formuleHelper.FraisCouverture(donneesCouvCourante.FraisPoliceBase, donneesCouvCourante.FraisPoliceSupplementaire, 100000, donneesCouvCourante.EstPremiereCouverture, donneesCouvs.IndicateurFraisDeBase, calculContext);
            IColonne fraisCouvertureMensuel = _formuleHelper.FraisCouvertureMensuel(fraisCouverture, donneesCouvCourante.FacteurModal, calculContext);
            IColonne fraisCouvertureModal = _formuleHelper.FraisCouvertureModal(fraisCouverture, donneesCouvCourante.ValeurModale, calculContext);
            IColonne fraisCouverturePrincipale = _formuleHelper.FraisCouverturePrincipale(donneesCouvCourante.FraisPolicePrincipal, 100000, calculContext);
            _formuleHelper.FraisCouverturePrincipaleModal(fraisCouverturePrincipale, donneesCouvCourante.ValeurModale, calculContext);
            IColonne primeModSansSurprime = _formuleHelper.PrimeModSansSurprime(coutAssuranceModal, fraisCouvertureModal, calculContext);
            // Annual and monthly premiums get null in the temporary-surcharge slot; the BaseMG
            // calls have no such slot.
            _formuleHelper.PrimeAnnuelle(coutAssurance, surprimePermAnCouv, null, fraisCouverture, calculContext);
            _formuleHelper.PrimeMensuelle(coutAssurance, surprimePermAnCouv, null, donneesCouvCourante.FacteurModal, fraisCouvertureMensuel, calculContext);
            _formuleHelper.PrimeAnnuelleBaseMG(coutAssuranceBaseMG, surprimePermAnCouvBaseMG, fraisCouverture, calculContext);
            _formuleHelper.PrimeMensuelleBaseMG(coutAssuranceBaseMG, surprimePermAnCouvBaseMG, donneesCouvCourante.FacteurModal, fraisCouvertureMensuel, calculContext);



            IColonne primeModale = _formuleHelper.PrimeModale(coutAssurance, surprimePermAnCouv, null, donneesCouvCourante.ValeurModale, fraisCouvertureModal, calculContext);
            IColonne primeModaleBaseMG = _formuleHelper.PrimeModaleBaseMG(coutAssuranceBaseMG, surprimePermAnCouvBaseMG, donneesCouvCourante.ValeurModale, fraisCouvertureModal, calculContext);

            // Both primeModale and primeModSansSurprime must exist before the modal surcharge
            // columns can be computed.
            IColonne surprimePermMod = _formuleHelper.SurprimePermMod(primeModale, primeModSansSurprime, null, calculContext);
            IColonne surprimeTotaleMod = _formuleHelper.SurprimeTotaleMod(primeModale, primeModSansSurprime, calculContext);
            _formuleHelper.PrimeCumulative(primeModale, calculContext);

            // Cumulations come last because each takes a finished modal column together with the
            // shared FacteurFrequence.
            _formuleHelper.COIModalCumulAnnuelParCouv(coutAssuranceModal, donneesCouvs.FacteurFrequence, calculContext);
            _formuleHelper.FraisCouvertureModalCumulAnnuelParCouv(fraisCouvertureModal, donneesCouvs.FacteurFrequence, calculContext);
            _formuleHelper.SurprimePermModCumulAnnuelParCouv(surprimePermMod, donneesCouvs.FacteurFrequence, calculContext);
            _formuleHelper.SurprimeTotaleModCumulAnnuelParCouv(surprimeTotaleMod, donneesCouvs.FacteurFrequence, calculContext);
            IColonne primeModaleCumulAnuelParCouv = _formuleHelper.PrimeModaleCumulAnnuelParCouv(primeModale, donneesCouvs.FacteurFrequence, calculContext);
            _formuleHelper.PrimeModaleBaseMGCumulAnnuelParCouv(primeModaleBaseMG, donneesCouvs.FacteurFrequence, calculContext);
            // Depends on the annual modal premium column returned just above, so these two calls
            // cannot be swapped.
            _formuleHelper.PrimeCumulativeCumulAnnuelParCouv(primeModaleCumulAnuelParCouv, calculContext);
        }
    }
}
