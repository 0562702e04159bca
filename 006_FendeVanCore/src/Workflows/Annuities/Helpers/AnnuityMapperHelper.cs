/*
 * Copies an annuity entity's id and type fields into a case-summary row and leaves Clients unset.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Annuities.Common;
using FendeVan.Core.Workflows.Annuities.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Annuities.Helpers
{
  [Bind]
  public class AnnuityMapperHelper : IAnnuityMapperHelper
  {
    public CaseSummaryAnnuityInformation MapAnnuityInformation(Annuity annuityEntity)
    {
      var annuity = new CaseSummaryAnnuityInformation
      {
        AnnuityId = annuityEntity.AnnuityId,
        Index = annuityEntity.IndexOfAnnuity() ?? 0,
        AnnuityLivesType = annuityEntity.AnnuityLivesType,
        EconomicScenarioType = annuityEntity.EconomicScenarioType,
        PlanType = annuityEntity.PlanType,
        InterestRate = annuityEntity.InterestRateType
      };

      return annuity;
    }
  }
}
