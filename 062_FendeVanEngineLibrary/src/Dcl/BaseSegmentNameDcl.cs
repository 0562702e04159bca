/*
 * Carries a segment-name definition: its type code, name, raw XML, owning plan, and version and
 * edit-tracking data.
 */
using System;

namespace FendeVan.Engine.Library.Dcl
{
    public class BaseSegmentNameDcl
    {
        public string SegmentNameGuid { get; set; }
        public string TypeCode { get; set; }
        public string SegmentName { get; set; }
        public string XmlData { get; set; }
        public string PlanGuid { get; set; }
        public int VersionNumber { get; set; }
        public string LastModifiedBy { get; set; }
        /// <summary>
        /// A string, not a bool, so its allowed values are set by whoever writes it.
        /// </summary>
        public string CheckedOut { get; set; }
        public DateTime LastModifiedGMT { get; set; }
        public string VersionGuid { get; set; }
    }
}
