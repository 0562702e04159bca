/*
 * Computes, for one coverage, a chain of present values and reserves. A context built once per
 * call carries the insureds, the minimum age, the projection durations, the first-coverage flag
 * and the tableau to every helper formula. vVU and the chain QxICA8692VU, QxVU, PxVU, tPxVU feed
 * the present values of premium and benefit cash flows. These are cumulated and summed into TXPVU
 * and TXRVU, which give the theoretical reserve, its rate against the converted insured amount,
 * MNARVU, CNAPVU and the cumulated CNAPVU. Each call takes results of earlier ones, so the
 * sequence cannot be reordered freely.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessWorkflow.Projections
{
	public class WorkflowProjectionFiscalite : Workflow
	{
		/// <summary>
		/// The helper is the workflow's only state; the context is rebuilt on each call.
		/// </summary>
		private readonly IFormulesHelper _formuleHelper;

		public WorkflowProjectionFiscalite(IFormulesHelper formuleHelper)
		{
			_formuleHelper = formuleHelper;
		}

		public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
		{
			// Among these workflows, only this context sets EstPremiereCouverture. It leaves out
			// FinProjectionIllustrationVU and NombreDeMoisVU, which the projection workflows
			// supply.
			ICalculContext calculContext = new CalculContext()
			{
				Assures = donneesCouvCourante.Assures,
				AgeMinimum = donneesCouvCourante.AgeMinimum,
				Durees = new DureesProjTemp()
				{
					FinProjectionVU = donneesCouvCourante.FinProjectionVU,
					FinProjectionDesTauxVU = donneesCouvCourante.FinProjectionDesTauxVU,
					FinPmtDesPrimesVU = donneesCouvCourante.FinPmtDesPrimesVU,
					DureeAjustementPrime = donneesCouvCourante.DureeAjustementPrime,
					DureeSaisieCouverture = donneesCouvCourante.DureeSaisieCouverture,
				},
				EstPremiereCouverture = donneesCouvCourante.EstPremiereCouverture,
				Tableau = tableau
			};

			// These five inputs are read from columns already in the tableau, not computed here,
			// so they rely on an earlier step having filled those columns. An Id with no matching
			// column leaves the variable at its default.
			var paramTauxSurprimeTemporaireVU = tableau.ColonneElements.Find(c => c.Id == "TauxSurprimeTemporaireVU");
			var paramTauxDePrimeVU = tableau.ColonneElements.Find(c => c.Id == "TauxDePrimeVU");
			var paramTauxDeSurprimeVU = tableau.ColonneElements.Find(c => c.Id == "TauxDeSurprimeVU");
			var paramPourcentageAjustementPrimeCouvVU = tableau.ColonneElements.Find(c => c.Id == "PourcentageAjustementPrimeCouvVU");
			var paramMontantAssuranceVU = tableau.ColonneElements.Find(c => c.Id == "MontantAssuranceVU");

			// The converted amount, not the raw MontantAssurance, feeds the benefit cash flow,
			// TXRVU and the reserve rate further down.
			var montantAssuranceFiscalite = _formuleHelper.MontantAssuranceFiscaliteVU(donneesCouvCourante.MontantAssurance, calculContext);
			// The same 0.035m literal is passed again to VPCashFlowBeneficeVU. Keep the two equal
			// when changing either one, or the discount factor and the benefit formula will use
			// different rates.
			var vVU = _formuleHelper.vVU(0.035m, calculContext);
			var QxICA8692VU = _formuleHelper.QxICA8692VU(100000, donneesCouvCourante.ValeurUnitaire, calculContext);
			// The temporary surcharge column enters here and again in VPCashFlowPrimeVU below.
			var QxVU = _formuleHelper.QxVU(QxICA8692VU, paramTauxSurprimeTemporaireVU, calculContext);
			var PxVU = _formuleHelper.PxVU(QxVU, calculContext);
			var tPxVU = _formuleHelper.tPxVU(PxVU, calculContext);

			// Besides three rate columns and the adjustment column, this takes the literal 100000
			// in two argument positions, the coverage's ValeurUnitaire, and both vVU and tPxVU.
			var VPCashFlowPrimeVU = _formuleHelper.VPCashFlowPrimeVU(paramTauxDePrimeVU, paramTauxDeSurprimeVU, 100000, paramPourcentageAjustementPrimeCouvVU, paramTauxSurprimeTemporaireVU,
				100000, donneesCouvCourante.ValeurUnitaire, vVU, tPxVU, calculContext);

			var VPCashFlowPrimeCumulVU = _formuleHelper.VPCashFlowPrimeCumulVU(VPCashFlowPrimeVU, calculContext);
			var VPCashFlowBeneficeVU = _formuleHelper.VPCashFlowBeneficeVU(montantAssuranceFiscalite, vVU, tPxVU, QxVU, 0.035m, calculContext);
			var VPCashFlowBeneficeCumulVU = _formuleHelper.VPCashFlowBeneficeCumulVU(VPCashFlowBeneficeVU, calculContext);

			var SommeVPCashFlowPrimeVU = _formuleHelper.SommeVPCashFlowPrimeVU(VPCashFlowPrimeCumulVU, calculContext);
			var SommeVPCashFlowBeneficeVU = _formuleHelper.SommeVPCashFlowBeneficeVU(VPCashFlowBeneficeCumulVU, calculContext);

			// TXPVU and TXRVU both take tPxVU and vVU. TXRVU also needs the converted insured
			// amount.
			var TXPVU = _formuleHelper.TXPVU(SommeVPCashFlowPrimeVU, tPxVU, vVU, calculContext);
			var TXRVU = _formuleHelper.TXRVU(montantAssuranceFiscalite, SommeVPCashFlowBeneficeVU, tPxVU, vVU, calculContext);

			var MomentInterpolationVU = _formuleHelper.MomentInterpolationVU(calculContext);

			// The interpolated reserve must exist before ReserveTheoriqueVU, which combines it
			// with the interpolation moment and both TX values.
			var _ReserveTheoriqueInterpolationVU = _formuleHelper.ReserveTheoriqueInterpolationVU(TXRVU, TXPVU, calculContext);
			var _ReserveTheoriqueVU = _formuleHelper.ReserveTheoriqueVU(MomentInterpolationVU, _ReserveTheoriqueInterpolationVU, TXRVU, TXPVU, calculContext);

			var TauxReserveCouvertureVU = _formuleHelper.TauxReserveCouvertureVU(_ReserveTheoriqueVU, montantAssuranceFiscalite, calculContext);

			// MNARVU uses the tableau column MontantAssuranceVU, not the converted amount,
			// together with the theoretical reserve. Its result then drives CNAPVU and the
			// cumulated CNAPVU.
			var _MNARVU = _formuleHelper.MNARVU(paramMontantAssuranceVU, _ReserveTheoriqueVU, calculContext);
			var _CNAPVU = _formuleHelper.CNAPVU(QxVU, _MNARVU, calculContext);
			var _CNAPCumulatifVU = _formuleHelper.CNAPCumulatifVU(_CNAPVU, calculContext);
		}
	}
}
