/*
 * Answers an EconomicScenariosQuery by asking the injected helper for the economic scenario type
 * configurations and returning them in a new response. The handler keeps no state beyond that
 * helper.
 */
using FendeVan.Core.Workflows.EconomicScenarios.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.EconomicScenarios.Queries
{
    [Bind]
    public class EconomicScenariosQueryHandler : IRequestHandler<EconomicScenariosQuery, EconomicScenariosQueryResponse>
    {
        private readonly IGetEconomicScenarioTypeCodesHelper _getEconomicScenarioTypeCodesHelper;

        public EconomicScenariosQueryHandler(IGetEconomicScenarioTypeCodesHelper getEconomicScenarioTypeCodesHelper)
        {
            _getEconomicScenarioTypeCodesHelper = getEconomicScenarioTypeCodesHelper;
        }

        public EconomicScenariosQueryResponse Handle(EconomicScenariosQuery request)
        {
            // The helper's result, even null or empty, goes into the response as is, with no
            // filtering here.
            var allCodes = _getEconomicScenarioTypeCodesHelper.Get();
            var response = new EconomicScenariosQueryResponse { EconomicScenarioTypeConfigurationInfos = allCodes };
            return response;
        }
    }
}
