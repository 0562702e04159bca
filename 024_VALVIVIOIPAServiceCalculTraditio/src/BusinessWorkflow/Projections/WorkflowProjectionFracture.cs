/*
 * Projects premiums for one coverage by running a fixed chain of formula-helper calls over a
 * single CalculContext made from the coverage data and the target tableau. Age and date steps run
 * first. The premium rate, insured amount, unit count and adjustment percentage then combine in
 * CoutAssurance, which drives the annual, monthly and modal premiums. The modal premium feeds the
 * FR variant and the cumulative totals. Because later calls take earlier results as arguments, the
 * sequence cannot be freely reordered.
 */
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Projections
{
    public class WorkflowProjectionFracture : Workflow
    {
        public WorkflowProjectionFracture(Interfaces.Traditionnel.Formules.BusinessWorkflow.IFormulesHelper formuleHelper) : base(formuleHelper)
        {
        }

        public override void CalculerTableau(Interfaces.Traditionnel.BusinessEntities.Tableau tableau, Interfaces.Traditionnel.BusinessEntities.IDonneesCouverture donneesCouvCourante,
            Interfaces.Traditionnel.BusinessEntities.IDonneesCouvertures donneesCouvs)
        {
            // A new context is created for every call and shared by all steps below, so nothing in
            // it survives to the next coverage.
            var context = new CalculContext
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

            // Age feeds AgePlusUn, and DateProjection feeds Annee. The return values of the
            // remaining date calls and Duree are not kept, so any effect they have comes through
            // side effects.
            var age = _formuleHelper.Age(context);
            _formuleHelper.AgePlusUn(age, context);
            _formuleHelper.DateFinPrimes(donneesCouvCourante.DateEffectiveCouverture, donneesCouvs.NombreMois, context);
            _formuleHelper.DateExpiration(donneesCouvCourante.DateEffectiveCouverture, context);
            var dateProjection = _formuleHelper.DateProjection(donneesCouvCourante.DateEffectiveCouverture, context);
            _formuleHelper.Annee(dateProjection, context);
            _formuleHelper.Duree(context);

            var tauxDePrime = _formuleHelper.TauxDePrime(context);
            var tauxDePrimeCouv = _formuleHelper.TauxDePrimeCouverture(tauxDePrime, context);
            var montantAssurance = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, context);
            var nbrUnite = _formuleHelper.NbrUnite(montantAssurance, null, donneesCouvCourante.ValeurUnitaire, context);
            var pourcentageAjustementPrime = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, context);
            // CoutAssurance is the common base for the annual, monthly and modal premiums. It
            // takes the coverage rate, the fixed constant 100000, the unit count and the
            // adjustment percentage.
            var coutAssurance = _formuleHelper.CoutAssurance(tauxDePrimeCouv, 100000, nbrUnite, pourcentageAjustementPrime, context);
            _formuleHelper.PrimeAnnuelle(coutAssurance, null, null, null, context);
            _formuleHelper.PrimeMensuelle(coutAssurance, null, null, donneesCouvCourante.FacteurModal, null, context);
            var primeModale = _formuleHelper.PrimeModale(coutAssurance, null, null, donneesCouvCourante.ValeurModale, null, context);
            // The FR step and its per-coverage annual total are what set this workflow apart from
            // the FRE, GA and GAE workflows.
            var primeModaleFR = _formuleHelper.PrimeModaleFR(primeModale, context);
            _formuleHelper.PrimeCumulative(primeModale, context);
            var primeModaleCumulAnnuelParCouv = _formuleHelper.PrimeModaleCumulAnnuelParCouv(primeModale, donneesCouvs.FacteurFrequence, context);
            var primeModaleFRCumulAnnuelParCouv = _formuleHelper.PrimeModaleFRCumulAnnuelParCouv(primeModaleFR, donneesCouvs.FacteurFrequence, context);
            _formuleHelper.PrimeCumulativeCumulAnnuelParCouv(primeModaleCumulAnnuelParCouv, context);
        }
    }
}
