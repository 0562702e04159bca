/*
 * Carries one segment of a policy: its status, effective date, raw XML and segment-name link. It
 * also holds its fields, keyed by segment guid plus field name.
 */
using System;
using System.Collections.Generic;

namespace FendeVan.Engine.Library.Dcl
{
    public class BaseSegmentDcl
    {
        public string SegmentGuid { get; set; }
        public string PolicyGuid { get; set; }
        public string StatusCode { get; set; }
        public DateTime EffectiveDate { get; set; }
        public string XmlData { get; set; }
        public string SegmentNameGuid { get; set; }

        public PolicyDcl Policy { get; set; }
        /// <summary>
        /// The object that SegmentNameGuid refers to; nothing here keeps the two in step.
        /// </summary>
        public SegmentNameDcl SegmentName { get; set; }
        public Dictionary<SegmentFieldPk, SegmentFieldDcl> Fields { get; set; }
    }
}
