using System.Collections.Generic;

namespace FendeVan.Core.Workflows.EconomicScenarios.Helpers
{
    /// <summary>
    /// GetEconomicScenarioTypeCodes with description helper
    /// </summary>
    public interface IGetEconomicScenarioTypeCodesHelper
    {
        /// <summary>
        /// Get Economic Scenario Type Codes
        /// </summary>
        /// <returns></returns>
        List<EconomicScenarioTypeConfigurationInfo> Get();

    }
}
