/*
 * Computes the summary premiums of one coverage that carries no coverage fees and no temporary
 * surcharge. A context with the insured, the table and the projection durations is shared by every
 * formula call. Rate, units and adjustment percentage give the cost of insurance, and the premium
 * rate also gives the permanent surcharge. Both then feed the annual, monthly and modal premiums,
 * whose results are not kept.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Sommaire
{
    public class WorkflowSommaireOptionSanteAutresAvenants : Workflow
    {
        public WorkflowSommaireOptionSanteAutresAvenants(IFormulesHelper formuleHelper) : base(formuleHelper)
        {
        }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante,
            IDonneesCouvertures donneesCouvs)
        {
            // Only Assures, Tableau and Durees are set on the context.
            var context = new CalculContext()
            {
                Assures = donneesCouvCourante.Assures,
                Tableau = tableau,
                Durees = new DureesProjTemp
                {
                    FinProjection = donneesCouvCourante.FinProjection,
                    FinProjectionDesTaux = donneesCouvCourante.FinProjectionDesTaux,
                    FinPmtDesPrimes = donneesCouvCourante.FinPmtDesPrimes,
                    DureeAjustementPrime = donneesCouvCourante.DureeAjustementPrime
                }
            };

            // This one rate feeds both TauxDePrimeCouverture and TauxDeSurprimeNonAllege.
            var tauxDePrime = _formuleHelper.TauxDePrime(context);
            var tauxDePrimeCouverture = _formuleHelper.TauxDePrimeCouverture(tauxDePrime, context);
            var montantAssurance = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, context);
            // The second slot is null, so units are derived from the insured amount and
            // ValeurUnitaire only.
            var nbrUnite = _formuleHelper.NbrUnite(montantAssurance, null, donneesCouvCourante.ValeurUnitaire, context);
            var pourcentageAjustementPrime =
                _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, context);
            // The same literal 100000m is given to SurprimePermAn below.
            var coutAssurance = _formuleHelper.CoutAssurance(tauxDePrimeCouverture, 100000m,
                nbrUnite, pourcentageAjustementPrime, context);

            var tauxDeSurprimeNonAllege = _formuleHelper.TauxDeSurprimeNonAllege(tauxDePrime, context);
            // The TauxDeSurprimeNonAllege result fills the first slot and the second is null.
            var tauxDeSurprime = _formuleHelper.TauxDeSurprime(tauxDeSurprimeNonAllege, null, context);

            var surprimePermAn = _formuleHelper.SurprimePermAn(100000m, tauxDeSurprime, nbrUnite,
                pourcentageAjustementPrime, context);
            // From here on, only the cost and this surcharge carry values into the premiums.
            var surprimePermAnCouv = _formuleHelper.SurprimePermAnCouv(surprimePermAn, context);

            //Primes
            _formuleHelper.PrimeAnnuelle(coutAssurance, surprimePermAnCouv, null, null, context);
            // The temporary-surcharge and fee slots are null in all three premium calls. Only the
            // frequency value differs: FacteurModal here, ValeurModale below.
            _formuleHelper.PrimeMensuelle(coutAssurance, surprimePermAnCouv, null,
                donneesCouvCourante.FacteurModal, null, context);
            // No result is kept, and no cumulation follows.
            _formuleHelper.PrimeModale(coutAssurance, surprimePermAnCouv, null, donneesCouvCourante.ValeurModale, null,
                context);
        }
    }
}
