/*
 * Computes a theoretical PTE VU reserve rate column for one scenario and one layer, and stores it
 * in the shared ColonnesCouches collection. Unlike the Workflow subclasses, it takes the scenario
 * and layer indices and the layer columns directly, and puts them with the coverage list and the
 * table into one ProjectionGlobaleContext. From the reserve attained age it derives the dotation
 * and payment durations, then builds a discount column and mortality columns (qx, px, tpx). Next
 * come present values of benefit and dotation cash flows, their total, cumulative and summed
 * values, and finally the reserve rate. Every step after the durations reads earlier columns, so
 * the sequence fixes the call order.
 */
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessWorkflow.Projections
{
  /// <summary>
  /// Workflow de fiscalité et PTE.
  /// </summary>
  public class WorkflowFluxFiscalitePTEVU
  {
    /// <summary>
    /// Column-formula helper set once in the constructor and shared by every step of the
    /// computation.
    /// </summary>
    private readonly ICalculColonneProjGlobale _formuleHelper;

    /// <summary>
    /// Bâtie du worklow avec les helpers de formules.
    /// </summary>
    public WorkflowFluxFiscalitePTEVU(ICalculColonneProjGlobale formuleProjectionGlobalHelper)
    { _formuleHelper = formuleProjectionGlobalHelper; }

    /// <summary>
    /// Calcul d'une ligne de tableau.
    /// </summary>
    public void CalculerTableau(Tableau tableau,
                                IDonneesCouvertures donneesCouvs,
                                int scenarioEnCours,
                                int coucheEnCours,
                                ColonnesCouches colsCouches)
    {
      // Créer le context de calcul
      IProjectionGlobaleContext context = new ProjectionGlobaleContext
      {
        ScenarioEnCours = scenarioEnCours,
        CoucheEnCours = coucheEnCours,
        ListeCouvertures = donneesCouvs.ListeCouvertures,
        Tableau = tableau
      };

      // PTE VU
      var colDureeDotationPTE = _formuleHelper.DureeDotationPTEVU(donneesCouvs.AgeAtteintReservePTEVU,
                                                                  context);
      // Payment duration of the dotation, from the same attained age; it is read again only by the
      // interpolation moment and the reserve rate at the end.
      var colDureePaiementDotation = _formuleHelper.DureePaiementDotationPTEVU(donneesCouvs.AgeAtteintReservePTEVU,
                                                                               context);
      // Discount column from the fixed 0.035m rate over the dotation duration; the same rate is
      // passed again to the benefit present value.
      var colVPTEVU = _formuleHelper.vPTEVU(0.035m,
                                            colDureeDotationPTE,
                                            context);
      // Mortality from the QX matrix at the attained age. The unit value comes from the first
      // coverage only, and First() throws if the coverage list is empty.
      var colQxICA8692PTE = _formuleHelper.QxICA8692PTEVU(donneesCouvs.MatriceQXVU,
                                                          donneesCouvs.AgeAtteintReservePTEVU,
                                                          100000m,
                                                          donneesCouvs.ListeCouvertures.First().DonneesCouvCourante.ValeurUnitaire,
                                                          colDureeDotationPTE,
                                                          context);
      // Adjusted qx from the table column, then px from qx, then the cumulative tpx from px; each
      // of the three also takes the dotation duration.
      var colQxPTE = _formuleHelper.QxPTEVU(colQxICA8692PTE,
                                            colDureeDotationPTE,
                                            context);
      var colPxPTE = _formuleHelper.PxPTEVU(colQxPTE,
                                            colDureeDotationPTE,
                                            context);
      var coltPxPTE = _formuleHelper.tPxPTEVU(colPxPTE,
                                              colDureeDotationPTE,
                                              context);
      // Present value of benefit cash flows, combining the discount, tpx and qx columns with the
      // same 0.035m rate; the dotation cash flows below use px in place of qx and get no rate.
      var colVPCashFlowBeneficePourReserve = _formuleHelper.VPCashFlowBeneficePourReservePTEVU(100000,
                                                                                               colVPTEVU,
                                                                                               coltPxPTE,
                                                                                               colQxPTE,
                                                                                               0.035m,
                                                                                               colDureeDotationPTE,
                                                                                               context);
      var colVPCashFlowDotationPourReserve = _formuleHelper.VPCashFlowDotationPourReservePTEVU(100000,
                                                                                               colVPTEVU,
                                                                                               coltPxPTE,
                                                                                               colPxPTE,
                                                                                               colDureeDotationPTE,
                                                                                               context);
      // Takes the total of the two present values, then its running cumulative, then a sum over
      // that cumulative that also reads tpx and the discount column.
      var colVPCashFlowBeneficePourReserveTotal = _formuleHelper.VPCashFlowBeneficeTotalPourReservePTEVU(colDureeDotationPTE,
                                                                                                         colVPCashFlowBeneficePourReserve,
                                                                                                         colVPCashFlowDotationPourReserve,
                                                                                                         context);
      var colVPCashFlowBeneficePourReserveTotalCum = _formuleHelper.VPCashFlowBeneficeTotalPourReservePTECumulVU(colDureeDotationPTE,
                                                                                                                 colVPCashFlowBeneficePourReserveTotal,
                                                                                                                 context);
      var colSommeVPCashFlowBeneficePourReserveTotalCum = _formuleHelper.SommeVPCashFlowBeneficeTotalPourReservePTEVU(colDureeDotationPTE,
                                                                                                                      colVPCashFlowBeneficePourReserveTotalCum,
                                                                                                                      coltPxPTE,
                                                                                                                      colVPTEVU,
                                                                                                                      context);
      var colMomentInterpolation = _formuleHelper.MomentInterpolationPTEVU(colDureePaiementDotation,
                                                                           context);
      // The reserve rate brings together both durations, the interpolation moment and the summed
      // present value, with the same 100000 amount passed to the cash-flow steps.
      var colTauxReserveTheo = _formuleHelper.TauxReservePTEVU(colDureePaiementDotation,
                                                               colDureeDotationPTE,
                                                               colMomentInterpolation,
                                                               colSommeVPCashFlowBeneficePourReserveTotalCum,
                                                               100000,
                                                               context);
      // A null result is not added, so colsTauxReservePTEVU can end up with fewer entries than the
      // number of calls made across scenarios and layers.
      if (colTauxReserveTheo != null)
      { colsCouches.colsTauxReservePTEVU.Add(colTauxReserveTheo); }
    }
  }
}
