/*
 * Saves the current agent's statistics filter from a command that carries month/year date strings,
 * a product, a role and an anonymous-user flag. The handler parses both dates in the working
 * culture and widens the end date to the last second of its month. It then loads the agent's
 * single stored filter, creating and adding one when none exists, overwrites every field and
 * saves. If either date fails to parse, it logs the inputs and returns without touching the
 * database.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Statistics.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Workflows.Common.Responses;
using log4net;
using ShortBus;

namespace FendeVan.Core.Workflows.Statistics.Commands
{
    /// <summary>
    /// Carries the raw filter values as posted; the dates are strings that the handler parses, not
    /// DateTime values.
    /// </summary>
    public class UpdateStatisticsFilterCommand : IAsyncRequest<CommandResponse>
    {
        public string Product { get; set; }

        public int DateQuickFilter { get; set; }

        public string DateFrom { get; set; }

        public string DateTo { get; set; }

        public string Role { get; set; }

        public bool ExcludeAnonymousUsers { get; set; }
    }

    /// <summary>
    /// Handles the update with a load-or-create on the per-agent filter row.
    /// </summary>
    [Bind(null)]
    public class UpdateStatisticsFilterCommandHandler : IAsyncRequestHandler<UpdateStatisticsFilterCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IStatisticsFilterHelper _statisticsFilterHelper;
        private readonly IStatisticsDateHelper _statisticsDateHelper;

        private readonly ILog _log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        public UpdateStatisticsFilterCommandHandler(IFendeVanDbContextFactory dbContextFactory,
            ICurrentInformationService currentInformationService,
            IStatisticsFilterHelper statisticsFilterHelper,
            IStatisticsDateHelper statisticsDateHelper)
        {
            _dbContextFactory = dbContextFactory;
            _currentInformationService = currentInformationService;
            _statisticsFilterHelper = statisticsFilterHelper;
            _statisticsDateHelper = statisticsDateHelper;
        }

        public async Task<CommandResponse> HandleAsync(UpdateStatisticsFilterCommand request)
        {
            var response = new CommandResponse();

            // Both dates are parsed with this culture, so the abbreviated month names must match
            // that culture's names.
            var culture = _statisticsDateHelper.GetWorkingCulture();
            // Both strings must match "MMM yyyy"; because the format has no day or time, a
            // successful DateFrom is already the first of the month at midnight.
            if (!DateTime.TryParseExact(request.DateFrom, "MMM yyyy", culture, System.Globalization.DateTimeStyles.None, out DateTime inputDateFrom) ||
                !DateTime.TryParseExact(request.DateTo, "MMM yyyy", culture, System.Globalization.DateTimeStyles.None, out DateTime inputDateTo))
            {
                // On failure, an empty CommandResponse goes back and nothing is saved, so the
                // previously stored filter stays as it was.
                _log.ErrorFormat("Date parsing failed for DateFrom: {0}, DateTo: {1} and Culture: {2}", request.DateFrom, request.DateTo, culture);
                return response;
            }
            // Moves DateTo to the last calendar day of its month; "Feb" in a leap year becomes the
            // 29th.
            inputDateTo = new DateTime(inputDateTo.Year, inputDateTo.Month, DateTime.DaysInMonth(inputDateTo.Year, inputDateTo.Month));

            var dbContext = _dbContextFactory.Get(SchemaName.FendeVan);

            var currentAgent = await _currentInformationService.GetCurrentAgent();

            // Assumes at most one filter per agent; only the first matching row is read and
            // updated.
            var statisticsFilter = await dbContext.StatisticsFilters
                .Where(i => i.AgentId == currentAgent.AgentId)
                .FirstOrDefaultAsync();

            if (statisticsFilter == null)
            {
                // When there is no stored row, the helper builds a new entity for this agent and
                // it is added to the context, so the same assignments below fill in either a new
                // or an existing row.
                statisticsFilter = _statisticsFilterHelper.CreateStatisticsFilter(currentAgent.AgentId);

                dbContext.StatisticsFilters.Add(statisticsFilter);
            }

            statisticsFilter.Product = request.Product;
            statisticsFilter.DateQuickFilter = request.DateQuickFilter;
            statisticsFilter.DateFrom = inputDateFrom;
            // Makes the end bound inclusive of the whole last day, so filtering on ModifiedDate <=
            // DateTo keeps records from up to 23:59:59 on that day.
            statisticsFilter.DateTo = inputDateTo.AddHours(23).AddMinutes(59).AddSeconds(59);
            statisticsFilter.Role = request.Role;
            statisticsFilter.ExcludeAnonymousUsers = request.ExcludeAnonymousUsers;

            // Inserts the new row or updates the tracked existing row in a single save.
            await dbContext.SaveChangesAsync(false);

            return new CommandResponse();
        }
    }
}
