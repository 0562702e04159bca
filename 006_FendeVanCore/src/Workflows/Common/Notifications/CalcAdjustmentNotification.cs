/*
 * Message describing a change to a calculation variable on a policy: the adjusted entity, the
 * variable name and the new value as text. It is both a notification and a request answered with
 * itself.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Shared.Infrastructure.Types;
using ShortBus;

namespace FendeVan.Core.Workflows.Common.Notifications
{
    public class CalcAdjustmentNotification : INotification, IAsyncRequest<CalcAdjustmentNotification>
    {
        public int PolicyId { get; set; }

        public int? EntityId { get; set; }

        public object AdjustedEntity { get; set; }

        public string CalcVariable { get; set; }

        public string AdjustedValue { get; set; }

        public string ConnectionId { get; set; }

        public bool SkipValidation { get; set; }

        public List<ValidationMessage> AdjustmentMessages { get; set; }
    }
}
