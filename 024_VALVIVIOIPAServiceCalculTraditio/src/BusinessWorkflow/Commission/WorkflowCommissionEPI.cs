/*
 * Computes one coverage's commission columns. It builds a calculation context from the current
 * coverage and the coverage set, then calls the formula helper in a fixed chain: premium rate,
 * coverage rate, insured amount, unit count, premium adjustment, cost of insurance, commissionable
 * premium, commission, bonus and coverage total. Each call takes values returned by earlier ones,
 * so the order cannot change. Unlike the other commission workflows shown, the insured amount
 * comes from MontantAssuranceEPI, which receives only the context.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Commission
{
    public class WorkflowCommissionEPI : Workflow
    {
        public WorkflowCommissionEPI(IFormulesHelper formuleHelper) : base(formuleHelper)
        {
        }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // MontantAssuranceEPI is given nothing but this context, so whatever it reads must
            // come from these fields. Among the workflows shown, only this one sets the
            // illustration end and the coverage list.
            var context = new CalculContext
                          {
                              Assures = donneesCouvCourante.Assures,
                              Durees = new DureesProjTemp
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

            var tauxDePrime = _formuleHelper.TauxDePrime(context);
            var tauxDePrimeCouv = _formuleHelper.TauxDePrimeCouverture(tauxDePrime, context);
            var MontantAssurance = _formuleHelper.MontantAssuranceEPI(context);
            // The amount goes in the second slot and the first slot is null. The other commission
            // workflows do the reverse and pass the coverage's own amount first.
            var NbrUnites = _formuleHelper.NbrUnite(null, MontantAssurance, donneesCouvCourante.ValeurUnitaire, context);
            var pourcentagePrime = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, context);
            var coutAssurance = _formuleHelper.CoutAssurance(tauxDePrimeCouv, 100000, NbrUnites, pourcentagePrime, context);
            // Only the cost of insurance is supplied. The three null slots are where the
            // MGPermanent workflow passes its SurprimePermAnCouv and fee results.
            var primeCommissionable = _formuleHelper.PrimeCommissionable(coutAssurance, null, null, null, context);
            // Commission combines the coverage's rate and adjustment with the commissionable
            // premium. The literal 100000 is the same value passed to CoutAssurance above.
            var commission = _formuleHelper.Commission(donneesCouvCourante.TauxDeCommission, 100000, donneesCouvCourante.PourcentageAjustementCommission, primeCommissionable, context);
            var commissionBoni = _formuleHelper.CommissionBoni(donneesCouvs.PourcentageBoni, commission, context);

            _formuleHelper.CommissionTotaleCouverture(commission, commissionBoni, context);

        }

    }
}
