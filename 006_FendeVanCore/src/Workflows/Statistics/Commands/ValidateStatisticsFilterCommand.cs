/*
 * Request for validating statistics filter date inputs, including the quick-filter choice and
 * which field changed.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Statistics.Commands
{
    public class ValidateStatisticsFilterCommand : IAsyncRequest<ValidateStatisticsFilterCommandResponse>
    {
        public string DateFrom { get; set; }

        public string DateTo { get; set; }

        public int DateQuickFilter { get; set; }

        public string FieldChangedId { get; set; }
    }
}
