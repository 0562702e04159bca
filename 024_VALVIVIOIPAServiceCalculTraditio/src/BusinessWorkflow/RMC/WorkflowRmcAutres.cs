/*
 * Computes the RMC premium columns for one coverage and stores nothing itself. It builds a
 * CalculContext from the current coverage and the coverage set, picks two target columns out of
 * the table by Id, and runs three formula calls. The modal result feeds the per-coverage annual
 * cumulation, so those calls must keep this order.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;
using Workflow = VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Workflow;
using ICalculContext = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.ICalculContext;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.RMC
{
    public class WorkflowRMCAutres : Workflow, IWorkflowRMC
    {
        public WorkflowRMCAutres(IFormulesHelper formuleHelper) : base(formuleHelper)
        {
        }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // Besides the coverage's own durations, this context carries AgeMinimum,
            // FinProjectionIllustration taken from the coverage set, and the full list of
            // coverages. Every formula call below receives it.
            ICalculContext context = new CalculContext()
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

            // Find yields the first column whose Id equals the literal, so a later column with the
            // same Id is never reached.
            IColonne primeAnnuelle = tableau.ColonneElements.Find(c => c.Id == "PrimeAnnuelle");
            IColonne primeModale = tableau.ColonneElements.Find(c => c.Id == "PrimeModale");

            //---Primes---
            //Prime Annuelle Sans Rabais
            _formuleHelper.PrimeAnnuelleSansRabais(null, null, null, null, primeAnnuelle,
                donneesCouvCourante.IndicateurRMCPotentiel, donneesCouvs.RabaisPresentSurIllustration, donneesCouvCourante.ExclusionExoInv, context);

            //Prime Modale Sans Rabais
            var montantDeBaseModalSansRabais = _formuleHelper.PrimeModaleSansRabais(null, null, null, 0, null, primeModale,
                donneesCouvCourante.IndicateurRMCPotentiel, donneesCouvs.RabaisPresentSurIllustration, donneesCouvCourante.ExclusionExoInv, context);

            //Prime Modale Sans Rabais Cumul Annuel Par couv
            _formuleHelper.PrimeModaleCumulAnnuelSansRabaisParCouv(montantDeBaseModalSansRabais, donneesCouvs.FacteurFrequence, context);
        }
    }
}
