/*
 * Finds the joint annuitant as the first insured on the annuity's policy whose type is not
 * Primary, or null when there is none.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System.Linq;

namespace FendeVan.Core.Workflows.Annuities.Helpers
{
  [Bind]
  public class AnnuityInsuredHelper : IAnnuityInsuredHelper
  {
    public Insured GetJointAnnuitant(Annuity annuityToUpdate) =>
      annuityToUpdate.Policy.Insureds.FirstOrDefault(i => i.InsuredType != InsuredType.Primary);
  }
}
