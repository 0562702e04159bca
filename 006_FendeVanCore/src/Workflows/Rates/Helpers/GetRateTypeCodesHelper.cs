/*
 * Builds the list of integer codes for the interest rate types configured on the current policy
 * product, read through ICurrentInformationService. The result keeps the configuration's order and
 * any duplicates.
 */
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Repositories.Services;
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models.ACORD2.Extensions;

namespace FendeVan.Core.Workflows.Rates.Helpers
{
    [Bind]
    public class GetRateTypeCodesHelper : IGetRateTypeCodesHelper
    {
        private readonly ICurrentInformationService _currentInformationService;

        public GetRateTypeCodesHelper(ICurrentInformationService currentInformationService)
        {
            _currentInformationService = currentInformationService;
        }

        public async Task<List<int>> Get()
        {
            var rateTypeCodes = new List<int>();

            foreach (InterestRateTypeItem interestRateType in _currentInformationService.GetPolicyProductConfiguration().InterestRateTypes)
            {
                // Each item's Value goes through Convert.ToInt32, so a value that cannot be
                // converted throws rather than being skipped.
                rateTypeCodes.Add(System.Convert.ToInt32(interestRateType.Value));
            }

            return rateTypeCodes;
        }
    }
}
