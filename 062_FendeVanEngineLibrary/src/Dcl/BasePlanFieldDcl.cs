/*
 * Holds one named, typed plan field whose value is stored untyped.
 */
namespace FendeVan.Engine.Library.Dcl
{
    public class BasePlanFieldDcl
    {
        public string PlanGuid { get; set; }
        public string FieldName { get; set; }
        public string FieldTypeCode { get; set; }
        public object FieldValue { get; set; }
    }
}
