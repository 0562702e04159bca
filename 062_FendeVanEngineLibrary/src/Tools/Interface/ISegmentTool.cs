/*
 * Contract for reading and writing named segment fields, with typed getters that cast the raw
 * value and typed setters that store it as Object. SetSegmentFieldFromArray writes one value per
 * segment by position. Unlike IPolicyTool, SetSegmentField has a DateTime overload.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FendeVan.Engine.Library.Dcl;

namespace FendeVan.Engine.Library.Tools.Interface
{
    public interface ISegmentTool
    {
        Object GetSegmentField(SegmentDcl segment, String fieldName);
        String GetSegmentFieldString(SegmentDcl segment, String fieldName);
        double GetSegmentFieldDouble(SegmentDcl segment, String fieldName);
        Int32 GetSegmentFieldInt(SegmentDcl segment, String fieldName);
        DateTime GetSegmentFieldDateTime(SegmentDcl segment, String fieldName);
        void SetSegmentFieldFromArray(List<SegmentDcl> Segments, String fieldName, IList values);
        void SetSegmentField(SegmentDcl segment, String fieldName, Object value);
        void SetSegmentField(SegmentDcl segment, String fieldName, double value);
        void SetSegmentField(SegmentDcl segment, String fieldName, Int32 value);
        void SetSegmentField(SegmentDcl segment, String fieldName, String value);
        void SetSegmentField(SegmentDcl segment, String fieldName, DateTime value);
    }
}
