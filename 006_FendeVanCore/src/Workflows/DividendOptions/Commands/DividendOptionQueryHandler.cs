/*
 * Looks up one dividend option by id and returns it as a DividendOptionInformation. The entity is
 * read through a context from the factory, and the same context is passed on to the mapping helper
 * so that all of its further reads share it. When no row matches, the response comes back with
 * DividendOption left null rather than failing.
 */
using System.Data.Entity;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.DividendOptions.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.DividendOptions.Commands
{
    [Bind]
    public class DividendOptionQueryHandler : IAsyncRequestHandler<DividendOptionQuery, DividendOptionQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMapDividendOptionInformationHelper _mapDividendOptionInformationHelper;

        public DividendOptionQueryHandler(
            IFendeVanDbContextFactory dbContextFactory, 
            IMapDividendOptionInformationHelper mapDividendOptionInformationHelper)
        {
            _dbContextFactory = dbContextFactory;
            _mapDividendOptionInformationHelper = mapDividendOptionInformationHelper;
        }

        public async Task<DividendOptionQueryResponse> HandleAsync(DividendOptionQuery request)
        {
            var response = new DividendOptionQueryResponse();

            var dbContext = _dbContextFactory.Get();

            // FirstOrDefaultAsync yields null when the id has no row, so a missing id does not
            // throw.
            var dividendOptionEntity = await dbContext.DividendOptions.FirstOrDefaultAsync(d => d.DividendOptionId == request.DividendOptionId);

            if (dividendOptionEntity == null)
            {
                return response;
            }

            // The entity's own context is handed on so the helper does not open a second one.
            var dividendOption = await _mapDividendOptionInformationHelper.Map(dividendOptionEntity, dbContext);

            response.DividendOption = dividendOption;

            return response;
        }
    }
}
