/*
 * Computes the yearly cumulative version of each VU total column of the global projection. It
 * builds one ProjectionGlobaleContext holding the illustration end and lapse durations, the
 * illustration start date and the table. It then looks up eighteen total columns by exact Id and
 * hands each one, with the context, to its matching CumulAnnuel helper. The COI coverage
 * cumulative value works from the coverage list instead of a looked-up column.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessEntities;
using System.Linq;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities.Tableau;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessWorkflow.Projections
{
  /// <summary>
  /// Workflow des cumul VU du global.
  /// </summary>
  public class WorkflowFluxGlobalCumulVU : Workflow
  {
    /// <summary>
    /// Column-formula helper set in the constructor; every cumulative calculation below goes
    /// through it.
    /// </summary>
    private readonly ICalculColonneProjGlobale _formuleHelper;

    /// <summary>
    /// Bâtie du worklow avec les helpers de formules.
    /// </summary>
    public WorkflowFluxGlobalCumulVU(ICalculColonneProjGlobale formuleProjectionGlobalHelper)
    { _formuleHelper = formuleProjectionGlobalHelper; }

    /// <summary>
    /// Calcul des cumuls annuels des colonnes VU du global.
    /// </summary>
    public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
    {
      // Créer le context de calcul
      IProjectionGlobaleContext context = new ProjectionGlobaleContext()
      {
        Durees = new DureesProjGlobale()
        {
          FinProjectionIllustrationVU = donneesCouvs.FinProjectionIllustrationVU,
          DureeLapse = donneesCouvs.DureeLapse
        },
        DateDepartIllustration = donneesCouvs.ListeCouvertures.Min(x => x.DonneesCouvCourante.DateEffectiveCouverture),
        Tableau = tableau
      };

      // Each lookup matches the Id exactly with no suffix, unlike the deposit workflow, which
      // reads "_1" cumulative columns. The start date set in the context above is the earliest
      // effective date among all coverages.
      IColonne colMontantAssVieVUTotal = tableau.ColonneElements.Find(c => c.Id == "MontantAssuranceVieTotalVU");
      IColonne colDeductMensAss = tableau.ColonneElements.Find(c => c.Id == "DeductionMensuelleCOIAssVieTotalVU");
      IColonne colDeductMensCouv = tableau.ColonneElements.Find(c => c.Id == "DeductionMensuelleCOICouvertureTotalVU");
      IColonne colDeductMensSurp = tableau.ColonneElements.Find(c => c.Id == "DeductionMensuelleSurprimeTotaleVU");
      IColonne colCoutMMATotal = tableau.ColonneElements.Find(c => c.Id == "CoutMMATotalVU");
      IColonne colCoutACTotal = tableau.ColonneElements.Find(c => c.Id == "CoutACTotalVU");
      IColonne colCoutGATotal = tableau.ColonneElements.Find(c => c.Id == "CoutGATotalVU");
      IColonne colCoutGAETotal = tableau.ColonneElements.Find(c => c.Id == "CoutGAETotalVU");
      IColonne colCoutVMITotal = tableau.ColonneElements.Find(c => c.Id == "CoutVMITotalVU");
      IColonne colCoutGCTotal = tableau.ColonneElements.Find(c => c.Id == "CoutGCTotalVU");
      // Payment columns: base, flat, minimum and total; each gets its own cumulative helper below.
      IColonne colVersBase = tableau.ColonneElements.Find(c => c.Id == "VersementDeBaseVU");
      IColonne colVersForfait = tableau.ColonneElements.Find(c => c.Id == "VersementForfaitaireVU");
      IColonne colVersMinimum = tableau.ColonneElements.Find(c => c.Id == "VersementMinimumVU");
      IColonne colVersTotal = tableau.ColonneElements.Find(c => c.Id == "VersementTotalVU");
      // Reserve and the MNAR and CNAP totals; CNAP has both a per-period total column and a
      // cumulative total column, and each is cumulated separately.
      IColonne colReserveTheoriqueTotale = tableau.ColonneElements.Find(c => c.Id == "ReserveTheoriqueTotaleVU");
      IColonne colMNARTotal = tableau.ColonneElements.Find(c => c.Id == "MNARTotalVU");
      IColonne colCNAPTotal = tableau.ColonneElements.Find(c => c.Id == "CNAPTotalVU");
      IColonne colCNAPCumulTotal = tableau.ColonneElements.Find(c => c.Id == "CNAPCumulatifTotalVU");

      // The helper calls run in the same order as the lookups above, one per column, each
      // receiving only its column and the shared context.
      _formuleHelper.MontantAssuranceVieTotalVUCumulAnnuel(colMontantAssVieVUTotal, context);
      _formuleHelper.DeductionMensuelleCOIAssVieTotalVUCumulAnnuel(colDeductMensAss, context);
      _formuleHelper.DeductionMensuelleCOICouvertureTotalVUCumulAnnuel(colDeductMensCouv, context);
      _formuleHelper.DeductionMensuelleSurprimeTotaleVUCumulAnnuel(colDeductMensSurp, context);
      // This step takes no looked-up column; it reads the full coverage list to build the yearly
      // cumulative COI coverage deduction value.
      _formuleHelper.ValeurCumuleeAnnuelleDeductionCOICouvertureTotaleVUCumulAnnuel(donneesCouvs.ListeCouvertures, context);
      _formuleHelper.CoutMMATotalVUCumulAnnuel(colCoutMMATotal, context);
      _formuleHelper.CoutACTotalVUCumulAnnuel(colCoutACTotal, context);
      _formuleHelper.CoutGATotalVUCumulAnnuel(colCoutGATotal, context);
      _formuleHelper.CoutGAETotalVUCumulAnnuel(colCoutGAETotal, context);
      _formuleHelper.CoutVMITotalVUCumulAnnuel(colCoutVMITotal, context);
      _formuleHelper.CoutGCTotalVUCumulAnnuel(colCoutGCTotal, context);
      // Payment cumulatives, mirroring the four payment columns found earlier.
      _formuleHelper.VersementDeBaseVUCumulAnnuel(colVersBase, context);
      _formuleHelper.VersementForfaitaireVUCumulAnnuel(colVersForfait, context);
      _formuleHelper.VersementMinimumVUCumulAnnuel(colVersMinimum, context);
      _formuleHelper.VersementTotalVUCumulAnnuel(colVersTotal, context);
      _formuleHelper.ReserveTheoriqueTotaleVUCumulAnnuel(colReserveTheoriqueTotale, context);
      _formuleHelper.MNARTotalVUCumulAnnuel(colMNARTotal, context);
      _formuleHelper.CNAPTotalVUCumulAnnuel(colCNAPTotal, context);
      // The cumulative CNAP total is cumulated last, after the per-period CNAP total.
      _formuleHelper.CNAPCumulatifTotalVUCumulAnnuel(colCNAPCumulTotal, context);
    }
  }
}
