/*
 * Key type for segment field dictionaries. The nested comparer treats keys as equal when FieldName
 * matches exactly, case-sensitive and ignoring SegmentGuid, and hashes FieldName alone, which
 * therefore must not be null.
 */
using System.Collections.Generic;
using FendeVan.Engine.Library.Dcl;

namespace FendeVan.Engine.Library.Dcl
{
    /// <summary>
    /// The Primary Key for the asSegmentField element packaged in the AsXML
    /// </summary>
    public class SegmentFieldPk : BaseSegmentFieldPk
    {
        public class SegmentFieldPkComparer : IEqualityComparer<SegmentFieldPk>
        {
            public int GetHashCode(SegmentFieldPk segmentFieldPk)
            {
                return segmentFieldPk.FieldName.GetHashCode();
            }

            public bool Equals(SegmentFieldPk segmentFieldPk1, SegmentFieldPk segmentFieldPk2)
            {
                return segmentFieldPk1.FieldName == segmentFieldPk2.FieldName;
            }
        }
    }
}
