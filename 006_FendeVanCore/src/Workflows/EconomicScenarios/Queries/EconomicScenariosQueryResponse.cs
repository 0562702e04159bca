/*
 * Carries the scenario type configurations from EconomicScenariosQueryHandler back to the caller
 * as a QueryResponse.
 */
using FendeVan.Core.Workflows.EconomicScenarios.Helpers;
using FendeVan.Core.Workflows.Common.Responses;
using System.Collections.Generic;


namespace FendeVan.Core.Workflows.EconomicScenarios.Queries
{
    public class EconomicScenariosQueryResponse : QueryResponse
    {
        public IEnumerable<EconomicScenarioTypeConfigurationInfo> EconomicScenarioTypeConfigurationInfos { get; set; }
    }
}
