/*
 * Loads a policy's rates from the Master schema, optionally filtered by type. Each rate is mapped
 * to RateInformation through a mapper resolved from the kernel, and the handler flags which
 * entries may be removed.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Rates.Common;
using FendeVan.Core.Workflows.Rates.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.Rates.Queries
{
    [Bind]
    public class GetRatesQueryHandler : IAsyncRequestHandler<GetRatesQuery, GetRatesQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _fendeVanDbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;

        public GetRatesQueryHandler(IFendeVanDbContextFactory fendeVanDbContextFactory,
            IFendeVanKernel fendeVanKernel)
        {
            _fendeVanDbContextFactory = fendeVanDbContextFactory;
            _fendeVanKernel = fendeVanKernel;
        }

        public async Task<GetRatesQueryResponse> HandleAsync(GetRatesQuery query)
        {
            var dbContext = _fendeVanDbContextFactory.Get(SchemaName.Master);

            var interestRates = await dbContext.Rates
                .Where(i => i.PolicyId == query.PolicyId)
                .Where(x => query.RateType == null ||
                            x.InterestRateType == query.RateType)
                .ToListAsync();

            var rateInformations = MapList(interestRates);

            return new GetRatesQueryResponse
            {
                PolicyId = query.PolicyId,
                MaxRates = 10,
                Rates = rateInformations
            };
        }

        private List<RateInformation> MapList(List<Models.Rate> interestRates)
        {
            var rateMapperHelper = _fendeVanKernel.Get<IRateMapperHelper>();
            var rateInformations = interestRates.Select(r => rateMapperHelper.MapRateInformation(r)).ToList();

            // Only the first mapped rate is marked not removable, so three rates get the flags
            // false, true, true. Order follows the database result because no ordering is applied.
            // An empty list never reaches ElementAt(0), since ForEach has no items to visit.
            rateInformations.ForEach(r => { r.IsRemovable = rateInformations.ElementAt(0) != r; });
            return rateInformations;
        }
    }
}
