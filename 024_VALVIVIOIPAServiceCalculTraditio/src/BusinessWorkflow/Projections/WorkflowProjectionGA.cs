/*
 * Projects premiums for one coverage through a fixed sequence of formula-helper calls that all
 * share one CalculContext, built from the coverage data and the target tableau. Age and date steps
 * come first. Rate, amount, unit and adjustment results then feed CoutAssurance, which in turn
 * drives the annual, monthly and modal premiums. The modal premium feeds the GA variant and the
 * cumulative totals. Most calls consume results returned by earlier ones, so that data flow
 * dictates the order.
 */
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Projections
{
    public class WorkflowProjectionGA : Workflow
    {
        public WorkflowProjectionGA(Interfaces.Traditionnel.Formules.BusinessWorkflow.IFormulesHelper formuleHelper) : base(formuleHelper)
        {
        }

        public override void CalculerTableau(Interfaces.Traditionnel.BusinessEntities.Tableau tableau, Interfaces.Traditionnel.BusinessEntities.IDonneesCouverture donneesCouvCourante,
            Interfaces.Traditionnel.BusinessEntities.IDonneesCouvertures donneesCouvs)
        {
            // The context is local to this call, so no context state carries over between
            // coverages. Each formula step receives this same instance.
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

            // Of the age and date steps, only Age and DateProjection return values used later. The
            // others can influence subsequent steps only through side effects.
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
            // All premiums below start from this cost, which is computed from the coverage rate,
            // the fixed constant 100000, the unit count and the adjustment percentage.
            var coutAssurance = _formuleHelper.CoutAssurance(tauxDePrimeCouv, 100000, nbrUnite, pourcentageAjustementPrime, context);
            _formuleHelper.PrimeAnnuelle(coutAssurance, null, null, null, context);
            _formuleHelper.PrimeMensuelle(coutAssurance, null, null, donneesCouvCourante.FacteurModal, null, context);
            var primeModale = _formuleHelper.PrimeModale(coutAssurance, null, null, donneesCouvCourante.ValeurModale, null, context);
            // Only this GA step and its per-coverage annual total differ from the FRE, Fracture
            // and GAE workflows.
            var primeModaleGA = _formuleHelper.PrimeModaleGA(primeModale, context);
            _formuleHelper.PrimeCumulative(primeModale, context);
            var primeModaleCumulAnnuelParCouv = _formuleHelper.PrimeModaleCumulAnnuelParCouv(primeModale, donneesCouvs.FacteurFrequence, context);
            var primeModaleGACumulAnnuelParCouv = _formuleHelper.PrimeModaleGACumulAnnuelParCouv(primeModaleGA, donneesCouvs.FacteurFrequence, context);
            _formuleHelper.PrimeCumulativeCumulAnnuelParCouv(primeModaleCumulAnnuelParCouv, context);
        }
    }
}
