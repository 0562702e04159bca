using System.Collections.Generic;

namespace FendeVan.Shared.Workflows.Common.Information
{
    /// <summary>
    /// What a field updater hands back to its command: the adjustment rules to notify and the
    /// information to push to the client hubs.
    /// </summary>
    public class BaseUpdaterInformation
    {
        public BaseUpdaterInformation()
        {
            NotificationRuleSet = new List<string>();
            HubInformationList = new List<object>();
        }

        /// <summary>
        /// Names of the adjustment rules to run after the update.
        /// </summary>
        public List<string> NotificationRuleSet { get; set; }

        /// <summary>
        /// Information objects of any kind, each sent to the client hub that handles its type.
        /// </summary>
        public List<object> HubInformationList { get; set; }
    }
}
