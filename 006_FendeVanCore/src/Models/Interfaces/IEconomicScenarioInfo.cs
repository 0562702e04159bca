/*
 * Pairs an annuity economic scenario type with a fixed rate that may be null.
 */
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models.Interfaces
{
    public interface IEconomicScenarioInfo
    {
        AnnuityEconomicScenarioType AnnuityEconomicScenarioType { get; set; }

        decimal? FixedRate { get; set; }
    }
}
