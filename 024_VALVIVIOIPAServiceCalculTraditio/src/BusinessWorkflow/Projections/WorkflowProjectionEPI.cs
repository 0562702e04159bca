/*
 * Computes the premium projection of one coverage as a chain of formula-helper calls, each fed by
 * values that earlier calls returned. A context built from the coverage and from the full coverage
 * set supplies ages, projection limits and the target table. Age and projection date come first,
 * then premium rates, the insured amount and units, then the cost of insurance. Last come the
 * modal premiums and their cumulative annual figures per coverage, which use the set's frequency
 * factor.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Projections
{
    public class WorkflowProjectionEPI : Workflow
    {
        public WorkflowProjectionEPI(IFormulesHelper formuleHelper) : base(formuleHelper) { }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante,
            IDonneesCouvertures donneesCouvs)
        {
            // Unlike the other projection workflows here, this context also carries the
            // illustration end from the coverage set and the full coverage list.
            ICalculContext ctx = new CalculContext()
            {
                Assures = donneesCouvCourante.Assures,
                AgeMinimum = donneesCouvCourante.AgeMinimum,
                Durees = new DureesProjTemp()
                {
                    FinProjection = donneesCouvCourante.FinProjection,
                    FinProjectionDesTaux = donneesCouvCourante.FinProjectionDesTaux,
                    FinPmtDesPrimes = donneesCouvCourante.FinPmtDesPrimes,
                    FinProjectionIllustration = donneesCouvs.FinProjectionIllustration,
                    DureeAjustementPrime = donneesCouvCourante.DureeAjustementPrime
                },
                Tableau = tableau,
                Listescouvertures = donneesCouvs.ListeCouvertures
            };

            // AgePlusUn and Annee take the age and the projection date returned just before them,
            // so each of these pairs must stay in this order.
            var age = _formuleHelper.Age(ctx);
            _formuleHelper.AgePlusUn(age, ctx);
            var dateProjection = _formuleHelper.DateProjection(donneesCouvCourante.DateEffectiveCouverture, ctx);
            _formuleHelper.Annee(dateProjection, ctx);

            _formuleHelper.Duree(ctx);

            var tauxDePrime = _formuleHelper.TauxDePrime(ctx);
            var tauxDePrimeCouverture = _formuleHelper.TauxDePrimeCouverture(tauxDePrime, ctx);

            var montantAssuranceEPI = _formuleHelper.MontantAssuranceEPI(ctx);
            // The unit count is derived from the EPI amount and the coverage's unit value, with
            // null for the first input.
            var nbrUnite = _formuleHelper.NbrUnite(null, montantAssuranceEPI, donneesCouvCourante.ValeurUnitaire, ctx);
            var pourcentageAjustementPrimeCouv =
                _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, ctx);

            // The cost of insurance combines the coverage premium rate, the fixed 100000M, the
            // unit count and the adjustment percentage, and every premium call below starts from
            // it.
            var coutAssurance =
                _formuleHelper.CoutAssurance(tauxDePrimeCouverture, 100000M, nbrUnite, pourcentageAjustementPrimeCouv,
                    ctx);

            _formuleHelper.PrimeAnnuelle(coutAssurance, null, null, null, ctx);
            _formuleHelper.PrimeMensuelle(coutAssurance, null, null, donneesCouvCourante.FacteurModal, null, ctx);
            var primeModale = _formuleHelper.PrimeModale(coutAssurance, null, null, donneesCouvCourante.ValeurModale, null, ctx);
            var primeModaleEPI = _formuleHelper.PrimeModaleEPI(primeModale, ctx);
            var primeCumulative = _formuleHelper.PrimeCumulative(primeModale, ctx);

            // The annual cumulative figures use the coverage set's FacteurFrequence. The
            // cumulative one is built from the modal cumulative result, not from primeCumulative.
            var primeModaleCumulAnnuelParCouv =
                _formuleHelper.PrimeModaleCumulAnnuelParCouv(primeModale, donneesCouvs.FacteurFrequence, ctx);
            var primeModaleEPICumulAnnuelParCouv =
                _formuleHelper.PrimeModaleEPICumulAnnuelParCouv(primeModaleEPI, donneesCouvs.FacteurFrequence, ctx);
            var primeCumulativeCumulAnnuelParCouv =
                _formuleHelper.PrimeCumulativeCumulAnnuelParCouv(primeModaleCumulAnnuelParCouv, ctx);
        }
    }
}
