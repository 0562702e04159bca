/*
 * Validates a month-based From/To statistics filter and returns corrected dates, flags and a
 * localized message. Both inputs are parsed as "MMM yyyy" in the helper's working culture. Three
 * checks then run in order: no date in the current month or later, From not after To, and a span
 * under twelve months. Each check may move one date, preferring to keep the field named by
 * FieldChangedId, and a later check overwrites an earlier message. Finally, From is set to the
 * first day and To to the last day of their months.
 */
using FendeVan.Core.Workflows.Statistics.Helpers;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Tools.Interfaces;
using ShortBus;
using System;
using System.Reflection;
using System.Threading.Tasks;
using log4net;

namespace FendeVan.Core.Workflows.Statistics.Commands
{
    [Bind]
    public class ValidateStatisticsFilterCommandHandler : IAsyncRequestHandler<ValidateStatisticsFilterCommand,ValidateStatisticsFilterCommandResponse>
    {
        /// <summary>
        /// Span limit: a month difference of 12 or more triggers the clamp, so January to December
        /// of one year (difference 11) passes.
        /// </summary>
        private const int AllowedRangeBetweenFromAndToInMonths = 12;
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly IStatisticsDateHelper _statisticsDateHelper;
        private readonly IResourceTool _resourceTool;
        private readonly IDateTimeHelper _dateTimeHelper;

        public ValidateStatisticsFilterCommandHandler(IStatisticsDateHelper statisticsDateHelper, IResourceTool resourceTool, IDateTimeHelper dateTimeHelper)
        {
            _statisticsDateHelper = statisticsDateHelper;
            _resourceTool = resourceTool;
            _dateTimeHelper = dateTimeHelper;
        }

        public virtual async Task<ValidateStatisticsFilterCommandResponse> HandleAsync(ValidateStatisticsFilterCommand command)
        {

            ValidateStatisticsFilterCommandResponse response = new ValidateStatisticsFilterCommandResponse()
            {
                QuickDate = _statisticsDateHelper.GetDateFromQuickFilter(command.DateQuickFilter).ToString()
            };
            // First day of the current month, built from two GetNow calls.
            var currentDate = new DateTime(_dateTimeHelper.GetNow().Year, _dateTimeHelper.GetNow().Month, 1);
            var cultureInfo = _statisticsDateHelper.GetWorkingCulture();
            if (!DateTime.TryParseExact(command.DateFrom, "MMM yyyy", cultureInfo, System.Globalization.DateTimeStyles.None, out DateTime validatedDateFrom) || !DateTime.TryParseExact(command.DateTo, "MMM yyyy", cultureInfo, System.Globalization.DateTimeStyles.None, out DateTime validatedDateTo))
            {
                // Parsing stops at the first failure. DateFrom and DateTo are left unset, and
                // QuickDate is reset from the parameterless quick-filter call.
                _log.ErrorFormat("Date parsing failed for DateFrom: {0}, DateTo: {1} and Culture: {2}", command.DateFrom, command.DateTo, cultureInfo);
                response.QuickDate = _statisticsDateHelper.GetDateFromQuickFilter().ToString();
                return response;
            }
            // Parsed dates fall on day 1, so this fires for the current month or any later month.
            if (validatedDateTo >= currentDate || validatedDateFrom >= currentDate)
            {
                response.IsFutureDate = true;
                // Only the field the user changed is pulled back to the previous month; the other
                // date, even if it is also in the future, is left for the later checks.
                validatedDateTo = command.FieldChangedId == "DateTo" ? currentDate.AddMonths(-1) : validatedDateTo;
                validatedDateFrom = command.FieldChangedId == "DateFrom" ? currentDate.AddMonths(-1) : validatedDateFrom;
                response.ValidationMessage = _resourceTool.GetString("Statistics_Validation_FutureDate");
            }

            if (command.FieldChangedId == "DateFrom" && validatedDateFrom > validatedDateTo)
            {
                response.IsIncompatibleDates = true;
                // From is on day 1, so adding a month and subtracting a day puts To on the last
                // day of From's month.
                validatedDateTo = validatedDateFrom.AddMonths(1).AddDays(-1);
                response.ValidationMessage = _resourceTool.GetString("Statistics_Validation_IncompatibleFromDate");
            }
            else if (command.FieldChangedId == "DateTo" && validatedDateTo < validatedDateFrom)
            {
                response.IsIncompatibleDates = true;
                // Moves From to the first day of To's month, which gives a one-month range.
                validatedDateFrom = new DateTime(validatedDateTo.Year, validatedDateTo.Month, 1);
                response.ValidationMessage = _resourceTool.GetString("Statistics_Validation_IncompatibleToDate");
            }

            // Example: From March of one year and To March of the next give |12 × (−1) + 3 − 3| =
            // 12, which reaches the limit.
            if (GetMonthDifference(validatedDateFrom, validatedDateTo) >= AllowedRangeBetweenFromAndToInMonths)
            {
                // Keeps the changed field and derives the other so the range spans exactly twelve
                // months: To minus 11 months, or From plus 12 months less a day.
                var defaultDateFrom = command.FieldChangedId == "DateFrom" ? validatedDateFrom : validatedDateTo.AddMonths(-11);
                var defaultDateTo = command.FieldChangedId == "DateTo" ? validatedDateTo : validatedDateFrom.AddMonths(AllowedRangeBetweenFromAndToInMonths).AddDays(-1);
                // When the changed field is From or To, one side of this test compares a date with
                // itself, so in those cases the clamp always applies.
                if (validatedDateFrom <= defaultDateFrom || validatedDateTo >= defaultDateTo)
                {
                    response.IsLimitExceeded = true;
                    validatedDateTo = defaultDateTo;
                    validatedDateFrom = defaultDateFrom;
                    response.ValidationMessage = _resourceTool.GetString("Statistics_Validation_LimitExceeded");
                }
            }

            // Normalizes the result of whichever path ran; the string forms use ToString with the
            // current culture.
            validatedDateTo = new DateTime(validatedDateTo.Year, validatedDateTo.Month, DateTime.DaysInMonth(validatedDateTo.Year, validatedDateTo.Month));
            validatedDateFrom = new DateTime(validatedDateFrom.Year, validatedDateFrom.Month, 1);
            response.DateFrom = validatedDateFrom.ToString();
            response.DateTo = validatedDateTo.ToString();

            return response;
        }

        /// <summary>
        /// Absolute month count between two dates, ignoring days: the year gap times the constant
        /// plus the month gap.
        /// </summary>
        private int GetMonthDifference(DateTime startDate, DateTime endDate)
        {
            return Math.Abs(AllowedRangeBetweenFromAndToInMonths * (startDate.Year - endDate.Year) + startDate.Month - endDate.Month);
        }
    }
}
