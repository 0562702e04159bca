/*
 * Does nothing to the table. It uses the parameterless base constructor, so both helper fields
 * stay null.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow
{
    public class WorkflowNull : Workflow, IWorkflowRMC
    {
        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {

        }
    }
}
