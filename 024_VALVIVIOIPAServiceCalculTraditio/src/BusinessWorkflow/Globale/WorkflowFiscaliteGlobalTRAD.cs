/*
 * Completes the global table for the TRAD case from two total columns already present in it. A
 * context is built with three things: the projection end year, the table, and the earliest
 * coverage effective date as illustration start. The two cumulative helpers run on the found
 * columns first. CBRTotal then receives those same column references, and the column it returns is
 * handed to CBRTRAD.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using System.Linq;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Globale
{
    public class WorkflowFiscaliteGlobalTRAD : Workflow
    {
        public WorkflowFiscaliteGlobalTRAD(ICalculColonneProjGlobale formuleProjectionGlobalHelper)
            : base(formuleProjectionGlobalHelper)
        { }
        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            IProjectionGlobaleContext projectionGlobalContext = new ProjectionGlobaleContext
            {
                Durees = new DureesProjGlobale { FinProjectionIllustration = donneesCouvs.FinProjectionIllustration },
                DateDepartIllustration = donneesCouvs.ListeCouvertures.Min(x => x.DonneesCouvCourante.DateEffectiveCouverture),
                Tableau = tableau
            };

            //Extraction
            var colPrimeDeBasePourCBRTotale = tableau.ColonneElements.Find(c => c.Id == "PrimeDeBasePourCBRTotale");
            // Unlike the PAR workflow, ids here are matched bare, without FormatterId, and the
            // context carries no ScenarioEnCours.
            var colCNAPTotal = tableau.ColonneElements.Find(c => c.Id == "CNAPTotal");

            // The return values of these two calls are not kept; they run before CBRTotal, which
            // receives the same column references.
            _formuleGlobaleHelper.PrimeDeBasePourCBRCumulativeTotale(colPrimeDeBasePourCBRTotale, projectionGlobalContext);
            _formuleGlobaleHelper.CNAPCumulatifTotal(colCNAPTotal, projectionGlobalContext);

            var colCBRTotal = _formuleGlobaleHelper.CBRTotal(colPrimeDeBasePourCBRTotale, colCNAPTotal, projectionGlobalContext);

            _formuleGlobaleHelper.CBRTRAD(colCBRTotal, projectionGlobalContext);
        }
    }
}
