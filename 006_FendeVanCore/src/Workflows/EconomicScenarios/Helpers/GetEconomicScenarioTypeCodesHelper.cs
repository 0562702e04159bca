/*
 * Builds one EconomicScenarioTypeConfigurationInfo for each economic scenario type in the current
 * policy product configuration, keeping their order. Each entry's value becomes the integer type
 * code passed to the constructor. Its optional min, max and default rate attributes are parsed
 * into decimals or left null.
 */
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Repositories.Services;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace FendeVan.Core.Workflows.EconomicScenarios.Helpers
{
    [Bind]
    public class GetEconomicScenarioTypeCodesHelper : IGetEconomicScenarioTypeCodesHelper
    {
        private readonly ICurrentInformationService _currentInformationService;

        public GetEconomicScenarioTypeCodesHelper(ICurrentInformationService currentInformationService)
        {
            _currentInformationService = currentInformationService;
        }

        public List<EconomicScenarioTypeConfigurationInfo> Get()
        {
            var codes = _currentInformationService.GetPolicyProductConfiguration()
                .EconomicScenarioTypes
                .Select(ect =>
                {
                    var ecsInfo = new EconomicScenarioTypeConfigurationInfo(Convert.ToInt32(ect.Value));
                    // A missing attribute stays null. A present one is parsed with the invariant
                    // culture, so "1.5" reads as 1.5 whatever the server locale. Text that is not
                    // a number makes Decimal.Parse throw FormatException, and no list is returned.
                    ecsInfo.MinRate = ect.Attributes.minRate == null ? null : Decimal.Parse(ect.Attributes.minRate, CultureInfo.InvariantCulture);
                    ecsInfo.MaxRate = ect.Attributes.maxRate == null ? null : Decimal.Parse(ect.Attributes.maxRate, CultureInfo.InvariantCulture);
                    ecsInfo.DefaultRate = ect.Attributes.defaultRate == null ? null : Decimal.Parse(ect.Attributes.defaultRate, CultureInfo.InvariantCulture);

                    return ecsInfo;
                })
                .ToList();

            return codes;
        }
    }
}
