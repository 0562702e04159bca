/*
 * Runs one pass of an iterative search for each scenario's tentative duration. Columns live in the
 * shared table under ids of the form name, underscore, scenario, so each scenario keeps its own
 * set. Each helper call receives the column found in the table, or null if it is absent, plus the
 * iteration number, and returns the column to keep. Direction change and the two last bounds are
 * computed first because the tentative adjustment is derived from them. The four computed columns
 * are added to the table only on the first pass. EclipsePossible and DureeTentative are only read
 * here and are never added by this code.
 */
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using System.Linq;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Globale
{
    public class WorkflowProjectionIterationPAR : Workflow
    {
        public WorkflowProjectionIterationPAR(ICalculColonneProjGlobale formuleProjectionGlobalHelper) : base(formuleProjectionGlobalHelper)
        {

        }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            IProjectionGlobaleContext context = new ProjectionGlobaleContext
            {
                Durees = new DureesProjGlobale
                {
                    FinProjectionIllustration = donneesCouvs.FinProjectionIllustration
                },
                ScenarioEnCours = donneesCouvs.ScenarioEnCours,
                DateDepartIllustration = donneesCouvs.ListeCouvertures.Min(x => x.DonneesCouvCourante.DateEffectiveCouverture),
                Tableau = tableau
            };

            // Obtenir les colonnes déjà créées
            IColonne eclipsePossible = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "EclipsePossible", context.ScenarioEnCours));
            IColonne dureeTentative = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "DureeTentative", context.ScenarioEnCours));
            IColonne changementDirection = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "ChangementDirection", context.ScenarioEnCours));
            IColonne derniereBorneInferieure = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "DerniereBorneInferieure", context.ScenarioEnCours));
            IColonne derniereBorneSuperieure = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "DerniereBorneSuperieure", context.ScenarioEnCours));
            IColonne ajustementTentative = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "AjustementTentative", context.ScenarioEnCours));

            // The pattern test is true only when Find returned a non-null column. Only
            // ChangementDirection is checked, which holds because the block below always adds the
            // four columns together.
            bool colonnesDejaCreees = changementDirection is IColonne;


            // Keep this order. AjustementTentative takes the direction change and both bounds as
            // they stand after this iteration's calls.
            changementDirection = _formuleGlobaleHelper.ChangementDirection(changementDirection, donneesCouvs.Iteration, eclipsePossible, context);
            derniereBorneInferieure = _formuleGlobaleHelper.DerniereBorneInferieure(derniereBorneInferieure, donneesCouvs.Iteration, eclipsePossible, dureeTentative, context);
            derniereBorneSuperieure = _formuleGlobaleHelper.DerniereBorneSuperieure(derniereBorneSuperieure, donneesCouvs.Iteration, eclipsePossible, dureeTentative, context);
            ajustementTentative = _formuleGlobaleHelper.AjustementTentative(ajustementTentative, donneesCouvs.Iteration, changementDirection, derniereBorneSuperieure, derniereBorneInferieure, context);

            // On later passes these columns were already found in the table above, so skipping the
            // Add keeps a single entry per id.
            if (!colonnesDejaCreees)
            {
                tableau.ColonneElements.Add(changementDirection);
                tableau.ColonneElements.Add(derniereBorneInferieure);
                tableau.ColonneElements.Add(derniereBorneSuperieure);
                tableau.ColonneElements.Add(ajustementTentative);
            }
        }
    }
}
