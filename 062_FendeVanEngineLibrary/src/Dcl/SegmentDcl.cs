/*
 * Holds one asSegment record and its fields built from XML, and offers a case-insensitive lookup
 * of a field value by name. BuildFromXml walks every descendant of the segment element, copying
 * SegmentGuid, PolicyGuid and StatusCode, and builds Fields from the AsSegmentField children of a
 * SegmentFields element.
 */
using System;
using System.Collections.Generic;
using FendeVan.Engine.Library.Dcl;
using System.Xml.Linq;
using log4net;

namespace FendeVan.Engine.Library.Dcl
{
    /// <summary>
    /// Represents an asSegment element packaged in the AsXML
    /// </summary>
    public class SegmentDcl : BaseSegmentDcl
    {
        /// <summary>
        /// Scans the fields in order, comparing lower-cased names, so GetField("premium") finds a
        /// field stored as "Premium". It returns the first match's value, or null when none
        /// matches. Fields must already be set, or the loop throws.
        /// </summary>
        public object GetField(string fieldName)
        {
            foreach(var field in Fields)
            {
                if(field.Key.FieldName.ToLowerInvariant().Equals(fieldName.ToLowerInvariant()))
                {
                    return field.Value.FieldValue;
                }
            }

            return null;
        }

        internal static SegmentDcl BuildFromXml(XElement element, BasePolicyDcl parent)
        {
            SegmentDcl dcl = new SegmentDcl();

            // The parent is cast to PolicyDcl, so passing any other BasePolicyDcl type throws
            // InvalidCastException.
            dcl.Policy = (PolicyDcl)parent;

            foreach (XElement segmentChild in element.Descendants())
            {
                if (segmentChild.Name.ToString().Equals("SegmentGuid"))
                    dcl.SegmentGuid = segmentChild.Value;

                else if (segmentChild.Name.ToString().Equals("PolicyGuid"))
                    dcl.PolicyGuid = segmentChild.Value;

                else if (segmentChild.Name.ToString().Equals("StatusCode"))
                    dcl.StatusCode = segmentChild.Value;

                else if (segmentChild.Name.ToString().Equals("SegmentFields"))
                {
                    // Fields is created only when a SegmentFields element exists; otherwise it
                    // stays unset until PolicyDcl.BuildSegmentFields assigns it.
                    dcl.Fields = new Dictionary<SegmentFieldPk, SegmentFieldDcl>(new SegmentFieldPk.SegmentFieldPkComparer());

                    foreach (var node in segmentChild.Nodes())
                    {
                        // Text and comment nodes are skipped; only AsSegmentField elements become
                        // fields.
                        if (node is XElement)
                        {
                            var segmentFieldElement = node as XElement;

                            if(null != segmentFieldElement && segmentFieldElement.Name.ToString().Equals("AsSegmentField"))
                            {
                                var sf = SegmentFieldDcl.BuildFromXml(segmentFieldElement);
                                dcl.Fields.Add(sf.Key, sf.Value);
                            }
                        }
                    }
                }
            }

            return dcl;
        }
    }
}
