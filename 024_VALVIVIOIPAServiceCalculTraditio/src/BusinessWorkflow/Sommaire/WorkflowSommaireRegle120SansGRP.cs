/*
 * Computes a 120 percent rule indicator for a coverage without a parent, using only its own table.
 * The modal premium and amount columns are looked up by id. The modal premium is accumulated with
 * the coverage set's frequency factor, and the result goes with the amount into the indicator
 * formula. Both columns must already be in the table, so this workflow has to run after one that
 * computes them.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;
using ICalculContext = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.ICalculContext;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Sommaire
{
    public class WorkflowSommaireRegle120SansGRP : Workflow
    {
        public WorkflowSommaireRegle120SansGRP(IFormulesHelper formuleHelper)
            : base(formuleHelper)
        { }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            ICalculContext calculContext = new CalculContext
            {
                Assures = donneesCouvCourante.Assures,
                Durees = new DureesProjTemp
                {
                    FinProjection = donneesCouvCourante.FinProjection,
                    FinProjectionDesTaux = donneesCouvCourante.FinProjectionDesTaux,
                    FinPmtDesPrimes = donneesCouvCourante.FinPmtDesPrimes,
                    DureeAjustementPrime = donneesCouvCourante.DureeAjustementPrime
                },
                Tableau = tableau,
            };
            // Both lookups match exact id strings, so renaming a column elsewhere breaks them.
            var colPrimeModale = tableau.ColonneElements.Find(c => c.Id == "PrimeModale");
            var colMontantAssurance = tableau.ColonneElements.Find(c => c.Id == "MontantAssurance");
            // The accumulation runs here on the existing PrimeModale column, not in an earlier
            // workflow.
            var rCalculColonne = _formuleHelper.PrimeModaleCumulAnnuelParCouv(colPrimeModale, donneesCouvs.FacteurFrequence, calculContext);
            // The coverage's own ID is passed, where the parent variant passes CouvertureParentID.
            _formuleHelper.IndicateurRegle120PctSansGRP(rCalculColonne, colMontantAssurance, donneesCouvCourante.IDCouverture, calculContext);
        }
    }
}
