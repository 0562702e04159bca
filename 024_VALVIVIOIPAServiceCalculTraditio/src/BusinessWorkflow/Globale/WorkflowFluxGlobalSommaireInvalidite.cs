/*
 * Adds total columns to the global table. A context holding only the projection end year and the
 * table is built once. The full coverage list and that context are then passed to five total
 * helpers in turn, and each helper's return value is discarded. No call receives another's result,
 * so the calls depend on each other only through the shared context and table.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Globale
{
    public class WorkflowFluxGlobalSommaireInvalidite : Workflow
    {
        public WorkflowFluxGlobalSommaireInvalidite(ICalculColonneProjGlobale formuleProjectionGlobalHelper)
            : base(formuleProjectionGlobalHelper)
        { }

        /// <summary>
        /// donneesCouvCourante is not read. The context gets no scenario or start date, unlike the
        /// fiscal workflows.
        /// </summary>
        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            IProjectionGlobaleContext projectionContext = new ProjectionGlobaleContext
            {
                Durees = new DureesProjGlobale { FinProjectionIllustration = donneesCouvs.FinProjectionIllustration },
                Tableau = tableau
            };

            //Ajout des colonnes des totaux
            _formuleGlobaleHelper.PrimeAnnuelleTotaleAvenant(donneesCouvs.ListeCouvertures, projectionContext);
            // Every call gets the same ListeCouvertures and the same context object.
            _formuleGlobaleHelper.PrimeMensuelleTotaleAvenant(donneesCouvs.ListeCouvertures, projectionContext);
            _formuleGlobaleHelper.PrimeAnnuelleTotale(donneesCouvs.ListeCouvertures, projectionContext);
            _formuleGlobaleHelper.PrimeMensuelleTotale(donneesCouvs.ListeCouvertures, projectionContext);
            _formuleGlobaleHelper.MontantRenteTotale(donneesCouvs.ListeCouvertures, projectionContext);
        }
    }
}
