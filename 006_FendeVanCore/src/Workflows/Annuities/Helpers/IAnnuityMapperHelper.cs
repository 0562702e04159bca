/*
 * Maps an annuity entity to the annuity information shown in a case summary.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Annuities.Common;

namespace FendeVan.Core.Workflows.Annuities.Helpers
{
    public interface IAnnuityMapperHelper
    {
        CaseSummaryAnnuityInformation MapAnnuityInformation(Annuity annuityEntity);
    }
}
