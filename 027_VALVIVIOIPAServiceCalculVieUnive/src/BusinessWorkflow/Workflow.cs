using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessWorkflow
{
  /// <summary>
  /// Workflow de calcul de colonne de tableau d'un client VU/CPV.
  /// </summary>
  public abstract class Workflow : IWorkflow
  {
    /// <summary>
    /// Calcul d'un sous total de prime.
    /// </summary>
    public abstract void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs);

    /// <summary>
    /// Calcul d'un sous total de prime.
    /// </summary>
    public void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs, List<IWorkflow> workflowsSupplementaires)
    {
      // Exécuter les calcules de base
      CalculerTableau(tableau, donneesCouvCourante, donneesCouvs);

      // Exécuter les workflows supplémentaires
      foreach (var item in workflowsSupplementaires)
      { item.CalculerTableau(tableau, donneesCouvCourante, donneesCouvs); }
    }
  }
}
