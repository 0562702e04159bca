/*
 * Records one operation tied to an optional update and an optional desktop token, with the version
 * number, application tag and IP address involved.
 */
using System;

namespace FendeVan.Core.Models
{
    public class UpdateTracking
    {
        public int? UpdateTrackingId { get; set; }

        public int? UpdateId { get; set; }

        public int? DesktopTokenId { get; set; }

        public int Version { get; set; }

        public string ApplicationTag { get; set; }

        public string IpAddress { get; set; }

        public string Operation { get; set; }

        public virtual Update Update { get; set; }

        public virtual DesktopToken DesktopToken { get; set; }
    }
}
