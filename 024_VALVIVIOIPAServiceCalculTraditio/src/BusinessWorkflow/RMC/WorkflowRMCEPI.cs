/*
 * Computes the no-discount premiums of an RMC coverage of the EPI kind. CalculerTableau builds a
 * context from the current coverage and the shared coverage data, then looks up three columns of
 * the given table. It chains base rate, coverage rate, insured amount, unit count, insurance cost,
 * annual premium and modal premium, and ends with the annual cumulative modal premium. Each step
 * takes earlier results as input, so the order matters.
 */
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;
using ICalculContext = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.ICalculContext;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.RMC
{
    public class WorkflowRMCEPI : Workflow, IWorkflowRMC
    {
        public WorkflowRMCEPI(IFormulesHelper formuleHelper) : base(formuleHelper) { }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // This context points at the table being calculated and carries the insured persons,
            // all five durations and the full coverage list, so the helpers can read any of them.
            ICalculContext calculContext = new CalculContext
            {
                Assures = donneesCouvCourante.Assures,
                AgeMinimum = donneesCouvCourante.AgeMinimum,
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

            var PourcentageAjustementPrimeCouvColumn = tableau.ColonneElements.Find(c => c.Id == "PourcentageAjustementPrimeCouv");
            var PrimeAnnuelleColumn = tableau.ColonneElements.Find(c => c.Id == "PrimeAnnuelle");
            var PrimeModaleColumn = tableau.ColonneElements.Find(c => c.Id == "PrimeModale");

            // The base rate is computed first and then turned into the coverage rate, which the
            // cost step needs.
            var taux = _formuleHelper.TauxDePrimeSansRabais(calculContext);
            var tauxDePrimeCouv = _formuleHelper.TauxDePrimeCouvertureSansRabais(taux, calculContext);
            // Here the insured amount is computed from the context instead of being read from a
            // MontantAssurance column. NbrUniteRMC therefore gets null as its column argument,
            // this value in second position, and the current coverage's unit value.
            var MontantAssurance = _formuleHelper.MontantAssuranceEPISansRabais(calculContext);
            var NbrUnite = _formuleHelper.NbrUniteRMC(null, MontantAssurance, donneesCouvCourante.ValeurUnitaire, calculContext);
            var coutAssurance = _formuleHelper.CoutAssuranceSansRabais(tauxDePrimeCouv, 100000, NbrUnite, PourcentageAjustementPrimeCouvColumn, calculContext);
            // The three nulls sit where the temporary RMC workflow passes its surcharge result,
            // surcharge column and fee column. The RMC indicator, the illustration discount flag
            // and ExclusionExoInv are passed through alongside the cost.
            var sans_rabais = _formuleHelper.PrimeAnnuelleSansRabais(coutAssurance, null, null, null, PrimeAnnuelleColumn, donneesCouvCourante.IndicateurRMCPotentiel, donneesCouvs.RabaisPresentSurIllustration, donneesCouvCourante.ExclusionExoInv, calculContext);
            var primeModaleSansRabais = _formuleHelper.PrimeModaleSansRabais(coutAssurance, null, null, donneesCouvCourante.ValeurModale, null, PrimeModaleColumn, donneesCouvCourante.IndicateurRMCPotentiel, donneesCouvs.RabaisPresentSurIllustration, donneesCouvCourante.ExclusionExoInv, calculContext);
            // The last step takes the modal premium and the shared FacteurFrequence, so it must
            // follow the modal call.
            _formuleHelper.PrimeModaleCumulAnnuelSansRabaisParCouv(primeModaleSansRabais, donneesCouvs.FacteurFrequence, calculContext);
        }
    }
}
