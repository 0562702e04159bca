/*
 * Holds the state a policy field updater hands back to the update handler, plus the notification
 * tasks the handler awaits after saving.
 */
using FendeVan.Shared.Workflows.Common.Information;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Policies.Commands.Information
{
    public class PolicyUpdaterInformation : BaseUpdaterInformation
    {
        public PolicyUpdaterInformation() : base()
        {
            NotificationTasks = new List<Task>();
        }

        /// <summary>
        /// Starts as an empty list, so updaters and the handler can add to it without a null check.
        /// </summary>
        public List<Task> NotificationTasks { get; set; }
    }
}
