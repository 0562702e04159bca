/*
 * Returns Incomplete and Complete as the unlocked statuses, leaving out Locked and every later
 * value.
 */
using System.Collections.Generic;

namespace FendeVan.Shared.Infrastructure.Helpers
{
    public class EAppStatusHelper
    {
        public static List<eAppStatus> GetUnlockedEAppStatus()
        {
            // A new list is built per call, so one caller's edits stay local.
            List<eAppStatus> eAppStatusList = new List<eAppStatus>(){
                eAppStatus.Incomplete,
                eAppStatus.Complete
            };
            return eAppStatusList;
        }
    }
}
