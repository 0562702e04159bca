/*
 * Computes commission figures for one coverage. Three columns already in the tableau are looked up
 * by Id and chained through helper formulas. The chain runs from the temporary surcharge deduction
 * to the total surcharge deduction, then to the COI deduction and its annual cumulation by
 * coverage, then to the base commission, the bonus commission and their total. Every formula gets
 * the same context, which here carries only the tableau. Each step takes the previous step's
 * result, so the order of the calls is fixed by their inputs.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessWorkflow.Projections
{
	public class WorkflowCommissionVUCouvertures : Workflow
	{
		/// <summary>
		/// The only state the workflow keeps. Each CalculerTableau call builds its own context, so
		/// nothing carries over from one tableau to the next.
		/// </summary>
		private readonly IFormulesHelper _formuleHelper;

		public WorkflowCommissionVUCouvertures(IFormulesHelper formuleHelper)
		{
			_formuleHelper = formuleHelper;
		}

		public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
		{
			// Unlike the projection workflows, this context holds no insureds, ages or durations;
			// the tableau is its only member.
			ICalculContext calculContext = new CalculContext()
			{
				Tableau = tableau,
			};

			// Columns are matched on the exact Id string. When no column matches, Find yields the
			// element type's default, and that value is passed to the formula unchanged.
			var paramSurprimeTempAnVU = tableau.ColonneElements.Find(c => c.Id == "SurprimeTempAnVU");
			var paramDeductionMensuelleSurprimePermVU = tableau.ColonneElements.Find(c => c.Id == "DeductionMensuelleSurprimePermVU");
			var paramDeductionMensuelleCOIVU = tableau.ColonneElements.Find(c => c.Id == "DeductionMensuelleCOIVU");

			var DeductionMensuelleSurprimeTempPourCommissionVU = _formuleHelper.DeductionMensuelleSurprimeTempPourCommissionVU(paramSurprimeTempAnVU, donneesCouvCourante.FacteurModal,
				donneesCouvCourante.InclusionCalculCommissionVU, calculContext);
			var DeductionMensuelleSurprimePourCommissionVU = _formuleHelper.DeductionMensuelleSurprimePourCommissionVU(paramDeductionMensuelleSurprimePermVU,
				DeductionMensuelleSurprimeTempPourCommissionVU, calculContext);
			var DeductionMensuelleCOICouverturePourCommissionVU = _formuleHelper.DeductionMensuelleCOICouverturePourCommissionVU(paramDeductionMensuelleCOIVU,
				DeductionMensuelleSurprimePourCommissionVU, calculContext);
			var DeductionMensuelleCOICouverturePourCommissionVUCumulAnnuelParCouv = _formuleHelper.DeductionMensuelleCOICouverturePourCommissionVUCumulAnnuelParCouv(DeductionMensuelleCOICouverturePourCommissionVU, calculContext);

			// The literal 100000 sits where the projection workflows pass
			// DonneesCouverture.ValeurUniteTaux.
			var CommissionVU = _formuleHelper.CommissionVU(donneesCouvCourante.TauxDeCommissionVU, 100000, donneesCouvCourante.PourcentageAjustementCommission, DeductionMensuelleCOICouverturePourCommissionVUCumulAnnuelParCouv, calculContext);

			// The bonus percentage comes from donneesCouvs, the data shared by all coverages. The
			// commission rate and adjustment above come from the current coverage.
			var CommissionBoniVU = _formuleHelper.CommissionBoniVU(donneesCouvs.PourcentageBoni, CommissionVU, calculContext);

			var CommissionTotaleCouvertureVU = _formuleHelper.CommissionTotaleCouvertureVU(CommissionVU, CommissionBoniVU, calculContext);
		}
	}
}
