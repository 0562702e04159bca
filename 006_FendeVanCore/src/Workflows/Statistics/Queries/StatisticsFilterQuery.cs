/*
 * Gathers everything a statistics filter panel needs for the current agent. The product and role
 * lists are returned with a localized All entry at the top. The response also carries the agent's
 * saved product and role selections and a concrete date range derived from the saved quick filter.
 * It adds the exclude-anonymous flag and the culture from the date helper. The saved filter is
 * read through the Shared schema context; when the agent has none, a default one from the filter
 * helper is used.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Statistics.Helpers;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Tools.Interfaces;
using ShortBus;

namespace FendeVan.Core.Workflows.Statistics.Queries
{
    /// <summary>
    /// Carries no data; the handler derives everything from the current agent and the clock.
    /// </summary>
    public class StatisticsFilterQuery : IAsyncRequest<StatisticsFilterQueryResponse>
    {

    }

    public class StatisticsFilterQueryResponse
    {
        public List<string> Products { get; set; }
        public int DateQuickFilter { get; set; }
        public System.DateTime? DateFrom { get; set; }
        public System.DateTime? DateTo { get; set; }
        public List<string> Roles { get; set; }
        public bool ExcludeAnonymousUsers { get; set; }
        public string SelectedProduct { get; set; }
        public string SelectedRole { get; set; }
        /// <summary>
        /// Filled from GetWorkingCulture, so fr-CA and es-MX users get fr-FR and es-ES.
        /// </summary>
        public CultureInfo Culture { get; set; }
    }

    [Bind]
    public class StatisticsFilterQueryHandler : IAsyncRequestHandler<StatisticsFilterQuery, StatisticsFilterQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IStatisticsDateHelper _statisticsDateHelper;
        private readonly IStatisticsFilterHelper _statisticsFilterHelper;
        private readonly IResourceTool _resourceTool;
        private readonly IDateTimeHelper _dateTimeHelper;

        public StatisticsFilterQueryHandler(
            IFendeVanDbContextFactory dbContextFactory,
            ICurrentInformationService currentInformationService,
            IStatisticsDateHelper statisticsDateHelper,
            IStatisticsFilterHelper statisticsFilterHelper,
            IResourceTool resourceTool,
            IDateTimeHelper dateTimeHelper)
        {
            _dbContextFactory = dbContextFactory;
            _currentInformationService = currentInformationService;
            _statisticsDateHelper = statisticsDateHelper;
            _statisticsFilterHelper = statisticsFilterHelper;
            _resourceTool = resourceTool;
            _dateTimeHelper = dateTimeHelper;
        }

        public async Task<StatisticsFilterQueryResponse> HandleAsync(StatisticsFilterQuery request)
        {
            var queryResponse = new StatisticsFilterQueryResponse();
            var dbContext = _dbContextFactory.Get(SchemaName.Shared);

            var availableProducts = _statisticsFilterHelper.GetAvailableProducts();

            // Product names are the keys of the helper's available products; inserting All at
            // index 0 makes it the first choice in both lists.
            queryResponse.Products = availableProducts.Select(x => x.Key).ToList();
            queryResponse.Products.Insert(0, _resourceTool.GetString("All"));
            // Role names come straight from the Roles table of the Shared schema.
            queryResponse.Roles = await dbContext.Roles.Select(r => r.Name).ToListAsync();
            queryResponse.Roles.Insert(0, _resourceTool.GetString("All"));

            var statisticsFilter = await GetStatisticsFilter(dbContext);
            queryResponse.SelectedProduct = statisticsFilter.Product;
            queryResponse.SelectedRole = statisticsFilter.Role;

            queryResponse.DateQuickFilter = statisticsFilter.DateQuickFilter;
            // Quick filter 4 means a custom range, so the stored dates are returned as saved; any
            // other value gets a computed range.
            var isFilterCustom = statisticsFilter.DateQuickFilter == 4;
            // For a preset, DateFrom comes from the date helper; an index outside 0 to 3 yields
            // null here while DateTo is still computed.
            queryResponse.DateFrom = isFilterCustom ? statisticsFilter.DateFrom : _statisticsDateHelper.GetDateFromQuickFilter(statisticsFilter.DateQuickFilter);
            // A preset range ends on the last day of the previous month: on 15 March with quick
            // filter 0, DateFrom is 1 February and DateTo is the last day of February, one whole
            // month.
            queryResponse.DateTo = !isFilterCustom ? new System.DateTime(_dateTimeHelper.GetNow().Year, _dateTimeHelper.GetNow().Month, 1).AddDays(-1) : statisticsFilter.DateTo;

            queryResponse.ExcludeAnonymousUsers = statisticsFilter.ExcludeAnonymousUsers;
            queryResponse.Culture = _statisticsDateHelper.GetWorkingCulture();

            return queryResponse;
        }

        /// <summary>
        /// Looks up the filter by the current agent's id and falls back to a newly created default,
        /// which this method does not save.
        /// </summary>
        private async Task<StatisticsFilter> GetStatisticsFilter(IFendeVanDbContext dbContext)
        {
            var agent = await _currentInformationService.GetCurrentAgent();

            var statisticsFilter = await dbContext.StatisticsFilters.Where(i => i.AgentId == agent.AgentId).FirstOrDefaultAsync();
            if (statisticsFilter == null)
                statisticsFilter = _statisticsFilterHelper.CreateStatisticsFilter(agent.AgentId);

            return statisticsFilter;
        }
    }
}
