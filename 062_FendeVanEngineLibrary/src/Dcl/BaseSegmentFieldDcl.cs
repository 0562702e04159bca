namespace FendeVan.Engine.Library.Dcl
{
    /// <summary>
    /// One segment field, identified by its composite key.
    /// </summary>
    public class BaseSegmentFieldDcl
    {
        public SegmentFieldPk Id { get; set; }
        public string FieldTypeCode { get; set; }
        public object FieldValue { get; set; }

        public override string ToString()
        {
            // Throws when FieldValue is null.
            return "SegmentFieldValue: " + this.FieldValue.ToString();
        }
    }
}
