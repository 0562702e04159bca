/*
 * ShortBus request that asks for calculated values to be compared: a list of calculation requests
 * and the precision used for the comparison.
 */
using System.Collections.Generic;
using ShortBus;
using FendeVan.Core.Repositories;
using FendeVan.Core.Workflows.Portfolios.Commands;
using FendeVan.Core.Workflows.Tools.Commands.Helpers;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Tools.Commands.Common;

namespace FendeVan.Core.Workflows.Tools.Queries
{
    public class GetCompareCalcValuesQuery : IAsyncRequest<GetCompareCalcValuesQueryResponse>
    {
        /// <summary>
        /// The precision is returned unchanged in the response.
        /// </summary>
        public decimal ComparePrecision { get; set; }
        public List<CalcRequestInformation> CalcRequests { get; set; }
    }
}
