/*
 * Reads and writes named segment values the same way PolicyTool does for policies: a
 * case-insensitive public property match first, then Fields under a key of the field name and the
 * segment's SegmentGuid. Typed getters unbox or cast the raw value, and every setter boxes into
 * the Object overload, which updates Fields only. SetSegmentFieldFromArray spreads a list over
 * segments by index.
 */
using FendeVan.Engine.Library.Tools.Interface;
using System;
using System.Collections;
using System.Collections.Generic;
using FendeVan.Engine.Library.Dcl;
using System.Reflection;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.Engine.Library.Tools
{
    public class SegmentTool : ISegmentTool
    {
        public object GetSegmentField(SegmentDcl segment, string fieldName)
        {
            var pi = segment.GetType().GetProperty(
                fieldName,
                BindingFlags.Public
                    | BindingFlags.Instance
                    | BindingFlags.IgnoreCase);
            if (pi != null)
                return pi.GetValue(segment, null);
            else
                return segment.Fields[new SegmentFieldPk { FieldName = fieldName, SegmentGuid = segment.SegmentGuid }].FieldValue;
        }

        public string GetSegmentFieldString(SegmentDcl segment, string fieldName)
        {
            // A cast to string passes null through but throws InvalidCastException for any
            // non-string value, such as a boxed int.
            return (string)GetSegmentField(segment, fieldName);
        }
        
        public double GetSegmentFieldDouble(SegmentDcl segment, string fieldName)
        {
            // Unboxing needs the exact stored type: a boxed int 5 read here throws
            // InvalidCastException, a DBNull value does too, and a null throws
            // NullReferenceException; the same holds for the int and DateTime getters.
            return (double)GetSegmentField(segment, fieldName);
        }

        public int GetSegmentFieldInt(SegmentDcl segment, string fieldName)
        {
            return (int)GetSegmentField(segment, fieldName);
        }

        public DateTime GetSegmentFieldDateTime(SegmentDcl segment, string fieldName)
        {
            return (DateTime)GetSegmentField(segment, fieldName);
        }

        public void SetSegmentFieldFromArray(List<SegmentDcl> Segments, String fieldName, IList values)
        {
            // The loop runs over Segments, not values, so values needs at least Segments.Count
            // items or indexing throws, and extra items are ignored. A null entry leaves that
            // segment's field unchanged: values {10, null, 30} over three segments sets only the
            // first and third.
            for (int i = 0; i < Segments.Count; i++)
            {
                var segment = Segments[i];
                if (values[i] != null)
                    SetSegmentField(segment, fieldName, values[i]);
            }
        }

        public void SetSegmentField(SegmentDcl segment, string fieldName, Object value)
        {
            // Writes only through Fields, never to a property, even when GetSegmentField would
            // read the same name from a property.
            segment.Fields[new SegmentFieldPk { FieldName = fieldName, SegmentGuid = segment.SegmentGuid }].FieldValue = value;
        }

        public void SetSegmentField(SegmentDcl segment, string fieldName, double value)
        {
            SetSegmentField(segment, fieldName, (Object)value);
        }

        public void SetSegmentField(SegmentDcl segment, string fieldName, Int32 value)
        {
            SetSegmentField(segment, fieldName, (Object)value);
        }

        public void SetSegmentField(SegmentDcl segment, string fieldName, string value)
        {
            SetSegmentField(segment, fieldName, (Object)value);
        }

        public void SetSegmentField(SegmentDcl segment, string fieldName, DateTime value)
        {
            SetSegmentField(segment, fieldName, (Object)value);
        }
    }
}
