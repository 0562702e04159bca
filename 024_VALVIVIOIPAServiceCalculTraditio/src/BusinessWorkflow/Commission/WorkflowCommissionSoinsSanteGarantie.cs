/*
 * Computes a coverage's commission from its cost of insurance, using the same chain of
 * formula-helper calls as the autonomy option workflow. A context is built from the current
 * coverage's insureds, durations and table. From it the helper derives the rate, amount, units and
 * premium adjustment, then the cost of insurance. That cost is the sole input to both annual and
 * commissionable premium. The commission and the set-wide bonus follow, and
 * CommissionTotaleCouverture closes the chain. Each step consumes an earlier return value.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Commission
{
    public class WorkflowCommissionSoinsSanteGarantie : Workflow
    {
        public WorkflowCommissionSoinsSanteGarantie(IFormulesHelper formuleHelper) : base(formuleHelper)
        {
        }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // The context gets only durations and the table besides the insureds; no illustration
            // end or coverage list is set.
            var context = new CalculContext
                          {
                              Assures = donneesCouvCourante.Assures,
                              Durees = new DureesProjTemp
                                       {
                                           FinProjection = donneesCouvCourante.FinProjection,
                                           FinProjectionDesTaux = donneesCouvCourante.FinProjectionDesTaux,
                                           FinPmtDesPrimes = donneesCouvCourante.FinPmtDesPrimes,
                                           DureeAjustementPrime = donneesCouvCourante.DureeAjustementPrime

                                       },
                              Tableau = tableau

                          };

            var tauxDePrime = _formuleHelper.TauxDePrime(context);
            var tauxDePrimeCouv = _formuleHelper.TauxDePrimeCouverture(tauxDePrime, context);
            var MontantAssurance = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, context);
            // The coverage's own amount goes in the first slot, with null second, unlike EPI,
            // which passes a computed amount second.
            var NbrUnites = _formuleHelper.NbrUnite(MontantAssurance, null, donneesCouvCourante.ValeurUnitaire, context);
            var pourcentagePrime = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, context);
            var coutAssurance = _formuleHelper.CoutAssurance(tauxDePrimeCouv, 100000, NbrUnites, pourcentagePrime, context);
            var primeAnnuelle = _formuleHelper.PrimeAnnuelle(coutAssurance, null, null, null, context);
            // No surcharge or fee part is supplied; all three optional slots are null.
            var primeCommissionable = _formuleHelper.PrimeCommissionable(coutAssurance, null, null, null, context);
            var commission = _formuleHelper.Commission(donneesCouvCourante.TauxDeCommission, 100000, donneesCouvCourante.PourcentageAjustementCommission, primeCommissionable, context);
            // The bonus percentage comes from the coverage set, and the total below combines this
            // bonus with the commission.
            var commissionBoni = _formuleHelper.CommissionBoni(donneesCouvs.PourcentageBoni, commission, context);

            _formuleHelper.CommissionTotaleCouverture(commission, commissionBoni, context);
        }

    }
}
