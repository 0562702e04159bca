/*
 * Computes the no-discount premiums of an RMC health coverage. It follows the same chain as the
 * EPI workflow, except that the unit count comes from the table's MontantAssurance column rather
 * than from a computed insured amount. The context is filled from the current coverage and the
 * shared data, and the table itself is the one being calculated. Each helper result is handed to
 * the next call, ending with the annual cumulative modal premium.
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
    public class WorkflowRMCSante : Workflow, IWorkflowRMC
    {
        public WorkflowRMCSante(IFormulesHelper formuleHelper) : base(formuleHelper) { }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // Filled field for field like the other RMC workflows, so helpers that read the
            // context see the current table and every coverage in the list.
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

            // If the table has no MontantAssurance column, this variable is null and NbrUniteRMC
            // then gets null in both amount positions.
            var MontantAssuranceColumn = tableau.ColonneElements.Find(c => c.Id == "MontantAssurance");
            var PourcentageAjustementPrimeCouvColumn = tableau.ColonneElements.Find(c => c.Id == "PourcentageAjustementPrimeCouv");
            var PrimeAnnuelleColumn = tableau.ColonneElements.Find(c => c.Id == "PrimeAnnuelle");
            var PrimeModaleColumn = tableau.ColonneElements.Find(c => c.Id == "PrimeModale");

            var taux = _formuleHelper.TauxDePrimeSansRabais(calculContext);
            var tauxDePrimeCouv = _formuleHelper.TauxDePrimeCouvertureSansRabais(taux, calculContext);
            // The column goes in first position and the computed amount is null, which mirrors the
            // EPI workflow's argument order.
            var NbrUnite = _formuleHelper.NbrUniteRMC(MontantAssuranceColumn, null, donneesCouvCourante.ValeurUnitaire, calculContext);
            // The cost helper receives the coverage rate, the 100000 constant, the unit count and
            // the premium-adjustment column together.
            var coutAssurance = _formuleHelper.CoutAssuranceSansRabais(tauxDePrimeCouv, 100000, NbrUnite, PourcentageAjustementPrimeCouvColumn, calculContext);
            var sans_rabais = _formuleHelper.PrimeAnnuelleSansRabais(coutAssurance, null, null, null, PrimeAnnuelleColumn, donneesCouvCourante.IndicateurRMCPotentiel, donneesCouvs.RabaisPresentSurIllustration, donneesCouvCourante.ExclusionExoInv, calculContext);
            // ValeurModale enters only the modal premium call; the annual call has no such
            // argument.
            var primeModaleSansRabais = _formuleHelper.PrimeModaleSansRabais(coutAssurance, null, null, donneesCouvCourante.ValeurModale, null, PrimeModaleColumn, donneesCouvCourante.IndicateurRMCPotentiel, donneesCouvs.RabaisPresentSurIllustration, donneesCouvCourante.ExclusionExoInv, calculContext);
            _formuleHelper.PrimeModaleCumulAnnuelSansRabaisParCouv(primeModaleSansRabais, donneesCouvs.FacteurFrequence, calculContext);
        }
    }
}
