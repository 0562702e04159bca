/*
 * Result of statistics filter validation: corrected DateFrom and DateTo as strings, QuickDate, one
 * flag per rule that fired, and the last message set.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Statistics.Commands
{
    public class ValidateStatisticsFilterCommandResponse : CommandResponse
    {
        public bool IsIncompatibleDates { get; set; }
        public bool IsFutureDate { get; set; }
        public string QuickDate { get; set; }
        public bool IsLimitExceeded { get; set; }
        public string DateFrom { get; set; }
        public string DateTo { get; set; }
        public string ValidationMessage { get; set; }
    }
}
