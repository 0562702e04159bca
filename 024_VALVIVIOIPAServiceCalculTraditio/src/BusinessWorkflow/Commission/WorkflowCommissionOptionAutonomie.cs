/*
 * Computes a coverage's commission from the cost of insurance alone. The context holds the current
 * coverage's insureds, table and durations. The formula helper turns the premium rate, insured
 * amount, unit count and premium adjustment into a cost of insurance. That cost is then the only
 * premium part passed to PrimeAnnuelle and PrimeCommissionable. The commissionable premium drives
 * the commission with the coverage's rate and adjustment, then the bonus with the set-wide bonus
 * percentage, then the coverage total, so every call depends on one before it.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Commission
{
    public class WorkflowCommissionOptionAutonomie : Workflow
    {
        public WorkflowCommissionOptionAutonomie(IFormulesHelper formuleHelper) : base(formuleHelper)
        {
        }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // No illustration end or coverage list is set here. The amount is taken from the
            // coverage's own MontantAssurance rather than derived from the context, as EPI does.
            var context = new CalculContext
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

            var tauxDePrime = _formuleHelper.TauxDePrime(context);
            var TauxDePrimeCouv = _formuleHelper.TauxDePrimeCouverture(tauxDePrime, context);
            var MontantAssurance = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, context);
            // The given amount fills the first slot and the second stays null, as in the
            // MGPermanent workflow.
            var NbrUnites = _formuleHelper.NbrUnite(MontantAssurance, null, donneesCouvCourante.ValeurUnitaire, context);
            var pourcentagePrime = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, context);
            // The literal 100000 is the same value later given to Commission.
            var coutAssurance = _formuleHelper.CoutAssurance(TauxDePrimeCouv, 100000, NbrUnites, pourcentagePrime, context);
            var primeAnnuelle = _formuleHelper.PrimeAnnuelle(coutAssurance, null, null, null, context);
            // The three null slots are where the MGPermanent workflow passes its
            // SurprimePermAnCouv and fee results, so here the commissionable premium rests on the
            // cost of insurance only.
            var primeCommissionable = _formuleHelper.PrimeCommissionable(coutAssurance, null, null, null, context);
            var commission = _formuleHelper.Commission(donneesCouvCourante.TauxDeCommission, 100000, donneesCouvCourante.PourcentageAjustementCommission, primeCommissionable, context);
            // The bonus percentage comes from the coverage set, not the current coverage, so every
            // coverage in a set uses the same one.
            var commissionBoni = _formuleHelper.CommissionBoni(donneesCouvs.PourcentageBoni, commission, context);

            _formuleHelper.CommissionTotaleCouverture(commission, commissionBoni, context);
        }

    }
}
