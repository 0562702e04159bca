/*
 * Computes the commission columns of one VU coverage and its other guarantees as a chain of
 * formula-helper calls that share a CalculContext over the table. It starts from the table column
 * with Id "DeductionMensuelleCOIVU" and derives the monthly coverage COI for commission, then its
 * yearly cumulative per coverage. From that it computes the VU commission using the current
 * coverage's commission rate and adjustment percentage, then its bonus using the coverages' bonus
 * percentage, then their total. Each step takes the column from the step before it, so the steps
 * must run in this order.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessEntities;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities.Tableau;
using ICalculContext = VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities.ICalculContext;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessWorkflow.Projections
{
  /// <summary>
  /// Workflow commissions VU et autres garanties.
  /// </summary>
  public class WorkflowCommissionVUGaranties : Workflow
  {
    /// <summary>
    /// Formula helper injected by the constructor; this workflow uses IFormulesHelper rather than
    /// the ICalculColonneProjGlobale helper used by the other projection workflows here.
    /// </summary>
    private readonly IFormulesHelper _formuleHelper;

    /// <summary>
    /// Bâtie du worklow avec les helpers de formules.
    /// </summary>
    public WorkflowCommissionVUGaranties(IFormulesHelper formuleHelper)
    { _formuleHelper = formuleHelper; }

    /// <summary>
    /// Calcul d'une ligne de tableau.
    /// </summary>
    public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
    {
      // This context carries only the table. The COI call below passes null as its second input,
      // and the commission call passes a fixed 100000m amount together with the current coverage's
      // rate and adjustment.
      ICalculContext context = new CalculContext { Tableau = tableau };

      // Obtenir les colonnes préalables
      IColonne deductionMensuelleCOIVU = tableau.ColonneElements.Find(c => c.Id == "DeductionMensuelleCOIVU");

      // COI mensuel Couverture pour Commission
      IColonne deductionMensuelleCOICouverturePourCommission = _formuleHelper.DeductionMensuelleCOICouverturePourCommissionVU(deductionMensuelleCOIVU,
                                                                                                                              null,
                                                                                                                              context);
      // Cumul Annuel
      IColonne deductionMensuelleCOICouverturePourCommissionVUCumul = _formuleHelper.DeductionMensuelleCOICouverturePourCommissionVUCumulAnnuelParCouv(deductionMensuelleCOICouverturePourCommission,
                                                                                                                                                      context);
      // Commission VU
      IColonne colCommissionVU = _formuleHelper.CommissionVU(donneesCouvCourante.TauxDeCommissionVU,
                                                             100000m,
                                                             donneesCouvCourante.PourcentageAjustementCommission,
                                                             deductionMensuelleCOICouverturePourCommissionVUCumul,
                                                             context);
      // Commission Bonis
      IColonne commissionBoniVU = _formuleHelper.CommissionBoniVU(donneesCouvs.PourcentageBoni,
                                                                  colCommissionVU,
                                                                  context);
      // Commission total VU
      IColonne commissionTotaleVU = _formuleHelper.CommissionTotaleCouvertureVU(colCommissionVU,
                                                                                commissionBoniVU,
                                                                                context);
    }
  }
}
