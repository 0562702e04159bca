/*
 * Fills one coverage's projection table for a temporary product through a fixed chain of
 * formula-helper calls. All of them share one calculation context built from the coverage data and
 * the target Tableau. Columns returned early, such as age, rates, units and cost of insurance,
 * feed later calls, so the order matters. Unlike the MG permanent workflow, this one has a single
 * rate chain and derives permanent surcharge rates from the premium rates. A temporary surcharge
 * also runs beside the permanent one through the premium and modal steps, and the chain ends with
 * annual cumulations per coverage.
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
    public class WorkflowProjectionTemporaire : Workflow
    {
        public WorkflowProjectionTemporaire(IFormulesHelper formuleHelper) : base(formuleHelper)
        {
        }

        /// <summary>
        /// Returns nothing; its effect is whatever the helpers write through calculContext, which
        /// wraps tableau.
        /// </summary>
        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // The same horizons as in the other projection workflows are copied into Durees.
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

            // Age feeds AgePlusUn and the projection date feeds Annee, so these stay in this
            // order.
            var age = _formuleHelper.Age(calculContext);
            _formuleHelper.AgePlusUn(age, calculContext);
            var dateProjection = _formuleHelper.DateProjection(donneesCouvCourante.DateEffectiveCouverture, calculContext);
            _formuleHelper.Annee(dateProjection, calculContext);
            _formuleHelper.Duree(calculContext);

            IEnumerable<IColonne> tauxDePrime = _formuleHelper.TauxDePrime(calculContext);
            IColonne tauxDePrimeCouverture = _formuleHelper.TauxDePrimeCouverture(tauxDePrime, calculContext);

            IColonne montantAssurance = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, calculContext);
            // MontantAssuranceVie takes the place of the MG amount call and is called without
            // keeping a result.
            _formuleHelper.MontantAssuranceVie(donneesCouvCourante.MontantAssurance, calculContext);
            IColonne nbrUnite = _formuleHelper.NbrUnite(montantAssurance, null, donneesCouvCourante.ValeurUnitaire, calculContext);
            IColonne pourcentageAjustementPrimeCouverture = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, calculContext);

            IColonne coutAssurance = _formuleHelper.CoutAssurance(tauxDePrimeCouverture, 100000, nbrUnite, pourcentageAjustementPrimeCouverture, calculContext);
            IColonne coutAssuranceModal = _formuleHelper.CoutAssuranceModal(coutAssurance, donneesCouvCourante.ValeurModale, calculContext);

            // Permanent surcharge rates derive from tauxDePrime and go in TauxDeSurprime's first
            // slot, with the allege slot null. The temporary surcharge is separate and takes
            // neither 100000 nor the adjustment percentage.
            IEnumerable<IColonne> tauxSurprimeNA = _formuleHelper.TauxDeSurprimeNonAllege(tauxDePrime, calculContext);
            IEnumerable<IColonne> tauxSurprime = _formuleHelper.TauxDeSurprime(tauxSurprimeNA, null, calculContext);
            IEnumerable<IColonne> tauxSurprimeTemp = _formuleHelper.TauxSurprimeTemporaire(calculContext);
            IEnumerable<IColonne> surprimeTempAn = _formuleHelper.SurprimeTempAn(tauxSurprimeTemp, nbrUnite, calculContext);
            IColonne surprimeTempAnCouv = _formuleHelper.SurprimeTempAnCouv(surprimeTempAn, calculContext);
            IEnumerable<IColonne> surprimePermAn = _formuleHelper.SurprimePermAn(100000, tauxSurprime, nbrUnite, pourcentageAjustementPrimeCouverture, calculContext);
            IColonne surprimePermAnCouv = _formuleHelper.SurprimePermAnCouv(surprimePermAn, calculContext);

            IColonne fraisCouverture = _formuleHelper.FraisCouverture(donneesCouvCourante.FraisPoliceBase, donneesCouvCourante.FraisPoliceSupplementaire, 100000, donneesCouvCourante.EstPremiereCouverture, donneesCouvs.IndicateurFraisDeBase, calculContext);
            IColonne fraisCouvertureMensuel = _formuleHelper.FraisCouvertureMensuel(fraisCouverture, donneesCouvCourante.FacteurModal, calculContext);
            IColonne fraisCouvertureModal = _formuleHelper.FraisCouvertureModal(fraisCouverture, donneesCouvCourante.ValeurModale, calculContext);
            IColonne fraisCouverturePrincipale = _formuleHelper.FraisCouverturePrincipale(donneesCouvCourante.FraisPolicePrincipal, 100000, calculContext);
            _formuleHelper.FraisCouverturePrincipaleModal(fraisCouverturePrincipale, donneesCouvCourante.ValeurModale, calculContext);
            // Three modal premiums are computed without a surcharge. PrimeModSansSurprimePerm
            // receives the temporary surcharge column, and PrimeModSansSurprimeTemp receives the
            // permanent one, which is the only one of the two kept for later.
            IColonne primeModSansSurprime = _formuleHelper.PrimeModSansSurprime(coutAssuranceModal, fraisCouvertureModal, calculContext);
            _formuleHelper.PrimeModSansSurprimePerm(coutAssurance, surprimeTempAnCouv, donneesCouvCourante.ValeurModale, fraisCouvertureModal, calculContext);
            IColonne primeModSansSurprimeTemp = _formuleHelper.PrimeModSansSurprimeTemp(coutAssurance, surprimePermAnCouv, donneesCouvCourante.ValeurModale, fraisCouvertureModal, calculContext);
            // Annual and monthly premiums here receive both the permanent and the temporary
            // coverage surcharges.
            _formuleHelper.PrimeAnnuelle(coutAssurance, surprimePermAnCouv, surprimeTempAnCouv, fraisCouverture, calculContext);
            _formuleHelper.PrimeMensuelle(coutAssurance, surprimePermAnCouv, surprimeTempAnCouv, donneesCouvCourante.FacteurModal, fraisCouvertureMensuel, calculContext);

            IColonne primeModale = _formuleHelper.PrimeModale(coutAssurance, surprimePermAnCouv, surprimeTempAnCouv, donneesCouvCourante.ValeurModale, fraisCouvertureModal, calculContext);
            // PrimeModaleAssuranceVie is derived from the finished modal premium and called
            // without keeping a result.
            _formuleHelper.PrimeModaleAssuranceVie(primeModale, calculContext);
            // SurprimeTempMod must run before SurprimePermMod, which takes the temporary modal
            // surcharge as its third argument.
            IColonne surprimeTempMod = _formuleHelper.SurprimeTempMod(primeModale, primeModSansSurprimeTemp, calculContext);
            IColonne surprimePermMod = _formuleHelper.SurprimePermMod(primeModale, primeModSansSurprime, surprimeTempMod, calculContext);
            IColonne surprimeTotaleMod =  _formuleHelper.SurprimeTotaleMod(primeModale, primeModSansSurprime, calculContext);
            _formuleHelper.PrimeCumulative(primeModale, calculContext);

            // These cumulations include the temporary modal surcharge. The last call needs the
            // annual modal premium column returned just before it.
            _formuleHelper.COIModalCumulAnnuelParCouv(coutAssuranceModal, donneesCouvs.FacteurFrequence, calculContext);
            _formuleHelper.FraisCouvertureModalCumulAnnuelParCouv(fraisCouvertureModal, donneesCouvs.FacteurFrequence, calculContext);
            _formuleHelper.SurprimeTempModCumulAnnuelParCouv(surprimeTempMod, donneesCouvs.FacteurFrequence, calculContext);
            _formuleHelper.SurprimePermModCumulAnnuelParCouv(surprimePermMod, donneesCouvs.FacteurFrequence, calculContext);
            _formuleHelper.SurprimeTotaleModCumulAnnuelParCouv(surprimeTotaleMod, donneesCouvs.FacteurFrequence, calculContext);
            IColonne primeModaleCumulAnuelParCouv = _formuleHelper.PrimeModaleCumulAnnuelParCouv(primeModale, donneesCouvs.FacteurFrequence, calculContext);
            _formuleHelper.PrimeCumulativeCumulAnnuelParCouv(primeModaleCumulAnuelParCouv, calculContext);
        }
    }
}
