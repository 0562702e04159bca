/*
 * Identifies a field of an activity by ActivityGuid and FieldName. The nested comparer treats two
 * keys as equal when their FieldName strings match and ignores ActivityGuid. A null FieldName
 * makes hashing throw.
 */
using System.Collections.Generic;
namespace FendeVan.Engine.Library.Dcl
{
 public class BaseActivityFieldPk
 {
 public string ActivityGuid { get; set; }
 public string FieldName { get; set; }
 }
 public class ActivityFieldPk : BaseActivityFieldPk
 {
 public override string ToString()
 {
 return "ActivityFieldPk=" + FieldName;
 }

 public class ActivityFieldPkComparer : IEqualityComparer<ActivityFieldPk>
 {
 public int GetHashCode(ActivityFieldPk activityFieldPk)
 {
 return activityFieldPk.FieldName.GetHashCode();
 }

 public bool Equals(ActivityFieldPk activityFieldPk1, ActivityFieldPk activityFieldPk2)
 {
 return activityFieldPk1.FieldName == activityFieldPk2.FieldName;
 }
 }
 }
}
