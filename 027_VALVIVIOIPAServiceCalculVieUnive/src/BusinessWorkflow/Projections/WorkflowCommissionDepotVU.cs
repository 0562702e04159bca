/*
 * Builds the deposit-commission columns of a VU policy by chaining formula-helper calls that share
 * one ProjectionGlobaleContext wrapping the table. Two yearly cumulative deposit columns are read
 * from the table by Id, and the total VU commission and the monthly coverage COI deduction are
 * computed from the coverage list. Each later call takes earlier results as input, so the calls
 * must keep this order.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessEntities;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities.Tableau;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessWorkflow.Projections
{
  /// <summary>
  /// Workflow commissions dépôts VU.
  /// </summary>
  public class WorkflowCommissionDepotVU : Workflow
  {
    /// <summary>
    /// Column-formula helper supplied through the constructor and used for every computed column;
    /// it is never reassigned.
    /// </summary>
    private readonly ICalculColonneProjGlobale _formuleHelper;

    /// <summary>
    /// Bâtie du worklow avec les helpers de formules.
    /// </summary>
    public WorkflowCommissionDepotVU(ICalculColonneProjGlobale formuleProjectionGlobalHelper)
    { _formuleHelper = formuleProjectionGlobalHelper; }

    /// <summary>
    /// Calcul des colonnes de commissions dépôts de la police VU.
    /// </summary>
    public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
    {
      // Créer le context de calcul
      IProjectionGlobaleContext context = new ProjectionGlobaleContext() { Tableau = tableau };

      // The Id is the base name followed by "_1", so this looks for
      // "VersementDeBaseDansPoliceVUCumulAnnuel_1"; the next line builds
      // "VersementForfaitaireDansPoliceVUCumulAnnuel_1" the same way.
      var colVersementPolice = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_1", "VersementDeBaseDansPoliceVUCumulAnnuel"));
      var colVersementForfPolice = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_1", "VersementForfaitaireDansPoliceVUCumulAnnuel"));
      IColonne colCommissionTotaleVU = _formuleHelper.CommissionTotaleVU(donneesCouvs.ListeCouvertures, context);
      IColonne colDeductionMensuelleCOICouv = _formuleHelper.DeductionMensuelleCOICouverturePourCommissionTotalVUCumulAnnuel(donneesCouvs.ListeCouvertures, context);
      IColonne colPrimeCommissionable = _formuleHelper.PrimeCommissionableVU(colVersementPolice, colVersementForfPolice, colDeductionMensuelleCOICouv, context);
      // Applies the policy-level deposit commission rate from the coverages data to the
      // commissionable premium; the bonus and the deposit total below both build on this column.
      IColonne colCommissionDepotPolice = _formuleHelper.CommissionDepotPoliceVU(colPrimeCommissionable, donneesCouvs.TauxDeCommissionDepotVU, context);
      IColonne colCommissionDepotBoni = _formuleHelper.CommissionBoniDepotPoliceVU(donneesCouvs.PourcentageBoni, colCommissionDepotPolice, context);
      IColonne colCommissionTotaleDepotPolice = _formuleHelper.CommissionTotaleDepotPoliceVU(colCommissionDepotPolice, colCommissionDepotBoni, context);
      // Joins the earlier total VU commission with the deposit total, so both branches must
      // already be computed.
      IColonne colCommissionTotaleAvecDepot = _formuleHelper.CommissionTotaleAvecDepotVU(colCommissionTotaleVU, colCommissionTotaleDepotPolice, context);
    }
  }
}
