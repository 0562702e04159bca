/*
 * Declares CalculerTableau, which takes a Tableau, the current coverage's data and the shared
 * data. The overload also takes a List<IWorkflow>, so one workflow can be handed others.
 */
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow
{
    public interface IWorkflow
    {
        void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante,
            IDonneesCouvertures donneesCouvs);

        void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante,
            IDonneesCouvertures donneesCouvs, List<IWorkflow> workflowsSupplementaires);
    }
}
