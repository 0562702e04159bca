/*
 * Defines a request for one statistics graph and its handler. The handler loads the current
 * agent's saved statistics filter, or a default one built by the filter helper when none is
 * stored. It then resolves a graph builder from the kernel by the requested graph type name.
 * Finally it passes the context, the filter, the current UI culture and the display option to that
 * builder. The response carries the Highcharts chart, its title and a titled set of sub-section
 * values.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Charts.Highcharts;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Statistics.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.Statistics.Queries
{
    public class GenerateGraphQuery : IAsyncRequest<GenerateGraphQueryResponse>
    {
        /// <summary>
        /// Name under which the IStatisticsGraphHelper implementation is looked up in the kernel.
        /// </summary>
        public string GraphType { get; set; }
        /// <summary>
        /// Passed unchanged to the graph builder.
        /// </summary>
        public string DisplayOption { get; set; }
    }

    public class GenerateGraphQueryResponse
    {
        public int GraphId { get; set; }
        public string Title { get; set; }
        public Highcharts HighChart { get; set; }
        public Dictionary<string, string> SubSectionValues { get; set; }
        public string SubSectionTitle { get; set; }
    }

    [Bind]
    public class GenerateGraphQueryHandler : IAsyncRequestHandler<GenerateGraphQuery, GenerateGraphQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IStatisticsFilterHelper _statisticsFilterHelper;

        public GenerateGraphQueryHandler(
            IFendeVanDbContextFactory dbContextFactory,
            ICurrentInformationService currentInformationService,
            IFendeVanKernel fendeVanKernel,
            IStatisticsFilterHelper statisticsFilterHelper)
        {
            _dbContextFactory = dbContextFactory;
            _currentInformationService = currentInformationService;
            _fendeVanKernel = fendeVanKernel;
            _statisticsFilterHelper = statisticsFilterHelper;
        }

        public async Task<GenerateGraphQueryResponse> HandleAsync(GenerateGraphQuery request)
        {
            // The same Core schema context is used for the filter lookup and handed to the graph
            // builder, so the builder's queries run against it.
            var dbContext = _dbContextFactory.Get(Core.Models.Constants.SchemaName.Core);

            var agent = await _currentInformationService.GetCurrentAgent();

            // A default filter built here is only used for this graph; nothing in this handler
            // saves it.
            var userStatisticsFilter = await dbContext.StatisticsFilters.Where(i => i.AgentId == agent.AgentId).FirstOrDefaultAsync();
            if (userStatisticsFilter == null)
                userStatisticsFilter = _statisticsFilterHelper.CreateStatisticsFilter(agent.AgentId);

            // The graph builder gets the thread's UI culture, not the working culture produced by
            // the statistics date helper.
            var culture = Thread.CurrentThread.CurrentUICulture;
            var commandHandler = _fendeVanKernel.Get<IStatisticsGraphHelper>(request.GraphType);

            return await commandHandler.GetGraph(dbContext, userStatisticsFilter, culture, request.DisplayOption);
        }
    }
}
