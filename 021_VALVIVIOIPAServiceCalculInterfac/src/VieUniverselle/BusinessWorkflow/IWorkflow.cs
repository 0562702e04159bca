/*
 * Workflow contract for filling a Tableau from the current coverage's data and the data of all
 * coverages. Two overloads exist; the second also receives a list of further IWorkflow instances
 * alongside the same Tableau and data.
 */
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow
{
    public interface IWorkflow
    {
        void CalculerTableau(
            Tableau tableau,
            IDonneesCouverture donneesCouvCourante,
            IDonneesCouvertures donneesCouvs);

        void CalculerTableau(
            Tableau tableau,
            IDonneesCouverture donneesCouvCourante, 
            IDonneesCouvertures donneesCouvs,
            List<IWorkflow> workflowsSupplementaires);
    }
}
