/*
 * Notification that lists validity per rate id for one named rule set; RateValidationStatus pairs
 * an InterestRateId with its IsValid result.
 */
using System.Collections.Generic;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Shared.Infrastructure.Types;

namespace FendeVan.Core.Workflows.Rates.Notifications
{
    public class RateFieldValidationNotification : BaseNotification, INotification
    {
        public string RuleSetType { get; set; }

        public List<RateValidationStatus> RateValidationStatusList { get; set; }

        /// <summary>
        /// Starts the list empty so handlers can add statuses without a null check.
        /// </summary>
        public RateFieldValidationNotification()
        {
            RateValidationStatusList = new List<RateValidationStatus>();
        }
    }

    public class RateValidationStatus
    {
        public int InterestRateId { get; set; }
        public bool IsValid { get; set; }
    }
}
