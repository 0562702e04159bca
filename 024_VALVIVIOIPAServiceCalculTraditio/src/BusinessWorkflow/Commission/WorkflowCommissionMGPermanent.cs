/*
 * Computes a coverage's commission when the premium has three parts. The context carries only the
 * current coverage's insureds, table and durations. The cost of insurance is derived from rate,
 * amount, units and adjustment. Two further branches are then computed: a surcharge branch through
 * TauxDeSurprimeAllege, TauxDeSurprime, SurprimePermAn and SurprimePermAnCouv, and a fee branch
 * through FraisCouverture. All three parts feed both PrimeAnnuelle and PrimeCommissionable, and
 * the commissionable premium drives the commission, its bonus and the coverage total. Later calls
 * consume earlier results, so the steps keep this order.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Commission
{
    public class WorkflowCommissionMGPermanent : Workflow
    {
        public WorkflowCommissionMGPermanent(IFormulesHelper formuleHelper) : base(formuleHelper)
        {
        }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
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
            var tauxDePrimeCouv = _formuleHelper.TauxDePrimeCouverture(tauxDePrime, context);
            var MontantAssurance = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, context);
            // The coverage's given amount goes first and the second slot is null, the reverse of
            // the EPI workflow.
            var NbrUnites = _formuleHelper.NbrUnite(MontantAssurance, null, donneesCouvCourante.ValeurUnitaire, context);
            var pourcentagePrime = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, context);
            var coutAssurance = _formuleHelper.CoutAssurance(tauxDePrimeCouv, 100000, NbrUnites, pourcentagePrime, context);
            var tauxDeSurprimeAllege = _formuleHelper.TauxDeSurprimeAllege(context);
            // The first slot is null, so the rate from TauxDeSurprimeAllege is the only rate
            // TauxDeSurprime receives.
            var tauxDeSurprime = _formuleHelper.TauxDeSurprime(null, tauxDeSurprimeAllege, context);
            // Uses the same unit count and premium adjustment as the cost of insurance, so both
            // premium parts scale with the same units.
            var surprimePermAn = _formuleHelper.SurprimePermAn(100000, tauxDeSurprime, NbrUnites, pourcentagePrime, context);
            var surprimePermAnCouv = _formuleHelper.SurprimePermAnCouv(surprimePermAn, context);
            // Besides the coverage's base and extra policy fees, the result depends on whether
            // this is the first coverage and on a base-fee indicator shared by the whole coverage
            // set.
            var frais = _formuleHelper.FraisCouverture(donneesCouvCourante.FraisPoliceBase, donneesCouvCourante.FraisPoliceSupplementaire, 100000, donneesCouvCourante.EstPremiereCouverture, donneesCouvs.IndicateurFraisDeBase, context);
            var primeAnnuelle = _formuleHelper.PrimeAnnuelle(coutAssurance, surprimePermAnCouv, null, frais, context);
            // Same arguments as PrimeAnnuelle, with the third slot null in both. The commission
            // therefore includes the surcharge and the fees.
            var primeCommissionable = _formuleHelper.PrimeCommissionable(coutAssurance, surprimePermAnCouv, null, frais, context);
            var commission = _formuleHelper.Commission(donneesCouvCourante.TauxDeCommission, 100000, donneesCouvCourante.PourcentageAjustementCommission, primeCommissionable, context);
            var commissionBoni = _formuleHelper.CommissionBoni(donneesCouvs.PourcentageBoni, commission, context);

            _formuleHelper.CommissionTotaleCouverture(commission, commissionBoni, context);
        }
    }
}
