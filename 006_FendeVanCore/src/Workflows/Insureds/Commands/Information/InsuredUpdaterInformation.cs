/*
 * Updater state for insured changes. Both lists start empty, so AdjustInsuredHelper can append
 * NotificationMessages without a null check. The NotificationRuleSet it reads comes from the base
 * class.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Shared.Workflows.Common.Information;

namespace FendeVan.Core.Workflows.Insureds.Commands.Information
{
    public class InsuredUpdaterInformation : BaseUpdaterInformation
    {
        public InsuredUpdaterInformation()
        {
            NotificationTasks = new List<Task>();
            NotificationMessages = new List<ValidationMessage>();
        }

        public List<Task> NotificationTasks { get; set; }
        /// <summary>
        /// Holds a prior value of the calculation-results flag.
        /// </summary>
        public bool PreviousCalcResultsAreUpToDateValue { get; set; }
        public List<ValidationMessage> NotificationMessages { get; set; }
    }
}
