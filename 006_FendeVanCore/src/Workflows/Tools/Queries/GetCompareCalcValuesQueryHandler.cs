/*
 * Answers a compare-values query by passing its requests and precision to the compare validation
 * helper. It returns the mismatched values the helper finds, together with the precision used.
 */
using FendeVan.Core.Repositories;
using FendeVan.Core.Workflows.Portfolios.Commands;
using FendeVan.Core.Workflows.Tools.Commands.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Tools.Queries
{
    [Bind]
    public class GetCompareCalcValuesQueryHandler : IAsyncRequestHandler<GetCompareCalcValuesQuery, GetCompareCalcValuesQueryResponse>
    {
        private readonly ICalcToolCompareValidationHelper _calcToolCompareValidationHelper;

        public GetCompareCalcValuesQueryHandler(ICalcToolCompareValidationHelper calcToolCompareValidationHelper)
        {
            _calcToolCompareValidationHelper = calcToolCompareValidationHelper;
        }

        public async Task<GetCompareCalcValuesQueryResponse> HandleAsync(GetCompareCalcValuesQuery query)
        {
            // The second argument is passed as null. ErrorValues is taken from MismatchedValues
            // exactly as the helper returns it.
            var compareCalcValuesResponse =
                await _calcToolCompareValidationHelper.ValidateAsync(query.CalcRequests, null, query
                    .ComparePrecision);
            return new GetCompareCalcValuesQueryResponse
            {
                ComparePrecision = query.ComparePrecision,
                ErrorValues = compareCalcValuesResponse.MismatchedValues
            };
        }
    }
}
