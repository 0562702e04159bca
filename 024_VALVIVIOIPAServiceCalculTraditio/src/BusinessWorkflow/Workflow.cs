/*
 * Base for the coverage-table workflows. Subclasses implement the three-argument CalculerTableau.
 * The four-argument overload runs it first, then each supplementary workflow in list order, on the
 * same table and inputs. Each constructor sets only one helper field and leaves the other null, so
 * a subclass can use only the helper its constructor supplied.
 */
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow
{
    public abstract class Workflow : IWorkflow
    {
        protected readonly IFormulesHelper _formuleHelper;
        protected readonly ICalculColonneProjGlobale _formuleGlobaleHelper;

        public abstract void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs);

        /// <summary>
        /// An empty list runs only this workflow. A null list throws at the foreach, after the main
        /// calculation has already run.
        /// </summary>
        public void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs, List<IWorkflow> workflowsSupplementaires)
        {
            CalculerTableau(tableau, donneesCouvCourante, donneesCouvs);

            foreach(IWorkflow workflow in workflowsSupplementaires)
            {
                workflow.CalculerTableau(tableau, donneesCouvCourante, donneesCouvs);
            }
        }

        public Workflow()
        {
            
        }

        public Workflow(IFormulesHelper formuleHelper)
        {
            this._formuleHelper = formuleHelper;
        }
        public Workflow(ICalculColonneProjGlobale formuleGlobaleHelper)
        {
            this._formuleGlobaleHelper = formuleGlobaleHelper;
        }
    }
}
